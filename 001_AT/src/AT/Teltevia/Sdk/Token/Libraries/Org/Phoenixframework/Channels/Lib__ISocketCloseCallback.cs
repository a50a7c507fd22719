/*
 * Wraps the no-argument Java callback Lib__ISocketCloseCallback. OnClose forwards a managed call
 * to the Java object's onClose, and n_OnClose lets Java reach a managed implementation. The
 * constructor checks the handle's type and holds a global reference to its class until Dispose.
 */
using System;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.phoenixframework.channels']/interface[@name='ISocketCloseCallback']"
	[Register ("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ISocketCloseCallback", DoNotGenerateAcw=true)]
	internal class ILib__ISocketCloseCallbackInvoker : global::Java.Lang.Object, global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__ISocketCloseCallback {

		/// <summary>
		/// Global class reference of the wrapped object; OnClose resolves the method ID against it.
		/// </summary>
		IntPtr class_ref;

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static new ILib__ISocketCloseCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__ISocketCloseCallback> (handle, transfer);
		}

		/// <summary>
		/// An InvalidCastException is thrown here, before the base constructor runs, if the object
		/// does not implement the interface.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				        JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.org.phoenixframework.channels.Lib__ISocketCloseCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The reference is freed only while non-zero and then zeroed, so Dispose can run more
			// than once.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__ISocketCloseCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one and then deleted.
			var c = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (c);
			JNIEnv.DeleteLocalRef (c);
		}

		static Delegate? cb_onClose;
#pragma warning disable 0169
		static Delegate GetOnCloseHandler ()
		{
			// This marshal delegate takes only the JNI environment and the this pointer, since
			// onClose has no parameters; it is built once and cached.
			if (cb_onClose == null)
				cb_onClose = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnClose);
			return cb_onClose;
		}

		static void n_OnClose (IntPtr jnienv, IntPtr native__this)
		{
			// The Java this reference is borrowed, not owned, so it is wrapped with DoNotTransfer.
			var __this = global::Java.Lang.Object.GetObject<ILib__ISocketCloseCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnClose ();
		}
#pragma warning restore 0169

		IntPtr id_onClose;
		public unsafe void OnClose ()
		{
			// The method ID is found from name and the "()V" signature, meaning no parameters and
			// a void return, and is cached after the first call.
			if (id_onClose == IntPtr.Zero)
				id_onClose = JNIEnv.GetMethodID (class_ref, "onClose", "()V");
			// No argument array is built, since onClose takes none.
			JNIEnv.CallVoidMethod  (Handle, id_onClose);
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ISocketCloseCallback", typeof (ILib__ISocketCloseCallbackInvoker));
	}

}
