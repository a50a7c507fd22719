/*
 * Bridges the Java custom point colorizer interface in both directions. Managed callers reach a
 * Java implementation through the LegendItemProvider property and GetColor. Java callers reach a
 * managed implementation through n_GetLegendItemProvider and
 * n_GetColor_Lcom_devexpress_braroria_ColoredPointInfo_, whose delegates are each created once and
 * cached in a static field. Every outbound call looks up the Java method by its name and JNI
 * signature in the shared peer-member table and runs it on the wrapped handle. Object arguments go
 * out as raw handles, and object results come back as managed wrappers that own the returned
 * reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Android.Charts {
	[global::Android.Runtime.RegisterAttribute ("com/devexpress/braroria/CustomPointColorizer", DoNotGenerateAcw=true)]
	internal class ICustomPointColorizerInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.ICustomPointColorizer {
		/// <summary>
		/// Peer-member table keyed by this interface's Java class; both outbound members below
		/// invoke through it.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_braroria_CustomPointColorizer = new XAPeerMembers ("com/devexpress/braroria/CustomPointColorizer", typeof (ICustomPointColorizerInvoker));

		static readonly JniPeerMembers _members_com_devexpress_braroria_PointColorizer = new XAPeerMembers ("com/devexpress/braroria/PointColorizer", typeof (ICustomPointColorizerInvoker));

		static IntPtr java_class_ref {
			get { return _members_com_devexpress_braroria_CustomPointColorizer.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_braroria_CustomPointColorizer; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_braroria_CustomPointColorizer.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_braroria_CustomPointColorizer.ManagedPeerType; }
		}

		public ICustomPointColorizerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{}

		static Delegate cb_getLegendItemProvider_GetLegendItemProvider_Lcom_devexpress_braroria_LegendItemProvider_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the inbound delegate on first use and reuses it after that; the never-used
		/// warning is silenced because only the registered delegate reaches these members.
		/// </summary>
		static Delegate GetGetLegendItemProviderHandler ()
		{
			if (cb_getLegendItemProvider_GetLegendItemProvider_Lcom_devexpress_braroria_LegendItemProvider_ == null)
				cb_getLegendItemProvider_GetLegendItemProvider_Lcom_devexpress_braroria_LegendItemProvider_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLegendItemProvider);
			return cb_getLegendItemProvider_GetLegendItemProvider_Lcom_devexpress_braroria_LegendItemProvider_;
		}

		/// <summary>
		/// Java owns native__this during the call, hence DoNotTransfer. The result goes back to
		/// Java as a new local reference, which the Java side then owns.
		/// </summary>
		static IntPtr n_GetLegendItemProvider (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.Android.Charts.ICustomPointColorizer __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ICustomPointColorizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.LegendItemProvider);
		}
#pragma warning restore 0169

		public unsafe global::DevExpress.Android.Charts.ILegendItemProvider LegendItemProvider {
			get {
				// The descriptor ()L...; means no arguments and an object result, so null is
				// passed in place of an argument buffer.
				const string __id = "getLegendItemProvider.()Lcom/devexpress/braroria/LegendItemProvider;";
				global::DevExpress.Android.Charts.ILegendItemProvider __rm;
				// TransferLocalRef hands the local reference Java returned to the new wrapper,
				// which becomes responsible for releasing it, so it must not be freed again here.
				__rm = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ILegendItemProvider> (_members_com_devexpress_braroria_CustomPointColorizer.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				return __rm;
			}
		}

		static Delegate cb_getColor_GetColor_Lcom_devexpress_braroria_ColoredPointInfo__I;
#pragma warning disable 0169
		static Delegate GetGetColor_Lcom_devexpress_braroria_ColoredPointInfo_Handler ()
		{
			if (cb_getColor_GetColor_Lcom_devexpress_braroria_ColoredPointInfo__I == null)
				cb_getColor_GetColor_Lcom_devexpress_braroria_ColoredPointInfo__I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_GetColor_Lcom_devexpress_braroria_ColoredPointInfo_);
			return cb_getColor_GetColor_Lcom_devexpress_braroria_ColoredPointInfo__I;
		}

		static int n_GetColor_Lcom_devexpress_braroria_ColoredPointInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::DevExpress.Android.Charts.ICustomPointColorizer __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ICustomPointColorizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is wrapped without taking ownership, because the Java caller keeps its
			// reference.
			global::DevExpress.Android.Charts.ColoredPointInfo p0 = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ColoredPointInfo> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.GetColor (p0);
		}
#pragma warning restore 0169

		public unsafe int GetColor (global::DevExpress.Android.Charts.ColoredPointInfo p0)
		{
			const string __id = "getColor.(Lcom/devexpress/braroria/ColoredPointInfo;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null ColoredPointInfo is sent to Java as a zero handle, which Java receives as
				// null.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return _members_com_devexpress_braroria_CustomPointColorizer.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			} finally {
				// Keeps p0 reachable until the Java call has returned, so the garbage collector
				// cannot finalize it and release its handle while Java is still using it.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
