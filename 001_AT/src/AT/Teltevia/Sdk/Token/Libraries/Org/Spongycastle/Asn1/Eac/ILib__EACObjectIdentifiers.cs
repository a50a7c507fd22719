/*
 * Exposes static identifier fields of a Java interface to C# as read-only static properties, each
 * returning a Lib__ASN1ObjectIdentifier. Every getter follows the same path: it builds a field
 * key, asks the shared _members table to read that static field through JNI, and wraps the
 * returned local reference as a managed object. The only state the getters share is _members,
 * which ties every lookup to the Java class named in the interface's Register attribute. No getter
 * caches its result, so each property access performs a new JNI field read.
 */
namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac {
	/// <summary>
	/// The first argument is the Java type in JNI form, with slashes instead of dots, and must
	/// match the class path used by _members and the descriptors below. The third argument names
	/// the managed invoker type as a string, so renaming that type without editing this text breaks
	/// the binding at runtime.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/eac/Lib__EACObjectIdentifiers", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiersInvoker")]
	public interface ILib__EACObjectIdentifiers : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		
		/// <summary>
		/// One peer-member table serves every getter in the interface, and it resolves field keys
		/// against the Java type named here. Passing isInterface: true marks the Java type as an
		/// interface. If this path and the one on the Register attribute disagree, lookups go to a
		/// different Java type than the attribute declares.
		/// </summary>
		private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/eac/Lib__EACObjectIdentifiers", typeof (ILib__EACObjectIdentifiers), isInterface: true);

		/// <summary>
		/// The Register name on each property holds only the Java field name. It has to equal the
		/// text before the dot in that getter's __id.
		/// </summary>
		[global::Android.Runtime.Register ("bsi_de")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier BsiDe {
			get {
				// The lookup key has two halves joined by the first dot. The field name comes
				// before the dot and must match the Java field exactly, with underscores and case
				// as written. The JNI type descriptor of the field comes after it. For example,
				// "id_TA_RSA" plus "Lat/teltevia/.../Lib__ASN1ObjectIdentifier;" resolves the
				// static field id_TA_RSA of type Lib__ASN1ObjectIdentifier. If either half
				// disagrees with the Java class, the lookup fails at runtime on first access, not
				// at build time. Renaming or moving the identifier class means editing the
				// descriptor in every getter here.
				const string __id = "bsi_de.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				// GetObjectValue returns a JNI local reference to the field's value, and GetObject
				// turns its handle into a managed Lib__ASN1ObjectIdentifier. TransferLocalRef
				// gives the wrapper ownership of that local reference, so the getter never deletes
				// it itself. Under DoNotTransfer the reference would be left for the caller, and
				// no code here releases it.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// Property names drop the underscores of the Java field and capitalise each part: id_CA
		/// becomes IdCA. Only the field name inside __id decides which Java value is read.
		/// </summary>
		[global::Android.Runtime.Register ("id_CA")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdCA {
			get {
				// The key differs from the bsi_de getter only in the text before the dot, because
				// every field here shares the same declared type and therefore the same
				// descriptor.
				const string __id = "id_CA.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// The DH and ECDH getters come in parallel pairs, such as id_CA_DH with id_CA_ECDH and
		/// id_PK_DH with id_PK_ECDH. Each of them still reads its own separate Java field.
		/// </summary>
		[global::Android.Runtime.Register ("id_CA_DH")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdCADH {
			get {
				const string __id = "id_CA_DH.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// Digits and letter runs in the field name pass into the property name unchanged except
		/// for underscore removal: id_CA_DH_3DES_CBC_CBC becomes IdCADH3DESCBCCBC.
		/// </summary>
		[global::Android.Runtime.Register ("id_CA_DH_3DES_CBC_CBC")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdCADH3DESCBCCBC {
			get {
				// A typo in this long field name compiles without error. It only fails when the
				// property is first read, as the existing comment on the bsi_de key describes.
				const string __id = "id_CA_DH_3DES_CBC_CBC.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		[global::Android.Runtime.Register ("id_CA_ECDH")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdCAECDH {
			get {
				const string __id = "id_CA_ECDH.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// The ECDH counterpart of IdCADH3DESCBCCBC uses the same naming rule and an identical
		/// descriptor.
		/// </summary>
		[global::Android.Runtime.Register ("id_CA_ECDH_3DES_CBC_CBC")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdCAECDH3DESCBCCBC {
			get {
				const string __id = "id_CA_ECDH_3DES_CBC_CBC.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// A lowercase word start inside a field part is capitalised in the property name:
		/// id_EAC_ePassport becomes IdEACEPassport. The key keeps the Java spelling ePassport
		/// exactly.
		/// </summary>
		[global::Android.Runtime.Register ("id_EAC_ePassport")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdEACEPassport {
			get {
				const string __id = "id_EAC_ePassport.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// The PK getters follow the same shape as the CA group: one base field and DH and ECDH
		/// variants, each read independently.
		/// </summary>
		[global::Android.Runtime.Register ("id_PK")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdPK {
			get {
				const string __id = "id_PK.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		[global::Android.Runtime.Register ("id_PK_DH")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdPKDH {
			get {
				const string __id = "id_PK_DH.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		[global::Android.Runtime.Register ("id_PK_ECDH")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdPKECDH {
			get {
				const string __id = "id_PK_ECDH.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// The TA getters that follow include one base field and, for ECDSA, RSA-PSS and RSA v1.5,
		/// a set of hash variants. Every one of them is a separate static field read.
		/// </summary>
		[global::Android.Runtime.Register ("id_TA")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdTA {
			get {
				const string __id = "id_TA.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// The ECDSA group has a base field and four SHA variants (1, 224, 256, 384, 512 after the
		/// base). The base field is declared here, and the SHA fields follow.
		/// </summary>
		[global::Android.Runtime.Register ("id_TA_ECDSA")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdTAECDSA {
			get {
				const string __id = "id_TA_ECDSA.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// The hash width stays as digits in the property name: id_TA_ECDSA_SHA_1 becomes
		/// IdTAECDSASHA1. The similar-looking SHA_224 and SHA_256 getters differ only in that final
		/// number.
		/// </summary>
		[global::Android.Runtime.Register ("id_TA_ECDSA_SHA_1")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdTAECDSASHA1 {
			get {
				const string __id = "id_TA_ECDSA_SHA_1.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		[global::Android.Runtime.Register ("id_TA_ECDSA_SHA_224")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdTAECDSASHA224 {
			get {
				const string __id = "id_TA_ECDSA_SHA_224.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		[global::Android.Runtime.Register ("id_TA_ECDSA_SHA_256")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdTAECDSASHA256 {
			get {
				const string __id = "id_TA_ECDSA_SHA_256.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		[global::Android.Runtime.Register ("id_TA_ECDSA_SHA_384")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdTAECDSASHA384 {
			get {
				// The key for SHA_384 follows the same pattern. Copying a neighbouring getter and
				// forgetting to change the digits would silently return the wrong Java field,
				// because every key has the same descriptor.
				const string __id = "id_TA_ECDSA_SHA_384.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		[global::Android.Runtime.Register ("id_TA_ECDSA_SHA_512")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdTAECDSASHA512 {
			get {
				const string __id = "id_TA_ECDSA_SHA_512.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// The RSA base field is the one used as the worked example in the bsi_de getter's comment.
		/// </summary>
		[global::Android.Runtime.Register ("id_TA_RSA")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdTARSA {
			get {
				const string __id = "id_TA_RSA.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// The RSA-PSS getters cover SHA_1, SHA_256 and SHA_512 only. The RSA-PSS set shown here
		/// has no 224 or 384 variant.
		/// </summary>
		[global::Android.Runtime.Register ("id_TA_RSA_PSS_SHA_1")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdTARSAPSSSHA1 {
			get {
				const string __id = "id_TA_RSA_PSS_SHA_1.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		[global::Android.Runtime.Register ("id_TA_RSA_PSS_SHA_256")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdTARSAPSSSHA256 {
			get {
				const string __id = "id_TA_RSA_PSS_SHA_256.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		[global::Android.Runtime.Register ("id_TA_RSA_PSS_SHA_512")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdTARSAPSSSHA512 {
			get {
				const string __id = "id_TA_RSA_PSS_SHA_512.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// Mixed letter-digit parts collapse in the property name: id_TA_RSA_v1_5_SHA_1 becomes
		/// IdTARSAV15SHA1, with v capitalised and the underscore between 1 and 5 dropped.
		/// </summary>
		[global::Android.Runtime.Register ("id_TA_RSA_v1_5_SHA_1")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdTARSAV15SHA1 {
			get {
				// The key must keep the lowercase v and both underscores of v1_5. Writing V15
				// here, as in the property name, would fail the field lookup.
				const string __id = "id_TA_RSA_v1_5_SHA_1.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// The RSA v1.5 getters cover the same three hashes as the RSA-PSS group: SHA_1, SHA_256
		/// and SHA_512.
		/// </summary>
		[global::Android.Runtime.Register ("id_TA_RSA_v1_5_SHA_256")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdTARSAV15SHA256 {
			get {
				const string __id = "id_TA_RSA_v1_5_SHA_256.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
		/// <summary>
		/// Adding another field means editing three places that must agree: the Register name, the
		/// field part of __id, and a property name following the same casing rule. The descriptor
		/// can be copied unchanged as long as the field's Java type is Lib__ASN1ObjectIdentifier.
		/// </summary>
		[global::Android.Runtime.Register ("id_TA_RSA_v1_5_SHA_512")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdTARSAV15SHA512 {
			get {
				// The descriptor after the dot ends in a semicolon, as JNI object type signatures
				// require. Leaving the semicolon out makes the lookup fail just like a wrong field
				// name.
				const string __id = "id_TA_RSA_v1_5_SHA_512.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
		
	}
}
