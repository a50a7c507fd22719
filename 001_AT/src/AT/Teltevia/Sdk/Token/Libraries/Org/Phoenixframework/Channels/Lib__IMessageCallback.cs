/*
 * Wraps the Java callback interface Lib__IMessageCallback so that a Lib__Envelope can cross
 * between Java and managed code in either direction. Managed callers use OnMessage to forward an
 * envelope to a Java implementation's onMessage. Java calls onMessage on a managed implementation
 * through n_OnMessage_…, which wraps the native envelope handle in a managed Lib__Envelope peer
 * before dispatching. The constructor validates the handle and stores a global reference to its
 * class; the lazy method-ID lookup reads that reference, and Dispose frees it.
 */
using System;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.phoenixframework.channels']/interface[@name='IMessageCallback']"
	[Register ("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__IMessageCallback", DoNotGenerateAcw=true)]
	internal class ILib__IMessageCallbackInvoker : global::Java.Lang.Object, global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__IMessageCallback {

		/// <summary>
		/// Global reference to the runtime class of the wrapped Java object. It is kept past the
		/// constructor because each first OnMessage call resolves the method ID against it, and it
		/// is also returned as ThresholdClass.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Class of the interface type, used only by Validate.
		/// </summary>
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

		public static new ILib__IMessageCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__IMessageCallback> (handle, transfer);
		}

		/// <summary>
		/// Called before the base constructor stores the handle, so an object of the wrong Java
		/// type is rejected with InvalidCastException naming both classes.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				        JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.org.phoenixframework.channels.Lib__IMessageCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Clearing the field after deleting the reference keeps repeated Dispose calls from
			// deleting it again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__IMessageCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class comes back as a local reference; only the global copy is kept.
			var c = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (c);
			JNIEnv.DeleteLocalRef (c);
		}

		static Delegate? cb_onMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_;
#pragma warning disable 0169
		static Delegate GetOnMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_Handler ()
		{
			// Lazily creates and caches one delegate for the static handler, reused on every later
			// request.
			if (cb_onMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_ == null)
				cb_onMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_);
			return cb_onMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_;
		}

		static void n_OnMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Neither reference is owned by the callback, so both are wrapped with DoNotTransfer
			// and Java keeps them.
			var __this = global::Java.Lang.Object.GetObject<ILib__IMessageCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the incoming envelope handle in a managed Lib__Envelope peer so the managed
			// OnMessage gets a typed object.
			var p0 = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Envelope> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnMessage (p0);
		}
#pragma warning restore 0169

		IntPtr id_onMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_;
		public unsafe void OnMessage (global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Envelope? p0)
		{
			// The method ID is resolved on the first call, using the class_ref cached by the
			// constructor.
			if (id_onMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_ == IntPtr.Zero)
				id_onMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_ = JNIEnv.GetMethodID (class_ref, "onMessage", "(Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Envelope;)V");
			JValue* __args = stackalloc JValue [1];
			// The JValue is built from the envelope's existing Java reference rather than a new
			// one, which is why, unlike a string argument, nothing needs deleting after the call.
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_onMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_, __args);
		}

		/// <summary>
		/// Peer-member table tied to the interface's Java name; java_class_ref and JniPeerMembers
		/// both read it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__IMessageCallback", typeof (ILib__IMessageCallbackInvoker));
	}

}
