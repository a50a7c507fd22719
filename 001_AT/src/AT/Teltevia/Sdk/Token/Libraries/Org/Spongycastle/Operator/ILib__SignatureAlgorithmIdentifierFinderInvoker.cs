/*
 * Lets .NET code call find on a Java object that implements the signature algorithm identifier
 * finder interface, and lets Java call find on a .NET implementation. The constructor validates
 * the instance, then caches a global reference to its runtime class, which Find uses to look up
 * its method ID on first use. Going the other way, the cached handler delegate wraps
 * n_Find_Ljava_lang_String_, which converts the Java string to a .NET string and returns the
 * handle of the result. Dispose frees the cached class reference.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator {

	/// <summary>
	/// Wraps a Java object that implements ILib__SignatureAlgorithmIdentifierFinder, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__SignatureAlgorithmIdentifierFinder name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__SignatureAlgorithmIdentifierFinder", DoNotGenerateAcw=true)]
	internal partial class ILib__SignatureAlgorithmIdentifierFinderInvoker : global::Java.Lang.Object, ILib__SignatureAlgorithmIdentifierFinder {

		/// <summary>
		/// Shared peer metadata for the Java interface; java_class_ref and the peer properties read
		/// from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__SignatureAlgorithmIdentifierFinder", typeof (ILib__SignatureAlgorithmIdentifierFinderInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to this instance's runtime class; zero before construction finishes and
		/// after Dispose.
		/// </summary>
		IntPtr class_ref;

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

		public static ILib__SignatureAlgorithmIdentifierFinder? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__SignatureAlgorithmIdentifierFinder> (handle, transfer);
		}

		/// <summary>
		/// Called as the base constructor's argument, so a handle whose object is not an instance
		/// of the interface throws InvalidCastException before the wrapper is set up.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.org.spongycastle.operator.Lib__SignatureAlgorithmIdentifierFinder"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The local class reference is turned into a global one and then deleted, so class_ref
		/// stays valid beyond the current native frame.
		/// </summary>
		public ILib__SignatureAlgorithmIdentifierFinderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Built once and held in a static field so the delegate Java calls through is not
		/// collected.
		/// </summary>
		static Delegate? cb_Find_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetFind_Ljava_lang_String_Handler ()
		{
			if (cb_Find_Ljava_lang_String_ == null)
				cb_Find_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Find_Ljava_lang_String_);
			return cb_Find_Ljava_lang_String_;
		}

		/// <summary>
		/// Java owns both incoming references, hence DoNotTransfer; a null result becomes a zero
		/// handle, which Java sees as null.
		/// </summary>
		static IntPtr n_Find_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__SignatureAlgorithmIdentifierFinder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java string into a .NET string without taking over the Java reference.
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.Find (p0!);
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		/// <summary>
		/// Looked up lazily against class_ref on the first Find call and reused afterwards.
		/// </summary>
		IntPtr id_Find_Ljava_lang_String_;
		public unsafe AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AlgorithmIdentifier? Find (string? p0)
		{
			if (id_Find_Ljava_lang_String_ == IntPtr.Zero)
				id_Find_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "find", "(Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AlgorithmIdentifier;");
			JValue* __args = stackalloc JValue [1];
			// NewString creates a local Java string reference that Java must still hold during the
			// call, so it is deleted only after the result has been wrapped.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			__args [0] = new JValue (native_p0);
			// TransferLocalRef gives the returned local reference to the wrapper.
			var __r = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AlgorithmIdentifier> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_Find_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

	}
}
