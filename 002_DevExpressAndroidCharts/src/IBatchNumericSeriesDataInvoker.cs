/*
 * Bridges the Java BatchNumericSeriesData interface and managed code in both directions. Managed
 * callers reach a wrapped Java object through JNI, and Java reaches a managed implementation
 * through static callbacks that are cached as delegates. Methods are resolved against two
 * peer-members tables: the fill methods against BatchNumericSeriesData, and the count, argument
 * and value accessors against NumericSeriesData. Fill calls copy the double buffer out before the
 * call and back after it, so values written by either side reach the other.
 */
#nullable disable
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Android.Charts {
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/BatchNumericSeriesData", DoNotGenerateAcw=true)]
	internal class IBatchNumericSeriesDataInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.IBatchNumericSeriesData {
		/// <summary>
		/// Class handle of the BatchNumericSeriesData Java type, taken from that type's
		/// peer-members table.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members_com_devexpress_dxcharts_BatchNumericSeriesData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_BatchNumericSeriesData; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// The class handle and managed type reported to the base class both come from the
			// BatchNumericSeriesData table, even though some calls below dispatch through the
			// NumericSeriesData table.
			get { return _members_com_devexpress_dxcharts_BatchNumericSeriesData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_BatchNumericSeriesData.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference. Ownership follows the transfer mode passed to the base
		/// constructor.
		/// </summary>
		public IBatchNumericSeriesDataInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		static Delegate? cb_fillArguments_FillArguments_arrayDII_I;
#pragma warning disable 0169
		/// <summary>
		/// Builds the fillArguments callback delegate once and returns the cached one on later
		/// requests.
		/// </summary>
		static Delegate GetFillArguments_arrayDIIHandler ()
		{
			if (cb_fillArguments_FillArguments_arrayDII_I == null)
				cb_fillArguments_FillArguments_arrayDII_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_I) n_FillArguments_arrayDII);
			return cb_fillArguments_FillArguments_arrayDII_I;
		}

		static int n_FillArguments_arrayDII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IBatchNumericSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed array is a copy of the Java array. A null Java array gives a null p0 and
			// skips the copy-back below.
			double[]? p0 = (double[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (double));
			int __ret = __this.FillArguments (p0, p1, p2);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		public unsafe int FillArguments (double[]? p0, int p1, int p2)
		{
			const string __id = "fillArguments.([DII)I";
			// Copies the managed array into a new Java array, because the Java method can only
			// read and write Java arrays.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				return _members_com_devexpress_dxcharts_BatchNumericSeriesData.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			} finally {
				// This runs whether or not the call throws. The buffer written by Java is copied
				// back into p0, and the temporary local reference is then released.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				// Keeps p0 reachable until the copy-back has completed.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_fillValues_FillValues_arrayDII_I;
#pragma warning disable 0169
		static Delegate GetFillValues_arrayDIIHandler ()
		{
			if (cb_fillValues_FillValues_arrayDII_I == null)
				cb_fillValues_FillValues_arrayDII_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_I) n_FillValues_arrayDII);
			return cb_fillValues_FillValues_arrayDII_I;
		}

		static int n_FillValues_arrayDII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IBatchNumericSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			double[]? p0 = (double[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (double));
			// Mirrors n_FillArguments_arrayDII, including the copy-back, but calls FillValues on
			// the managed implementation.
			int __ret = __this.FillValues (p0, p1, p2);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same copy-out, call, copy-back sequence as FillArguments, with fillValues named in the
		/// signature string.
		/// </summary>
		public unsafe int FillValues (double[]? p0, int p1, int p2)
		{
			const string __id = "fillValues.([DII)I";
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				return _members_com_devexpress_dxcharts_BatchNumericSeriesData.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			} finally {
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_getDataCount_GetDataCount_I;
#pragma warning disable 0169
		static Delegate GetGetDataCountHandler ()
		{
			if (cb_getDataCount_GetDataCount_I == null)
				cb_getDataCount_GetDataCount_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetDataCount);
			return cb_getDataCount_GetDataCount_I;
		}

		static int n_GetDataCount (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IBatchNumericSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The cast routes the call to the INumericSeriesData member. That picks the correct
			// implementation even when a class implements that member explicitly.
			return ((global::DevExpress.Android.Charts.INumericSeriesData) __this).DataCount;
		}
#pragma warning restore 0169

		public unsafe int DataCount {
			get {
				const string __id = "getDataCount.()I";
				// Resolved against the NumericSeriesData table rather than BatchNumericSeriesData.
				// The method ID is therefore looked up on that Java type.
				return _members_com_devexpress_dxcharts_NumericSeriesData.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		static Delegate? cb_getArgument_GetArgument_I_D;
#pragma warning disable 0169
		static Delegate GetGetArgument_IHandler ()
		{
			if (cb_getArgument_GetArgument_I_D == null)
				cb_getArgument_GetArgument_I_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_D) n_GetArgument_I);
			return cb_getArgument_GetArgument_I_D;
		}

		static double n_GetArgument_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IBatchNumericSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The INumericSeriesData cast selects that interface's GetArgument, matching the table
			// used by the outgoing call.
			double __ret = ((global::DevExpress.Android.Charts.INumericSeriesData) __this).GetArgument (p0);
			return __ret;
		}
#pragma warning restore 0169

		public unsafe double GetArgument (int p0)
		{
			const string __id = "getArgument.(I)D";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The signature (I)D means one int index and a double result, looked up in the
			// NumericSeriesData table like DataCount.
			return _members_com_devexpress_dxcharts_NumericSeriesData.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, __args);
		}

		static Delegate? cb_getValue_GetValue_I_D;
#pragma warning disable 0169
		static Delegate GetGetValue_IHandler ()
		{
			if (cb_getValue_GetValue_I_D == null)
				cb_getValue_GetValue_I_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_D) n_GetValue_I);
			return cb_getValue_GetValue_I_D;
		}

		static double n_GetValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IBatchNumericSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The same INumericSeriesData cast as in n_GetArgument_I, here applied to GetValue.
			double __ret = ((global::DevExpress.Android.Charts.INumericSeriesData) __this).GetValue (p0);
			return __ret;
		}
#pragma warning restore 0169

		public unsafe double GetValue (int p0)
		{
			const string __id = "getValue.(I)D";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Dispatches through the NumericSeriesData table, in the same way as GetArgument and
			// DataCount.
			return _members_com_devexpress_dxcharts_NumericSeriesData.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, __args);
		}

		/// <summary>
		/// Table for the BatchNumericSeriesData Java type. Only the two fill methods resolve their
		/// IDs here.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_BatchNumericSeriesData = new XAPeerMembers ("com/devexpress/dxcharts/BatchNumericSeriesData", typeof (IBatchNumericSeriesDataInvoker));
		/// <summary>
		/// Table for the NumericSeriesData Java type. It serves DataCount, GetArgument and
		/// GetValue.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_NumericSeriesData = new XAPeerMembers ("com/devexpress/dxcharts/NumericSeriesData", typeof (IBatchNumericSeriesDataInvoker));
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_XYSeriesData = new XAPeerMembers ("com/devexpress/dxcharts/XYSeriesData", typeof (IBatchNumericSeriesDataInvoker));
	}
}
