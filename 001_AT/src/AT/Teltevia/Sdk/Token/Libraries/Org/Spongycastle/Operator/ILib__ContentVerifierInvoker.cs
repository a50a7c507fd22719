/*
 * Carries calls on the ILib__ContentVerifier interface from .NET to a Java object, and from Java
 * to a .NET implementation. Verify hands a byte array to the Java object and returns its boolean,
 * while AlgorithmIdentifier and OutputStream wrap Java objects as managed ones. Each outgoing
 * member resolves its JNI method ID lazily against class_ref, the global reference to the object's
 * runtime class that the constructor creates and Dispose releases. Each static n_ handler maps the
 * Java receiver to its managed implementation, calls the same member and converts the result into
 * what JNI returns.
 */
using Android.Runtime;
using Java.Interop;
using System.IO;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator {

	/// <summary>
	/// Wraps a Java object that implements ILib__ContentVerifier, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__ContentVerifier name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__ContentVerifier", DoNotGenerateAcw=true)]
	internal partial class ILib__ContentVerifierInvoker : global::Java.Lang.Object, ILib__ContentVerifier {

		/// <summary>
		/// Maps the Java interface name to this managed type and supplies java_class_ref for the
		/// instance check.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__ContentVerifier", typeof (ILib__ContentVerifierInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Held as a global reference from construction to Dispose, because the lookups in Verify,
		/// AlgorithmIdentifier and OutputStream all use it.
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

		public static ILib__ContentVerifier? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__ContentVerifier> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Fails before the wrapper exists when the handle's object is not an instance of the
			// Java interface; the message names the object's real class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.org.spongycastle.operator.Lib__ContentVerifier"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Reset so that Dispose can run again without deleting the reference twice.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__ContentVerifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// A local class reference does not outlive the current JNI frame, so it is turned into
			// a global one and then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_GetAlgorithmIdentifier;
#pragma warning disable 0169
		static Delegate GetGetAlgorithmIdentifierHandler ()
		{
			if (cb_GetAlgorithmIdentifier == null)
				cb_GetAlgorithmIdentifier = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAlgorithmIdentifier);
			return cb_GetAlgorithmIdentifier;
		}

		static IntPtr n_GetAlgorithmIdentifier (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.AlgorithmIdentifier;
			// Returns the peer's own handle, or IntPtr.Zero (Java null) when the implementation
			// returns null.
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_GetAlgorithmIdentifier;
		static Delegate? cb_GetOutputStream;
#pragma warning disable 0169
		static Delegate GetGetOutputStreamHandler ()
		{
			if (cb_GetOutputStream == null)
				cb_GetOutputStream = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOutputStream);
			return cb_GetOutputStream;
		}

		static IntPtr n_GetOutputStream (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.OutputStream;
			// Wraps the implementation's .NET Stream as a Java OutputStream and returns it as a
			// local reference.
			return global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_GetOutputStream;
		static Delegate? cb_Verify_arrayB;
#pragma warning disable 0169
		/// <summary>
		/// Creates the delegate for n_Verify_arrayB once; later requests reuse the cached one.
		/// </summary>
		static Delegate GetVerify_arrayBHandler ()
		{
			if (cb_Verify_arrayB == null)
				cb_Verify_arrayB = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Verify_arrayB);
			return cb_Verify_arrayB;
		}

		static bool n_Verify_arrayB (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java signature bytes are copied into a new managed array; the caller keeps
			// ownership of the Java array.
			var p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The boolean maps straight onto the JNI return value, so no conversion is needed.
			return __this.Verify (p0!);
		}
#pragma warning restore 0169

		IntPtr id_Verify_arrayB;
		public unsafe bool Verify (byte[]? p0)
		{
			if (id_Verify_arrayB == IntPtr.Zero)
				id_Verify_arrayB = JNIEnv.GetMethodID (class_ref, "verify", "([B)Z");
			JValue* __args = stackalloc JValue [1];
			// Java receives a copy of p0; the copy's local reference is deleted after the call,
			// and nothing is copied back into p0.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			__args [0] = new JValue (native_p0);
			// CallBooleanMethod returns a primitive, so there is no result reference to release,
			// unlike the object-returning members.
			var __r = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_Verify_arrayB, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

		public unsafe Asn1.X509.Lib__AlgorithmIdentifier? AlgorithmIdentifier {
			get {
				if (id_GetAlgorithmIdentifier == IntPtr.Zero)
					id_GetAlgorithmIdentifier = JNIEnv.GetMethodID (class_ref, "getAlgorithmIdentifier", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AlgorithmIdentifier;");
				// The returned local reference passes to the managed Lib__AlgorithmIdentifier
				// wrapper.
				var __r = global::Java.Lang.Object.GetObject<Asn1.X509.Lib__AlgorithmIdentifier> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetAlgorithmIdentifier), JniHandleOwnership.TransferLocalRef);
				return __r;
			}
		}

		public unsafe Stream? OutputStream {
			get {
				if (id_GetOutputStream == IntPtr.Zero)
					id_GetOutputStream = JNIEnv.GetMethodID (class_ref, "getOutputStream", "()Ljava/io/OutputStream;");
				// Writes to the returned Stream are forwarded to the Java OutputStream it wraps.
				var __r = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetOutputStream), JniHandleOwnership.TransferLocalRef);
				return __r;
			}
		}

	}
}
