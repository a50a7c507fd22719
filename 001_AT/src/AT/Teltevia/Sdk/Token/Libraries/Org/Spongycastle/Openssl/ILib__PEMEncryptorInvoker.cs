/*
 * Lets .NET code call a Java object through the ILib__PEMEncryptor interface, and lets Java call a
 * .NET implementation of it. Outgoing calls (Encrypt, GetIV, Algorithm) look up a JNI method ID on
 * the instance's own runtime class once, cache it in an id_ field, then invoke it and copy the
 * Java result, a byte array or a string, into a managed value. Incoming calls arrive at the static
 * n_ methods, which find the managed object for the Java handle, call the matching interface
 * member and turn its result into a new Java array or string. Every outgoing lookup uses
 * class_ref, which the constructor creates and Dispose releases.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl {

	/// <summary>
	/// Wraps a Java object that implements ILib__PEMEncryptor, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__PEMEncryptor name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/openssl/Lib__PEMEncryptor", DoNotGenerateAcw=true)]
	internal partial class ILib__PEMEncryptorInvoker : global::Java.Lang.Object, ILib__PEMEncryptor {

		/// <summary>
		/// Binds the Java interface name to this managed type; java_class_ref and JniPeerMembers
		/// both read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/openssl/Lib__PEMEncryptor", typeof (ILib__PEMEncryptorInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global JNI reference to the runtime class of the wrapped Java instance, set by the
		/// constructor and released by Dispose; method IDs are looked up on it rather than on the
		/// interface class.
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

		public static ILib__PEMEncryptor? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__PEMEncryptor> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, so a handle whose object does not implement the
		/// Java interface throws InvalidCastException, naming the object's actual class, before the
		/// wrapper takes ownership of it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.org.spongycastle.openssl.Lib__PEMEncryptor"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after deletion keeps a second Dispose from deleting the same global
			// reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__PEMEncryptorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame; it is promoted to a global reference so the invoker can keep it, and the
			// local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_GetAlgorithm;
#pragma warning disable 0169
		/// <summary>
		/// Creates the marshalling delegate for n_GetAlgorithm on first request and hands back the
		/// cached one afterwards.
		/// </summary>
		static Delegate GetGetAlgorithmHandler ()
		{
			if (cb_GetAlgorithm == null)
				cb_GetAlgorithm = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAlgorithm);
			return cb_GetAlgorithm;
		}

		static IntPtr n_GetAlgorithm (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the Java caller owning native__this; the lookup only resolves
			// it to the managed implementation.
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.ILib__PEMEncryptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.Algorithm;
			// NewString converts the managed string into a new Java string, which is returned as a
			// local reference.
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		IntPtr id_GetAlgorithm;
		static Delegate? cb_Encrypt_arrayB;
#pragma warning disable 0169
		static Delegate GetEncrypt_arrayBHandler ()
		{
			if (cb_Encrypt_arrayB == null)
				cb_Encrypt_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Encrypt_arrayB);
			return cb_Encrypt_arrayB;
		}

		static IntPtr n_Encrypt_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.ILib__PEMEncryptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Copies the Java byte array into a new managed array; the Java array itself stays
			// owned by the caller.
			var p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var __ret = __this.Encrypt (p0!);
			// The managed result is copied into a new Java byte array, which is returned to Java
			// as a local reference.
			return JNIEnv.NewArray (__ret);
		}
#pragma warning restore 0169

		IntPtr id_Encrypt_arrayB;
		public unsafe byte[]? Encrypt (byte[]? p0)
		{
			// The JNI signature takes one byte array and returns one; the ID is looked up on the
			// first call only and reused afterwards.
			if (id_Encrypt_arrayB == IntPtr.Zero)
				id_Encrypt_arrayB = JNIEnv.GetMethodID (class_ref, "encrypt", "([B)[B");
			JValue* __args = stackalloc JValue [1];
			// p0 is copied into a fresh Java array and nothing is copied back, so changes Java
			// makes to its argument never reach p0.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			__args [0] = new JValue (native_p0);
			// TransferLocalRef lets GetArray free the returned local reference after copying its
			// contents into a managed byte array.
			var __r = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_Encrypt_arrayB, __args), JniHandleOwnership.TransferLocalRef, typeof (byte));
			// The argument array's local reference is freed only after the call returns, since
			// Java reads it during the call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

		static Delegate? cb_GetIV;
#pragma warning disable 0169
		static Delegate GetGetIVHandler ()
		{
			if (cb_GetIV == null)
				cb_GetIV = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetIV);
			return cb_GetIV;
		}

		static IntPtr n_GetIV (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.ILib__PEMEncryptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.GetIV ();
			// The IV bytes from the managed implementation are copied into a new Java byte array.
			return JNIEnv.NewArray (__ret);
		}
#pragma warning restore 0169

		IntPtr id_GetIV;
		public unsafe byte[]? GetIV ()
		{
			if (id_GetIV == IntPtr.Zero)
				id_GetIV = JNIEnv.GetMethodID (class_ref, "getIV", "()[B");
			// Same pattern as Encrypt with no arguments: the returned Java array is copied into
			// managed memory and its local reference is released.
			var __r = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetIV), JniHandleOwnership.TransferLocalRef, typeof (byte));
			return __r;
		}

		public unsafe string? Algorithm {
			get {
				if (id_GetAlgorithm == IntPtr.Zero)
					id_GetAlgorithm = JNIEnv.GetMethodID (class_ref, "getAlgorithm", "()Ljava/lang/String;");
				// GetString converts the returned java.lang.String into a .NET string and, given
				// TransferLocalRef, releases the local reference.
				var __r = JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetAlgorithm), JniHandleOwnership.TransferLocalRef);
				return __r;
			}
		}

	}
}
