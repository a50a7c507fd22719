/*
 * Wraps a Java object implementing the Java LegendItemProvider interface, which reports a count of
 * legend items and returns a CustomLegendItem for an index. From managed code, LegendItemCount and
 * GetLegendItem each make one JNI call on the Java object through the LegendItemProvider peer
 * members. The static n_ callbacks serve the reverse path, where Java calls a managed provider:
 * they resolve its peer from the handle and forward the call. Handler delegates are built on first
 * request and kept in static fields.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace DevExpress.Android.Charts {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='LegendItemProvider']"
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/LegendItemProvider", DoNotGenerateAcw=true)]
	internal class ILegendItemProviderInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.ILegendItemProvider {
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_LegendItemProvider = new XAPeerMembers ("com/devexpress/dxcharts/LegendItemProvider", typeof (ILegendItemProviderInvoker));
		static IntPtr java_class_ref {
			get { return _members_com_devexpress_dxcharts_LegendItemProvider.JniPeerType.PeerReference.Handle;}
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_LegendItemProvider;}
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_LegendItemProvider.JniPeerType.PeerReference.Handle; }
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_LegendItemProvider.ManagedPeerType; }
		}
		/// <summary>
		/// Wraps an existing Java reference; transfer says whether this wrapper owns the handle
		/// from now on.
		/// </summary>
		public ILegendItemProviderInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
		static Delegate? cb_getLegendItemCount_GetLegendItemCount_I;
#pragma warning disable 0169
		static Delegate GetGetLegendItemCountHandler ()
		{
			if (cb_getLegendItemCount_GetLegendItemCount_I == null)
				cb_getLegendItemCount_GetLegendItemCount_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetLegendItemCount));
			return cb_getLegendItemCount_GetLegendItemCount_I;
		}

		/// <summary>
		/// Java enters with its object handle; the managed provider is found without taking
		/// ownership of that reference, and its LegendItemCount is returned as the int result.
		/// </summary>
		static int n_GetLegendItemCount (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.Android.Charts.ILegendItemProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ILegendItemProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.LegendItemCount;
		}
#pragma warning restore 0169

		public unsafe int LegendItemCount {
			get {
				const string __id = "getLegendItemCount.()I";
				// Null argument pointer because "()I" takes no parameters; the int comes back from
				// the Java implementation unchanged.
				var __rm = _members_com_devexpress_dxcharts_LegendItemProvider.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate? cb_getLegendItem_GetLegendItem_I_Lcom_devexpress_dxcharts_CustomLegendItem_;
#pragma warning disable 0169
		static Delegate GetGetLegendItem_IHandler ()
		{
			if (cb_getLegendItem_GetLegendItem_I_Lcom_devexpress_dxcharts_CustomLegendItem_ == null)
				cb_getLegendItem_GetLegendItem_I_Lcom_devexpress_dxcharts_CustomLegendItem_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_GetLegendItem_I));
			return cb_getLegendItem_GetLegendItem_I_Lcom_devexpress_dxcharts_CustomLegendItem_;
		}

		static IntPtr n_GetLegendItem_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DevExpress.Android.Charts.ILegendItemProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ILegendItemProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed provider's item is turned into a new local reference that is returned to
			// Java; a null item becomes a zero handle.
			return JNIEnv.ToLocalJniHandle (__this.GetLegendItem (p0));
		}
#pragma warning restore 0169

		public unsafe global::DevExpress.Android.Charts.CustomLegendItem GetLegendItem (int p0)
		{
			// Signature "(I)L...;" means an int index goes in and a CustomLegendItem object
			// reference comes out.
			const string __id = "getLegendItem.(I)Lcom/devexpress/dxcharts/CustomLegendItem;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Example: GetLegendItem(2) places 2 in the single stack slot; no range check against
			// LegendItemCount happens on this side.
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members_com_devexpress_dxcharts_LegendItemProvider.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// TransferLocalRef gives the returned wrapper ownership of the call's local reference,
			// so the reference is released with the wrapper.
			return global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.CustomLegendItem> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}
}
