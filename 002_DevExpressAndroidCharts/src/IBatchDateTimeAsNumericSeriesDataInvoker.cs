/*
 * Wraps a Java object that implements BatchDateTimeAsNumericSeriesData so managed code can call
 * it, and provides static callbacks through which Java calls a managed implementation of the same
 * interface. Each outgoing call finds its Java method in one shared peer-members table, using a
 * name-and-signature string, and dispatches through JNI. Each incoming callback maps Java's
 * this-handle to its managed object and forwards the call. The two fill methods copy a double
 * array across the boundary in both directions, so values written by the callee reach the caller's
 * buffer. Handler getters build each callback delegate on the first request and return the cached
 * one afterwards.
 */
#nullable disable
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Android.Charts {
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/BatchDateTimeAsNumericSeriesData", DoNotGenerateAcw=true)]
	internal class IBatchDateTimeAsNumericSeriesDataInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.IBatchDateTimeAsNumericSeriesData {
		/// <summary>
		/// Class handle of the Java interface, read from the same peer-members table that every
		/// outgoing call in this class uses.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members_com_devexpress_dxcharts_BatchDateTimeAsNumericSeriesData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// The table is held in a static field, so all instances share one set of resolved Java
			// method IDs.
			get { return _members_com_devexpress_dxcharts_BatchDateTimeAsNumericSeriesData; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// The class handle and managed type given to the base class both come from the same
			// table as the method calls.
			get { return _members_com_devexpress_dxcharts_BatchDateTimeAsNumericSeriesData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_BatchDateTimeAsNumericSeriesData.ManagedPeerType; }
		}

		/// <summary>
		/// Takes over an existing Java reference. The transfer mode decides whether this wrapper
		/// owns that local reference or leaves it with the caller.
		/// </summary>
		public IBatchDateTimeAsNumericSeriesDataInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Cached delegate for Java-to-managed getDataCount calls. It stays null until
		/// GetGetDataCountHandler first runs.
		/// </summary>
		static Delegate? cb_getDataCount_GetDataCount_I;
#pragma warning disable 0169
		/// <summary>
		/// Wraps n_GetDataCount through JNINativeWrapper on the first request and returns that same
		/// delegate on every later request.
		/// </summary>
		static Delegate GetGetDataCountHandler ()
		{
			if (cb_getDataCount_GetDataCount_I == null)
				cb_getDataCount_GetDataCount_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetDataCount);
			return cb_getDataCount_GetDataCount_I;
		}

		/// <summary>
		/// Runs when Java calls getDataCount on a managed implementation and returns the managed
		/// DataCount to Java.
		/// </summary>
		static int n_GetDataCount (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the this-reference belongs to the Java caller, so the
			// managed lookup must not take ownership of it.
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IBatchDateTimeAsNumericSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.DataCount;
		}
#pragma warning restore 0169

		public unsafe int DataCount {
			get {
				const string __id = "getDataCount.()I";
				return _members_com_devexpress_dxcharts_BatchDateTimeAsNumericSeriesData.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		static Delegate? cb_fillArguments_FillArguments_arrayDII_I;
#pragma warning disable 0169
		static Delegate GetFillArguments_arrayDIIHandler ()
		{
			if (cb_fillArguments_FillArguments_arrayDII_I == null)
				cb_fillArguments_FillArguments_arrayDII_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_I) n_FillArguments_arrayDII);
			return cb_fillArguments_FillArguments_arrayDII_I;
		}

		/// <summary>
		/// Java-to-managed entry for fillArguments. The int return value from the managed
		/// implementation goes back to Java unchanged.
		/// </summary>
		static int n_FillArguments_arrayDII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IBatchDateTimeAsNumericSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray creates a managed copy of the Java array, so the callee writes into that
			// copy rather than into Java's memory. If Java passed null, p0 stays null.
			double[]? p0 = (double[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (double));
			int __ret = __this.FillArguments (p0, p1, p2);
			// Copies the callee's writes back into the Java array so the Java caller sees them.
			// When Java passed null there is nothing to copy back.
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		public unsafe int FillArguments (double[]? p0, int p1, int p2)
		{
			const string __id = "fillArguments.([DII)I";
			// The Java side cannot read the managed array directly, so its contents are first
			// copied into a new Java array.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				return _members_com_devexpress_dxcharts_BatchDateTimeAsNumericSeriesData.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			} finally {
				// This runs even when the call throws. Anything the Java method wrote is copied
				// back into p0, and the local reference is then deleted so repeated calls do not
				// pile up references.
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				// Keeps p0 reachable until the JNI call and the copy-back have both finished.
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

		/// <summary>
		/// Same two-way copy as n_FillArguments_arrayDII, but the call is forwarded to FillValues.
		/// </summary>
		static int n_FillValues_arrayDII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IBatchDateTimeAsNumericSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			double[]? p0 = (double[]?) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (double));
			int __ret = __this.FillValues (p0, p1, p2);
			if (p0 != null)
				JNIEnv.CopyArray (p0, native_p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Marshals exactly like FillArguments: copy out, call, copy back, delete the reference.
		/// Only the Java method name in the signature string differs.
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
				return _members_com_devexpress_dxcharts_BatchDateTimeAsNumericSeriesData.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			} finally {
				if (p0 != null) {
					JNIEnv.CopyArray (native_p0, p0);
					JNIEnv.DeleteLocalRef (native_p0);
				}
				global::System.GC.KeepAlive (p0);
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

		/// <summary>
		/// One int comes in and one double goes out, so there is no array to copy back and the
		/// result passes straight to Java.
		/// </summary>
		static double n_GetArgument_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IBatchDateTimeAsNumericSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			double __ret = __this.GetArgument (p0);
			return __ret;
		}
#pragma warning restore 0169

		public unsafe double GetArgument (int p0)
		{
			const string __id = "getArgument.(I)D";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The signature (I)D means one int argument and a double result. That argument sits in
			// a one-slot block allocated on the stack.
			return _members_com_devexpress_dxcharts_BatchDateTimeAsNumericSeriesData.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, __args);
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
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IBatchDateTimeAsNumericSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			double __ret = __this.GetValue (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Same single-int, double-result marshaling as GetArgument, aimed at getValue.
		/// </summary>
		public unsafe double GetValue (int p0)
		{
			const string __id = "getValue.(I)D";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			return _members_com_devexpress_dxcharts_BatchDateTimeAsNumericSeriesData.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, __args);
		}

		/// <summary>
		/// Peer-members table bound to the BatchDateTimeAsNumericSeriesData Java type. Every
		/// outgoing call in this class resolves its method ID here.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_BatchDateTimeAsNumericSeriesData = new XAPeerMembers ("com/devexpress/dxcharts/BatchDateTimeAsNumericSeriesData", typeof (IBatchDateTimeAsNumericSeriesDataInvoker));
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_XYSeriesData = new XAPeerMembers ("com/devexpress/dxcharts/XYSeriesData", typeof (IBatchDateTimeAsNumericSeriesDataInvoker));
	}
}
