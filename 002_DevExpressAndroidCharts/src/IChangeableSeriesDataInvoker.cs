/*
 * Adds and removes series-data change listeners across the Java/managed boundary. Outgoing calls
 * send a listener's Java handle to the wrapped ChangeableSeriesData object. Incoming callbacks map
 * Java's handles for both the data object and the listener to managed objects, then forward the
 * call to the managed implementation. Add and remove follow the same path and differ only in the
 * Java method named by the signature string.
 */
#nullable disable
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Android.Charts {
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/ChangeableSeriesData", DoNotGenerateAcw=true)]
	internal class IChangeableSeriesDataInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.IChangeableSeriesData {
		static IntPtr java_class_ref {
			get { return _members_com_devexpress_dxcharts_ChangeableSeriesData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_ChangeableSeriesData; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_ChangeableSeriesData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_ChangeableSeriesData.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference. Ownership follows the transfer mode passed to the base
		/// constructor.
		/// </summary>
		public IChangeableSeriesDataInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Cached delegate for Java-to-managed addChangedListener calls. It stays null until its
		/// handler getter first runs.
		/// </summary>
		static Delegate? cb_addChangedListener_AddChangedListener_Lcom_devexpress_dxcharts_SeriesDataChangedListener__V;
#pragma warning disable 0169
		static Delegate GetAddChangedListener_Lcom_devexpress_dxcharts_SeriesDataChangedListener_Handler ()
		{
			if (cb_addChangedListener_AddChangedListener_Lcom_devexpress_dxcharts_SeriesDataChangedListener__V == null)
				cb_addChangedListener_AddChangedListener_Lcom_devexpress_dxcharts_SeriesDataChangedListener__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddChangedListener_Lcom_devexpress_dxcharts_SeriesDataChangedListener_);
			return cb_addChangedListener_AddChangedListener_Lcom_devexpress_dxcharts_SeriesDataChangedListener__V;
		}

		/// <summary>
		/// Java-to-managed entry for addChangedListener. Both incoming handles belong to the Java
		/// caller, so both are looked up with DoNotTransfer and neither is released here.
		/// </summary>
		static void n_AddChangedListener_Lcom_devexpress_dxcharts_SeriesDataChangedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IChangeableSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Maps the listener's Java handle to a managed ISeriesDataChangedListener before the
			// call is forwarded.
			var p0 = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ISeriesDataChangedListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.AddChangedListener (p0);
		}
#pragma warning restore 0169

		public unsafe void AddChangedListener (global::DevExpress.Android.Charts.ISeriesDataChangedListener? p0)
		{
			// The signature means one SeriesDataChangedListener argument and a void result.
			const string __id = "addChangedListener.(Lcom/devexpress/dxcharts/SeriesDataChangedListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener reaches Java as a null reference. A non-null listener must
				// derive from Java.Lang.Object, otherwise this cast throws InvalidCastException
				// before any Java call is made.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members_com_devexpress_dxcharts_ChangeableSeriesData.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener reachable until Java has received its handle, so the wrapper
				// cannot be collected during the call.
				global::System.GC.KeepAlive (p0);
			}
		}

		static Delegate? cb_removeChangedListener_RemoveChangedListener_Lcom_devexpress_dxcharts_SeriesDataChangedListener__V;
#pragma warning disable 0169
		static Delegate GetRemoveChangedListener_Lcom_devexpress_dxcharts_SeriesDataChangedListener_Handler ()
		{
			if (cb_removeChangedListener_RemoveChangedListener_Lcom_devexpress_dxcharts_SeriesDataChangedListener__V == null)
				cb_removeChangedListener_RemoveChangedListener_Lcom_devexpress_dxcharts_SeriesDataChangedListener__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_RemoveChangedListener_Lcom_devexpress_dxcharts_SeriesDataChangedListener_);
			return cb_removeChangedListener_RemoveChangedListener_Lcom_devexpress_dxcharts_SeriesDataChangedListener__V;
		}

		/// <summary>
		/// Mirrors the add callback: both handles are looked up without taking ownership, and the
		/// call is forwarded to RemoveChangedListener.
		/// </summary>
		static void n_RemoveChangedListener_Lcom_devexpress_dxcharts_SeriesDataChangedListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IChangeableSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ISeriesDataChangedListener> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.RemoveChangedListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same marshaling as AddChangedListener, including the Java.Lang.Object cast rule for a
		/// non-null listener and the KeepAlive after the call.
		/// </summary>
		public unsafe void RemoveChangedListener (global::DevExpress.Android.Charts.ISeriesDataChangedListener? p0)
		{
			const string __id = "removeChangedListener.(Lcom/devexpress/dxcharts/SeriesDataChangedListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members_com_devexpress_dxcharts_ChangeableSeriesData.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Peer-members table for the ChangeableSeriesData Java type. Both listener calls resolve
		/// their method IDs here.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_ChangeableSeriesData = new XAPeerMembers ("com/devexpress/dxcharts/ChangeableSeriesData", typeof (IChangeableSeriesDataInvoker));
	}
}
