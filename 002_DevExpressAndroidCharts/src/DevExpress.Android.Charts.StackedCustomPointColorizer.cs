/*
 * Lets managed code and Java share point colorizers for stacked chart series. The invoker wraps a
 * Java colorizer object, and its two members call the Java getColor and getLegendItemProvider
 * methods by JNI descriptor. Static n_ callbacks take the other direction: Java calls them on
 * managed implementations, and they find the managed object and return its result as a JNI value.
 * Each callback delegate is built once and cached.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace DevExpress.Android.Charts {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.devexpress.braroria']/interface[@name='StackedCustomPointColorizer']"
	[global::Android.Runtime.Register ("com/devexpress/braroria/StackedCustomPointColorizer", DoNotGenerateAcw=true)]
	internal class IStackedCustomPointColorizerInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.IStackedCustomPointColorizer {
		/// <summary>
		/// Wraps a Java object that implements com/devexpress/braroria/StackedCustomPointColorizer.
		/// Its methods resolve against this interface name, which must match the Java side exactly.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_braroria_StackedCustomPointColorizer = new XAPeerMembers ("com/devexpress/braroria/StackedCustomPointColorizer", typeof (IStackedCustomPointColorizerInvoker));

		/// <summary>
		/// Peer members for com/devexpress/braroria/StackedPointColorizer, tied to this same invoker
		/// type.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_braroria_StackedPointColorizer = new XAPeerMembers ("com/devexpress/braroria/StackedPointColorizer", typeof (IStackedCustomPointColorizerInvoker));

		static IntPtr java_class_ref {
			get { return _members_com_devexpress_braroria_StackedCustomPointColorizer.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_braroria_StackedCustomPointColorizer; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_braroria_StackedCustomPointColorizer.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_braroria_StackedCustomPointColorizer.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java colorizer handle; transfer decides whether the base class takes
		/// over the reference.
		/// </summary>
		public IStackedCustomPointColorizerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		static Delegate cb_getLegendItemProvider_GetLegendItemProvider_Lcom_devexpress_braroria_LegendItemProvider_;
#pragma warning disable 0169
		static Delegate GetGetLegendItemProviderHandler ()
		{
			if (cb_getLegendItemProvider_GetLegendItemProvider_Lcom_devexpress_braroria_LegendItemProvider_ == null)
				cb_getLegendItemProvider_GetLegendItemProvider_Lcom_devexpress_braroria_LegendItemProvider_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLegendItemProvider);
			return cb_getLegendItemProvider_GetLegendItemProvider_Lcom_devexpress_braroria_LegendItemProvider_;
		}

		/// <summary>
		/// Java reaches this when it reads the legend item provider of a managed colorizer.
		/// </summary>
		static IntPtr n_GetLegendItemProvider (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.Android.Charts.IStackedCustomPointColorizer __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IStackedCustomPointColorizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives Java a new local reference to the managed provider's Java
			// peer, which Java's call frame then owns.
			return JNIEnv.ToLocalJniHandle (__this.LegendItemProvider);
		}
#pragma warning restore 0169

		public unsafe global::DevExpress.Android.Charts.ILegendItemProvider? LegendItemProvider {
			get {
				// The descriptor says no parameters and a LegendItemProvider object result.
				const string __id = "getLegendItemProvider.()Lcom/devexpress/braroria/LegendItemProvider;";
				try {
					global::Java.Interop.JniObjectReference __rm = _members_com_devexpress_braroria_StackedCustomPointColorizer.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// The returned local reference is handed to GetObject with TransferLocalRef,
					// so the wrapper takes it over rather than copying it.
					return global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ILegendItemProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getColor_GetColor_Lcom_devexpress_braroria_ColoredStackedPointInfo__I;
#pragma warning disable 0169
		static Delegate GetGetColor_Lcom_devexpress_braroria_ColoredStackedPointInfo_Handler ()
		{
			if (cb_getColor_GetColor_Lcom_devexpress_braroria_ColoredStackedPointInfo__I == null)
				cb_getColor_GetColor_Lcom_devexpress_braroria_ColoredStackedPointInfo__I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_GetColor_Lcom_devexpress_braroria_ColoredStackedPointInfo_);
			return cb_getColor_GetColor_Lcom_devexpress_braroria_ColoredStackedPointInfo__I;
		}

		/// <summary>
		/// Returns the color as a plain int straight to Java, so no handle conversion is needed on
		/// the way back.
		/// </summary>
		static int n_GetColor_Lcom_devexpress_braroria_ColoredStackedPointInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::DevExpress.Android.Charts.IStackedCustomPointColorizer __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IStackedCustomPointColorizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null point info handle from Java becomes a null p0 that is passed on to the
			// implementation.
			global::DevExpress.Android.Charts.ColoredStackedPointInfo? p0 = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ColoredStackedPointInfo> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.GetColor (p0);
		}
#pragma warning restore 0169

		public unsafe int GetColor (global::DevExpress.Android.Charts.ColoredStackedPointInfo? p0)
		{
			const string __id = "getColor.(Lcom/devexpress/braroria/ColoredStackedPointInfo;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null point info is sent as a zero handle, which Java sees as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The int result comes straight back from the Java call, with no object reference
				// to release.
				return _members_com_devexpress_braroria_StackedCustomPointColorizer.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			} finally {
				// Keeps the point info wrapper reachable until Java returns, so its handle stays
				// valid during the call.
				GC.KeepAlive (p0);
			}
		}
	}
}
