/*
 * Lets .NET call a Java object through ILib__DigestCalculator, and lets Java call a .NET
 * implementation of it. From .NET, OutputStream yields a Stream that writes to the Java object's
 * output stream, GetDigest copies a Java byte array into a managed one, and AlgorithmIdentifier
 * wraps a Java object. Each of these fetches its method ID once against class_ref, the runtime
 * class of the wrapped object, held globally from construction to Dispose. From Java, the static
 * n_ handlers find the managed implementation for the receiver and convert its Stream, byte array
 * or identifier into a JNI handle.
 */
using Android.Runtime;
using Java.Interop;
using System.IO;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator {

	/// <summary>
	/// Wraps a Java object that implements ILib__DigestCalculator, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__DigestCalculator name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__DigestCalculator", DoNotGenerateAcw=true)]
	internal partial class ILib__DigestCalculatorInvoker : global::Java.Lang.Object, ILib__DigestCalculator {

		/// <summary>
		/// Names the Java interface for this type; java_class_ref, used by Validate, comes from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__DigestCalculator", typeof (ILib__DigestCalculatorInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime class of the wrapped object, kept as a global reference; every GetMethodID
		/// call in this invoker uses it.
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

		public static ILib__DigestCalculator? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__DigestCalculator> (handle, transfer);
		}

		/// <summary>
		/// Because it runs in the base constructor call, a mismatched handle raises
		/// InvalidCastException before the wrapper is set up; the message names the object's class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.org.spongycastle.operator.Lib__DigestCalculator"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Clearing the field makes a repeated Dispose skip the deletion.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__DigestCalculatorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a frame-local reference; the global copy outlives the frame,
			// and the local one is dropped at once.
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
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__DigestCalculator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.AlgorithmIdentifier;
			// A null identifier is returned as IntPtr.Zero, which Java reads as null; a non-null
			// identifier passes back its existing handle.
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
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__DigestCalculator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.OutputStream;
			// The .NET Stream is adapted to a java.io.OutputStream and returned as a local
			// reference.
			return global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_GetOutputStream;
		static Delegate? cb_GetDigest;
#pragma warning disable 0169
		static Delegate GetGetDigestHandler ()
		{
			if (cb_GetDigest == null)
				cb_GetDigest = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDigest);
			return cb_GetDigest;
		}

		static IntPtr n_GetDigest (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__DigestCalculator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.GetDigest ();
			// The digest bytes are copied into a new Java array for the caller.
			return JNIEnv.NewArray (__ret);
		}
#pragma warning restore 0169

		IntPtr id_GetDigest;
		public unsafe byte[]? GetDigest ()
		{
			// No arguments and a byte array result; the ID is cached after the first lookup.
			if (id_GetDigest == IntPtr.Zero)
				id_GetDigest = JNIEnv.GetMethodID (class_ref, "getDigest", "()[B");
			// The Java array is copied into managed memory and, under TransferLocalRef, its local
			// reference is freed.
			var __r = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetDigest), JniHandleOwnership.TransferLocalRef, typeof (byte));
			return __r;
		}

		public unsafe AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AlgorithmIdentifier? AlgorithmIdentifier {
			get {
				if (id_GetAlgorithmIdentifier == IntPtr.Zero)
					id_GetAlgorithmIdentifier = JNIEnv.GetMethodID (class_ref, "getAlgorithmIdentifier", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AlgorithmIdentifier;");
				// GetObject takes over the returned local reference and wraps it as a managed
				// Lib__AlgorithmIdentifier.
				var __r = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AlgorithmIdentifier> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetAlgorithmIdentifier), JniHandleOwnership.TransferLocalRef);
				return __r;
			}
		}

		public unsafe Stream? OutputStream {
			get {
				if (id_GetOutputStream == IntPtr.Zero)
					id_GetOutputStream = JNIEnv.GetMethodID (class_ref, "getOutputStream", "()Ljava/io/OutputStream;");
				// OutputStreamInvoker turns the Java OutputStream into a .NET Stream; writing to
				// it forwards the bytes to Java.
				var __r = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetOutputStream), JniHandleOwnership.TransferLocalRef);
				return __r;
			}
		}

	}
}
