/*
 * Exposes a Kotlin SDK class and its companion object to .NET through JNI, so managed code can
 * call the SDK's entry points. The outer abstract class only supplies peer plumbing and
 * construction, and the callable surface sits on the nested Companion. Each Companion method packs
 * its arguments into a stack array of JNI values, invokes one Java method by name and signature
 * through the type's static member cache, and converts any result back. Strings and dictionaries
 * become JNI local references that are deleted afterwards, while managed Java peers are held with
 * GC.KeepAlive until the call returns. Kotlin suspend functions appear as methods that take a
 * continuation and return a raw Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Telteviasdk.Public {

	/// <summary>
	/// Binds this managed type to the Java class path given here; DoNotGenerateAcw stops the build
	/// from emitting an Android callable wrapper, since the Java class already exists in the bound
	/// library.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/FennoFenSdk", DoNotGenerateAcw=true)]
	public abstract class FennoFenSdk : global::Java.Lang.Object {
		/// <summary>
		/// Hides the inherited class_ref so code in this type gets the JNI class handle of this
		/// Java class, taken from the shared member cache.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning this type's own cache makes the base Java.Lang.Object helpers resolve
			// methods and fields against this Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// ThresholdClass and ThresholdType mark where this binding sits in the Java hierarchy;
			// the Android binding runtime reads them when a managed subclass calls into inherited
			// Java members.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether the
		/// new wrapper takes over the given reference or only copies it.
		/// </summary>
		protected FennoFenSdk (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Single per-type cache that resolves JNI class and method IDs on first use and reuses
		/// them, keyed by strings such as "()V" for the constructor.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/FennoFenSdk", typeof (FennoFenSdk));

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe FennoFenSdk () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists, for example when Java
			// constructed it and the managed peer is being activated, so creating a second Java
			// instance must be skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passes the runtime type rather than typeof(FennoFenSdk) because this class is
			// abstract: only a subclass can reach here, and its own Java peer class must be
			// instantiated, since the JVM cannot create an abstract class.
			global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// TransferLocalRef lets the wrapper take ownership of the local reference returned by
			// allocation, so it must not be deleted separately.
			SetHandle (o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			// The "()V" constructor runs only after SetHandle, so any Java callback made during
			// construction already finds this managed instance registered.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// This is the managed view of the Kotlin companion object of FennoFenSdk, whose entry points
		/// are instance methods. Every member forwards straight to Java and keeps no state on the
		/// managed side.
		/// </summary>
		[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/FennoFenSdk$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {
			/// <summary>
			/// Same lookup as the outer class_ref, but for the companion's Java class, which Kotlin
			/// names with a "$Companion" suffix.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Gives the base class the companion's cache so base helpers resolve members
				// against the companion class, not the outer one.
				get { return _members; }
			}
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Companion is sealed, so this threshold data always describes the companion class
				// itself.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal wrapping constructor, reachable only from code in this assembly and from
			/// the runtime when it maps an existing Java companion instance to this type.
			/// </summary>
			internal Companion (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Cache for the companion class; every method below looks up its Java method through
			/// it, using keys of the form name, dot, JNI signature, for example "setVibrate.(Z)V".
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/FennoFenSdk$Companion", typeof (FennoFenSdk.Companion));

			[global::Android.Runtime.Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
			public unsafe Companion (global::Kotlin.Jvm.Internal.DefaultConstructorMarker _constructor_marker) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				// Same early return as the outer constructor: when the Java object already exists,
				// no new one is allocated.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				// The finally block holds the marker's managed peer alive until the Java
				// constructor has run.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null marker is sent as IntPtr.Zero, which JNI treats as Java null.
					__args [0] = new JniArgumentValue (_constructor_marker == null ? IntPtr.Zero : ((global::Java.Lang.Object) _constructor_marker).Handle);
					// The signature string must match the Java constructor exactly; any mismatch
					// makes method lookup fail at run time rather than at compile time.
					global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", ((object) this).GetType (), __args);
					SetHandle (o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
				} finally {
					// Keeps the marker's wrapper reachable so its finalizer cannot release the
					// handle while Java may still be using it.
					global::System.GC.KeepAlive (_constructor_marker);
				}
			}

			/// <summary>
			/// Reads the Java value on every access and caches nothing, so two reads can differ if
			/// the SDK state changes in between.
			/// </summary>
			public unsafe bool IsSdkRegistered {
				[global::Android.Runtime.Register ("isSdkRegistered", "()Z", "")]
				get {
					// Nonvirtual invocation runs the companion's own Java implementation directly;
					// null is passed as the argument array because the method takes none.
					return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("isSdkRegistered.()Z", this, null);
				}
			}

			public unsafe bool IsSdkUnlocked {
				[global::Android.Runtime.Register ("isSdkUnlocked", "()Z", "")]
				get {
					return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("isSdkUnlocked.()Z", this, null);
				}
			}

			[global::Android.Runtime.Register ("telteviaId", "()Ljava/lang/String;", "")]
			public unsafe string TelteviaId ()
			{
				// GetString turns the returned java.lang.String into a managed string and, because
				// of TransferLocalRef, releases the local reference; a Java null result comes back
				// as null.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("telteviaId.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			[global::Android.Runtime.Register ("executeUiAction", "(Lat/teltevia/sdk/telteviasdk/public/models/FennoFenAction;)V", "")]
			public unsafe void ExecuteUiAction (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenAction action)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null action reaches Java as null; whether that is accepted is up to the
					// Java method.
					__args [0] = new JniArgumentValue (action == null ? IntPtr.Zero : ((global::Java.Lang.Object) action).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("executeUiAction.(Lat/teltevia/sdk/telteviasdk/public/models/FennoFenAction;)V", this, __args);
				} finally {
					// Without KeepAlive the action wrapper could become unreachable after its
					// handle is read, and a collection could release the handle before Java
					// finishes with it.
					global::System.GC.KeepAlive (action);
				}
			}

			[global::Android.Runtime.Register ("handleDeepLinkIfNeeded", "(Ljava/lang/String;)Z", "")]
			public unsafe bool HandleDeepLinkIfNeeded (string deepLink)
			{
				// NewString creates a JNI local reference that lives until it is deleted or the
				// current native frame ends, so it is freed explicitly in the finally block.
				IntPtr native_deepLink = JNIEnv.NewString (deepLink);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_deepLink);
					// Returns the Java boolean result unchanged; the method name suggests true
					// means the link was handled, but that meaning is set by the Java side.
					return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("handleDeepLinkIfNeeded.(Ljava/lang/String;)Z", this, __args);
				} finally {
					// Runs even if the Java call throws, so repeated calls on one thread do not
					// pile up local references.
					JNIEnv.DeleteLocalRef (native_deepLink);
				}
			}

			[global::Android.Runtime.Register ("handleNotificationDeepLinkIfAny", "(Landroid/content/Intent;)Z", "")]
			public unsafe bool HandleNotificationDeepLinkIfAny (global::Android.Content.Intent intent)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The Intent is an existing Java peer, so its handle is passed as is with no
					// conversion or copy made here.
					__args [0] = new JniArgumentValue (intent == null ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
					return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("handleNotificationDeepLinkIfAny.(Landroid/content/Intent;)Z", this, __args);
				} finally {
					global::System.GC.KeepAlive (intent);
				}
			}

			/// <summary>
			/// Kotlin compiles a suspend function to take a Continuation as its last parameter and
			/// return Object; that object is either the result or the COROUTINE_SUSPENDED marker,
			/// in which case the result is later delivered through the continuation's resumeWith.
			/// </summary>
			[global::Android.Runtime.Register ("hasOnboardedCards", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
			public unsafe global::Java.Lang.Object HasOnboardedCards (global::Kotlin.Coroutines.IContinuation _completion)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The continuation must be a Java peer object; a managed IContinuation not
					// derived from Java.Lang.Object makes this cast throw InvalidCastException.
					__args [0] = new JniArgumentValue (_completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("hasOnboardedCards.(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
					// Wraps the returned reference as a plain Java.Lang.Object and takes ownership
					// of the local reference; callers must check for the suspension marker before
					// casting to an expected result type.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (_completion);
				}
			}

			[global::Android.Runtime.Register ("initialiseMerchantTransaction", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/LinkedHashMap;Lkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function2;Lkotlin/jvm/functions/Function1;)Lkotlinx/coroutines/Deferred;", "")]
			public unsafe global::Xamarin.KotlinX.Coroutines.IDeferred InitialiseMerchantTransaction (string appScheme, string url, global::Java.Util.LinkedHashMap body, global::Kotlin.Jvm.Functions.IFunction0 onRegistered, global::Kotlin.Jvm.Functions.IFunction2 onUpdate, global::Kotlin.Jvm.Functions.IFunction1 onError)
			{
				// Both strings become local references before the try block; the finally block
				// deletes each of them.
				IntPtr native_appScheme = JNIEnv.NewString (appScheme);
				IntPtr native_url = JNIEnv.NewString (url);
				try {
					// Six slots, one per Java parameter, in signature order: scheme, url, body,
					// onRegistered, onUpdate, onError. Moving an entry would hand Java an argument
					// of the wrong type.
					JniArgumentValue* __args = stackalloc JniArgumentValue [6];
					__args [0] = new JniArgumentValue (native_appScheme);
					__args [1] = new JniArgumentValue (native_url);
					// The body is already a Java LinkedHashMap peer, so callers must build a Java
					// map; no managed dictionary conversion happens here.
					__args [2] = new JniArgumentValue (body == null ? IntPtr.Zero : ((global::Java.Lang.Object) body).Handle);
					__args [3] = new JniArgumentValue (onRegistered == null ? IntPtr.Zero : ((global::Java.Lang.Object) onRegistered).Handle);
					__args [4] = new JniArgumentValue (onUpdate == null ? IntPtr.Zero : ((global::Java.Lang.Object) onUpdate).Handle);
					__args [5] = new JniArgumentValue (onError == null ? IntPtr.Zero : ((global::Java.Lang.Object) onError).Handle);
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("initialiseMerchantTransaction.(Ljava/lang/String;Ljava/lang/String;Ljava/util/LinkedHashMap;Lkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function2;Lkotlin/jvm/functions/Function1;)Lkotlinx/coroutines/Deferred;", this, __args);
					// The Deferred is wrapped through the IDeferred interface binding, with
					// ownership of the local reference handed to the wrapper.
					return global::Java.Lang.Object.GetObject<global::Xamarin.KotlinX.Coroutines.IDeferred> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// String local references are deleted here, while peer arguments are only kept
					// alive, because their references belong to their wrappers.
					JNIEnv.DeleteLocalRef (native_appScheme);
					JNIEnv.DeleteLocalRef (native_url);
					global::System.GC.KeepAlive (body);
					global::System.GC.KeepAlive (onRegistered);
					global::System.GC.KeepAlive (onUpdate);
					global::System.GC.KeepAlive (onError);
				}
			}

			[global::Android.Runtime.Register ("initialize", "(Landroid/app/Application;Lat/teltevia/sdk/telteviasdk/public/models/FennoFenConfig;Lat/teltevia/sdk/token/BCCustomLegalProvider;)V", "")]
			public unsafe void Initialize (global::Android.App.Application context, global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenConfig config, global::AT.Teltevia.Sdk.Token.IBCCustomLegalProvider customLegalProvider)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
					__args [1] = new JniArgumentValue (config == null ? IntPtr.Zero : ((global::Java.Lang.Object) config).Handle);
					// The provider is typed as an interface, so it must be implemented by a
					// Java.Lang.Object subclass for this cast and for Java to call back into it.
					__args [2] = new JniArgumentValue (customLegalProvider == null ? IntPtr.Zero : ((global::Java.Lang.Object) customLegalProvider).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("initialize.(Landroid/app/Application;Lat/teltevia/sdk/telteviasdk/public/models/FennoFenConfig;Lat/teltevia/sdk/token/BCCustomLegalProvider;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (context);
					global::System.GC.KeepAlive (config);
					global::System.GC.KeepAlive (customLegalProvider);
				}
			}

			/// <summary>
			/// Suspend method: same continuation and return contract as HasOnboardedCards.
			/// </summary>
			[global::Android.Runtime.Register ("lock", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
			public unsafe global::Java.Lang.Object Lock (global::Kotlin.Coroutines.IContinuation _completion)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (_completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("lock.(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (_completion);
				}
			}

			[global::Android.Runtime.Register ("navigateToMerchantSuggestions", "()V", "")]
			public unsafe void NavigateToMerchantSuggestions ()
			{
				// Parameterless void calls pass null for the argument array and need no cleanup.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("navigateToMerchantSuggestions.()V", this, null);
			}

			[global::Android.Runtime.Register ("openSettings", "()V", "")]
			public unsafe void OpenSettings ()
			{
				// Same parameterless pattern; any Java exception is raised on the managed side
				// from this call.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("openSettings.()V", this, null);
			}

			/// <summary>
			/// Suspend method: the returned object is either the token result or the suspension
			/// marker, with the final value delivered through the continuation.
			/// </summary>
			[global::Android.Runtime.Register ("requestCardRequestToken", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
			public unsafe global::Java.Lang.Object RequestCardRequestToken (global::Kotlin.Coroutines.IContinuation _completion)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (_completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("requestCardRequestToken.(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (_completion);
				}
			}

			/// <summary>
			/// Same suspend contract as RequestCardRequestToken, for the loyalty-claim token.
			/// </summary>
			[global::Android.Runtime.Register ("requestLoyaltyClaimToken", "(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
			public unsafe global::Java.Lang.Object RequestLoyaltyClaimToken (global::Kotlin.Coroutines.IContinuation _completion)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (_completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("requestLoyaltyClaimToken.(Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (_completion);
				}
			}

			[global::Android.Runtime.Register ("reset", "()V", "")]
			public unsafe void Reset ()
			{
				// Nothing is held on the managed side, so no managed state needs clearing
				// alongside the Java reset.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("reset.()V", this, null);
			}

			[global::Android.Runtime.Register ("setCustomLayoutProvider", "(Lat/teltevia/sdk/telteviasdk/public/provider/FennoFenCustomLayoutProvider;)V", "")]
			public unsafe void SetCustomLayoutProvider (global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomLayoutProvider customLayoutProvider)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null provider reaches Java as null; what Java does with it is decided
					// there.
					__args [0] = new JniArgumentValue (customLayoutProvider == null ? IntPtr.Zero : ((global::Java.Lang.Object) customLayoutProvider).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCustomLayoutProvider.(Lat/teltevia/sdk/telteviasdk/public/provider/FennoFenCustomLayoutProvider;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (customLayoutProvider);
				}
			}

			[global::Android.Runtime.Register ("setCustomMerchantSuggestionsJSON", "(Ljava/lang/String;)V", "")]
			public unsafe void SetCustomMerchantSuggestionsJSON (string json)
			{
				IntPtr native_json = JNIEnv.NewString (json);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_json);
					// The local reference is deleted after the call returns; Java code that keeps
					// the string holds its own reference, so deleting this one does not free the
					// string.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCustomMerchantSuggestionsJSON.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_json);
				}
			}

			[global::Android.Runtime.Register ("setCustomNfcProvider", "(Lat/teltevia/sdk/telteviasdk/public/provider/FennoFenCustomNfcProvider;)V", "")]
			public unsafe void SetCustomNfcProvider (global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomNfcProvider customNfcProvider)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (customNfcProvider == null ? IntPtr.Zero : ((global::Java.Lang.Object) customNfcProvider).Handle);
					// Same interface-to-Java pattern as SetCustomLayoutProvider, for the NFC
					// provider.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCustomNfcProvider.(Lat/teltevia/sdk/telteviasdk/public/provider/FennoFenCustomNfcProvider;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (customNfcProvider);
				}
			}

			[global::Android.Runtime.Register ("setCustomOnboardingProvider", "(Lat/teltevia/sdk/telteviasdk/public/provider/FennoFenCustomOnboardingProvider;)V", "")]
			public unsafe void SetCustomOnboardingProvider (global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomOnboardingProvider customOnboardingProvider)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (customOnboardingProvider == null ? IntPtr.Zero : ((global::Java.Lang.Object) customOnboardingProvider).Handle);
					// Same pattern again, for the onboarding provider.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCustomOnboardingProvider.(Lat/teltevia/sdk/telteviasdk/public/provider/FennoFenCustomOnboardingProvider;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (customOnboardingProvider);
				}
			}

			[global::Android.Runtime.Register ("setCustomQueryParams", "(Ljava/lang/String;)V", "")]
			public unsafe void SetCustomQueryParams (string value)
			{
				// The value is passed on as a single Java string, with no splitting or encoding
				// done here.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCustomQueryParams.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}

			[global::Android.Runtime.Register ("setCustomTheme", "(Lat/teltevia/sdk/telteviasdk/public/models/FennoFenCustomTheme;)V", "")]
			public unsafe void SetCustomTheme (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenCustomTheme data)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The theme object is an existing Java peer and is passed by handle.
					__args [0] = new JniArgumentValue (data == null ? IntPtr.Zero : ((global::Java.Lang.Object) data).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCustomTheme.(Lat/teltevia/sdk/telteviasdk/public/models/FennoFenCustomTheme;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (data);
				}
			}

			[global::Android.Runtime.Register ("setDarkModeEnabled", "(Z)V", "")]
			public unsafe void SetDarkModeEnabled (bool isEnabled)
			{
				// A bool is a JNI primitive (Z), so no reference is created and no try/finally is
				// needed.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (isEnabled);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setDarkModeEnabled.(Z)V", this, __args);
			}

			[global::Android.Runtime.Register ("setDevDebugConfig", "(Ljava/util/Map;)V", "")]
			public unsafe void SetDevDebugConfig (global::System.Collections.Generic.IDictionary<string, string> devDebugConfig)
			{
				// ToLocalJniHandle produces a local reference to a java.util.Map built from the
				// managed dictionary, matching the "(Ljava/util/Map;)V" signature.
				IntPtr native_devDebugConfig = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (devDebugConfig);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_devDebugConfig);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setDevDebugConfig.(Ljava/util/Map;)V", this, __args);
				} finally {
					// The map reference is a local reference created for this call, so it is
					// deleted like a string; KeepAlive then covers the managed dictionary.
					JNIEnv.DeleteLocalRef (native_devDebugConfig);
					global::System.GC.KeepAlive (devDebugConfig);
				}
			}

			[global::Android.Runtime.Register ("setDevDebugUrl", "(Ljava/lang/String;)V", "")]
			public unsafe void SetDevDebugUrl (string url)
			{
				// Same string-argument pattern as SetSdkHost and SetUrlScheme: one local
				// reference, freed in finally.
				IntPtr native_url = JNIEnv.NewString (url);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_url);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setDevDebugUrl.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_url);
				}
			}

			[global::Android.Runtime.Register ("setFirebaseToken", "(Ljava/lang/String;)V", "")]
			public unsafe void SetFirebaseToken (string token)
			{
				// The token is sent as a plain Java string; nothing is stored on the managed side.
				IntPtr native_token = JNIEnv.NewString (token);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_token);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setFirebaseToken.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_token);
				}
			}

			[global::Android.Runtime.Register ("setLoadingViewProvider", "(Lat/teltevia/sdk/telteviasdk/public/provider/FennoFenLoadingViewProvider;)V", "")]
			public unsafe void SetLoadingViewProvider (global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiLoadingViewProvider loadingViewProvider)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (loadingViewProvider == null ? IntPtr.Zero : ((global::Java.Lang.Object) loadingViewProvider).Handle);
					// Same interface-to-Java provider pattern, for the loading view.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setLoadingViewProvider.(Lat/teltevia/sdk/telteviasdk/public/provider/FennoFenLoadingViewProvider;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (loadingViewProvider);
				}
			}

			[global::Android.Runtime.Register ("setLocationProvider", "(Lat/teltevia/sdk/telteviasdk/public/provider/FennoFenLocationProvider;)V", "")]
			public unsafe void SetLocationProvider (global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiLocationProvider locationProvider)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (locationProvider == null ? IntPtr.Zero : ((global::Java.Lang.Object) locationProvider).Handle);
					// Same interface-to-Java provider pattern, for location.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setLocationProvider.(Lat/teltevia/sdk/telteviasdk/public/provider/FennoFenLocationProvider;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (locationProvider);
				}
			}

			[global::Android.Runtime.Register ("setMerchantSuggestionSchemeJSON", "(Ljava/lang/String;)V", "")]
			public unsafe void SetMerchantSuggestionSchemeJSON (string json)
			{
				// Same raw JSON pass-through as SetCustomMerchantSuggestionsJSON.
				IntPtr native_json = JNIEnv.NewString (json);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_json);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setMerchantSuggestionSchemeJSON.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_json);
				}
			}

			[global::Android.Runtime.Register ("setMerchantSuggestionThemeJSON", "(Ljava/lang/String;)V", "")]
			public unsafe void SetMerchantSuggestionThemeJSON (string json)
			{
				// Same raw JSON pass-through, for the suggestion theme.
				IntPtr native_json = JNIEnv.NewString (json);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_json);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setMerchantSuggestionThemeJSON.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_json);
				}
			}

			[global::Android.Runtime.Register ("setOpenSettingsOnUnlock", "(Z)V", "")]
			public unsafe void SetOpenSettingsOnUnlock (bool value)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Primitive boolean argument, passed directly with nothing to release.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setOpenSettingsOnUnlock.(Z)V", this, __args);
			}

			[global::Android.Runtime.Register ("setPinHandlingMode", "(Lat/teltevia/sdk/telteviasdk/public/models/FennoFenPinHandlingMode;)V", "")]
			public unsafe void SetPinHandlingMode (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenPinHandlingMode pinHandlingMode)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The mode is a Java model object, passed by handle; a null mode reaches Java
					// as null.
					__args [0] = new JniArgumentValue (pinHandlingMode == null ? IntPtr.Zero : ((global::Java.Lang.Object) pinHandlingMode).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setPinHandlingMode.(Lat/teltevia/sdk/telteviasdk/public/models/FennoFenPinHandlingMode;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (pinHandlingMode);
				}
			}

			[global::Android.Runtime.Register ("setPlaySound", "(Z)V", "")]
			public unsafe void SetPlaySound (bool canPlaySound)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (canPlaySound);
				// Primitive boolean argument, like SetVibrate and SetUseBiometrics.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setPlaySound.(Z)V", this, __args);
			}

			[global::Android.Runtime.Register ("setRemotePushNotification", "(Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRemotePushNotification;)V", "")]
			public unsafe void SetRemotePushNotification (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRemotePushNotification remotePushNotification)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The notification model is passed by handle to a single Java method.
					__args [0] = new JniArgumentValue (remotePushNotification == null ? IntPtr.Zero : ((global::Java.Lang.Object) remotePushNotification).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setRemotePushNotification.(Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRemotePushNotification;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (remotePushNotification);
				}
			}

			[global::Android.Runtime.Register ("setRenderType", "(Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRenderType;Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRenderLayoutType;)V", "")]
			public unsafe void SetRenderType (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderType type, global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderLayoutType layoutType)
			{
				try {
					// Two slots in signature order: render type first, layout type second.
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (type == null ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
					__args [1] = new JniArgumentValue (layoutType == null ? IntPtr.Zero : ((global::Java.Lang.Object) layoutType).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setRenderType.(Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRenderType;Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRenderLayoutType;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (type);
					global::System.GC.KeepAlive (layoutType);
				}
			}

			[global::Android.Runtime.Register ("setRendererCustomContent", "(Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRendererCustomContentType;Ljava/lang/String;)V", "")]
			public unsafe void SetRendererCustomContent (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRendererCustomContentType customContentType, string content)
			{
				// Only the string needs a local reference; the content type is a peer and is just
				// kept alive.
				IntPtr native_content = JNIEnv.NewString (content);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// Slot order must follow the signature: content type at index 0, content
					// string at index 1.
					__args [0] = new JniArgumentValue (customContentType == null ? IntPtr.Zero : ((global::Java.Lang.Object) customContentType).Handle);
					__args [1] = new JniArgumentValue (native_content);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setRendererCustomContent.(Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRendererCustomContentType;Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_content);
					global::System.GC.KeepAlive (customContentType);
				}
			}

			[global::Android.Runtime.Register ("setRendererTabConfig", "(ZZ)V", "")]
			public unsafe void SetRendererTabConfig (bool isClassicTabEnabled, bool isSuggestionTabEnabled)
			{
				// Two booleans in signature order: classic tab first, suggestion tab second, so
				// swapping the arguments swaps the two tabs' settings.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (isClassicTabEnabled);
				__args [1] = new JniArgumentValue (isSuggestionTabEnabled);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setRendererTabConfig.(ZZ)V", this, __args);
			}

			[global::Android.Runtime.Register ("setSdkHost", "(Ljava/lang/String;)V", "")]
			public unsafe void SetSdkHost (string sdkHost)
			{
				// The host is passed as a raw string; no URL parsing or validation happens here.
				IntPtr native_sdkHost = JNIEnv.NewString (sdkHost);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_sdkHost);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setSdkHost.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_sdkHost);
				}
			}

			[global::Android.Runtime.Register ("setSettingsProvider", "(Lat/teltevia/sdk/telteviasdk/public/provider/FennoFenSettingsProvider;)V", "")]
			public unsafe void SetSettingsProvider (global::AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiSettingsProvider settingsProvider)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Same interface-to-Java provider pattern, for settings.
					__args [0] = new JniArgumentValue (settingsProvider == null ? IntPtr.Zero : ((global::Java.Lang.Object) settingsProvider).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setSettingsProvider.(Lat/teltevia/sdk/telteviasdk/public/provider/FennoFenSettingsProvider;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (settingsProvider);
				}
			}

			[global::Android.Runtime.Register ("setUrlScheme", "(Ljava/lang/String;)V", "")]
			public unsafe void SetUrlScheme (string urlScheme)
			{
				// The scheme string is passed as is, for example "myapp" with no "://" added here.
				IntPtr native_urlScheme = JNIEnv.NewString (urlScheme);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_urlScheme);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setUrlScheme.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_urlScheme);
				}
			}

			[global::Android.Runtime.Register ("setUseBiometrics", "(Z)V", "")]
			public unsafe void SetUseBiometrics (bool useBiometrics)
			{
				// Primitive boolean argument with no cleanup.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (useBiometrics);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setUseBiometrics.(Z)V", this, __args);
			}

			[global::Android.Runtime.Register ("setVibrate", "(Z)V", "")]
			public unsafe void SetVibrate (bool canVibrate)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (canVibrate);
				// Primitive boolean argument with no cleanup.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setVibrate.(Z)V", this, __args);
			}

			[global::Android.Runtime.Register ("setupPin", "(Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
			public unsafe global::Java.Lang.Object SetupPin (string pinCode, global::Kotlin.Coroutines.IContinuation _completion)
			{
				// The PIN is copied into a Java string local reference that is deleted when this
				// call returns, even if the coroutine is still suspended; Java holds its own
				// reference if it needs the string later.
				IntPtr native_pinCode = JNIEnv.NewString (pinCode);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_pinCode);
					// The continuation comes last, as Kotlin requires for suspend functions.
					__args [1] = new JniArgumentValue (_completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("setupPin.(Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Both cleanups run even when the Java call throws.
					JNIEnv.DeleteLocalRef (native_pinCode);
					global::System.GC.KeepAlive (_completion);
				}
			}

			[global::Android.Runtime.Register ("unlock", "(Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
			public unsafe global::Java.Lang.Object Unlock (string pinCode, global::Kotlin.Coroutines.IContinuation _completion)
			{
				IntPtr native_pinCode = JNIEnv.NewString (pinCode);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_pinCode);
					__args [1] = new JniArgumentValue (_completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("unlock.(Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
					// Callers must tell the suspension marker apart from a completed result before
					// using the returned object.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_pinCode);
					global::System.GC.KeepAlive (_completion);
				}
			}

		}
	}
}
