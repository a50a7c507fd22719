/*
 * Wraps a Java date-time series data object so managed code can read its point count, the Date
 * argument at an index, and the double value at an index; it also lets Java read the same three
 * things from a managed implementation. Outbound members call the Java methods by name and JNI
 * signature on the wrapped handle. Inbound static methods resolve the managed object behind the
 * Java reference and forward to it. Each inbound delegate is created on its first request and
 * cached in its own static field. Index ranges are not checked here; the caller gets whatever the
 * implementation does with a bad index.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Android.Charts {
	[global::Android.Runtime.RegisterAttribute ("com/devexpress/braroria/DateTimeSeriesData", DoNotGenerateAcw=true)]
	internal class IDateTimeSeriesDataInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.IDateTimeSeriesData {
		/// <summary>
		/// Shared table caching the JNI IDs for this interface's methods, looked up by the
		/// signature strings below.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_braroria_DateTimeSeriesData = new XAPeerMembers ("com/devexpress/braroria/DateTimeSeriesData", typeof (IDateTimeSeriesDataInvoker));

		static readonly JniPeerMembers _members_com_devexpress_braroria_XYSeriesData = new XAPeerMembers ("com/devexpress/braroria/XYSeriesData", typeof (IDateTimeSeriesDataInvoker));

		static IntPtr java_class_ref {
			get { return _members_com_devexpress_braroria_DateTimeSeriesData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_braroria_DateTimeSeriesData; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_braroria_DateTimeSeriesData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_braroria_DateTimeSeriesData.ManagedPeerType; }
		}

		public IDateTimeSeriesDataInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{}

		static Delegate cb_getDataCount_GetDataCount_I;
#pragma warning disable 0169
		static Delegate GetGetDataCountHandler ()
		{
			if (cb_getDataCount_GetDataCount_I == null)
				cb_getDataCount_GetDataCount_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetDataCount);
			return cb_getDataCount_GetDataCount_I;
		}

		static int n_GetDataCount (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves ownership of native__this with the Java side during the
			// callback.
			global::DevExpress.Android.Charts.IDateTimeSeriesData __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IDateTimeSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DataCount;
		}
#pragma warning restore 0169

		public unsafe int DataCount {
			get {
				const string __id = "getDataCount.()I";
				return _members_com_devexpress_braroria_DateTimeSeriesData.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		static Delegate cb_getArgument_GetArgument_I_Ljava_util_Date_;
#pragma warning disable 0169
		static Delegate GetGetArgument_IHandler ()
		{
			if (cb_getArgument_GetArgument_I_Ljava_util_Date_ == null)
				cb_getArgument_GetArgument_I_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_GetArgument_I);
			return cb_getArgument_GetArgument_I_Ljava_util_Date_;
		}

		static IntPtr n_GetArgument_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DevExpress.Android.Charts.IDateTimeSeriesData __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IDateTimeSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed Date is handed back to Java as a fresh local reference for Java to own.
			return JNIEnv.ToLocalJniHandle (__this.GetArgument (p0));
		}
#pragma warning restore 0169

		public unsafe global::Java.Util.Date GetArgument (int p0)
		{
			const string __id = "getArgument.(I)Ljava/util/Date;";
			// One stack slot for the single parameter in the descriptor (I), the index.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The local reference Java returns is transferred to the new Date wrapper, which
			// becomes responsible for releasing it.
			return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (_members_com_devexpress_braroria_DateTimeSeriesData.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_getValue_GetValue_I_D;
#pragma warning disable 0169
		static Delegate GetGetValue_IHandler ()
		{
			if (cb_getValue_GetValue_I_D == null)
				cb_getValue_GetValue_I_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_D) n_GetValue_I);
			return cb_getValue_GetValue_I_D;
		}

		static double n_GetValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DevExpress.Android.Charts.IDateTimeSeriesData __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IDateTimeSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetValue (p0);
		}
#pragma warning restore 0169

		public unsafe double GetValue (int p0)
		{
			// The descriptor (I)D means an int index in and a double out, so the double-returning
			// invoke variant has to be used to match.
			const string __id = "getValue.(I)D";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			return _members_com_devexpress_braroria_DateTimeSeriesData.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, __args);
		}

	}
}
