/*
 * Connects the Java callback interface Lib__IErrorCallback with managed code in both directions.
 * When managed code holds a Java object that implements it, OnError converts the string and calls
 * Java's onError. When Java calls onError on a managed implementation,
 * n_OnError_Ljava_lang_String_ turns the JNI arguments back into managed values and passes them to
 * that implementation. The constructor checks the handle and caches its runtime class, which
 * OnError needs for its method lookup and which Dispose releases.
 */
using System;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.phoenixframework.channels']/interface[@name='IErrorCallback']"
	[Register ("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__IErrorCallback", DoNotGenerateAcw=true)]
	internal class ILib__IErrorCallbackInvoker : global::Java.Lang.Object, global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__IErrorCallback {

		/// <summary>
		/// Global reference to the concrete Java class of the wrapped instance. It must be global
		/// because OnError reads it long after the constructor's JNI frame has ended.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Class of the interface itself, shared by all instances and used only for Validate's
		/// instance-of test.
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

		public static new ILib__IErrorCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__IErrorCallback> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor call, so a handle whose object does not implement the
		/// interface throws InvalidCastException before a peer exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				        JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.org.phoenixframework.channels.Lib__IErrorCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing the field after deletion makes a second Dispose skip the delete, so the
			// global reference is never freed twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__IErrorCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is promoted to global and then freed
			// at once.
			var c = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (c);
			JNIEnv.DeleteLocalRef (c);
		}

		static Delegate? cb_onError_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnError_Ljava_lang_String_Handler ()
		{
			// The delegate is built on first request and kept in the static field, so later
			// requests reuse it.
			if (cb_onError_Ljava_lang_String_ == null)
				cb_onError_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnError_Ljava_lang_String_);
			return cb_onError_Ljava_lang_String_;
		}

		static void n_OnError_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer is used because Java still owns the this and argument references it
			// passed in.
			var __this = global::Java.Lang.Object.GetObject<ILib__IErrorCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnError (p0);
		}
#pragma warning restore 0169

		IntPtr id_onError_Ljava_lang_String_;
		public unsafe void OnError (string? p0)
		{
			// The method ID is looked up by name and signature on first use and cached per
			// instance.
			if (id_onError_Ljava_lang_String_ == IntPtr.Zero)
				id_onError_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onError", "(Ljava/lang/String;)V");
			// NewString yields a local reference that is deleted after the call, so repeated calls
			// do not grow the local reference table.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_onError_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__IErrorCallback", typeof (ILib__IErrorCallbackInvoker));
	}

}
