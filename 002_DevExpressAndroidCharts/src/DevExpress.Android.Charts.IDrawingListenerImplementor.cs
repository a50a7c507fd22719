/*
 * Turns Java drawing-listener callbacks into .NET events: the constructor creates a Java listener
 * object tied to this wrapper, and each callback invokes the matching handler field with the
 * stored sender.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Android.Charts {
	[global::Android.Runtime.RegisterAttribute ("mono/com/devexpress/braroria/DrawingListenerImplementor")]
	internal sealed class IDrawingListenerImplementor : global::Java.Lang.Object, global::DevExpress.Android.Charts.IDrawingListener {

object sender;

		public unsafe IDrawingListenerImplementor (object sender)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer is already attached, so no second Java object is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";

			JniObjectReference o;
			o = JniPeerMembers.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			JniPeerMembers.InstanceMethods.FinishCreateInstance (__id, this, null);
			this.sender = sender;
		}

public System.EventHandler OnDrawingFinishedHandler;
		public void OnDrawingFinished ()
		{
// Copying the field to a local means a handler removed between the null check and the call cannot
// cause a null invocation.
var __h = OnDrawingFinishedHandler;
if (__h != null)
	__h (sender, new System.EventArgs ());
		}

public System.EventHandler OnDrawingStartedHandler;
		public void OnDrawingStarted ()
		{
var __h = OnDrawingStartedHandler;
if (__h != null)
	__h (sender, new System.EventArgs ());
		}
		internal static bool __IsEmpty (IDrawingListenerImplementor value)
		{
			return value.OnDrawingFinishedHandler == null && value.OnDrawingStartedHandler == null;
		}
	}
}
