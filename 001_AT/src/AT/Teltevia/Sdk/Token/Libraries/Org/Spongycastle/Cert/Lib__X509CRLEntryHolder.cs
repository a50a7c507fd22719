/*
 * Lib__X509CRLEntryHolder lets managed code use a Java object of the class named in its Register
 * attribute, and lets Java call back into managed subclasses that override its members. Each
 * public getter, and GetExtension, looks up the Java method by a name-plus-signature key through
 * the shared static _members and invokes it on this object's JNI handle. It then wraps the
 * returned local reference in a managed object that takes ownership of it. In the other direction,
 * each static n_ method is the native entry point Java reaches for an overridden member: it finds
 * the managed instance, reads the virtual member and hands back a new local JNI handle. Each
 * Get...Handler method is named in a Register attribute, and it builds and caches the delegate for
 * one n_ method in its matching cb_ field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert
{
	// Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='X509CRLEntryHolder']"
	[global::Android.Runtime.Register("at/teltevia/sdk/token/libraries/org/spongycastle/cert/Lib__X509CRLEntryHolder", DoNotGenerateAcw=true)]
	public class Lib__X509CRLEntryHolder : global::Java.Lang.Object {
		/// <summary>
		/// Cached callback delegates, one per overridable member, are kept in these fields. Each
		/// stays null until its Get...Handler method first runs and is then reused for later
		/// requests.
		/// </summary>
		static Delegate? cb_getCertificateIssuer;
		static Delegate? cb_getCriticalExtensionOIDs;
		static Delegate? cb_getExtensionOIDs;
		static Delegate? cb_getExtensions;
		static Delegate? cb_hasExtensions;
		static Delegate? cb_getNonCriticalExtensionOIDs;
		static Delegate? cb_getRevocationDate;
		static Delegate? cb_getSerialNumber;
		static Delegate? cb_getExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_;
		/// <summary>
		/// This is the JNI class handle for the bound Java class, taken from the static _members.
		/// Members of this type that need the class reference, rather than an instance, use it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// It returns the one static _members, so every instance shares the same method-ID lookups.
		/// Members that invoke Java read their lookups through this.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "_members.JniPeerType is guaranteed to never be null from a managed implementation.")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// ThresholdClass and ThresholdType give the Java class and the managed type that the
			// base Java.Lang.Object compares against the instance's real type. When they differ,
			// because the object is a managed subclass, a virtual invoke is made non-virtually on
			// this Java class. This stops an override that calls the base getter from looping back
			// into itself.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime calls this constructor to wrap an existing Java object. The transfer value
		/// says whether this wrapper now owns javaReference and must release it, or must leave it
		/// alone.
		/// </summary>
		protected Lib__X509CRLEntryHolder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate GetGetCertificateIssuerHandler ()
		{
			// The delegate is created only on the first request. JNINativeWrapper.CreateDelegate
			// wraps n_GetCertificateIssuer so that a managed exception is passed on to Java
			// instead of crossing the native boundary unhandled.
			if (cb_getCertificateIssuer == null)
				cb_getCertificateIssuer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCertificateIssuer);
			return cb_getCertificateIssuer;
		}

		static IntPtr n_GetCertificateIssuer (IntPtr jnienv, IntPtr native__this)
		{
			// The handle for this comes from the Java caller and stays owned by it, so
			// DoNotTransfer keeps the wrapper from deleting that reference.
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The overridden property is read, and its result is turned into a new local reference
			// for Java to receive. A null result becomes a zero handle, which Java sees as null.
			return JNIEnv.ToLocalJniHandle (__this.CertificateIssuer);
		}

		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__GeneralNames? CertificateIssuer {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='X509CRLEntryHolder']/method[@name='getCertificateIssuer' and count(parameter)=0]"
			[Register ("getCertificateIssuer", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__GeneralNames;", "GetGetCertificateIssuerHandler")]
			get {
				// This key joins the Java method name with its JNI signature; _members uses it to
				// find the method ID and cache it. The key must match the Java method exactly, or
				// the lookup fails at run time.
				const string __id = "getCertificateIssuer.()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__GeneralNames;";
				// No arguments are passed, so the argument pointer is null.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the local reference returned by the call over to the
				// managed wrapper. The wrapper then releases it, so no JNI local reference is left
				// behind.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__GeneralNames> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate GetGetCriticalExtensionOIDsHandler ()
		{
			if (cb_getCriticalExtensionOIDs == null)
				cb_getCriticalExtensionOIDs = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCriticalExtensionOIDs);
			return cb_getCriticalExtensionOIDs;
		}

		static IntPtr n_GetCriticalExtensionOIDs (IntPtr jnienv, IntPtr native__this)
		{
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed collection returned by the override is converted into a Java Set handle,
			// because the Java signature of getCriticalExtensionOIDs declares java.util.Set.
			return JavaSet.ToLocalJniHandle (__this.CriticalExtensionOIDs);
		}

		public virtual unsafe global::System.Collections.ICollection? CriticalExtensionOIDs {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='X509CRLEntryHolder']/method[@name='getCriticalExtensionOIDs' and count(parameter)=0]"
			[Register ("getCriticalExtensionOIDs", "()Ljava/util/Set;", "GetGetCriticalExtensionOIDsHandler")]
			get {
				const string __id = "getCriticalExtensionOIDs.()Ljava/util/Set;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned Java Set is exposed as a non-generic ICollection. The wrapper takes
				// ownership of the local reference.
				return JavaSet.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate GetGetExtensionOIDsHandler ()
		{
			if (cb_getExtensionOIDs == null)
				cb_getExtensionOIDs = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetExtensionOIDs);
			return cb_getExtensionOIDs;
		}

		static IntPtr n_GetExtensionOIDs (IntPtr jnienv, IntPtr native__this)
		{
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ExtensionOIDs is typed as IList, not ICollection, because its Java method returns
			// java.util.List. The conversion in this step therefore goes through JavaList instead
			// of JavaSet.
			return JavaList.ToLocalJniHandle (__this.ExtensionOIDs);
		}

		public virtual unsafe global::System.Collections.IList? ExtensionOIDs {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='X509CRLEntryHolder']/method[@name='getExtensionOIDs' and count(parameter)=0]"
			[Register ("getExtensionOIDs", "()Ljava/util/List;", "GetGetExtensionOIDsHandler")]
			get {
				const string __id = "getExtensionOIDs.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned Java List is wrapped as IList, and the wrapper owns the local
				// reference that came back from the call.
				return JavaList.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate GetGetExtensionsHandler ()
		{
			if (cb_getExtensions == null)
				cb_getExtensions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetExtensions);
			return cb_getExtensions;
		}

		static IntPtr n_GetExtensions (IntPtr jnienv, IntPtr native__this)
		{
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Extensions object from the override goes back to Java as a new local reference,
			// or as zero when the override returns null.
			return JNIEnv.ToLocalJniHandle (__this.Extensions);
		}

		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__Extensions? Extensions {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='X509CRLEntryHolder']/method[@name='getExtensions' and count(parameter)=0]"
			[Register ("getExtensions", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Extensions;", "GetGetExtensionsHandler")]
			get {
				const string __id = "getExtensions.()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Extensions;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__Extensions> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate GetHasExtensionsHandler ()
		{
			// The _JniMarshal_PP_Z delegate shape takes the JNI environment and this, and returns
			// a Java boolean. That is why this handler differs from the object-returning ones
			// above.
			if (cb_hasExtensions == null)
				cb_hasExtensions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_HasExtensions);
			return cb_hasExtensions;
		}

		static bool n_HasExtensions (IntPtr jnienv, IntPtr native__this)
		{
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A bool is a primitive, so it is returned directly, with no reference to create or
			// release.
			return __this.HasExtensions;
		}

		public virtual unsafe bool HasExtensions {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='X509CRLEntryHolder']/method[@name='hasExtensions' and count(parameter)=0]"
			[Register ("hasExtensions", "()Z", "GetHasExtensionsHandler")]
			get {
				const string __id = "hasExtensions.()Z";
				// The boolean invoke gives back the value itself, so unlike the object getters
				// there is no handle to wrap or take ownership of.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		static Delegate GetGetNonCriticalExtensionOIDsHandler ()
		{
			if (cb_getNonCriticalExtensionOIDs == null)
				cb_getNonCriticalExtensionOIDs = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetNonCriticalExtensionOIDs);
			return cb_getNonCriticalExtensionOIDs;
		}

		static IntPtr n_GetNonCriticalExtensionOIDs (IntPtr jnienv, IntPtr native__this)
		{
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// This follows the same path as the critical set: a managed collection becomes a Java
			// Set handle for the caller.
			return JavaSet.ToLocalJniHandle (__this.NonCriticalExtensionOIDs);
		}

		public virtual unsafe global::System.Collections.ICollection? NonCriticalExtensionOIDs {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='X509CRLEntryHolder']/method[@name='getNonCriticalExtensionOIDs' and count(parameter)=0]"
			[Register ("getNonCriticalExtensionOIDs", "()Ljava/util/Set;", "GetGetNonCriticalExtensionOIDsHandler")]
			get {
				const string __id = "getNonCriticalExtensionOIDs.()Ljava/util/Set;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JavaSet.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate GetGetRevocationDateHandler ()
		{
			if (cb_getRevocationDate == null)
				cb_getRevocationDate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRevocationDate);
			return cb_getRevocationDate;
		}

		static IntPtr n_GetRevocationDate (IntPtr jnienv, IntPtr native__this)
		{
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// RevocationDate is a Java.Util.Date wrapper, so its underlying Java object is what
			// gets passed back as a new local reference.
			return JNIEnv.ToLocalJniHandle (__this.RevocationDate);
		}

		public virtual unsafe global::Java.Util.Date? RevocationDate {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='X509CRLEntryHolder']/method[@name='getRevocationDate' and count(parameter)=0]"
			[Register ("getRevocationDate", "()Ljava/util/Date;", "GetGetRevocationDateHandler")]
			get {
				const string __id = "getRevocationDate.()Ljava/util/Date;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The result is wrapped as a Java.Util.Date peer. The value stays a Java object
				// and is not turned into a .NET DateTime.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate GetGetSerialNumberHandler ()
		{
			if (cb_getSerialNumber == null)
				cb_getSerialNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSerialNumber);
			return cb_getSerialNumber;
		}

		static IntPtr n_GetSerialNumber (IntPtr jnienv, IntPtr native__this)
		{
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// SerialNumber is a Java.Math.BigInteger wrapper, so it is returned by reference and
			// not as a .NET numeric type.
			return JNIEnv.ToLocalJniHandle (__this.SerialNumber);
		}

		public virtual unsafe global::Java.Math.BigInteger? SerialNumber {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='X509CRLEntryHolder']/method[@name='getSerialNumber' and count(parameter)=0]"
			[Register ("getSerialNumber", "()Ljava/math/BigInteger;", "GetGetSerialNumberHandler")]
			get {
				const string __id = "getSerialNumber.()Ljava/math/BigInteger;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The BigInteger wrapper takes ownership of the returned local reference, so any
				// size of value crosses without overflow into a fixed-width type.
				return global::Java.Lang.Object.GetObject<global::Java.Math.BigInteger> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate GetGetExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Handler ()
		{
			if (cb_getExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ == null)
				cb_getExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_);
			return cb_getExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_;
		}

		static IntPtr n_GetExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_oid)
		{
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509CRLEntryHolder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The oid reference belongs to the Java caller, so it is wrapped without transfer.
			// When Java passes null, the handle is zero and oid is null, and that null is
			// forwarded to the override unchanged.
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? oid = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (native_oid, JniHandleOwnership.DoNotTransfer);
			// The override's Lib__Extension result becomes a new local reference, or zero when the
			// override returns null.
			return JNIEnv.ToLocalJniHandle (__this.GetExtension (oid));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.cert']/class[@name='X509CRLEntryHolder']/method[@name='getExtension' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.Lib__ASN1ObjectIdentifier']]"
		[Register ("getExtension", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Extension;", "GetGetExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Handler")]
		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__Extension? GetExtension (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? oid)
		{
			const string __id = "getExtension.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Extension;";
			try {
				// One JNI argument slot is reserved on the stack for the single parameter. The
				// unsafe modifier exists for this pointer.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null oid is sent as a zero handle, which Java receives as a null argument.
				// Otherwise the wrapper's JNI handle is passed as it stands.
				__args [0] = new JniArgumentValue ((oid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) oid).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// This lookup is the same as the getters', but it takes the one-slot argument
				// array. When the Java method returns null, the handle is zero and the result is
				// null.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__Extension> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive holds oid reachable until the Java call has returned. Without it, the
				// wrapper could be collected mid-call and its handle released while Java still
				// reads it.
				global::System.GC.KeepAlive (oid);
			}
		}

		/// <summary>
		/// This binds the JNI class name to this managed type. All lookups in the class depend on
		/// it, so the string must match the name in the Register attribute on the class.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/cert/Lib__X509CRLEntryHolder", typeof (Lib__X509CRLEntryHolder));
	}
}
