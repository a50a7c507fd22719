/*
 * Wraps a Java certification-request object so managed code can build one from encoded bytes or
 * from a structure object. Through the wrapper it can read the request's subject, public key info,
 * signature algorithm, attributes, encoding and signature, and check the signature. Each Java
 * method has a public virtual member that calls into Java through the shared _members table. Each
 * also has a lazily cached delegate, a handler getter and an n_ callback, which let a managed
 * subclass override answer calls that arrive from Java. Object arguments cross as JNI handles,
 * with IntPtr.Zero standing for null, and returned local references go to GetObject or GetArray
 * with TransferLocalRef, so the wrapper takes them over.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs;

/// <summary>
/// The Register attribute binds this class to the named Java class, and DoNotGenerateAcw=true means
/// no Java wrapper class is produced for this type itself.
/// </summary>
[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/pkcs/Lib__PKCS10CertificationRequest", DoNotGenerateAcw=true)]
public class Lib__PKCS10CertificationRequest : global::Java.Lang.Object
{
	/// <summary>
	/// Holds the JNI class name and the managed type. Every constructor and method below looks up
	/// its Java member here by a "name.signature" id, so an id that does not match the Java class
	/// exactly only fails when that member is first called.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/pkcs/Lib__PKCS10CertificationRequest", typeof (Lib__PKCS10CertificationRequest));

	/// <summary>
	/// Raw JNI handle of the Java class for use inside this assembly; it is the same value
	/// ThresholdClass returns.
	/// </summary>
	internal static new IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Hands the base class the shared member table, so JNI calls made through it resolve against
	/// this Java class.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// ThresholdClass and ThresholdType report to the base class the Java class handle and the
	/// managed type that this wrapper is bound to.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Used when an existing Java object is wrapped, such as a value returned from Java. transfer
	/// says whether this wrapper takes over the given reference or leaves it with the caller.
	/// </summary>
	protected Lib__PKCS10CertificationRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// Creates the Java object from encoded request bytes by calling the Java constructor that
	/// takes a byte array.
	/// </summary>
	[Register (".ctor", "([B)V", "")]
	public unsafe Lib__PKCS10CertificationRequest (byte[] encoded)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A non-zero handle here means a Java peer is already attached to this wrapper, so a
		// second Java object must not be created.
		if (Handle != IntPtr.Zero)
			return;

		// Puts the managed bytes into a new Java byte array, whose local reference is passed to
		// the constructor.
		IntPtr native_encoded = JNIEnv.NewArray (encoded);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_encoded);
			// StartCreateInstance and FinishCreateInstance are paired around SetHandle, so the
			// wrapper owns the new Java reference before construction completes. Both calls must
			// get the same signature and arguments, and passing this.GetType() lets a managed
			// subclass get its own Java type.
			var __r = _members.InstanceMethods.StartCreateInstance ("([B)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("([B)V", this, __args);
		} finally {
			// After the call, copies the Java array back into encoded, then frees the local
			// reference. When encoded is null, both steps are skipped.
			if (encoded != null) {
				JNIEnv.CopyArray (native_encoded, encoded);
				JNIEnv.DeleteLocalRef (native_encoded);
			}
			// Keeps encoded reachable until all the JNI work above has finished.
			GC.KeepAlive (encoded);
		}
	}

	/// <summary>
	/// Creates the Java object from an already parsed structure object instead of raw bytes. A null
	/// argument reaches the Java constructor as null.
	/// </summary>
	[Register (".ctor", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/pkcs/Lib__CertificationRequest;)V", "")]
	public unsafe Lib__PKCS10CertificationRequest (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__CertificationRequest certificationRequest)
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		if (Handle != IntPtr.Zero)
			return;

		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (certificationRequest == null ? IntPtr.Zero : certificationRequest.Handle);
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/pkcs/Lib__CertificationRequest;)V", this.GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/pkcs/Lib__CertificationRequest;)V", this, __args);
		} finally {
			// Keeps the argument's managed wrapper, and with it the Java reference behind its
			// handle, alive until the constructor call returns.
			GC.KeepAlive (certificationRequest);
		}
	}

#pragma warning disable 0169
	/// <summary>
	/// Cached delegate for calls from Java into SignatureAlgorithm. It stays null until its handler
	/// getter first runs, and the other cb_ fields below follow the same pattern.
	/// </summary>
	static Delegate cb_getSignatureAlgorithm;
#pragma warning restore 0169

	/// <summary>
	/// Named in the Register attribute on the getter below, so the binding runtime can fetch it for
	/// a managed subclass. The delegate is created on the first call and reused afterwards.
	/// </summary>
	static Delegate GetGetSignatureAlgorithmHandler ()
	{
		if (cb_getSignatureAlgorithm == null)
			cb_getSignatureAlgorithm = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSignatureAlgorithm);
		return cb_getSignatureAlgorithm;
	}

	/// <summary>
	/// Entry from Java. It finds the managed wrapper for the Java object without taking over its
	/// reference. It then reads the virtual property, so a subclass override answers, and returns a
	/// new local reference to the result.
	/// </summary>
	static IntPtr n_GetSignatureAlgorithm (IntPtr jnienv, IntPtr native__this)
	{
		global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.SignatureAlgorithm);
	}

	/// <summary>
	/// Asks the Java object for its signature algorithm identifier and returns it as a managed
	/// wrapper.
	/// </summary>
	public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AlgorithmIdentifier SignatureAlgorithm {
		[Register ("getSignatureAlgorithm", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AlgorithmIdentifier;", "GetGetSignatureAlgorithmHandler")]
		get {
			const string __id = "getSignatureAlgorithm.()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AlgorithmIdentifier;";
			// Passing null as the argument pointer matches the empty parameter list in the
			// signature.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AlgorithmIdentifier> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

#pragma warning disable 0169
	static Delegate cb_getSubject;
#pragma warning restore 0169

	static Delegate GetGetSubjectHandler ()
	{
		if (cb_getSubject == null)
			cb_getSubject = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSubject);
		return cb_getSubject;
	}

	static IntPtr n_GetSubject (IntPtr jnienv, IntPtr native__this)
	{
		global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.Subject);
	}

	/// <summary>
	/// Reads the subject name through the same route as SignatureAlgorithm, wrapped as the Java
	/// name type.
	/// </summary>
	public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__X500Name Subject {
		[Register ("getSubject", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;", "GetGetSubjectHandler")]
		get {
			const string __id = "getSubject.()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__X500Name> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

#pragma warning disable 0169
	static Delegate cb_getSubjectPublicKeyInfo;
#pragma warning restore 0169

	static Delegate GetGetSubjectPublicKeyInfoHandler ()
	{
		if (cb_getSubjectPublicKeyInfo == null)
			cb_getSubjectPublicKeyInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSubjectPublicKeyInfo);
		return cb_getSubjectPublicKeyInfo;
	}

	static IntPtr n_GetSubjectPublicKeyInfo (IntPtr jnienv, IntPtr native__this)
	{
		global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.SubjectPublicKeyInfo);
	}

	/// <summary>
	/// Reads the public key information carried in the request, through the same route as the other
	/// getters.
	/// </summary>
	public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__SubjectPublicKeyInfo SubjectPublicKeyInfo {
		[Register ("getSubjectPublicKeyInfo", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__SubjectPublicKeyInfo;", "GetGetSubjectPublicKeyInfoHandler")]
		get {
			const string __id = "getSubjectPublicKeyInfo.()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__SubjectPublicKeyInfo;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__SubjectPublicKeyInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

#pragma warning disable 0169
	static Delegate cb_getAttributes;
#pragma warning restore 0169

	static Delegate GetGetAttributesHandler ()
	{
		if (cb_getAttributes == null)
			cb_getAttributes = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAttributes);
		return cb_getAttributes;
	}

	/// <summary>
	/// Turns the managed array from GetAttributes, or from a subclass override, into a new Java
	/// array for the Java caller.
	/// </summary>
	static IntPtr n_GetAttributes (IntPtr jnienv, IntPtr native__this)
	{
		global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewArray<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__Attribute> (__this.GetAttributes ());
	}

	/// <summary>
	/// Gets all attributes of the request from Java as one array.
	/// </summary>
	[Register ("getAttributes", "()[Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/pkcs/Lib__Attribute;", "GetGetAttributesHandler")]
	public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__Attribute[] GetAttributes ()
	{
		const string __id = "getAttributes.()[Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/pkcs/Lib__Attribute;";
		var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
		// GetArray turns the returned Java array into a managed array of attribute wrappers and
		// takes over the array's local reference.
		return (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__Attribute[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__Attribute));
	}

#pragma warning disable 0169
	static Delegate cb_getAttributes_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_;
#pragma warning restore 0169

	static Delegate GetGetAttributes_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Handler ()
	{
		if (cb_getAttributes_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ == null)
			cb_getAttributes_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetAttributes_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_);
		return cb_getAttributes_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_;
	}

	/// <summary>
	/// Entry from Java for the filtered overload. Both the request and the identifier are wrapped
	/// without taking over their references, because Java still owns them.
	/// </summary>
	static IntPtr n_GetAttributes_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_type)
	{
		global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier type = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (native_type, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewArray<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__Attribute> (__this.GetAttributes (type));
	}

	/// <summary>
	/// Gets only the attributes matching the given type identifier by passing it to the Java
	/// overload. A null type is sent to Java as null, and the result then depends on the Java
	/// method.
	/// </summary>
	[Register ("getAttributes", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)[Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/pkcs/Lib__Attribute;", "GetGetAttributes_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Handler")]
	public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__Attribute[] GetAttributes (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier type)
	{
		const string __id = "getAttributes.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)[Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/pkcs/Lib__Attribute;";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null type becomes IntPtr.Zero, which Java receives as null.
			__args [0] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__Attribute[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__Attribute));
		} finally {
			GC.KeepAlive (type);
		}
	}

#pragma warning disable 0169
	static Delegate cb_getEncoded;
#pragma warning restore 0169

	static Delegate GetGetEncodedHandler ()
	{
		if (cb_getEncoded == null)
			cb_getEncoded = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEncoded);
		return cb_getEncoded;
	}

	/// <summary>
	/// Returns the bytes from GetEncoded, or from a subclass override, as a new Java byte array.
	/// </summary>
	static IntPtr n_GetEncoded (IntPtr jnienv, IntPtr native__this)
	{
		global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewArray (__this.GetEncoded ());
	}

	/// <summary>
	/// Gets the request's encoded form from Java as a managed byte array.
	/// </summary>
	[Register ("getEncoded", "()[B", "GetGetEncodedHandler")]
	public virtual unsafe byte[] GetEncoded ()
	{
		const string __id = "getEncoded.()[B";
		var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
		// typeof(byte) tells GetArray the element type, so the Java byte array comes back as
		// byte[].
		return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
	}

#pragma warning disable 0169
	static Delegate cb_getSignature;
#pragma warning restore 0169

	static Delegate GetGetSignatureHandler ()
	{
		if (cb_getSignature == null)
			cb_getSignature = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSignature);
		return cb_getSignature;
	}

	static IntPtr n_GetSignature (IntPtr jnienv, IntPtr native__this)
	{
		global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewArray (__this.GetSignature ());
	}

	/// <summary>
	/// Gets the signature bytes carried in the request, by the same byte-array route as GetEncoded.
	/// </summary>
	[Register ("getSignature", "()[B", "GetGetSignatureHandler")]
	public virtual unsafe byte[] GetSignature ()
	{
		const string __id = "getSignature.()[B";
		var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
		return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
	}

#pragma warning disable 0169
	static Delegate cb_isSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_;
#pragma warning restore 0169

	static Delegate GetIsSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_Handler ()
	{
		if (cb_isSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_ == null)
			cb_isSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_);
		return cb_isSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_;
	}

	/// <summary>
	/// Entry from Java for the signature check. The provider handle is wrapped as the interface
	/// type without taking over its reference, and the bool goes straight back to Java.
	/// </summary>
	static bool n_IsSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_verifierProvider)
	{
		global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierProvider verifierProvider = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierProvider> (native_verifierProvider, JniHandleOwnership.DoNotTransfer);
		bool __result = __this.IsSignatureValid (verifierProvider);
		return __result;
	}

	/// <summary>
	/// Asks Java to check the request's signature using the given verifier provider and returns
	/// Java's answer.
	/// </summary>
	[Register ("isSignatureValid", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__ContentVerifierProvider;)Z", "GetIsSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_Handler")]
	public virtual unsafe bool IsSignatureValid (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierProvider verifierProvider)
	{
		const string __id = "isSignatureValid.(Lat/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__ContentVerifierProvider;)Z";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The provider is typed by an interface, so it is cast to Java.Lang.Object to reach
			// its handle. An implementation that is not a Java.Lang.Object throws at this cast.
			__args [0] = new JniArgumentValue ((verifierProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) verifierProvider).Handle);
			// The boolean call returns the value itself, so unlike the object-returning members
			// there is no local reference to take over.
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
			// Keeps the provider's wrapper alive until the Java check has returned.
			GC.KeepAlive (verifierProvider);
		}
	}

#pragma warning disable 0169
	static Delegate cb_toASN1Structure;
#pragma warning restore 0169

	static Delegate GetToASN1StructureHandler ()
	{
		if (cb_toASN1Structure == null)
			cb_toASN1Structure = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToASN1Structure);
		return cb_toASN1Structure;
	}

	static IntPtr n_ToASN1Structure (IntPtr jnienv, IntPtr native__this)
	{
		global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Pkcs.Lib__PKCS10CertificationRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle (__this.ToASN1Structure ());
	}

	/// <summary>
	/// Returns the request in the structure form that the second constructor accepts, so a wrapper
	/// built from bytes can be turned into that form and wrapped again.
	/// </summary>
	[Register ("toASN1Structure", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/pkcs/Lib__CertificationRequest;", "GetToASN1StructureHandler")]
	public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__CertificationRequest ToASN1Structure ()
	{
		const string __id = "toASN1Structure.()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/pkcs/Lib__CertificationRequest;";
		var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
		// GetObject takes over the returned local reference and gives back a managed wrapper of
		// the structure type.
		return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__CertificationRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

}
