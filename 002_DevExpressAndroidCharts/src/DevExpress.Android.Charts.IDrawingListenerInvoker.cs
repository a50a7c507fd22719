/*
 * Connects the Java drawing listener interface with managed code in both directions for its two
 * callbacks, drawing started and drawing finished. Managed calls to OnDrawingStarted and
 * OnDrawingFinished invoke the Java methods by name and signature on the wrapped reference,
 * through the shared peer-member table. Java calls arrive at n_OnDrawingStarted and
 * n_OnDrawingFinished, which look up the managed listener behind the Java reference and call it.
 * Their delegates are each built once and cached in a static field. Neither callback carries data
 * or returns a value.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Android.Charts {
	[global::Android.Runtime.RegisterAttribute ("com/devexpress/braroria/DrawingListener", DoNotGenerateAcw=true)]
	internal class IDrawingListenerInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.IDrawingListener {
		/// <summary>
		/// Shared table that resolves and caches the Java class and method IDs for both callbacks.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_braroria_DrawingListener = new XAPeerMembers ("com/devexpress/braroria/DrawingListener", typeof (IDrawingListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members_com_devexpress_braroria_DrawingListener.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_braroria_DrawingListener; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_braroria_DrawingListener.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_braroria_DrawingListener.ManagedPeerType; }
		}

		public IDrawingListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{}

		static Delegate cb_onDrawingFinished_OnDrawingFinished_V;
#pragma warning disable 0169
		/// <summary>
		/// Creates the inbound delegate on its first request and reuses it after that; the
		/// never-used warning is silenced because only the registered delegate reaches these
		/// members.
		/// </summary>
		static Delegate GetOnDrawingFinishedHandler ()
		{
			if (cb_onDrawingFinished_OnDrawingFinished_V == null)
				cb_onDrawingFinished_OnDrawingFinished_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnDrawingFinished);
			return cb_onDrawingFinished_OnDrawingFinished_V;
		}

		static void n_OnDrawingFinished (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves ownership of native__this with Java for the duration of the
			// callback.
			global::DevExpress.Android.Charts.IDrawingListener __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IDrawingListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnDrawingFinished ();
		}
#pragma warning restore 0169

		public unsafe void OnDrawingFinished ()
		{
			// The descriptor ()V means no arguments and no result, so null is passed as the
			// argument buffer.
			const string __id = "onDrawingFinished.()V";
			_members_com_devexpress_braroria_DrawingListener.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

	static Delegate cb_onDrawingStarted_OnDrawingStarted_V;
#pragma warning disable 0169
	/// <summary>
	/// Follows the same lazy build-and-cache pattern as the finished callback, using its own static
	/// field.
	/// </summary>
	static Delegate GetOnDrawingStartedHandler ()
	{
		if (cb_onDrawingStarted_OnDrawingStarted_V == null)
			cb_onDrawingStarted_OnDrawingStarted_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnDrawingStarted);
		return cb_onDrawingStarted_OnDrawingStarted_V;
	}

	static void n_OnDrawingStarted (IntPtr jnienv, IntPtr native__this)
	{
		global::DevExpress.Android.Charts.IDrawingListener __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IDrawingListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.OnDrawingStarted ();
	}
#pragma warning restore 0169

	public unsafe void OnDrawingStarted ()
	{
		const string __id = "onDrawingStarted.()V";
		_members_com_devexpress_braroria_DrawingListener.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
	}

	}
}
