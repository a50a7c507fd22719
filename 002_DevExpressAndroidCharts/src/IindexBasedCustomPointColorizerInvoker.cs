/*
 * Wraps a Java object implementing the Java IndexBasedCustomPointColorizer interface, which maps a
 * point index to an int color and hands out an ILegendItemProvider. GetColor and the
 * LegendItemProvider getter each make one JNI call on the Java object through the
 * IndexBasedCustomPointColorizer peer members. The static n_ callbacks cover the reverse
 * direction, where Java queries a colorizer implemented in managed code: they resolve the managed
 * peer from its handle and forward. Handler delegates are created on first request and cached in
 * static fields.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace DevExpress.Android.Charts {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='IndexBasedCustomPointColorizer']"
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/IndexBasedCustomPointColorizer", DoNotGenerateAcw=true)]
	internal class IIndexBasedCustomPointColorizerInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.IIndexBasedCustomPointColorizer {
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_IndexBasedCustomPointColorizer = new XAPeerMembers ("com/devexpress/dxcharts/IndexBasedCustomPointColorizer", typeof (IIndexBasedCustomPointColorizerInvoker));
		/// <summary>
		/// Peer members for the PointColorizer, RangePointColorizer, StackedPointColorizer and
		/// WeightedPointColorizer Java types, all keyed to this managed type; the calls in this
		/// class go through the IndexBasedCustomPointColorizer members instead.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_PointColorizer = new XAPeerMembers ("com/devexpress/dxcharts/PointColorizer", typeof (IIndexBasedCustomPointColorizerInvoker));
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_RangePointColorizer = new XAPeerMembers ("com/devexpress/dxcharts/RangePointColorizer", typeof (IIndexBasedCustomPointColorizerInvoker));
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_StackedPointColorizer = new XAPeerMembers ("com/devexpress/dxcharts/StackedPointColorizer", typeof (IIndexBasedCustomPointColorizerInvoker));
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_WeightedPointColorizer = new XAPeerMembers ("com/devexpress/dxcharts/WeightedPointColorizer", typeof (IIndexBasedCustomPointColorizerInvoker));
		static IntPtr java_class_ref {
			get { return _members_com_devexpress_dxcharts_IndexBasedCustomPointColorizer.JniPeerType.PeerReference.Handle;}
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_IndexBasedCustomPointColorizer;}
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_IndexBasedCustomPointColorizer.JniPeerType.PeerReference.Handle; }
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_IndexBasedCustomPointColorizer.ManagedPeerType; }
		}
		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this wrapper owns the handle.
		/// </summary>
		public IIndexBasedCustomPointColorizerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
		static Delegate? cb_getLegendItemProvider_GetLegendItemProvider_Lcom_devexpress_dxcharts_LegendItemProvider_;
#pragma warning disable 0169
		static Delegate GetGetLegendItemProviderHandler ()
		{
			// Built once from n_GetLegendItemProvider with a delegate that takes (env, this) and
			// returns an object reference, then reused on every later request.
			if (cb_getLegendItemProvider_GetLegendItemProvider_Lcom_devexpress_dxcharts_LegendItemProvider_ == null)
				cb_getLegendItemProvider_GetLegendItemProvider_Lcom_devexpress_dxcharts_LegendItemProvider_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetLegendItemProvider));
			return cb_getLegendItemProvider_GetLegendItemProvider_Lcom_devexpress_dxcharts_LegendItemProvider_;
		}

		static IntPtr n_GetLegendItemProvider (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.Android.Charts.IIndexBasedCustomPointColorizer __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IIndexBasedCustomPointColorizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed colorizer's provider is returned to Java as a new local reference, or as
			// a zero handle when the provider is null.
			return JNIEnv.ToLocalJniHandle (__this.LegendItemProvider);
		}
#pragma warning restore 0169

		public unsafe global::DevExpress.Android.Charts.ILegendItemProvider LegendItemProvider {
			get {
				const string __id = "getLegendItemProvider.()Lcom/devexpress/dxcharts/LegendItemProvider;";
				// No arguments: the getter signature "()L...;" takes none and returns a
				// LegendItemProvider reference.
				var __rm = _members_com_devexpress_dxcharts_IndexBasedCustomPointColorizer.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// GetObject takes ownership of the returned local reference and gives back the
				// managed ILegendItemProvider for that Java object.
				return global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ILegendItemProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_getColor_GetColor_I_I;
#pragma warning disable 0169
		static Delegate GetGetColor_IHandler ()
		{
			if (cb_getColor_GetColor_I_I == null)
				cb_getColor_GetColor_I_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_I (n_GetColor_I));
			return cb_getColor_GetColor_I_I;
		}

		static int n_GetColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DevExpress.Android.Charts.IIndexBasedCustomPointColorizer __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IIndexBasedCustomPointColorizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The point index from Java reaches the managed GetColor unchanged, and its int is
			// returned to Java as is.
			return __this.GetColor (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Example: GetColor(5) stores 5 in the lone stack slot, calls getColor with "(I)I" and
		/// returns the Java int unchanged; no conversion to a managed color type happens here.
		/// </summary>
		public unsafe int GetColor (int p0)
		{
			const string __id = "getColor.(I)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members_com_devexpress_dxcharts_IndexBasedCustomPointColorizer.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			return __rm;
		}
	}
}
