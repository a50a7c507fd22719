/*
 * Lets managed code call a Java object that implements the Lib__Callback interface through
 * ILib__Callback, and forwards calls made from Java to a managed ILib__Callback. The constructor
 * checks the handle against the Java interface and keeps a global reference to the object's own
 * class; the two outgoing methods look up their JNI method IDs against that class, and Dispose
 * releases it. OnFailure and OnResponse cache a method ID on first use, pack both arguments into a
 * two-slot JValue buffer and make a void call into Java. For the reverse direction, static handler
 * getters build one native-callable delegate per method and cache it; that delegate wraps the raw
 * handles as managed peers without taking ownership and calls the managed implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp {
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Callback", DoNotGenerateAcw=true)]
	internal class ILib__CallbackInvoker : global::Java.Lang.Object, ILib__Callback {
		/// <summary>
		/// Peer member table keyed by the interface name. java_class_ref, JniPeerMembers and
		/// ThresholdType all read from it, so they describe the interface and not the concrete Java
		/// class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Callback", typeof (ILib__CallbackInvoker));

		/// <summary>
		/// Handle of the interface's class. Validate uses it for the instance check.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete class. It is set in the constructor
		/// and set back to zero in Dispose. Method IDs for onFailure and onResponse are resolved
		/// against this class, not the interface.
		/// </summary>
		IntPtr class_ref;

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The type reported here is the invoker type registered in _members.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Hands back the managed peer for the handle, creating one if needed; transfer says
		/// whether the caller's reference is consumed.
		/// </summary>
		public static AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Callback? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Callback>(handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, so a handle of the wrong Java type is rejected
		/// before any peer is set up. The message names the object's real class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Callback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete means a second Dispose call skips DeleteGlobalRef instead
			// of freeing the same reference twice.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__CallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a local reference that only lives for the current JNI frame. It
			// is promoted to a global one so the class stays usable for later calls, and the local
			// copy is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Shared by all instances. It stays null until the handler getter first runs.
		/// </summary>
		static Delegate? cb_onFailure_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Ljava_io_IOException_;
#pragma warning disable 0169
		/// <summary>
		/// The runtime calls this getter when it binds the native onFailure method. The delegate is
		/// created on the first call, and later calls return the same instance.
		/// </summary>
		static Delegate GetOnFailure_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Ljava_io_IOException_Handler ()
		{
			if (cb_onFailure_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Ljava_io_IOException_ == null)
				cb_onFailure_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Ljava_io_IOException_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnFailure_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Ljava_io_IOException_);
			return cb_onFailure_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Ljava_io_IOException_;
		}

		/// <summary>
		/// Java enters managed code here. DoNotTransfer is used for all three handles because the
		/// references still belong to the Java caller. The null-forgiving operators pass a null
		/// call or exception through to OnFailure unchecked.
		/// </summary>
		static void n_OnFailure_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Ljava_io_IOException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Callback __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call? p0 = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.IO.IOException? p1 = global::Java.Lang.Object.GetObject<global::Java.IO.IOException> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnFailure (p0!, p1!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache, zero until the first OnFailure call.
		/// </summary>
		IntPtr id_onFailure_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Ljava_io_IOException_;
		public unsafe void OnFailure (AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call? p0, global::Java.IO.IOException? p1)
		{
			if (id_onFailure_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Ljava_io_IOException_ == IntPtr.Zero)
				id_onFailure_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Ljava_io_IOException_ = JNIEnv.GetMethodID (class_ref, "onFailure", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Call;Ljava/io/IOException;)V");
			// Stack buffer for the two arguments. A null argument becomes a zero handle, which
			// Java receives as null.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The exception is cast to Throwable only to reach its Handle.
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onFailure_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Ljava_io_IOException_, __args);
		}

		static Delegate? cb_onResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy, shared delegate scheme as the onFailure handler, but for onResponse.
		/// </summary>
		static Delegate GetOnResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_Handler ()
		{
			if (cb_onResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_ == null)
				cb_onResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_);
			return cb_onResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_;
		}

		/// <summary>
		/// Mirrors the onFailure entry point. The second handle is wrapped as a Lib__Response peer,
		/// not an exception.
		/// </summary>
		static void n_OnResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Callback __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call? p0 = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call> (native_p0, JniHandleOwnership.DoNotTransfer);
			AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response? p1 = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OnResponse (p0!, p1!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache for the onResponse method ID.
		/// </summary>
		IntPtr id_onResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_;
		public unsafe void OnResponse (AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call? p0, AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response? p1)
		{
			if (id_onResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_ == IntPtr.Zero)
				id_onResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_ = JNIEnv.GetMethodID (class_ref, "onResponse", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Call;Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;)V");
			// Arguments are packed the same way as in OnFailure, so nulls become zero handles.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_, __args);
		}

	}
}
