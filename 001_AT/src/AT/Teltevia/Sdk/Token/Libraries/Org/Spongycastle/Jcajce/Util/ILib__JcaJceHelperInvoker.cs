/*
 * Connects .NET to a Java interface that hands out Java security and crypto engine objects by
 * algorithm name, and it works in both directions. Outbound, an instance wraps a Java object that
 * implements the interface. The constructor checks its type and keeps a global reference to the
 * object's concrete class, and each Create method resolves its method ID from that class on first
 * use, passes the name as a temporary Java string and wraps the Java result. Inbound, a static n_
 * callback per method lets Java call a .NET implementation, and a Get…Handler method builds each
 * callback delegate once and caches it in a static field. Dispose releases the class reference
 * before the base class releases the object.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util {

	/// <summary>
	/// Wraps a Java object that implements ILib__JcaJceHelper, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__JcaJceHelper name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/jcajce/util/Lib__JcaJceHelper", DoNotGenerateAcw=true)]
	internal partial class ILib__JcaJceHelperInvoker : global::Java.Lang.Object, ILib__JcaJceHelper {

		/// <summary>
		/// Member table for the Java interface type, not the wrapped object's class. java_class_ref
		/// resolves through it, and Validate checks incoming handles against that interface.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/jcajce/util/Lib__JcaJceHelper", typeof (ILib__JcaJceHelperInvoker));

		/// <summary>
		/// Handle of the interface class itself, which Validate uses for its instanceof check.
		/// Method IDs are resolved from class_ref instead.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete Java class, owned by this instance.
		/// The constructor creates it, Dispose deletes it and resets it to zero, and every
		/// GetMethodID call below resolves against it, so the Create methods need it to be
		/// non-zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Reports the concrete class held in class_ref, not the interface class, as this binding's
		/// Java boundary.
		/// </summary>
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

		/// <summary>
		/// Turns a raw handle into the managed interface through Java.Lang.Object.GetObject.
		/// transfer states whether the caller's reference ownership passes in.
		/// </summary>
		public static ILib__JcaJceHelper? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__JcaJceHelper> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base(...) call. A handle whose Java object does not implement the
		/// interface therefore throws InvalidCastException, naming the actual Java class and the
		/// interface, before the base constructor stores the handle.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.org.spongycastle.jcajce.util.Lib__JcaJceHelper"));
			return handle;
		}

		/// <summary>
		/// The zero check and the reset mean repeated Dispose calls delete the class reference only
		/// once. It is released before base.Dispose frees the object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs before the base constructor. Handle is read in the body because the base
		/// constructor has stored it by then.
		/// </summary>
		public ILib__JcaJceHelperInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only until the current native
			// call frame returns. It is promoted to a global reference for class_ref, and the
			// local one is deleted at once to free its slot.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached callback delegate for Java calls to createAlgorithmParameterGenerator. It is null
		/// until the handler getter first runs, then held in a static field so the same delegate
		/// stays reachable for every later call.
		/// </summary>
		static Delegate? cb_CreateAlgorithmParameterGenerator_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate on first request by passing
		/// n_CreateAlgorithmParameterGenerator_Ljava_lang_String_ through
		/// JNINativeWrapper.CreateDelegate, and returns the cached one afterwards. Every other
		/// Get…Handler method below follows the same pattern.
		/// </summary>
		static Delegate GetCreateAlgorithmParameterGenerator_Ljava_lang_String_Handler ()
		{
			if (cb_CreateAlgorithmParameterGenerator_Ljava_lang_String_ == null)
				cb_CreateAlgorithmParameterGenerator_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateAlgorithmParameterGenerator_Ljava_lang_String_);
			return cb_CreateAlgorithmParameterGenerator_Ljava_lang_String_;
		}

		/// <summary>
		/// Runs when Java calls createAlgorithmParameterGenerator on a .NET implementation. It
		/// finds the managed object behind native__this and reads the Java string, both with
		/// DoNotTransfer so the caller keeps its references. It then calls the managed method and
		/// returns the result's own handle, or IntPtr.Zero so that Java sees null.
		/// </summary>
		static IntPtr n_CreateAlgorithmParameterGenerator_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.CreateAlgorithmParameterGenerator (p0!);
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for each wrapper instance. Zero means not looked up yet, and the first
		/// call fills it from class_ref.
		/// </summary>
		IntPtr id_CreateAlgorithmParameterGenerator_Ljava_lang_String_;
		/// <summary>
		/// Calls Java createAlgorithmParameterGenerator(String) on the wrapped object. The JNI
		/// signature string must match the Java declaration exactly, or GetMethodID cannot find the
		/// method.
		/// </summary>
		public unsafe Java.Security.AlgorithmParameterGenerator? CreateAlgorithmParameterGenerator (string? p0)
		{
			if (id_CreateAlgorithmParameterGenerator_Ljava_lang_String_ == IntPtr.Zero)
				id_CreateAlgorithmParameterGenerator_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createAlgorithmParameterGenerator", "(Ljava/lang/String;)Ljava/security/AlgorithmParameterGenerator;");
			// A single stack-allocated JValue holds the one argument and goes away with the frame.
			JValue* __args = stackalloc JValue [1];
			// The name becomes a Java string local reference here and is deleted once the Java
			// call has returned.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			__args [0] = new JValue (native_p0);
			// TransferLocalRef lets GetObject take over the local reference the call returns, so
			// only the argument string needs deleting. A null Java result yields null.
			var __r = global::Java.Lang.Object.GetObject<Java.Security.AlgorithmParameterGenerator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_CreateAlgorithmParameterGenerator_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

		/// <summary>
		/// Cached delegate for createAlgorithmParameters callbacks, filled on the first handler
		/// request.
		/// </summary>
		static Delegate? cb_CreateAlgorithmParameters_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCreateAlgorithmParameters_Ljava_lang_String_Handler ()
		{
			if (cb_CreateAlgorithmParameters_Ljava_lang_String_ == null)
				cb_CreateAlgorithmParameters_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateAlgorithmParameters_Ljava_lang_String_);
			return cb_CreateAlgorithmParameters_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-.NET path for createAlgorithmParameters. A null managed result goes back to Java
		/// as IntPtr.Zero.
		/// </summary>
		static IntPtr n_CreateAlgorithmParameters_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.CreateAlgorithmParameters (p0!);
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_CreateAlgorithmParameters_Ljava_lang_String_;
		/// <summary>
		/// Outbound call to createAlgorithmParameters(String), which returns
		/// java.security.AlgorithmParameters as the signature string declares. The method ID is
		/// cached in the field above after the first lookup.
		/// </summary>
		public unsafe Java.Security.AlgorithmParameters? CreateAlgorithmParameters (string? p0)
		{
			if (id_CreateAlgorithmParameters_Ljava_lang_String_ == IntPtr.Zero)
				id_CreateAlgorithmParameters_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createAlgorithmParameters", "(Ljava/lang/String;)Ljava/security/AlgorithmParameters;");
			JValue* __args = stackalloc JValue [1];
			IntPtr native_p0 = JNIEnv.NewString (p0);
			__args [0] = new JValue (native_p0);
			var __r = global::Java.Lang.Object.GetObject<Java.Security.AlgorithmParameters> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_CreateAlgorithmParameters_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Deleting the argument string right after the call keeps repeated calls from
			// accumulating local references.
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

		/// <summary>
		/// Static delegate cache for createCertificateFactory callbacks.
		/// </summary>
		static Delegate? cb_CreateCertificateFactory_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCreateCertificateFactory_Ljava_lang_String_Handler ()
		{
			if (cb_CreateCertificateFactory_Ljava_lang_String_ == null)
				cb_CreateCertificateFactory_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateCertificateFactory_Ljava_lang_String_);
			return cb_CreateCertificateFactory_Ljava_lang_String_;
		}

		/// <summary>
		/// Handles Java calls to createCertificateFactory on a .NET implementation. The returned
		/// handle stays owned by the managed result object.
		/// </summary>
		static IntPtr n_CreateCertificateFactory_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.CreateCertificateFactory (p0!);
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_CreateCertificateFactory_Ljava_lang_String_;
		/// <summary>
		/// Calls createCertificateFactory(String) and wraps the CertificateFactory it returns. That
		/// return type lives in the java.security.cert package, as the signature string shows.
		/// </summary>
		public unsafe Java.Security.Cert.CertificateFactory? CreateCertificateFactory (string? p0)
		{
			if (id_CreateCertificateFactory_Ljava_lang_String_ == IntPtr.Zero)
				id_CreateCertificateFactory_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createCertificateFactory", "(Ljava/lang/String;)Ljava/security/cert/CertificateFactory;");
			JValue* __args = stackalloc JValue [1];
			IntPtr native_p0 = JNIEnv.NewString (p0);
			__args [0] = new JValue (native_p0);
			var __r = global::Java.Lang.Object.GetObject<Java.Security.Cert.CertificateFactory> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_CreateCertificateFactory_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

		static Delegate? cb_CreateCipher_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCreateCipher_Ljava_lang_String_Handler ()
		{
			if (cb_CreateCipher_Ljava_lang_String_ == null)
				cb_CreateCipher_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateCipher_Ljava_lang_String_);
			return cb_CreateCipher_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for Java calls to createCipher. The name string is read with DoNotTransfer, so
		/// the Java caller keeps its reference.
		/// </summary>
		static IntPtr n_CreateCipher_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.CreateCipher (p0!);
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_CreateCipher_Ljava_lang_String_;
		/// <summary>
		/// Returns a javax.crypto.Cipher. Each Create method has its own ID field, so each Java
		/// method is resolved separately on its first call.
		/// </summary>
		public unsafe Javax.Crypto.Cipher? CreateCipher (string? p0)
		{
			if (id_CreateCipher_Ljava_lang_String_ == IntPtr.Zero)
				id_CreateCipher_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createCipher", "(Ljava/lang/String;)Ljavax/crypto/Cipher;");
			JValue* __args = stackalloc JValue [1];
			IntPtr native_p0 = JNIEnv.NewString (p0);
			__args [0] = new JValue (native_p0);
			var __r = global::Java.Lang.Object.GetObject<Javax.Crypto.Cipher> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_CreateCipher_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

		/// <summary>
		/// Static cache for the createDigest callback delegate.
		/// </summary>
		static Delegate? cb_CreateDigest_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCreateDigest_Ljava_lang_String_Handler ()
		{
			if (cb_CreateDigest_Ljava_lang_String_ == null)
				cb_CreateDigest_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateDigest_Ljava_lang_String_);
			return cb_CreateDigest_Ljava_lang_String_;
		}

		static IntPtr n_CreateDigest_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.CreateDigest (p0!);
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_CreateDigest_Ljava_lang_String_;
		/// <summary>
		/// Calls createDigest(String) and wraps the MessageDigest it returns, the type named in the
		/// signature string.
		/// </summary>
		public unsafe Java.Security.MessageDigest? CreateDigest (string? p0)
		{
			if (id_CreateDigest_Ljava_lang_String_ == IntPtr.Zero)
				id_CreateDigest_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createDigest", "(Ljava/lang/String;)Ljava/security/MessageDigest;");
			JValue* __args = stackalloc JValue [1];
			IntPtr native_p0 = JNIEnv.NewString (p0);
			__args [0] = new JValue (native_p0);
			var __r = global::Java.Lang.Object.GetObject<Java.Security.MessageDigest> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_CreateDigest_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

		static Delegate? cb_CreateKeyAgreement_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCreateKeyAgreement_Ljava_lang_String_Handler ()
		{
			if (cb_CreateKeyAgreement_Ljava_lang_String_ == null)
				cb_CreateKeyAgreement_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateKeyAgreement_Ljava_lang_String_);
			return cb_CreateKeyAgreement_Ljava_lang_String_;
		}

		static IntPtr n_CreateKeyAgreement_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed CreateKeyAgreement result goes back to Java by its handle, and null
			// becomes IntPtr.Zero.
			var __ret = __this.CreateKeyAgreement (p0!);
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_CreateKeyAgreement_Ljava_lang_String_;
		/// <summary>
		/// Follows the same order as every Create method here: resolve the ID, build the argument
		/// string, call and wrap the result, then delete the argument.
		/// </summary>
		public unsafe Javax.Crypto.KeyAgreement? CreateKeyAgreement (string? p0)
		{
			if (id_CreateKeyAgreement_Ljava_lang_String_ == IntPtr.Zero)
				id_CreateKeyAgreement_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createKeyAgreement", "(Ljava/lang/String;)Ljavax/crypto/KeyAgreement;");
			JValue* __args = stackalloc JValue [1];
			IntPtr native_p0 = JNIEnv.NewString (p0);
			__args [0] = new JValue (native_p0);
			var __r = global::Java.Lang.Object.GetObject<Javax.Crypto.KeyAgreement> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_CreateKeyAgreement_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

		static Delegate? cb_CreateKeyFactory_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCreateKeyFactory_Ljava_lang_String_Handler ()
		{
			if (cb_CreateKeyFactory_Ljava_lang_String_ == null)
				cb_CreateKeyFactory_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateKeyFactory_Ljava_lang_String_);
			return cb_CreateKeyFactory_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls to createKeyFactory reach the managed implementation through this callback.
		/// </summary>
		static IntPtr n_CreateKeyFactory_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.CreateKeyFactory (p0!);
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_CreateKeyFactory_Ljava_lang_String_;
		/// <summary>
		/// Wraps a java.security.KeyFactory, which is distinct from the
		/// javax.crypto.SecretKeyFactory that CreateSecretKeyFactory returns.
		/// </summary>
		public unsafe Java.Security.KeyFactory? CreateKeyFactory (string? p0)
		{
			if (id_CreateKeyFactory_Ljava_lang_String_ == IntPtr.Zero)
				id_CreateKeyFactory_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createKeyFactory", "(Ljava/lang/String;)Ljava/security/KeyFactory;");
			JValue* __args = stackalloc JValue [1];
			IntPtr native_p0 = JNIEnv.NewString (p0);
			__args [0] = new JValue (native_p0);
			var __r = global::Java.Lang.Object.GetObject<Java.Security.KeyFactory> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_CreateKeyFactory_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

		static Delegate? cb_CreateKeyGenerator_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCreateKeyGenerator_Ljava_lang_String_Handler ()
		{
			if (cb_CreateKeyGenerator_Ljava_lang_String_ == null)
				cb_CreateKeyGenerator_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateKeyGenerator_Ljava_lang_String_);
			return cb_CreateKeyGenerator_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for createKeyGenerator, cached through the handler getter above it.
		/// </summary>
		static IntPtr n_CreateKeyGenerator_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.CreateKeyGenerator (p0!);
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_CreateKeyGenerator_Ljava_lang_String_;
		/// <summary>
		/// Returns a javax.crypto.KeyGenerator. CreateKeyPairGenerator below returns the
		/// java.security pair generator instead.
		/// </summary>
		public unsafe Javax.Crypto.KeyGenerator? CreateKeyGenerator (string? p0)
		{
			if (id_CreateKeyGenerator_Ljava_lang_String_ == IntPtr.Zero)
				id_CreateKeyGenerator_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createKeyGenerator", "(Ljava/lang/String;)Ljavax/crypto/KeyGenerator;");
			JValue* __args = stackalloc JValue [1];
			IntPtr native_p0 = JNIEnv.NewString (p0);
			__args [0] = new JValue (native_p0);
			var __r = global::Java.Lang.Object.GetObject<Javax.Crypto.KeyGenerator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_CreateKeyGenerator_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

		/// <summary>
		/// Delegate cache for createKeyPairGenerator, which stays null until its getter first runs.
		/// </summary>
		static Delegate? cb_CreateKeyPairGenerator_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCreateKeyPairGenerator_Ljava_lang_String_Handler ()
		{
			if (cb_CreateKeyPairGenerator_Ljava_lang_String_ == null)
				cb_CreateKeyPairGenerator_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateKeyPairGenerator_Ljava_lang_String_);
			return cb_CreateKeyPairGenerator_Ljava_lang_String_;
		}

		static IntPtr n_CreateKeyPairGenerator_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.CreateKeyPairGenerator (p0!);
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_CreateKeyPairGenerator_Ljava_lang_String_;
		/// <summary>
		/// Calls createKeyPairGenerator(String) on the wrapped object and wraps the
		/// java.security.KeyPairGenerator result.
		/// </summary>
		public unsafe Java.Security.KeyPairGenerator? CreateKeyPairGenerator (string? p0)
		{
			if (id_CreateKeyPairGenerator_Ljava_lang_String_ == IntPtr.Zero)
				id_CreateKeyPairGenerator_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createKeyPairGenerator", "(Ljava/lang/String;)Ljava/security/KeyPairGenerator;");
			JValue* __args = stackalloc JValue [1];
			IntPtr native_p0 = JNIEnv.NewString (p0);
			__args [0] = new JValue (native_p0);
			var __r = global::Java.Lang.Object.GetObject<Java.Security.KeyPairGenerator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_CreateKeyPairGenerator_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

		static Delegate? cb_CreateMac_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCreateMac_Ljava_lang_String_Handler ()
		{
			if (cb_CreateMac_Ljava_lang_String_ == null)
				cb_CreateMac_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateMac_Ljava_lang_String_);
			return cb_CreateMac_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for Java calls to createMac on a .NET implementation.
		/// </summary>
		static IntPtr n_CreateMac_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.CreateMac (p0!);
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_CreateMac_Ljava_lang_String_;
		/// <summary>
		/// Returns a javax.crypto.Mac. The local reference the call returns passes to the wrapper
		/// through TransferLocalRef.
		/// </summary>
		public unsafe Javax.Crypto.Mac? CreateMac (string? p0)
		{
			if (id_CreateMac_Ljava_lang_String_ == IntPtr.Zero)
				id_CreateMac_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createMac", "(Ljava/lang/String;)Ljavax/crypto/Mac;");
			JValue* __args = stackalloc JValue [1];
			IntPtr native_p0 = JNIEnv.NewString (p0);
			__args [0] = new JValue (native_p0);
			var __r = global::Java.Lang.Object.GetObject<Javax.Crypto.Mac> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_CreateMac_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

		static Delegate? cb_CreateSecretKeyFactory_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCreateSecretKeyFactory_Ljava_lang_String_Handler ()
		{
			if (cb_CreateSecretKeyFactory_Ljava_lang_String_ == null)
				cb_CreateSecretKeyFactory_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateSecretKeyFactory_Ljava_lang_String_);
			return cb_CreateSecretKeyFactory_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls to createSecretKeyFactory are routed here to the managed
		/// CreateSecretKeyFactory.
		/// </summary>
		static IntPtr n_CreateSecretKeyFactory_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.CreateSecretKeyFactory (p0!);
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_CreateSecretKeyFactory_Ljava_lang_String_;
		/// <summary>
		/// Calls createSecretKeyFactory(String) and wraps the javax.crypto.SecretKeyFactory result.
		/// </summary>
		public unsafe Javax.Crypto.SecretKeyFactory? CreateSecretKeyFactory (string? p0)
		{
			if (id_CreateSecretKeyFactory_Ljava_lang_String_ == IntPtr.Zero)
				id_CreateSecretKeyFactory_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createSecretKeyFactory", "(Ljava/lang/String;)Ljavax/crypto/SecretKeyFactory;");
			JValue* __args = stackalloc JValue [1];
			IntPtr native_p0 = JNIEnv.NewString (p0);
			__args [0] = new JValue (native_p0);
			var __r = global::Java.Lang.Object.GetObject<Javax.Crypto.SecretKeyFactory> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_CreateSecretKeyFactory_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

		static Delegate? cb_CreateSignature_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetCreateSignature_Ljava_lang_String_Handler ()
		{
			if (cb_CreateSignature_Ljava_lang_String_ == null)
				cb_CreateSignature_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_CreateSignature_Ljava_lang_String_);
			return cb_CreateSignature_Ljava_lang_String_;
		}

		/// <summary>
		/// Callback for createSignature, shaped like every other n_ entry point above.
		/// </summary>
		static IntPtr n_CreateSignature_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util.ILib__JcaJceHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.CreateSignature (p0!);
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_CreateSignature_Ljava_lang_String_;
		/// <summary>
		/// Calls createSignature(String) on the wrapped object and wraps the
		/// java.security.Signature it returns.
		/// </summary>
		public unsafe Java.Security.Signature? CreateSignature (string? p0)
		{
			if (id_CreateSignature_Ljava_lang_String_ == IntPtr.Zero)
				id_CreateSignature_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "createSignature", "(Ljava/lang/String;)Ljava/security/Signature;");
			JValue* __args = stackalloc JValue [1];
			IntPtr native_p0 = JNIEnv.NewString (p0);
			__args [0] = new JValue (native_p0);
			// After this line the wrapper owns the returned local reference, and the argument
			// string is deleted next.
			var __r = global::Java.Lang.Object.GetObject<Java.Security.Signature> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_CreateSignature_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

	}
}
