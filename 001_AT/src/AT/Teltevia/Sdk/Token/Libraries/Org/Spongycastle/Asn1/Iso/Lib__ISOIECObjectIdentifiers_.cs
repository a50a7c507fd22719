/*
 * Exposes the same eight Java static fields as Lib__ISOIECObjectIdentifiers.cs, but as static
 * properties on the interface ILib__ISOIECObjectIdentifiers, together with an internal invoker
 * class. The interface, the invoker and that class are all registered to the same Java name. As a
 * result, the properties here and there read the same Java fields and differ only in which
 * _members table performs the read. The Register attribute on the interface names
 * ILib__ISOIECObjectIdentifiersInvoker as the type the runtime uses to present a Java object as
 * this interface. Each getter reads over JNI on every call and keeps no managed cache.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Iso {
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/iso/Lib__ISOIECObjectIdentifiers", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Iso.ILib__ISOIECObjectIdentifiersInvoker")]
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/interface[@name='Lib__ISOIECObjectIdentifiers']"
	public partial interface ILib__ISOIECObjectIdentifiers : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		/// <summary>
		/// Private to the interface and shared by all its static getters. The final true marks the
		/// peer type as an interface, which the class table in Lib__ISOIECObjectIdentifiers.cs and
		/// the invoker table below do not set.
		/// </summary>
		private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/iso/Lib__ISOIECObjectIdentifiers", typeof (ILib__ISOIECObjectIdentifiers), true);

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/interface[@name='Lib__ISOIECObjectIdentifiers']/field[@name='hash_algorithms']"
		[Register ("hash_algorithms")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier HashAlgorithms {
			get {
				// Java field name, a dot, then the JNI descriptor of Lib__ASN1ObjectIdentifier.
				// This is identical to the id the obsolete class uses for HashAlgorithms, so both
				// properties wrap the same Java field.
				const string __id = "hash_algorithms.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				// Returns a JNI local reference to the field's value. Reading it through an
				// interface works because Java interface fields are implicitly static.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// Ownership of the local reference moves to GetObject, which releases it. A null
				// Java field comes back as null.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/interface[@name='Lib__ISOIECObjectIdentifiers']/field[@name='id_ac_generic_hybrid']"
		[Register ("id_ac_generic_hybrid")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdAcGenericHybrid {
			get {
				// Same read as HashAlgorithms, with only the Java field name id_ac_generic_hybrid
				// changed.
				const string __id = "id_ac_generic_hybrid.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/interface[@name='Lib__ISOIECObjectIdentifiers']/field[@name='id_kem_rsa']"
		[Register ("id_kem_rsa")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdKemRsa {
			get {
				// Java name id_kem_rsa keeps its underscores in the id even though the C# name
				// IdKemRsa drops them.
				const string __id = "id_kem_rsa.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/interface[@name='Lib__ISOIECObjectIdentifiers']/field[@name='is18033_2']"
		[Register ("is18033_2")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier Is180332 {
			get {
				// The id keeps the underscore in is18033_2 that the C# name Is180332 leaves out.
				const string __id = "is18033_2.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/interface[@name='Lib__ISOIECObjectIdentifiers']/field[@name='iso_encryption_algorithms']"
		[Register ("iso_encryption_algorithms")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IsoEncryptionAlgorithms {
			get {
				// Java field iso_encryption_algorithms, whose type must match the descriptor after
				// the dot.
				const string __id = "iso_encryption_algorithms.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/interface[@name='Lib__ISOIECObjectIdentifiers']/field[@name='ripemd128']"
		[Register ("ripemd128")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier Ripemd128 {
			get {
				// Java field ripemd128, read fresh over JNI on each access.
				const string __id = "ripemd128.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/interface[@name='Lib__ISOIECObjectIdentifiers']/field[@name='ripemd160']"
		[Register ("ripemd160")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier Ripemd160 {
			get {
				// Java field ripemd160, read the same way as ripemd128 under its own id.
				const string __id = "ripemd160.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.iso']/interface[@name='Lib__ISOIECObjectIdentifiers']/field[@name='whirlpool']"
		[Register ("whirlpool")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier Whirlpool {
			get {
				// Java field whirlpool, the last of the eight fields that both this interface and
				// the obsolete class expose.
				const string __id = "whirlpool.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	} // Lib__ISOIECObjectIdentifiers

	/// <summary>
	/// Registered to the same Java name as the interface. DoNotGenerateAcw means no Java-side
	/// wrapper class is produced for this type, so it only wraps objects that already exist in
	/// Java.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/iso/Lib__ISOIECObjectIdentifiers", DoNotGenerateAcw=true)]
	[global::System.Runtime.InteropServices.StructLayout (global::System.Runtime.InteropServices.LayoutKind.Sequential)]
	internal class ILib__ISOIECObjectIdentifiersInvoker : global::Java.Lang.Object, ILib__ISOIECObjectIdentifiers {

		/// <summary>
		/// The invoker's own peer table, keyed to the invoker type and without the interface flag,
		/// because the invoker is a concrete Java.Lang.Object subclass.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/iso/Lib__ISOIECObjectIdentifiers", typeof (ILib__ISOIECObjectIdentifiersInvoker));

		/// <summary>
		/// Returns ManagedPeerType from the invoker's table, which is this invoker type. The
		/// Java.Lang.Object base compares an object's runtime type against this threshold, so the
		/// invoker is treated as the bound type itself rather than as a user subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

	}
}
