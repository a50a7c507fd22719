/*
 * Lets managed code call a Java object that implements the Java interface registered here through
 * JNI, and lets Java call into a managed ILib__Call implementation. The constructor checks that
 * the handle is an instance of that interface, then keeps a global reference to the object's
 * concrete class. Each instance member looks up its Java method ID against that class on first
 * use, caches it in a per-instance field, and invokes it on Handle. Object results come back as
 * local references whose ownership passes to GetObject. The static n_ methods run the other way:
 * they resolve the Java receiver to its managed ILib__Call and call the matching member, and each
 * Get…Handler builds its delegate once and reuses it.
 */
using System;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp
{
    [Register("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Call", DoNotGenerateAcw = true)]
    internal class ILib__CallInvoker : Java.Lang.Object, ILib__Call, Java.Lang.ICloneable
    {
        /// <summary>
        /// Binds peer lookups to the interface's JNI type name; java_class_ref below is derived
        /// from it.
        /// </summary>
        static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Call", typeof (ILib__CallInvoker));

        /// <summary>
        /// Global reference to the wrapped object's concrete runtime class rather than the
        /// interface, so method IDs resolve against the real implementation; zero once Dispose has
        /// run.
        /// </summary>
        nint class_ref;

        /// <summary>
        /// Handle of the interface class itself, used only by Validate's instance check.
        /// </summary>
        static nint java_class_ref => _members.JniPeerType.PeerReference.Handle;

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override Java.Interop.JniPeerMembers JniPeerMembers => _members;

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override nint ThresholdClass => class_ref;

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Returns the managed peer for handle; transfer decides whether the peer takes over the
        /// reference it is given.
        /// </summary>
        public static ILib__Call? GetObject (nint handle, global::Android.Runtime.JniHandleOwnership transfer)
        {
            return Java.Lang.Object.GetObject<ILib__Call> (handle, transfer);
        }

        static nint Validate (nint handle)
        {
            // Runs inside the base constructor call, so a handle of an unrelated class fails with
            // InvalidCastException before any peer is built.
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref)) {
                throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' to type '{"at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Call"}'.");
            }

            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // Frees the class reference at most once: resetting it to zero makes a repeated
            // Dispose skip the delete. The base then releases the object handle.
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        public ILib__CallInvoker (nint handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass yields a local reference that dies with the current JNI frame, so it
            // is promoted to a global reference and the local one is released at once to keep the
            // local reference table from filling.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        static Delegate? cb_isCanceled;
	/// <summary>
	/// Supplies the delegate Java uses to reach n_IsCanceled; it is created on the first request
	/// and cached in cb_isCanceled.
	/// </summary>
	static Delegate GetIsCanceledHandler ()
	{
		if (cb_isCanceled is null)
			cb_isCanceled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsCanceled);
		return cb_isCanceled;
	}

	static bool n_IsCanceled (IntPtr jnienv, IntPtr native__this)
	{
		// DoNotTransfer because the receiver reference belongs to the calling JNI frame, not to
		// the managed peer.
		var __this = Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return __this.IsCanceled;
	}

	IntPtr id_isCanceled;
	public bool IsCanceled {
		get {
			// A zero ID means not yet looked up; the descriptor "()Z" is a method with no
			// arguments returning a boolean.
			if (id_isCanceled == IntPtr.Zero)
				id_isCanceled = JNIEnv.GetMethodID (class_ref, "isCanceled", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_isCanceled);
		}
	}

	static Delegate? cb_isExecuted;
	static Delegate GetIsExecutedHandler ()
	{
		if (cb_isExecuted is null)
			cb_isExecuted = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsExecuted);
		return cb_isExecuted;
	}

	static bool n_IsExecuted (IntPtr jnienv, IntPtr native__this)
	{
		var __this = Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		return __this.IsExecuted;
	}

	IntPtr id_isExecuted;
	public bool IsExecuted {
		get {
			// Same lazy lookup as IsCanceled, cached separately in id_isExecuted.
			if (id_isExecuted == IntPtr.Zero)
				id_isExecuted = JNIEnv.GetMethodID (class_ref, "isExecuted", "()Z");
			return JNIEnv.CallBooleanMethod (Handle, id_isExecuted);
		}
	}


	static Delegate? cb_cancel;
	static Delegate GetCancelHandler ()
	{
		if (cb_cancel is null)
			cb_cancel = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Cancel);
		return cb_cancel;
	}

	static void n_Cancel (IntPtr jnienv, IntPtr native__this)
	{
		var __this = Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		__this.Cancel ();
	}

	IntPtr id_cancel;
	public unsafe void Cancel ()
	{
		// "()V" takes no arguments and returns nothing.
		if (id_cancel == IntPtr.Zero)
			id_cancel = JNIEnv.GetMethodID (class_ref, "cancel", "()V");
		JNIEnv.CallVoidMethod (Handle, id_cancel);
	}

	static Delegate? cb_clone;
	static Delegate GetCloneHandler ()
	{
		if (cb_clone is null)
			cb_clone = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Clone);
		return cb_clone;
	}

	static IntPtr n_Clone (IntPtr jnienv, IntPtr native__this)
	{
		var __this = Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The managed result is handed back to Java as a new local reference, which Java then
		// owns.
		return JNIEnv.ToLocalJniHandle (__this.Clone ());
	}

	IntPtr id_clone;
	public unsafe AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call? Clone ()
	{
		// The descriptor names the concrete Java return type, so the lookup matches only a clone
		// method declared with that return type.
		if (id_clone == IntPtr.Zero)
			id_clone = JNIEnv.GetMethodID (class_ref, "clone", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Call;");
		// TransferLocalRef lets the returned wrapper take over and later free the local reference
		// produced by CallObjectMethod.
		return Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call>(JNIEnv.CallObjectMethod (Handle, id_clone), JniHandleOwnership.TransferLocalRef);
	}

	static Delegate? cb_enqueue_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Callback_;
	static Delegate GetEnqueue_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Callback_Handler ()
	{
		if (cb_enqueue_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Callback_ is null)
			cb_enqueue_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Callback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Enqueue_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Callback_);
		return cb_enqueue_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Callback_;
	}

	static void n_Enqueue_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Callback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		var __this = Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The callback argument is wrapped without taking its reference, because Java still owns
		// it for the duration of the call.
		var p0 = Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Callback> (native_p0, JniHandleOwnership.DoNotTransfer)!;
		__this.Enqueue (p0);
	}

	IntPtr id_enqueue_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Callback_;
	public unsafe void Enqueue (AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Callback? p0)
	{
		// The descriptor's single parameter must match the Java callback type exactly, or
		// GetMethodID finds no method.
		if (id_enqueue_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Callback_ == IntPtr.Zero)
			id_enqueue_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Callback_ = JNIEnv.GetMethodID (class_ref, "enqueue", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Callback;)V");
		// One stack-allocated JValue carries the single argument; it lives only for this call,
		// which is enough because Java receives the value synchronously.
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		JNIEnv.CallVoidMethod (Handle, id_enqueue_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Callback_, __args);
	}

	static Delegate? cb_execute;
	static Delegate GetExecuteHandler ()
	{
		if (cb_execute is null)
			cb_execute = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Execute);
		return cb_execute;
	}

	static IntPtr n_Execute (IntPtr jnienv, IntPtr native__this)
	{
		var __this = Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Same return path as n_Clone: the Lib__Response from the managed Execute goes back to
		// Java as a local reference.
		return JNIEnv.ToLocalJniHandle (__this.Execute ());
	}

	IntPtr id_execute;
	public unsafe AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response? Execute ()
	{
		if (id_execute == IntPtr.Zero)
			id_execute = JNIEnv.GetMethodID (class_ref, "execute", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;");
		// Execute returns Java's Lib__Response wrapped as a managed object that owns the returned
		// local reference.
		return Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response>(JNIEnv.CallObjectMethod (Handle, id_execute), JniHandleOwnership.TransferLocalRef);
	}

	static Delegate? cb_request;
	static Delegate GetRequestHandler ()
	{
		if (cb_request is null)
			cb_request = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Request);
		return cb_request;
	}

	static IntPtr n_Request (IntPtr jnienv, IntPtr native__this)
	{
		var __this = Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// Returns the managed implementation's Lib__Request to Java as a fresh local reference.
		return JNIEnv.ToLocalJniHandle (__this.Request ());
	}

	IntPtr id_request;
	public unsafe AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request? Request ()
	{
		if (id_request == IntPtr.Zero)
			id_request = JNIEnv.GetMethodID (class_ref, "request", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;");
		// Same lookup-then-call pattern; the result is wrapped as Lib__Request and owns its local
		// reference.
		return Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request>(JNIEnv.CallObjectMethod (Handle, id_request), JniHandleOwnership.TransferLocalRef);
	}

	static Delegate? cb_timeout;
	static Delegate GetTimeoutHandler ()
	{
		if (cb_timeout is null)
			cb_timeout = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Timeout);
		return cb_timeout;
	}

	static IntPtr n_Timeout (IntPtr jnienv, IntPtr native__this)
	{
		var __this = Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		// The timeout object crosses back to Java the same way as the other object results.
		return JNIEnv.ToLocalJniHandle (__this.Timeout ());
	}

	IntPtr id_timeout;
	public unsafe AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.Lib__Timeout? Timeout ()
	{
		if (id_timeout == IntPtr.Zero)
			id_timeout = JNIEnv.GetMethodID (class_ref, "timeout", "()Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Timeout;");
		// The return type comes from the okio namespace, so the descriptor names that package;
		// ownership of the result works as in Request.
		return global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.Lib__Timeout>(JNIEnv.CallObjectMethod (Handle, id_timeout), JniHandleOwnership.TransferLocalRef);
	}

	}
}
