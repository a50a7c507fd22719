/*
 * Exposes named static fields of a Java interface as read-only C# properties, each returning an
 * object-identifier wrapper. Every getter follows the same path: it builds a lookup key from the
 * Java field name and its JNI type descriptor, reads the field through the shared `_members` peer
 * table, then wraps the returned reference as a managed `Lib__ASN1ObjectIdentifier`. `_members` is
 * the only state, and it is built once for the interface. Nothing is cached, so each property read
 * does a fresh JNI field read and wrap. The getters are independent and can be called in any
 * order.
 */
using System;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509;

/// <summary>
/// Maps the interface to its Java type name and names the invoker class that wraps Java objects
/// implementing it when they reach managed code.
/// </summary>
[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__X509ObjectIdentifiers", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.ILib__X509ObjectIdentifiersInvoker")]
public interface ILib__X509ObjectIdentifiers : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
	/// <summary>
	/// The third argument marks the peer type as an interface. All the static field reads below
	/// resolve their keys against this single table, which is keyed by the Java type name.
	/// </summary>
	private static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__X509ObjectIdentifiers", typeof (ILib__X509ObjectIdentifiers), true);

	/// <summary>
	/// The Register name is the Java field name, which may differ from the C# property name. For
	/// example, `id_ad` becomes `IdAd` and `id_SHA1` becomes `IdSHA1`.
	/// </summary>
	[global::Android.Runtime.Register ("commonName")]
	static Lib__ASN1ObjectIdentifier? CommonName {
		get {
			// The key is the field name, a dot, then the JNI descriptor, where `L...;` marks an
			// object type given by its slash-separated class path. If either part does not match
			// the Java field exactly, the field lookup fails.
			const string __id = "commonName.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			// This yields a JNI reference to the field's current value. The static field is read
			// afresh on every access rather than stored on the managed side.
			var __v = _members.StaticFields.GetObjectValue (__id);
			// `TransferLocalRef` gives the wrapper ownership of the local reference, so it is
			// released once wrapped. A different ownership flag here would leave the local
			// reference held or release it twice. The nullable return type allows for the Java
			// field holding null.
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	[global::Android.Runtime.Register ("countryName")]
	static Lib__ASN1ObjectIdentifier? CountryName {
		get {
			const string __id = "countryName.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	[global::Android.Runtime.Register ("crlAccessMethod")]
	static Lib__ASN1ObjectIdentifier? CrlAccessMethod {
		get {
			const string __id = "crlAccessMethod.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	/// <summary>
	/// The key must keep the Java spelling with underscores (`id_ad`) even though the property name
	/// drops them. A key built from the C# name would not find the field.
	/// </summary>
	[global::Android.Runtime.Register ("id_ad")]
	static Lib__ASN1ObjectIdentifier? IdAd {
		get {
			const string __id = "id_ad.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	/// <summary>
	/// These prefixed fields follow the same shape: the key repeats the exact underscore-separated
	/// Java name and the same descriptor.
	/// </summary>
	[global::Android.Runtime.Register ("id_ad_caIssuers")]
	static Lib__ASN1ObjectIdentifier? IdAdCaIssuers {
		get {
			const string __id = "id_ad_caIssuers.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	[global::Android.Runtime.Register ("id_ad_ocsp")]
	static Lib__ASN1ObjectIdentifier? IdAdOcsp {
		get {
			const string __id = "id_ad_ocsp.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	[global::Android.Runtime.Register ("id_at_name")]
	static Lib__ASN1ObjectIdentifier? IdAtName {
		get {
			const string __id = "id_at_name.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	[global::Android.Runtime.Register ("id_at_telephoneNumber")]
	static Lib__ASN1ObjectIdentifier? IdAtTelephoneNumber {
		get {
			const string __id = "id_at_telephoneNumber.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	[global::Android.Runtime.Register ("id_ce")]
	static Lib__ASN1ObjectIdentifier? IdCe {
		get {
			const string __id = "id_ce.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	[global::Android.Runtime.Register ("id_ea_rsa")]
	static Lib__ASN1ObjectIdentifier? IdEaRsa {
		get {
			const string __id = "id_ea_rsa.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	[global::Android.Runtime.Register ("id_pe")]
	static Lib__ASN1ObjectIdentifier? IdPe {
		get {
			const string __id = "id_pe.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	[global::Android.Runtime.Register ("id_pkix")]
	static Lib__ASN1ObjectIdentifier? IdPkix {
		get {
			const string __id = "id_pkix.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	/// <summary>
	/// The key keeps the Java casing `id_SHA1`. Field lookup is case-sensitive, so `id_sha1` would
	/// not resolve.
	/// </summary>
	[global::Android.Runtime.Register ("id_SHA1")]
	static Lib__ASN1ObjectIdentifier? IdSHA1 {
		get {
			const string __id = "id_SHA1.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	[global::Android.Runtime.Register ("localityName")]
	static Lib__ASN1ObjectIdentifier? LocalityName {
		get {
			const string __id = "localityName.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	[global::Android.Runtime.Register ("ocspAccessMethod")]
	static Lib__ASN1ObjectIdentifier? OcspAccessMethod {
		get {
			const string __id = "ocspAccessMethod.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	[global::Android.Runtime.Register ("organization")]
	static Lib__ASN1ObjectIdentifier? Organization {
		get {
			const string __id = "organization.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	[global::Android.Runtime.Register ("organizationalUnitName")]
	static Lib__ASN1ObjectIdentifier? OrganizationalUnitName {
		get {
			const string __id = "organizationalUnitName.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	[global::Android.Runtime.Register ("ripemd160")]
	static Lib__ASN1ObjectIdentifier? Ripemd160 {
		get {
			const string __id = "ripemd160.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	[global::Android.Runtime.Register ("ripemd160WithRSAEncryption")]
	static Lib__ASN1ObjectIdentifier? Ripemd160WithRSAEncryption {
		get {
			const string __id = "ripemd160WithRSAEncryption.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
	/// <summary>
	/// This is the last field getter. Adding another field means copying this pattern with a
	/// matching Register name and key, both spelled as in Java.
	/// </summary>
	[global::Android.Runtime.Register ("stateOrProvinceName")]
	static Lib__ASN1ObjectIdentifier? StateOrProvinceName {
		get {
			const string __id = "stateOrProvinceName.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
			var __v = _members.StaticFields.GetObjectValue (__id);
			return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
