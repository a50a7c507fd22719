/*
 * Exposes static object-identifier fields of a Java type to managed code as read-only static
 * properties typed Lib__ASN1ObjectIdentifier. Every getter follows the same path. The shared
 * _members table looks up a static field on the registered Java class by its Java name and JNI
 * type descriptor, the JNI read returns a local reference, and Java.Lang.Object.GetObject wraps
 * that reference in a managed object and takes it over. The static _members table is the only
 * state the getters share, and no call order is required. Nothing is cached on the managed side,
 * so every property read makes a fresh JNI field read.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cms {

	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cms']/interface[@name='Lib__CMSObjectIdentifiers']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/cms/Lib__CMSObjectIdentifiers", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cms.ILib__CMSObjectIdentifiers' type. This class will be removed in a future release.")]
	public abstract class Lib__CMSObjectIdentifiers : global::Java.Lang.Object {

		/// <summary>
		/// Built once for the type and shared by every getter below, using the same JNI class path
		/// as the Register attribute above; changing this path changes the class that all the field
		/// lookups are resolved against.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/cms/Lib__CMSObjectIdentifiers", typeof (Lib__CMSObjectIdentifiers));


		/// <summary>
		/// Internal, so code outside this assembly can neither construct nor derive from the class;
		/// with every shown member static, callers reach the identifiers through the type name,
		/// never through an instance.
		/// </summary>
		internal Lib__CMSObjectIdentifiers ()
		{
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cms']/interface[@name='Lib__CMSObjectIdentifiers']/field[@name='authenticatedData']"
		[Register ("authenticatedData")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cms.ILib__CMSObjectIdentifiers.AuthenticatedData'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier AuthenticatedData {
			// Getter only, so the Java static field can be read through this binding but never
			// assigned.
			get {
				// The text before the dot is the Java field name and the text after it is the JNI
				// descriptor, where L...; names a reference type by its slash-separated class
				// path; if either part stops matching the Java class, the mismatch shows up only
				// when the property is read at run time, not at compile time.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("authenticatedData.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cms']/interface[@name='Lib__CMSObjectIdentifiers']/field[@name='authEnvelopedData']"
		[Register ("authEnvelopedData")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cms.ILib__CMSObjectIdentifiers.AuthEnvelopedData'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier AuthEnvelopedData {
			get {
				// TransferLocalRef tells GetObject that the new wrapper owns the local reference
				// returned by GetObjectValue, which is why the getter never deletes that reference
				// itself.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("authEnvelopedData.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cms']/interface[@name='Lib__CMSObjectIdentifiers']/field[@name='compressedData']"
		[Register ("compressedData")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cms.ILib__CMSObjectIdentifiers.CompressedData'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier CompressedData {
			get {
				// No managed field holds the result, so code that needs this identifier
				// repeatedly, for example inside a loop, avoids repeated JNI lookups by keeping
				// the returned object in a local.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("compressedData.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cms']/interface[@name='Lib__CMSObjectIdentifiers']/field[@name='data']"
		[Register ("data")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cms.ILib__CMSObjectIdentifiers.Data'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier Data {
			get {
				// The descriptor after the dot is identical in every getter of this class; only
				// the field name before the dot changes from one property to the next.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("data.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cms']/interface[@name='Lib__CMSObjectIdentifiers']/field[@name='digestedData']"
		[Register ("digestedData")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cms.ILib__CMSObjectIdentifiers.DigestedData'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier DigestedData {
			get {
				// GetObjectValue yields a JniObjectReference, and its Handle is the raw JNI handle
				// that GetObject takes as input.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("digestedData.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cms']/interface[@name='Lib__CMSObjectIdentifiers']/field[@name='encryptedData']"
		[Register ("encryptedData")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cms.ILib__CMSObjectIdentifiers.EncryptedData'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier EncryptedData {
			get {
				// The property type, the generic argument to GetObject and the class path inside
				// the descriptor all name the same identifier type, so a change to one has to be
				// made to all three.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("encryptedData.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cms']/interface[@name='Lib__CMSObjectIdentifiers']/field[@name='envelopedData']"
		[Register ("envelopedData")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cms.ILib__CMSObjectIdentifiers.EnvelopedData'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier EnvelopedData {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("envelopedData.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cms']/interface[@name='Lib__CMSObjectIdentifiers']/field[@name='id_ri']"
		[Register ("id_ri")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cms.ILib__CMSObjectIdentifiers.IdRi'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier IdRi {
			get {
				// The Java name id_ri keeps its underscore while the property is IdRi; the lookup
				// uses only the quoted Java spelling, so renaming the property leaves the field
				// the JVM is asked for unchanged.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("id_ri.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cms']/interface[@name='Lib__CMSObjectIdentifiers']/field[@name='id_ri_ocsp_response']"
		[Register ("id_ri_ocsp_response")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cms.ILib__CMSObjectIdentifiers.IdRiOcspResponse'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier IdRiOcspResponse {
			get {
				// A multi-part name follows the same rule: id_ri_ocsp_response becomes
				// IdRiOcspResponse in C#, but the string passed to the lookup keeps every
				// underscore.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("id_ri_ocsp_response.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cms']/interface[@name='Lib__CMSObjectIdentifiers']/field[@name='id_ri_scvp']"
		[Register ("id_ri_scvp")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cms.ILib__CMSObjectIdentifiers.IdRiScvp'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier IdRiScvp {
			get {
				// Same pattern for id_ri_scvp, surfaced as IdRiScvp.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("id_ri_scvp.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cms']/interface[@name='Lib__CMSObjectIdentifiers']/field[@name='signedAndEnvelopedData']"
		[Register ("signedAndEnvelopedData")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cms.ILib__CMSObjectIdentifiers.SignedAndEnvelopedData'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier SignedAndEnvelopedData {
			get {
				// A camelCase Java name such as signedAndEnvelopedData maps to the property by
				// capitalising only its first letter, and the lookup string keeps the lowercase
				// original.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("signedAndEnvelopedData.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cms']/interface[@name='Lib__CMSObjectIdentifiers']/field[@name='signedData']"
		[Register ("signedData")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cms.ILib__CMSObjectIdentifiers.SignedData'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier SignedData {
			get {
				// Same lookup and ownership handling as the getters above, for the signedData
				// field.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("signedData.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cms']/interface[@name='Lib__CMSObjectIdentifiers']/field[@name='timestampedData']"
		[Register ("timestampedData")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cms.ILib__CMSObjectIdentifiers.TimestampedData'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier TimestampedData {
			get {
				// Last identifier in the class; a further Java field becomes reachable only by
				// adding another getter that repeats this name, descriptor and ownership pattern.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("timestampedData.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
