/*
 * Connects the ILib__ContentVerifierProvider interface between .NET and Java. Get passes a managed
 * Lib__AlgorithmIdentifier to the Java object and wraps the Java object it returns as an
 * ILib__ContentVerifier. AssociatedCertificate wraps a Java certificate holder, and
 * HasAssociatedCertificate reads a boolean. Every outgoing member caches its method ID after the
 * first lookup on class_ref, which the constructor creates and Dispose frees. The static n_
 * handlers work in the opposite direction: Java calls them with its receiver and arguments, and
 * they resolve the managed implementation, call it and hand back a JNI handle or boolean.
 */
using Android.Runtime;
using Java.Interop;
using System.IO;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator {

	/// <summary>
	/// Wraps a Java object that implements ILib__ContentVerifierProvider, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__ContentVerifierProvider name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__ContentVerifierProvider", DoNotGenerateAcw=true)]
	internal partial class ILib__ContentVerifierProviderInvoker : global::Java.Lang.Object, ILib__ContentVerifierProvider {

		/// <summary>
		/// Ties the Java interface name to this type; the interface's class handle taken from it is
		/// what Validate tests against.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__ContentVerifierProvider", typeof (ILib__ContentVerifierProviderInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class, on which all method IDs here are
		/// resolved; it is zero after Dispose.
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

		public static ILib__ContentVerifierProvider? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__ContentVerifierProvider> (handle, transfer);
		}

		/// <summary>
		/// Evaluated in the base constructor argument, so an object of the wrong class is rejected
		/// with InvalidCastException before any wrapper state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.org.spongycastle.operator.Lib__ContentVerifierProvider"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroed so that a second Dispose does not delete the global reference again.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__ContentVerifierProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass is promoted to a global one so it
			// outlives this JNI frame, and then the local one is released.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_GetAssociatedCertificate;
#pragma warning disable 0169
		static Delegate GetGetAssociatedCertificateHandler ()
		{
			if (cb_GetAssociatedCertificate == null)
				cb_GetAssociatedCertificate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAssociatedCertificate);
			return cb_GetAssociatedCertificate;
		}

		static IntPtr n_GetAssociatedCertificate (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.AssociatedCertificate;
			// A null certificate holder is returned to Java as IntPtr.Zero, that is null;
			// otherwise its existing handle is passed back.
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_GetAssociatedCertificate;
		static Delegate? cb_HasAssociatedCertificate;
#pragma warning disable 0169
		static Delegate GetHasAssociatedCertificateHandler ()
		{
			if (cb_HasAssociatedCertificate == null)
				cb_HasAssociatedCertificate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_HasAssociatedCertificate);
			return cb_HasAssociatedCertificate;
		}

		static bool n_HasAssociatedCertificate (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed boolean becomes the JNI return value directly.
			return __this.HasAssociatedCertificate;
		}
#pragma warning restore 0169

		IntPtr id_HasAssociatedCertificate;
		static Delegate? cb_Get_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x509_Lib__AlgorithmIdentifier_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate for the n_Get handler on first use and caches it.
		/// </summary>
		static Delegate GetGet_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x509_Lib__AlgorithmIdentifier_Handler ()
		{
			if (cb_Get_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x509_Lib__AlgorithmIdentifier_ == null)
				cb_Get_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x509_Lib__AlgorithmIdentifier_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Get_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x509_Lib__AlgorithmIdentifier_);
			return cb_Get_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x509_Lib__AlgorithmIdentifier_;
		}

		static IntPtr n_Get_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x509_Lib__AlgorithmIdentifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java algorithm identifier is wrapped as its managed peer without taking
			// ownership, since the caller still holds it.
			var p0 = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AlgorithmIdentifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.Get (p0!);
			// Returns the handle of the verifier the implementation chose, or IntPtr.Zero for
			// null.
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_Get_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x509_Lib__AlgorithmIdentifier_;
		public unsafe ILib__ContentVerifier? Get (AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AlgorithmIdentifier? p0)
		{
			if (id_Get_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x509_Lib__AlgorithmIdentifier_ == IntPtr.Zero)
				id_Get_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x509_Lib__AlgorithmIdentifier_ = JNIEnv.GetMethodID (class_ref, "get", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AlgorithmIdentifier;)Lat/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__ContentVerifier;");
			JValue* __args = stackalloc JValue [1];
			// A null p0 is passed as IntPtr.Zero, so the Java method receives null; otherwise p0's
			// existing handle is used, and no reference is created or freed.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
			// The returned local reference is handed to GetObject, which wraps it as an
			// ILib__ContentVerifier and owns it from then on.
			var __r = global::Java.Lang.Object.GetObject<ILib__ContentVerifier> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_Get_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x509_Lib__AlgorithmIdentifier_, __args), JniHandleOwnership.TransferLocalRef);
			return __r;
		}

		public unsafe Cert.Lib__X509CertificateHolder? AssociatedCertificate {
			get {
				if (id_GetAssociatedCertificate == IntPtr.Zero)
					id_GetAssociatedCertificate = JNIEnv.GetMethodID (class_ref, "getAssociatedCertificate", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/cert/Lib__X509CertificateHolder;");
				// Wraps the returned certificate holder and takes over its local reference.
				var __r = global::Java.Lang.Object.GetObject<Cert.Lib__X509CertificateHolder> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetAssociatedCertificate), JniHandleOwnership.TransferLocalRef);
				return __r;
			}
		}

		public unsafe bool HasAssociatedCertificate {
			get {
				if (id_HasAssociatedCertificate == IntPtr.Zero)
					id_HasAssociatedCertificate = JNIEnv.GetMethodID (class_ref, "hasAssociatedCertificate", "()Z");
				// A boolean result needs no reference handling.
				var __r = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_HasAssociatedCertificate);
				return __r;
			}
		}

	}
}
