/*
 * Exposes a Java X.509 certificate holder object to C# through JNI. Each getter or method resolves
 * a Java method by name and signature through the shared static _members table, invokes it on this
 * object's Java handle, and wraps or copies the result into a managed value. Each bound member is
 * paired with a lazily cached delegate and a static n_ callback. These let Java call into a
 * managed subclass that overrides the virtual member. The two public constructors create the Java
 * object from a certificate structure or from encoded bytes, and the protected constructor wraps a
 * Java object that already exists.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert {
	// Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/cert/Lib__X509CertificateHolder", DoNotGenerateAcw=true)]
	public class Lib__X509CertificateHolder : global::Java.Lang.Object, global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__Encodable {
		/// <summary>
		/// Per-class JNI lookup table, shared by every instance, keyed to the Java class name in
		/// the Register attribute. Every call below resolves its method ID through it from a
		/// "name.signature" string, so that string must match the Java method exactly or the lookup
		/// fails at call time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/cert/Lib__X509CertificateHolder", typeof (Lib__X509CertificateHolder));

		/// <summary>
		/// Raw JNI class handle taken from the shared peer type. It is declared new so it hides the
		/// base class's handle, because that one refers to a different Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base Java.Lang.Object machinery this class's own member table instead of the
		/// base table, so instance invocations resolve against the right Java class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Conditionally used to optimize for performance.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle used as the threshold for choosing between a virtual and a nonvirtual
		/// Java call.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Conditionally used to optimize for performance.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type compared with the runtime type of the instance. When a managed subclass is
		/// calling, the invoke helpers can use a nonvirtual call so that an override that calls
		/// base does not loop back into itself.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "IDE0051:Remove unused private members", Justification = "Conditionally used to optimize for performance.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		
		/// <summary>
		/// Used by the runtime when a Java object already exists and only needs a managed wrapper.
		/// The transfer flag decides whether this wrapper takes over the given reference or leaves
		/// it with the caller.
		/// </summary>
		protected Lib__X509CertificateHolder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

#pragma warning disable 0169
		/// <summary>
		/// Holds the marshalling delegate for the callback from Java to getCriticalExtensionOIDs.
		/// It stays null until the runtime asks for it, and then keeps the delegate alive for as
		/// long as the class is loaded.
		/// </summary>
		static Delegate? cb_getCriticalExtensionOIDs;
#pragma warning restore 0169
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of CriticalExtensionOIDs. The runtime calls it when a
		/// managed subclass overrides the property and Java needs a native entry point. The
		/// delegate is built on the first call and the same instance is returned after that.
		/// </summary>
		static Delegate GetGetCriticalExtensionOIDsHandler ()
		{
			if (cb_getCriticalExtensionOIDs is null)
				cb_getCriticalExtensionOIDs = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCriticalExtensionOIDs);
			return cb_getCriticalExtensionOIDs;
		}

		/// <summary>
		/// Java-to-managed entry point. It looks up the managed peer without taking over the
		/// caller's reference, reads the possibly overridden property, and turns the managed
		/// collection into a new local Java Set reference for the caller to own.
		/// </summary>
		static IntPtr n_GetCriticalExtensionOIDs (IntPtr jnienv, IntPtr native__this)
		{
			return JavaSet.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CriticalExtensionOIDs);
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the critical extension OIDs as a managed collection that wraps the Java Set.
		/// </summary>
		public virtual unsafe global::System.Collections.ICollection? CriticalExtensionOIDs {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='getCriticalExtensionOIDs' and count(parameter)=0]"
			[Register ("getCriticalExtensionOIDs", "()Ljava/util/Set;", "GetGetCriticalExtensionOIDsHandler")]
			get {
				const string __id = "getCriticalExtensionOIDs.()Ljava/util/Set;";
				// Passes null for the argument array because the Java method takes no parameters.
				// The result is a raw local reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The wrapper takes over the local reference and releases it itself, so the caller
				// must not delete it. A null Java result leads to a null collection instead of an
				// empty one.
				return JavaSet.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef) ;
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Cached callback delegate for getExtensionOIDs, created on first request by the handler
		/// below.
		/// </summary>
		static Delegate? cb_getExtensionOIDs;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetGetExtensionOIDsHandler ()
		{
			if (cb_getExtensionOIDs is null)
				cb_getExtensionOIDs = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetExtensionOIDs);
			return cb_getExtensionOIDs;
		}

		/// <summary>
		/// Converts the managed IList back into a Java List local reference for the Java caller,
		/// mirroring the Set conversion used for the critical OIDs.
		/// </summary>
		static IntPtr n_GetExtensionOIDs (IntPtr jnienv, IntPtr native__this)
		{
			return JavaList.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ExtensionOIDs);
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns all extension OIDs as a list wrapper over the Java List, which keeps the order
		/// that Java returns.
		/// </summary>
		public virtual unsafe global::System.Collections.IList? ExtensionOIDs {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='getExtensionOIDs' and count(parameter)=0]"
			[Register ("getExtensionOIDs", "()Ljava/util/List;", "GetGetExtensionOIDsHandler")]
			get {
				const string __id = "getExtensionOIDs.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Taking over the reference means one local reference is consumed for each read.
				// Repeated reads each call into Java again and return a fresh wrapper.
				return JavaList.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef) ;
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for getExtensions. It follows the same pattern as the other cb_
		/// fields.
		/// </summary>
		static Delegate? cb_getExtensions;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetGetExtensionsHandler ()
		{
			if (cb_getExtensions is null)
				cb_getExtensions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetExtensions);
			return cb_getExtensions;
		}

		/// <summary>
		/// Converts the managed Extensions object to a local JNI handle. A null managed result
		/// becomes a null Java reference.
		/// </summary>
		static IntPtr n_GetExtensions (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Extensions);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the certificate's extensions block as a wrapped Java object. The value can be
		/// null, so callers should check it before use.
		/// </summary>
		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__Extensions? Extensions {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='getExtensions' and count(parameter)=0]"
			[Register ("getExtensions", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Extensions;", "GetGetExtensionsHandler")]
			get {
				const string __id = "getExtensions.()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Extensions;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject either reuses an existing managed peer for the Java object or creates
				// a wrapper. The local reference is released either way because of
				// TransferLocalRef.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__Extensions> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Cached callback delegate for hasExtensions. Its marshal type returns a boolean, not an
		/// object reference.
		/// </summary>
		static Delegate? cb_hasExtensions;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetHasExtensionsHandler ()
		{
			if (cb_hasExtensions is null)
				cb_hasExtensions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_HasExtensions);
			return cb_hasExtensions;
		}

		/// <summary>
		/// Returns the managed boolean directly. JNI needs no reference conversion for primitive
		/// results.
		/// </summary>
		static bool n_HasExtensions (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.HasExtensions;
		}
#pragma warning restore 0169

		/// <summary>
		/// Reports whether the Java side considers the certificate to carry extensions. It is
		/// useful as a cheap check before reading Extensions.
		/// </summary>
		public virtual unsafe bool HasExtensions {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='hasExtensions' and count(parameter)=0]"
			[Register ("hasExtensions", "()Z", "GetHasExtensionsHandler")]
			get {
				const string __id = "hasExtensions.()Z";
				// Uses the boolean invoke variant, so no handle has to be wrapped or released.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for getIssuer.
		/// </summary>
		static Delegate? cb_getIssuer;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetGetIssuerHandler ()
		{
			if (cb_getIssuer is null)
				cb_getIssuer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetIssuer);
			return cb_getIssuer;
		}

		/// <summary>
		/// Hands the issuer name back to Java as a new local reference built from the managed
		/// peer's Java handle.
		/// </summary>
		static IntPtr n_GetIssuer (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Issuer);
		}
#pragma warning restore 0169

		/// <summary>
		/// Issuer distinguished name as a wrapped Java name object.
		/// </summary>
		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__X500Name? Issuer {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='getIssuer' and count(parameter)=0]"
			[Register ("getIssuer", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;", "GetGetIssuerHandler")]
			get {
				const string __id = "getIssuer.()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Each read may return a different managed wrapper instance for the same Java
				// object, so compare with Equals rather than by reference.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__X500Name> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for getNonCriticalExtensionOIDs.
		/// </summary>
		static Delegate? cb_getNonCriticalExtensionOIDs;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetGetNonCriticalExtensionOIDsHandler ()
		{
			if (cb_getNonCriticalExtensionOIDs is null)
				cb_getNonCriticalExtensionOIDs = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNonCriticalExtensionOIDs);
			return cb_getNonCriticalExtensionOIDs;
		}

		/// <summary>
		/// Set conversion for the Java caller, like the one for critical OIDs.
		/// </summary>
		static IntPtr n_GetNonCriticalExtensionOIDs (IntPtr jnienv, IntPtr native__this)
		{
			return JavaSet.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.NonCriticalExtensionOIDs);
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the non-critical extension OIDs. Together with CriticalExtensionOIDs this gives
		/// the Java side's split of the extension identifiers by criticality.
		/// </summary>
		public virtual unsafe global::System.Collections.ICollection? NonCriticalExtensionOIDs {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='getNonCriticalExtensionOIDs' and count(parameter)=0]"
			[Register ("getNonCriticalExtensionOIDs", "()Ljava/util/Set;", "GetGetNonCriticalExtensionOIDsHandler")]
			get {
				const string __id = "getNonCriticalExtensionOIDs.()Ljava/util/Set;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// A null Java Set gives a null managed collection, so guard before enumerating it.
				return JavaSet.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef) ;
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for getNotAfter.
		/// </summary>
		static Delegate? cb_getNotAfter;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetGetNotAfterHandler ()
		{
			if (cb_getNotAfter is null)
				cb_getNotAfter = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNotAfter);
			return cb_getNotAfter;
		}

		/// <summary>
		/// Returns the managed Date's Java handle as a local reference for the Java caller.
		/// </summary>
		static IntPtr n_GetNotAfter (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.NotAfter);
		}
#pragma warning restore 0169

		/// <summary>
		/// End of the validity period as a java.util.Date wrapper. It can be compared with
		/// NotBefore or passed back into IsValidOn.
		/// </summary>
		public virtual unsafe global::Java.Util.Date? NotAfter {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='getNotAfter' and count(parameter)=0]"
			[Register ("getNotAfter", "()Ljava/util/Date;", "GetGetNotAfterHandler")]
			get {
				const string __id = "getNotAfter.()Ljava/util/Date;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The Date comes back as a Java object, not a System.DateTime. Convert it
				// explicitly if managed time arithmetic is needed.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for getNotBefore.
		/// </summary>
		static Delegate? cb_getNotBefore;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetGetNotBeforeHandler ()
		{
			if (cb_getNotBefore is null)
				cb_getNotBefore = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNotBefore);
			return cb_getNotBefore;
		}

		/// <summary>
		/// Converts the managed NotBefore value to a Java local reference.
		/// </summary>
		static IntPtr n_GetNotBefore (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.NotBefore);
		}
#pragma warning restore 0169

		/// <summary>
		/// Start of the validity period, as a Java Date wrapper.
		/// </summary>
		public virtual unsafe global::Java.Util.Date? NotBefore {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='getNotBefore' and count(parameter)=0]"
			[Register ("getNotBefore", "()Ljava/util/Date;", "GetGetNotBeforeHandler")]
			get {
				const string __id = "getNotBefore.()Ljava/util/Date;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for getSerialNumber.
		/// </summary>
		static Delegate? cb_getSerialNumber;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetGetSerialNumberHandler ()
		{
			if (cb_getSerialNumber is null)
				cb_getSerialNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSerialNumber);
			return cb_getSerialNumber;
		}

		/// <summary>
		/// Passes the BigInteger wrapper's Java handle back as a new local reference.
		/// </summary>
		static IntPtr n_GetSerialNumber (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SerialNumber);
		}
#pragma warning restore 0169

		/// <summary>
		/// Serial number as a Java BigInteger wrapper. It keeps arbitrary precision because no
		/// conversion to a fixed-size managed integer happens here.
		/// </summary>
		public virtual unsafe global::Java.Math.BigInteger? SerialNumber {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='getSerialNumber' and count(parameter)=0]"
			[Register ("getSerialNumber", "()Ljava/math/BigInteger;", "GetGetSerialNumberHandler")]
			get {
				const string __id = "getSerialNumber.()Ljava/math/BigInteger;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Math.BigInteger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for getSignatureAlgorithm.
		/// </summary>
		static Delegate? cb_getSignatureAlgorithm;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetGetSignatureAlgorithmHandler ()
		{
			if (cb_getSignatureAlgorithm is null)
				cb_getSignatureAlgorithm = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSignatureAlgorithm);
			return cb_getSignatureAlgorithm;
		}

		/// <summary>
		/// Converts the managed algorithm identifier to a Java local reference for the caller.
		/// </summary>
		static IntPtr n_GetSignatureAlgorithm (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SignatureAlgorithm);
		}
#pragma warning restore 0169

		/// <summary>
		/// Identifier of the algorithm used to sign this certificate, as a wrapped Java object.
		/// </summary>
		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AlgorithmIdentifier? SignatureAlgorithm {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='getSignatureAlgorithm' and count(parameter)=0]"
			[Register ("getSignatureAlgorithm", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AlgorithmIdentifier;", "GetGetSignatureAlgorithmHandler")]
			get {
				const string __id = "getSignatureAlgorithm.()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AlgorithmIdentifier;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AlgorithmIdentifier> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for getSubject.
		/// </summary>
		static Delegate? cb_getSubject;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetGetSubjectHandler ()
		{
			if (cb_getSubject is null)
				cb_getSubject = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSubject);
			return cb_getSubject;
		}

		/// <summary>
		/// Converts the managed subject name to a Java local reference.
		/// </summary>
		static IntPtr n_GetSubject (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Subject);
		}
#pragma warning restore 0169

		/// <summary>
		/// Subject distinguished name. Its type is the same as Issuer's, so the two can be compared
		/// with Equals.
		/// </summary>
		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__X500Name? Subject {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='getSubject' and count(parameter)=0]"
			[Register ("getSubject", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;", "GetGetSubjectHandler")]
			get {
				const string __id = "getSubject.()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__X500Name> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for getSubjectPublicKeyInfo.
		/// </summary>
		static Delegate? cb_getSubjectPublicKeyInfo;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetGetSubjectPublicKeyInfoHandler ()
		{
			if (cb_getSubjectPublicKeyInfo is null)
				cb_getSubjectPublicKeyInfo = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSubjectPublicKeyInfo);
			return cb_getSubjectPublicKeyInfo;
		}

		/// <summary>
		/// Converts the managed public key info to a Java local reference.
		/// </summary>
		static IntPtr n_GetSubjectPublicKeyInfo (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.SubjectPublicKeyInfo);
		}
#pragma warning restore 0169

		/// <summary>
		/// Subject's public key structure as a wrapped Java object. It is not yet a usable key, so
		/// callers convert it separately.
		/// </summary>
		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__SubjectPublicKeyInfo? SubjectPublicKeyInfo {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='getSubjectPublicKeyInfo' and count(parameter)=0]"
			[Register ("getSubjectPublicKeyInfo", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__SubjectPublicKeyInfo;", "GetGetSubjectPublicKeyInfoHandler")]
			get {
				const string __id = "getSubjectPublicKeyInfo.()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__SubjectPublicKeyInfo;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__SubjectPublicKeyInfo> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for the deprecated getVersion.
		/// </summary>
		static Delegate? cb_getVersion;
#pragma warning restore 0169
#pragma warning disable 0169
		/// <summary>
		/// Marked obsolete together with the Version property so that registering this callback
		/// does not raise warnings.
		/// </summary>
		[global::System.Obsolete]
		static Delegate GetGetVersionHandler ()
		{
			if (cb_getVersion is null)
				cb_getVersion = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetVersion);
			return cb_getVersion;
		}

		/// <summary>
		/// Returns the int from the possibly overridden Version property straight to Java.
		/// </summary>
		[global::System.Obsolete]
		static int n_GetVersion (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Version;
		}
#pragma warning restore 0169

		/// <summary>
		/// Deprecated version accessor. VersionNumber is the non-obsolete int accessor bound next.
		/// </summary>
		[global::System.Obsolete (@"deprecated")]
		public virtual unsafe int Version {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='getVersion' and count(parameter)=0]"
			[Register ("getVersion", "()I", "GetGetVersionHandler")]
			get {
				const string __id = "getVersion.()I";
				// The Int32 invoke variant returns the primitive directly, with no handle to
				// release.
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for getVersionNumber.
		/// </summary>
		static Delegate? cb_getVersionNumber;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetGetVersionNumberHandler ()
		{
			if (cb_getVersionNumber is null)
				cb_getVersionNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetVersionNumber);
			return cb_getVersionNumber;
		}

		/// <summary>
		/// Returns the managed VersionNumber to Java as a plain int.
		/// </summary>
		static int n_GetVersionNumber (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.VersionNumber;
		}
#pragma warning restore 0169

		/// <summary>
		/// Non-obsolete version accessor, read from Java as an int on every access.
		/// </summary>
		public virtual unsafe int VersionNumber {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='getVersionNumber' and count(parameter)=0]"
			[Register ("getVersionNumber", "()I", "GetGetVersionNumberHandler")]
			get {
				const string __id = "getVersionNumber.()I";
				var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for getEncoded. The handler marshals a reference result because
		/// Java byte arrays are objects.
		/// </summary>
		static Delegate? cb_getEncoded;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetGetEncodedHandler ()
		{
			if (cb_getEncoded is null)
				cb_getEncoded = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEncoded);
			return cb_getEncoded;
		}

		/// <summary>
		/// NewArray allocates a new Java byte array and copies the managed bytes into it, so later
		/// changes to the managed array do not reach Java.
		/// </summary>
		static IntPtr n_GetEncoded (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewArray (global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.GetEncoded ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='getEncoded' and count(parameter)=0]"
		[Register ("getEncoded", "()[B", "GetGetEncodedHandler")]
		public virtual unsafe byte[] GetEncoded ()
		{
			const string __id = "getEncoded.()[B";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// GetArray copies the Java array into a new byte[] and, because of TransferLocalRef,
			// releases the local reference. Changing the returned array does not change the Java
			// object.
			return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for getExtension, whose marshal signature takes one reference
		/// argument and returns a reference.
		/// </summary>
		static Delegate? cb_getExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetGetExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Handler ()
		{
			if (cb_getExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ is null)
				cb_getExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_);
			return cb_getExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_;
		}

		/// <summary>
		/// Wraps both the target and the oid argument without taking over the caller's references,
		/// then returns the found extension as a new local reference.
		/// </summary>
		static IntPtr n_GetExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_oid)
		{
			var __this = global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var oid = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (native_oid, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.GetExtension (oid));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='getExtension' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.Lib__ASN1ObjectIdentifier']]"
		[Register ("getExtension", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Extension;", "GetGetExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Handler")]
		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__Extension? GetExtension (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? oid)
		{
			const string __id = "getExtension.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Extension;";
			try {
				// One stack-allocated JNI argument slot. It holds the oid handle and lasts only
				// for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null oid is passed to Java as a null reference instead of failing here. The
				// cast means any non-null implementation must derive from Java.Lang.Object.
				__args [0] = new JniArgumentValue ((oid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) oid).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__Extension> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the oid wrapper reachable until the Java call returns. Otherwise it could
				// be finalized while Java is still using its handle.
				GC.KeepAlive (oid);
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for getSignature.
		/// </summary>
		static Delegate? cb_getSignature;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetGetSignatureHandler ()
		{
			if (cb_getSignature is null)
				cb_getSignature = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSignature);
			return cb_getSignature;
		}

		/// <summary>
		/// Copies the managed signature bytes into a new Java array for the Java caller.
		/// </summary>
		static IntPtr n_GetSignature (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewArray (global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.GetSignature ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='getSignature' and count(parameter)=0]"
		[Register ("getSignature", "()[B", "GetGetSignatureHandler")]
		public virtual unsafe byte[] GetSignature ()
		{
			const string __id = "getSignature.()[B";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The copy is made once per call. For example, a 256-byte signature read twice gives
			// two separate 256-byte arrays.
			return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for isSignatureValid, using the one-reference-argument,
		/// boolean-result marshal shape.
		/// </summary>
		static Delegate? cb_isSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetIsSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_Handler ()
		{
			if (cb_isSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_ is null)
				cb_isSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_);
			return cb_isSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_;
		}

		/// <summary>
		/// Wraps the Java verifier provider as the managed interface. The null-forgiving operator
		/// assumes Java passed a non-null reference.
		/// </summary>
		static bool n_IsSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_ (IntPtr jnienv, IntPtr native__this, IntPtr native_verifierProvider)
		{
			var __this = global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var verifierProvider = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierProvider> (native_verifierProvider, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsSignatureValid (verifierProvider);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='isSignatureValid' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.org.spongycastle.operator.Lib__ContentVerifierProvider']]"
		[Register ("isSignatureValid", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__ContentVerifierProvider;)Z", "GetIsSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_Handler")]
		public virtual unsafe bool IsSignatureValid (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierProvider? verifierProvider)
		{
			const string __id = "isSignatureValid.(Lat/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__ContentVerifierProvider;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null provider is passed as a Java null. A non-null provider must be a
				// Java.Lang.Object subclass, or the cast throws InvalidCastException.
				__args [0] = new JniArgumentValue ((verifierProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) verifierProvider).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Prevents the provider wrapper from being collected while Java uses its handle.
				GC.KeepAlive (verifierProvider);
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for isValidOn.
		/// </summary>
		static Delegate? cb_isValidOn_Ljava_util_Date_;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetIsValidOn_Ljava_util_Date_Handler ()
		{
			if (cb_isValidOn_Ljava_util_Date_ is null)
				cb_isValidOn_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsValidOn_Ljava_util_Date_);
			return cb_isValidOn_Ljava_util_Date_;
		}

		/// <summary>
		/// Wraps the Java Date argument without taking ownership and forwards it to the possibly
		/// overridden IsValidOn.
		/// </summary>
		static bool n_IsValidOn_Ljava_util_Date_ (IntPtr jnienv, IntPtr native__this, IntPtr native_date)
		{
			var __this = global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var date = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_date, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsValidOn (date);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='isValidOn' and count(parameter)=1 and parameter[1][@type='java.util.Date']]"
		[Register ("isValidOn", "(Ljava/util/Date;)Z", "GetIsValidOn_Ljava_util_Date_Handler")]
		public virtual unsafe bool IsValidOn (global::Java.Util.Date? date)
		{
			const string __id = "isValidOn.(Ljava/util/Date;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null date is sent to Java as a null reference. What Java does with it is
				// decided on the Java side.
				__args [0] = new JniArgumentValue ((date == null) ? IntPtr.Zero : ((global::Java.Lang.Object) date).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps the Date wrapper alive for the whole JNI call.
				GC.KeepAlive (date);
			}
		}
#pragma warning disable 0169
		/// <summary>
		/// Callback delegate slot for toASN1Structure.
		/// </summary>
		static Delegate? cb_toASN1Structure;
#pragma warning restore 0169
#pragma warning disable 0169
		static Delegate GetToASN1StructureHandler ()
		{
			if (cb_toASN1Structure is null)
				cb_toASN1Structure = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToASN1Structure);
			return cb_toASN1Structure;
		}

		/// <summary>
		/// Converts the managed certificate structure back to a Java local reference.
		/// </summary>
		static IntPtr n_ToASN1Structure (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Lib__X509CertificateHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ToASN1Structure ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/method[@name='toASN1Structure' and count(parameter)=0]"
		[Register ("toASN1Structure", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Certificate;", "GetToASN1StructureHandler")]
		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__Certificate? ToASN1Structure ()
		{
			const string __id = "toASN1Structure.()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Certificate;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Wraps the returned Java object and takes over its local reference.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__Certificate> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/constructor[@name='Lib__X509CertificateHolder' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.x509.Lib__Certificate']]"
		[Register (".ctor", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Certificate;)V", "")]
		public unsafe Lib__X509CertificateHolder (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__Certificate? x509Certificate) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The handle is already set when the runtime is activating a managed peer for a Java
			// object that Java itself created. In that case no second Java object may be
			// constructed.
			if (Handle != IntPtr.Zero)
				return;

			try {

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null structure is forwarded to the Java constructor as a Java null.
				__args [0] = new JniArgumentValue ((x509Certificate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) x509Certificate).Handle);
				// Passing GetType() lets a managed subclass be instantiated through its own Java
				// type, not this base class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Certificate;)V", GetType (), __args);
				// The handle is attached between Start and Finish so that the managed peer is
				// already registered if the Java constructor calls back into overridden members.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the object allocated above, with the same signature
				// and arguments.
				_members.InstanceMethods.FinishCreateInstance ("(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Certificate;)V", this, __args);
			} finally {
				// Keeps the argument wrapper alive until construction has finished using its
				// handle.
				GC.KeepAlive (x509Certificate);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='Lib__X509CertificateHolder']/constructor[@name='Lib__X509CertificateHolder' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register (".ctor", "([B)V", "")]
		public unsafe Lib__X509CertificateHolder (byte[] certEncoding) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Copies the managed bytes into a new Java array before the try, so the finally block
			// always sees the local reference that was created.
			global::System.IntPtr native_certEncoding = JNIEnv.NewArray (certEncoding);
			try {

				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the Java array handle, not the managed array, as the constructor
				// argument.
				__args [0] = new JniArgumentValue (native_certEncoding);
				var __r = _members.InstanceMethods.StartCreateInstance ("([B)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("([B)V", this, __args);
			} finally {
				// Only a non-null input has a Java array to copy back and delete.
				if (certEncoding != null) {
					// Copies the Java array contents back into certEncoding, so any change Java
					// made appears in the caller's array. For example, a 3-byte input {1,2,3} that
					// Java leaves unchanged is rewritten with the same values.
					JNIEnv.CopyArray (native_certEncoding, certEncoding);
					// Frees the local reference from NewArray. Without this, each construction
					// would use up one slot of the thread's local reference table.
					JNIEnv.DeleteLocalRef (native_certEncoding);
				}
				// Keeps certEncoding alive until after the copy-back has read from it.
				GC.KeepAlive (certEncoding);
			}
		}

	}
}
