/*
 * Connects managed event handlers to the Java HintListener interface: constructing an
 * IHintListenerImplementor creates its Java peer, and when Java calls onShow or onHide the
 * matching handler, if set, runs with the stored sender, with any HintInfo wrapped in
 * ShowEventArgs.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace DevExpress.Android.Charts {
	public class ShowEventArgs : global::System.EventArgs {
		global::DevExpress.Android.Charts.HintInfo? p0;

		public ShowEventArgs (global::DevExpress.Android.Charts.HintInfo? p0)
		{
			this.p0 = p0;
		}

		public global::DevExpress.Android.Charts.HintInfo? P0 {
			get { return p0; }
		}
	}

	[global::Android.Runtime.Register ("mono/com/devexpress/dxcharts/HintListenerImplementor")]
	internal sealed class IHintListenerImplementor : global::Java.Lang.Object, global::DevExpress.Android.Charts.IHintListener {

		object sender;

		public unsafe IHintListenerImplementor (object sender)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";
			// A nonzero handle means the Java peer already exists, so no second one is made;
			// otherwise the Java no-argument constructor "()V" runs in two steps around SetHandle,
			// which takes ownership of the new local reference.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
			var h = JniPeerMembers.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (h.Handle, JniHandleOwnership.TransferLocalRef);
			JniPeerMembers.InstanceMethods.FinishCreateInstance (__id, this, null);
			this.sender = sender;
		}

		public void OnHide ()
		{
			if (OnHideHandler != null)
				OnHideHandler (sender, new global::System.EventArgs ());
		}

		public EventHandler OnHideHandler;

		public void OnShow (global::DevExpress.Android.Charts.HintInfo? p0)
		{
			if (OnShowHandler != null)
				OnShowHandler (sender, new ShowEventArgs (p0));
		}

		public EventHandler<ShowEventArgs> OnShowHandler;

		internal static bool __IsEmpty (IHintListenerImplementor value) {
			return value.OnHideHandler == null && value.OnShowHandler == null;
		}
	}
}
