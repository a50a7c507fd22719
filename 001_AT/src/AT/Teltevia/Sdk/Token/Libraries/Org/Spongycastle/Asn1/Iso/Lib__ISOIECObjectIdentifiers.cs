/*
 * Exposes eight static fields of a Java class to C# as read-only properties, each returning a
 * Lib__ASN1ObjectIdentifier wrapper. Every getter follows the same three steps. It names the Java
 * field by a "name.descriptor" id, reads that field over JNI through the shared _members table,
 * and wraps the returned local reference in a managed peer. Nothing is cached on the managed side,
 * so each property access performs a fresh JNI read. The abstract class has an internal
 * constructor and no instance members, so it only holds these statics. Each property is marked
 * obsolete in favour of a same-named property on ILib__ISOIECObjectIdentifiers.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Iso {
	// Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/class[@name='Lib__ISOIECObjectIdentifiers']"
	[Obsolete ("Use the 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Iso.ILib__ISOIECObjectIdentifiers' type. This class will be removed in a future release.")]
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/iso/Lib__ISOIECObjectIdentifiers", DoNotGenerateAcw=true)]
	public abstract partial class Lib__ISOIECObjectIdentifiers : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/class[@name='Lib__ISOIECObjectIdentifiers']/field[@name='hash_algorithms']"
		[Register ("hash_algorithms")]
		[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Iso.ILib__ISOIECObjectIdentifiers.HashAlgorithms'. This class will be removed in a future release.")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier HashAlgorithms {
			get {
				// The id is the Java field name, a dot, then the JNI type descriptor of the field,
				// here an object of class Lib__ASN1ObjectIdentifier written as L...; with slashes.
				// Both halves must match the Java class exactly, or the field lookup fails at
				// runtime.
				const string __id = "hash_algorithms.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				// Reads the static field through JNI and yields a local object reference,
				// resolving the field against the Java class that _members was built with.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the local reference to GetObject, which takes ownership
				// of it, so __v must not be used or disposed afterwards. A Java null in the field
				// gives a zero handle, and GetObject returns null for it.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/class[@name='Lib__ISOIECObjectIdentifiers']/field[@name='id_ac_generic_hybrid']"
		[Register ("id_ac_generic_hybrid")]
		[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Iso.ILib__ISOIECObjectIdentifiers.IdAcGenericHybrid'. This class will be removed in a future release.")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdAcGenericHybrid {
			get {
				// Same three-step read as HashAlgorithms, with only the field name in the id
				// changed to id_ac_generic_hybrid.
				const string __id = "id_ac_generic_hybrid.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/class[@name='Lib__ISOIECObjectIdentifiers']/field[@name='id_kem_rsa']"
		[Register ("id_kem_rsa")]
		[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Iso.ILib__ISOIECObjectIdentifiers.IdKemRsa'. This class will be removed in a future release.")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdKemRsa {
			get {
				// The C# name IdKemRsa drops the underscores of the Java name id_kem_rsa, but the
				// id must keep the Java spelling because JNI matches it literally.
				const string __id = "id_kem_rsa.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/class[@name='Lib__ISOIECObjectIdentifiers']/field[@name='is18033_2']"
		[Register ("is18033_2")]
		[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Iso.ILib__ISOIECObjectIdentifiers.Is180332'. This class will be removed in a future release.")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier Is180332 {
			get {
				// The C# name Is180332 joins digits that the Java name is18033_2 separates with an
				// underscore. The id keeps the underscore.
				const string __id = "is18033_2.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/class[@name='Lib__ISOIECObjectIdentifiers']/field[@name='iso_encryption_algorithms']"
		[Register ("iso_encryption_algorithms")]
		[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Iso.ILib__ISOIECObjectIdentifiers.IsoEncryptionAlgorithms'. This class will be removed in a future release.")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IsoEncryptionAlgorithms {
			get {
				// The descriptor after the dot states the field's declared Java type. Changing the
				// property's C# type without matching the Java field's type would leave this
				// descriptor wrong and make the lookup fail.
				const string __id = "iso_encryption_algorithms.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/class[@name='Lib__ISOIECObjectIdentifiers']/field[@name='ripemd128']"
		[Register ("ripemd128")]
		[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Iso.ILib__ISOIECObjectIdentifiers.Ripemd128'. This class will be removed in a future release.")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier Ripemd128 {
			get {
				// Java field ripemd128, read and wrapped the same way as the properties above.
				const string __id = "ripemd128.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/class[@name='Lib__ISOIECObjectIdentifiers']/field[@name='ripemd160']"
		[Register ("ripemd160")]
		[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Iso.ILib__ISOIECObjectIdentifiers.Ripemd160'. This class will be removed in a future release.")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier Ripemd160 {
			get {
				// Java field ripemd160. It is a separate JNI read from Ripemd128 even though the
				// getters are identical apart from the id.
				const string __id = "ripemd160.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/class[@name='Lib__ISOIECObjectIdentifiers']/field[@name='whirlpool']"
		[Register ("whirlpool")]
		[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Iso.ILib__ISOIECObjectIdentifiers.Whirlpool'. This class will be removed in a future release.")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier Whirlpool {
			get {
				// Java field whirlpool, the last of the eight identifiers this class exposes.
				const string __id = "whirlpool.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The constructor is internal and the class is abstract, so code outside this assembly can
		/// neither create nor derive from it.
		/// </summary>
		internal Lib__ISOIECObjectIdentifiers () {}

		/// <summary>
		/// Shared by every getter above. It pairs the JNI class name with this managed type, so the
		/// ids are resolved against that Java class, and the class path must equal the one in the
		/// Register attribute. As a static readonly field it is set during type initialisation,
		/// which runs before any static property is used, so its position at the end of the class
		/// does not matter.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/iso/Lib__ISOIECObjectIdentifiers", typeof (Lib__ISOIECObjectIdentifiers));
	}
}
