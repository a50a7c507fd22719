/*
 * Wraps a Java object that implements the NFC provider interface so managed code can call it, and
 * supplies the entry points that carry Java calls into a managed implementation. The constructor
 * checks the handle against the interface's Java class and keeps a global reference to the
 * object's concrete class. Each outgoing method looks up its JNI method ID against that class on
 * first use and caches it per instance. It then packs its arguments into a stack array in
 * signature order and wraps the returned reference. Incoming calls go through static n_ methods,
 * reached by lazily built cached delegates, which turn raw handles back into managed objects.
 * Dispose releases the class reference.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Telteviasdk.Public.Provider {
	/// <summary>
	/// DoNotGenerateAcw=true stops the build from producing an Android callable wrapper for this
	/// type. The type only wraps Java objects that already exist, so it never needs a Java-side
	/// class of its own.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenCustomNfcProvider", DoNotGenerateAcw=true)]
	internal class IBCUiCustomNfcProviderInvoker : global::Java.Lang.Object, global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider {

		/// <summary>
		/// Shared by every instance. It resolves the Java interface type by name, and the base
		/// class uses it through JniPeerMembers for member lookup.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenCustomNfcProvider", typeof (IBCUiCustomNfcProviderInvoker));

		/// <summary>
		/// Handle of the interface class itself, not of any implementing class. Validate uses it
		/// for the instance-of check.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base class this type's peer member table, so lookups go to the interface type
		/// rather than to java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the concrete class of the wrapped object, not the interface class. Base-class
		/// dispatch checks against the runtime type, and the per-instance class_ref holds exactly
		/// that.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Managed type the peer table was registered for. It is paired with ThresholdClass when
		/// the base class decides how to dispatch.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class, created in the constructor
		/// and released in Dispose. Every GetMethodID call below resolves against it, so it must be
		/// non-zero before any method call. After Dispose it is zero, and later method calls would
		/// look up against a zero class.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed wrapper for a raw handle. The transfer value decides whether the
		/// wrapper takes over the reference (TransferLocalRef) or leaves ownership with the caller
		/// (DoNotTransfer).
		/// </summary>
		public static global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the constructor initializer, before the base constructor takes ownership of
		/// the handle. A handle of the wrong type is therefore rejected before any wrapper state
		/// exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// The check uses the interface class, so any Java object implementing the interface
			// passes, whatever its concrete class. A failing handle produces an
			// InvalidCastException that names both the actual Java class and the expected
			// interface.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.telteviasdk.public.provider.FennoFenCustomNfcProvider"));
			return handle;
		}

		/// <summary>
		/// Releases the class reference on both explicit disposal and finalization, since the check
		/// does not depend on disposing.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// The zero check plus the reset below make repeated Dispose calls harmless. The second
			// call finds zero and does not delete the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			// Called last so the base class still sees a live object while this instance's own
			// reference is cleaned up.
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate(handle) is evaluated as the base constructor argument, so a bad handle throws
		/// before Handle is set.
		/// </summary>
		public IBCUiCustomNfcProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, which is only valid until the current
			// native frame returns. It cannot be stored as-is.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			// Promoting the reference to a global one keeps the class usable for method-ID lookups
			// on later calls from any thread.
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			// The local reference is released at once so it does not occupy a slot in the local
			// reference table for the rest of the frame.
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed cancelOnboarding entry. It stays null until the
		/// handler getter first runs, and after that one delegate is shared by all instances.
		/// </summary>
		static Delegate cb_cancelOnboarding_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate only once. JNINativeWrapper.CreateDelegate wraps n_CancelOnboarding
		/// so that managed exceptions are turned into Java exceptions instead of crossing the JNI
		/// boundary unhandled.
		/// </summary>
		static Delegate GetCancelOnboarding_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_cancelOnboarding_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ == null)
				cb_cancelOnboarding_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_L) n_CancelOnboarding_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_);
			return cb_cancelOnboarding_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Entry for a Java call into a managed implementation. Every argument arrives as a raw
		/// handle owned by the Java caller, which is why each conversion below uses DoNotTransfer.
		/// </summary>
		static IntPtr n_CancelOnboarding_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tokenId, IntPtr native_success, IntPtr native_error, IntPtr native_p3)
		{
			// Resolves the managed object behind the Java receiver. The trailing ! assumes a
			// wrapper exists; a null result would surface as a NullReferenceException on the call
			// below.
			global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a managed string without taking the reference, which
			// stays owned by the Java frame.
			string? tokenId = JNIEnv.GetString (native_tokenId, JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Jvm.Functions.IFunction0? success = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_success, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Jvm.Functions.IFunction0? error = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_error, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Coroutines.IContinuation? p3 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p3, JniHandleOwnership.DoNotTransfer);
			// Forwards to the interface method with the converted callbacks and continuation,
			// unchanged and in order. The returned object is whatever the implementation produces.
			global::Java.Lang.Object? __ret = __this.CancelOnboarding (tokenId, success, error, p3);
			// Hands Java a new local reference to the result. A null result becomes a zero handle,
			// which Java sees as null.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the cancelOnboarding method ID. It is zero until the first call.
		/// </summary>
		IntPtr id_cancelOnboarding_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_;
		/// <summary>
		/// Calls the Java method with a string, two no-argument Kotlin functions and a
		/// continuation. The trailing Continuation and Object result match the Kotlin
		/// suspend-function shape, where the returned object is either the result or a marker that
		/// the call suspended and will resume through the continuation.
		/// </summary>
		public unsafe global::Java.Lang.Object? CancelOnboarding (string? tokenId, global::Kotlin.Jvm.Functions.IFunction0? success, global::Kotlin.Jvm.Functions.IFunction0? error, global::Kotlin.Coroutines.IContinuation? p3)
		{
			// The lookup uses class_ref and the full JNI signature. A signature mismatch with the
			// Java side would make GetMethodID fail on the first call, not at construction.
			if (id_cancelOnboarding_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_cancelOnboarding_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "cancelOnboarding", "(Ljava/lang/String;Lkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function0;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			// Creates a local Java string that must stay alive until CallObjectMethod returns. It
			// is deleted right after the call.
			IntPtr native_tokenId = JNIEnv.NewString (tokenId);
			// Four slots, one per Java parameter, in signature order. Because stackalloc uses the
			// current frame, the array needs no freeing.
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (native_tokenId);
			// Null callbacks become a zero handle, which Java receives as null. Non-null callbacks
			// are cast to Java.Lang.Object to get their handle, so an implementation not derived
			// from Java.Lang.Object would throw InvalidCastException here.
			__args [1] = new JValue (success == null ? IntPtr.Zero : ((global::Java.Lang.Object) success).Handle);
			__args [2] = new JValue (error == null ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
			__args [3] = new JValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
			// TransferLocalRef gives the wrapper ownership of the returned local reference, so it
			// is not deleted separately. A null return yields a null wrapper.
			global::Java.Lang.Object? __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_cancelOnboarding_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
			// Runs only after a normal return. If the Java call throws, this delete is skipped and
			// the local reference stays until the native frame ends.
			JNIEnv.DeleteLocalRef (native_tokenId);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the cancelPayment entry. Its build and reuse follow the same pattern
		/// as cancelOnboarding.
		/// </summary>
		static Delegate cb_cancelPayment_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		static Delegate GetCancelPayment_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_cancelPayment_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ == null)
				cb_cancelPayment_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_L) n_CancelPayment_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_);
			return cb_cancelPayment_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Same conversion path as n_CancelOnboarding: every handle is borrowed, the receiver is
		/// resolved first, and the result goes back as a fresh local reference.
		/// </summary>
		static IntPtr n_CancelPayment_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tokenId, IntPtr native_success, IntPtr native_error, IntPtr native_p3)
		{
			global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tokenId = JNIEnv.GetString (native_tokenId, JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Jvm.Functions.IFunction0? success = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_success, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Jvm.Functions.IFunction0? error = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_error, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Coroutines.IContinuation? p3 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p3, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? __ret = __this.CancelPayment (tokenId, success, error, p3);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_cancelPayment_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_;
		/// <summary>
		/// Has the same argument layout as CancelOnboarding: token string, success and error
		/// functions without arguments, and a continuation. Only the Java method name differs.
		/// </summary>
		public unsafe global::Java.Lang.Object? CancelPayment (string? tokenId, global::Kotlin.Jvm.Functions.IFunction0? success, global::Kotlin.Jvm.Functions.IFunction0? error, global::Kotlin.Coroutines.IContinuation? p3)
		{
			if (id_cancelPayment_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_cancelPayment_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "cancelPayment", "(Ljava/lang/String;Lkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function0;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			IntPtr native_tokenId = JNIEnv.NewString (tokenId);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (native_tokenId);
			__args [1] = new JValue (success == null ? IntPtr.Zero : ((global::Java.Lang.Object) success).Handle);
			__args [2] = new JValue (error == null ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
			__args [3] = new JValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
			global::Java.Lang.Object? __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_cancelPayment_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_tokenId);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the only entry here that returns a primitive.
		/// </summary>
		static Delegate cb_checkIsDefaultPaymentApp;
#pragma warning disable 0169
		static Delegate GetCheckIsDefaultPaymentAppHandler ()
		{
			if (cb_checkIsDefaultPaymentApp == null)
				cb_checkIsDefaultPaymentApp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_CheckIsDefaultPaymentApp);
			return cb_checkIsDefaultPaymentApp;
		}

		/// <summary>
		/// Returns the bool directly. No reference conversion is needed for a Java boolean, so
		/// there is no ToLocalJniHandle call.
		/// </summary>
		static bool n_CheckIsDefaultPaymentApp (IntPtr jnienv, IntPtr native__this)
		{
			global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.CheckIsDefaultPaymentApp ();
		}
#pragma warning restore 0169

		IntPtr id_checkIsDefaultPaymentApp;
		/// <summary>
		/// Synchronous call that takes no arguments. Unlike the other methods, it has no
		/// continuation and no callbacks.
		/// </summary>
		public unsafe bool CheckIsDefaultPaymentApp ()
		{
			if (id_checkIsDefaultPaymentApp == IntPtr.Zero)
				id_checkIsDefaultPaymentApp = JNIEnv.GetMethodID (class_ref, "checkIsDefaultPaymentApp", "()Z");
			// The "()Z" signature calls for CallBooleanMethod. A mismatched Call*Method variant
			// would misread the return value.
			return JNIEnv.CallBooleanMethod  (Handle, id_checkIsDefaultPaymentApp);
		}

		/// <summary>
		/// Cached delegate for initialiseNfcWallet. Unlike most of the other entries, it has no
		/// string parameter.
		/// </summary>
		static Delegate cb_initialiseNfcWallet_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		static Delegate GetInitialiseNfcWallet_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_initialiseNfcWallet_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ == null)
				cb_initialiseNfcWallet_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_InitialiseNfcWallet_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_);
			return cb_initialiseNfcWallet_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Here success is a Function1 (it takes one argument), while error is a Function0.
		/// </summary>
		static IntPtr n_InitialiseNfcWallet_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_success, IntPtr native_error, IntPtr native_p2)
		{
			global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Jvm.Functions.IFunction1? success = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (native_success, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Jvm.Functions.IFunction0? error = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_error, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Coroutines.IContinuation? p2 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? __ret = __this.InitialiseNfcWallet (success, error, p2);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_initialiseNfcWallet_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_;
		/// <summary>
		/// There is no string argument, so nothing local is created and nothing is deleted after
		/// the call. Only the three callback and continuation handles are passed.
		/// </summary>
		public unsafe global::Java.Lang.Object? InitialiseNfcWallet (global::Kotlin.Jvm.Functions.IFunction1? success, global::Kotlin.Jvm.Functions.IFunction0? error, global::Kotlin.Coroutines.IContinuation? p2)
		{
			if (id_initialiseNfcWallet_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_initialiseNfcWallet_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "initialiseNfcWallet", "(Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function0;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			// Three slots in signature order: success at 0, error at 1, continuation at 2.
			// Reordering these would feed Java the wrong objects without any type check at call
			// time.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (success == null ? IntPtr.Zero : ((global::Java.Lang.Object) success).Handle);
			__args [1] = new JValue (error == null ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			global::Java.Lang.Object? __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_initialiseNfcWallet_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for removeOnboardedContract. It follows the same token, two callbacks
		/// and continuation shape as the cancel entries.
		/// </summary>
		static Delegate cb_removeOnboardedContract_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		static Delegate GetRemoveOnboardedContract_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_removeOnboardedContract_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ == null)
				cb_removeOnboardedContract_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_L) n_RemoveOnboardedContract_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_);
			return cb_removeOnboardedContract_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Borrows every handle, as the other n_ methods do, and returns the implementation's
		/// result as a new local reference.
		/// </summary>
		static IntPtr n_RemoveOnboardedContract_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tokenId, IntPtr native_success, IntPtr native_error, IntPtr native_p3)
		{
			global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tokenId = JNIEnv.GetString (native_tokenId, JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Jvm.Functions.IFunction0? success = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_success, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Jvm.Functions.IFunction0? error = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_error, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Coroutines.IContinuation? p3 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p3, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? __ret = __this.RemoveOnboardedContract (tokenId, success, error, p3);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_removeOnboardedContract_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_;
		/// <summary>
		/// Same call shape as CancelOnboarding. The one string local reference is deleted after the
		/// call returns.
		/// </summary>
		public unsafe global::Java.Lang.Object? RemoveOnboardedContract (string? tokenId, global::Kotlin.Jvm.Functions.IFunction0? success, global::Kotlin.Jvm.Functions.IFunction0? error, global::Kotlin.Coroutines.IContinuation? p3)
		{
			if (id_removeOnboardedContract_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_removeOnboardedContract_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "removeOnboardedContract", "(Ljava/lang/String;Lkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function0;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			IntPtr native_tokenId = JNIEnv.NewString (tokenId);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (native_tokenId);
			__args [1] = new JValue (success == null ? IntPtr.Zero : ((global::Java.Lang.Object) success).Handle);
			__args [2] = new JValue (error == null ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
			__args [3] = new JValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
			global::Java.Lang.Object? __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_removeOnboardedContract_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_tokenId);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the reset entry, which carries only a continuation.
		/// </summary>
		static Delegate cb_reset_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		static Delegate GetReset_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_reset_Lkotlin_coroutines_Continuation_ == null)
				cb_reset_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Reset_Lkotlin_coroutines_Continuation_);
			return cb_reset_Lkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// With a single continuation argument there is no string conversion. The continuation
		/// wrapper is borrowed and then passed straight to Reset.
		/// </summary>
		static IntPtr n_Reset_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Coroutines.IContinuation? p0 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? __ret = __this.Reset (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_reset_Lkotlin_coroutines_Continuation_;
		/// <summary>
		/// Invokes reset with only the continuation. The returned object follows the same
		/// result-or-suspension shape as the other continuation methods.
		/// </summary>
		public unsafe global::Java.Lang.Object? Reset (global::Kotlin.Coroutines.IContinuation? p0)
		{
			if (id_reset_Lkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_reset_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "reset", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [1];
			// A null continuation is passed as a zero handle. Whether the Java side accepts that
			// depends on the implementing class.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			global::Java.Lang.Object? __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_reset_Lkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for the widest entry here, with seven Java parameters after the
		/// receiver.
		/// </summary>
		static Delegate cb_startOnboarding_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		static Delegate GetStartOnboarding_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_startOnboarding_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_ == null)
				cb_startOnboarding_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLLLLL_L) n_StartOnboarding_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_);
			return cb_startOnboarding_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// Converts three strings and four object handles, all borrowed. onEnrollment is the only
		/// Function1 among the callbacks.
		/// </summary>
		static IntPtr n_StartOnboarding_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cardId, IntPtr native_schemeId, IntPtr native_activationToken, IntPtr native_success, IntPtr native_error, IntPtr native_onEnrollment, IntPtr native_p6)
		{
			global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? cardId = JNIEnv.GetString (native_cardId, JniHandleOwnership.DoNotTransfer)!;
			string? schemeId = JNIEnv.GetString (native_schemeId, JniHandleOwnership.DoNotTransfer)!;
			string? activationToken = JNIEnv.GetString (native_activationToken, JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Jvm.Functions.IFunction0? success = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_success, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Jvm.Functions.IFunction0? error = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_error, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Jvm.Functions.IFunction1? onEnrollment = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (native_onEnrollment, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Coroutines.IContinuation? p6 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p6, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? __ret = __this.StartOnboarding (cardId, schemeId, activationToken, success, error, onEnrollment, p6);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_startOnboarding_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_;
		/// <summary>
		/// Three local strings are created before the call and deleted after it. The seven
		/// arguments go out in the order of the JNI signature: cardId, schemeId, activationToken,
		/// success, error, onEnrollment, continuation.
		/// </summary>
		public unsafe global::Java.Lang.Object? StartOnboarding (string? cardId, string? schemeId, string? activationToken, global::Kotlin.Jvm.Functions.IFunction0? success, global::Kotlin.Jvm.Functions.IFunction0? error, global::Kotlin.Jvm.Functions.IFunction1? onEnrollment, global::Kotlin.Coroutines.IContinuation? p6)
		{
			if (id_startOnboarding_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_startOnboarding_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "startOnboarding", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function1;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			// The three strings are created in parameter order, and each one must outlive the
			// CallObjectMethod call below.
			IntPtr native_cardId = JNIEnv.NewString (cardId);
			IntPtr native_schemeId = JNIEnv.NewString (schemeId);
			IntPtr native_activationToken = JNIEnv.NewString (activationToken);
			// Seven slots match the seven signature parameters. For example, with cardId "c",
			// schemeId "s", activationToken "a" and null error, slot 4 holds a zero handle and
			// every other slot holds a live reference.
			JValue* __args = stackalloc JValue [7];
			__args [0] = new JValue (native_cardId);
			__args [1] = new JValue (native_schemeId);
			__args [2] = new JValue (native_activationToken);
			__args [3] = new JValue (success == null ? IntPtr.Zero : ((global::Java.Lang.Object) success).Handle);
			__args [4] = new JValue (error == null ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
			__args [5] = new JValue (onEnrollment == null ? IntPtr.Zero : ((global::Java.Lang.Object) onEnrollment).Handle);
			__args [6] = new JValue (p6 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p6).Handle);
			global::Java.Lang.Object? __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_startOnboarding_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
			// Each string reference is released once, after the Java call returns. The wrapped
			// result is unaffected because it owns a separate reference.
			JNIEnv.DeleteLocalRef (native_cardId);
			JNIEnv.DeleteLocalRef (native_schemeId);
			JNIEnv.DeleteLocalRef (native_activationToken);
			return __ret;
		}

		/// <summary>
		/// Cached delegate for startPayment. It is the only entry that mixes a primitive boolean
		/// into reference arguments.
		/// </summary>
		static Delegate cb_startPayment_Ljava_lang_String_ZLkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_;
#pragma warning disable 0169
		static Delegate GetStartPayment_Ljava_lang_String_ZLkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_Handler ()
		{
			if (cb_startPayment_Ljava_lang_String_ZLkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_ == null)
				cb_startPayment_Ljava_lang_String_ZLkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZLLL_L) n_StartPayment_Ljava_lang_String_ZLkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_);
			return cb_startPayment_Ljava_lang_String_ZLkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_;
		}

		/// <summary>
		/// useBiometrics arrives as a plain bool, with no handle or conversion. error is a
		/// Function1 here, unlike in the cancel methods, where it is a Function0.
		/// </summary>
		static IntPtr n_StartPayment_Ljava_lang_String_ZLkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_tokenId, bool useBiometrics, IntPtr native_success, IntPtr native_error, IntPtr native_p4)
		{
			global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? tokenId = JNIEnv.GetString (native_tokenId, JniHandleOwnership.DoNotTransfer)!;
			global::Kotlin.Jvm.Functions.IFunction0? success = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_success, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Jvm.Functions.IFunction1? error = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (native_error, JniHandleOwnership.DoNotTransfer);
			global::Kotlin.Coroutines.IContinuation? p4 = global::Java.Lang.Object.GetObject<global::Kotlin.Coroutines.IContinuation> (native_p4, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object? __ret = __this.StartPayment (tokenId, useBiometrics, success, error, p4);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_startPayment_Ljava_lang_String_ZLkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_;
		/// <summary>
		/// Passes the bool in the second slot to match the 'Z' in the signature. For example,
		/// tokenId "t", useBiometrics true, success S, error null and continuation K give the slots
		/// [string ref, true, S handle, 0, K handle].
		/// </summary>
		public unsafe global::Java.Lang.Object? StartPayment (string? tokenId, bool useBiometrics, global::Kotlin.Jvm.Functions.IFunction0? success, global::Kotlin.Jvm.Functions.IFunction1? error, global::Kotlin.Coroutines.IContinuation? p4)
		{
			if (id_startPayment_Ljava_lang_String_ZLkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_ == IntPtr.Zero)
				id_startPayment_Ljava_lang_String_ZLkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_ = JNIEnv.GetMethodID (class_ref, "startPayment", "(Ljava/lang/String;ZLkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function1;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;");
			IntPtr native_tokenId = JNIEnv.NewString (tokenId);
			JValue* __args = stackalloc JValue [5];
			__args [0] = new JValue (native_tokenId);
			// JValue stores the boolean in its primitive field, so no reference is created and
			// nothing needs deleting for it.
			__args [1] = new JValue (useBiometrics);
			__args [2] = new JValue (success == null ? IntPtr.Zero : ((global::Java.Lang.Object) success).Handle);
			__args [3] = new JValue (error == null ? IntPtr.Zero : ((global::Java.Lang.Object) error).Handle);
			// The continuation always goes last, matching the last parameter in the signature
			// string.
			__args [4] = new JValue (p4 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p4).Handle);
			global::Java.Lang.Object? __ret = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod  (Handle, id_startPayment_Ljava_lang_String_ZLkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Lkotlin_coroutines_Continuation_, __args), JniHandleOwnership.TransferLocalRef);
			// Only the token string was created locally, so it is the only reference this method
			// deletes.
			JNIEnv.DeleteLocalRef (native_tokenId);
			return __ret;
		}

	}
}
