/*
 * Exposes a Java object that implements the Java FinancialSeriesData interface to managed code
 * through IFinancialSeriesData, and provides the callbacks Java uses when a managed class
 * implements that interface. Each managed read of DataCount, or of the argument date or the open,
 * high, low or close value at an index, becomes one JNI call. That call is named by a
 * method-name-plus-signature string and dispatched through the FinancialSeriesData peer members.
 * The static n_ methods run the other way: Java enters them with a raw handle, and they find the
 * managed peer and forward to the same member. Each Get...Handler builds its callback delegate on
 * first request and caches it in a static field.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace DevExpress.Android.Charts {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='FinancialSeriesData']"
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/FinancialSeriesData", DoNotGenerateAcw=true)]
	internal class IFinancialSeriesDataInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.IFinancialSeriesData {
		/// <summary>
		/// Describes the Java interface type; every instance call below is resolved against it, and
		/// the class handle, JniPeerMembers, ThresholdClass and ThresholdType all read from this
		/// one object.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_FinancialSeriesData = new XAPeerMembers ("com/devexpress/dxcharts/FinancialSeriesData", typeof (IFinancialSeriesDataInvoker));
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_XYSeriesData = new XAPeerMembers ("com/devexpress/dxcharts/XYSeriesData", typeof (IFinancialSeriesDataInvoker));
		static IntPtr java_class_ref {
			get { return _members_com_devexpress_dxcharts_FinancialSeriesData.JniPeerType.PeerReference.Handle;}
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_FinancialSeriesData;}
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_FinancialSeriesData.JniPeerType.PeerReference.Handle; }
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_FinancialSeriesData.ManagedPeerType; }
		}
		/// <summary>
		/// Wraps a Java reference that already exists; transfer decides whether this wrapper takes
		/// ownership of the handle or leaves it with the caller.
		/// </summary>
		public IFinancialSeriesDataInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
		/// <summary>
		/// Null until GetGetDataCountHandler first runs; afterwards that method returns this same
		/// delegate.
		/// </summary>
		static Delegate? cb_getDataCount_GetDataCount_I;
#pragma warning disable 0169
		static Delegate GetGetDataCountHandler ()
		{
			// JNINativeWrapper.CreateDelegate wraps n_GetDataCount in a delegate of the matching
			// JNI shape, taking (env, this) and returning an int.
			if (cb_getDataCount_GetDataCount_I == null)
				cb_getDataCount_GetDataCount_I = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetDataCount));
			return cb_getDataCount_GetDataCount_I;
		}

		/// <summary>
		/// Java passes its own object as native__this; GetObject with DoNotTransfer looks up the
		/// managed peer without taking ownership of a reference Java still holds, and the count
		/// comes from that peer's DataCount.
		/// </summary>
		static int n_GetDataCount (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.Android.Charts.IFinancialSeriesData __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IFinancialSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DataCount;
		}
#pragma warning restore 0169

		public unsafe int DataCount {
			get {
				// Method name, a dot, then the JNI signature: "()I" means no parameters and an int
				// result. It must match the Java declaration exactly for the method lookup to
				// succeed.
				const string __id = "getDataCount.()I";
				// Passes a null argument pointer since getDataCount takes no parameters; the call
				// is dispatched on the Java object, so whichever Java class implements the
				// interface supplies the result.
				var __rm = _members_com_devexpress_dxcharts_FinancialSeriesData.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}
		}

		static Delegate? cb_getArgument_GetArgument_I_Ljava_util_Date_;
#pragma warning disable 0169
		static Delegate GetGetArgument_IHandler ()
		{
			if (cb_getArgument_GetArgument_I_Ljava_util_Date_ == null)
				cb_getArgument_GetArgument_I_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_GetArgument_I));
			return cb_getArgument_GetArgument_I_Ljava_util_Date_;
		}

		static IntPtr n_GetArgument_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DevExpress.Android.Charts.IFinancialSeriesData __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IFinancialSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle gives Java a new local reference to the Date the managed
			// implementation returned, or a zero handle if it returned null.
			return JNIEnv.ToLocalJniHandle (__this.GetArgument (p0));
		}
#pragma warning restore 0169

		public unsafe global::Java.Util.Date GetArgument (int p0)
		{
			const string __id = "getArgument.(I)Ljava/util/Date;";
			// A single stack slot holds the int index; it is released when the method returns, so
			// nothing has to be freed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members_com_devexpress_dxcharts_FinancialSeriesData.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// TransferLocalRef hands the local reference from the call to the Date wrapper, which
			// then owns and releases it.
			return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate? cb_getCloseValue_GetCloseValue_I_D;
#pragma warning disable 0169
		static Delegate GetGetCloseValue_IHandler ()
		{
			if (cb_getCloseValue_GetCloseValue_I_D == null)
				cb_getCloseValue_GetCloseValue_I_D = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_D (n_GetCloseValue_I));
			return cb_getCloseValue_GetCloseValue_I_D;
		}

		/// <summary>
		/// Callback for Java's getCloseValue on a managed implementation; the index p0 is passed
		/// through unchanged.
		/// </summary>
		static double n_GetCloseValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DevExpress.Android.Charts.IFinancialSeriesData __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IFinancialSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetCloseValue (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Example: GetCloseValue(3) puts 3 in the only argument slot, calls getCloseValue with
		/// signature "(I)D" and returns the Java double as is. No bounds check happens on this
		/// side; the Java implementation decides what an index means.
		/// </summary>
		public unsafe double GetCloseValue (int p0)
		{
			const string __id = "getCloseValue.(I)D";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members_com_devexpress_dxcharts_FinancialSeriesData.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, __args);
			return __rm;
		}

		static Delegate? cb_getHighValue_GetHighValue_I_D;
#pragma warning disable 0169
		static Delegate GetGetHighValue_IHandler ()
		{
			if (cb_getHighValue_GetHighValue_I_D == null)
				cb_getHighValue_GetHighValue_I_D = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_D (n_GetHighValue_I));
			return cb_getHighValue_GetHighValue_I_D;
		}

		static double n_GetHighValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DevExpress.Android.Charts.IFinancialSeriesData __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IFinancialSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetHighValue (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same sequence as GetCloseValue, calling getHighValue.
		/// </summary>
		public unsafe double GetHighValue (int p0)
		{
			const string __id = "getHighValue.(I)D";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members_com_devexpress_dxcharts_FinancialSeriesData.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, __args);
			return __rm;
		}

		static Delegate? cb_getLowValue_GetLowValue_I_D;
#pragma warning disable 0169
		static Delegate GetGetLowValue_IHandler ()
		{
			if (cb_getLowValue_GetLowValue_I_D == null)
				cb_getLowValue_GetLowValue_I_D = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_D (n_GetLowValue_I));
			return cb_getLowValue_GetLowValue_I_D;
		}

		static double n_GetLowValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DevExpress.Android.Charts.IFinancialSeriesData __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IFinancialSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetLowValue (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same sequence, calling getLowValue.
		/// </summary>
		public unsafe double GetLowValue (int p0)
		{
			const string __id = "getLowValue.(I)D";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members_com_devexpress_dxcharts_FinancialSeriesData.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, __args);
			return __rm;
		}

		static Delegate? cb_getOpenValue_GetOpenValue_I_D;
#pragma warning disable 0169
		static Delegate GetGetOpenValue_IHandler ()
		{
			if (cb_getOpenValue_GetOpenValue_I_D == null)
				cb_getOpenValue_GetOpenValue_I_D = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_D (n_GetOpenValue_I));
			return cb_getOpenValue_GetOpenValue_I_D;
		}

		static double n_GetOpenValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DevExpress.Android.Charts.IFinancialSeriesData __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IFinancialSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.GetOpenValue (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same sequence, calling getOpenValue.
		/// </summary>
		public unsafe double GetOpenValue (int p0)
		{
			const string __id = "getOpenValue.(I)D";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members_com_devexpress_dxcharts_FinancialSeriesData.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, __args);
			return __rm;
		}
	}
}
