/*
 * Exposes a set of static object-identifier fields of a Java class to C# through JNI, one
 * read-only static property per field. Each getter builds an id string made of the Java field
 * name, a dot and the field's JNI type descriptor, asks the shared _members table for the field's
 * current value, and wraps the returned local reference as a managed Lib__ASN1ObjectIdentifier.
 * Nothing is cached on the managed side, so every read goes into the Java runtime again and sees
 * the field's value at that moment. Every member is marked obsolete in favour of the same-named
 * member of ILib__EACObjectIdentifiers, and the class cannot be instantiated from outside its
 * assembly.
 */
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac;

/// <summary>
/// Register ties this managed type to the Java class path given here, and DoNotGenerateAcw = true
/// stops the Android build from producing a Java callable wrapper for it. The Java class with this
/// exact path must therefore already exist in the app, or field reads fail at runtime.
/// </summary>
[global::Android.Runtime.Register("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/eac/Lib__EACObjectIdentifiers", DoNotGenerateAcw = true)]
[global::System.Obsolete("Use the 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers' type. This class will be removed in a future release.")]
public abstract class Lib__EACObjectIdentifiers : global::Java.Lang.Object {
    /// <summary>
    /// One JNI member table serves every property in the class, keyed by the same class path as the
    /// Register attribute; each getter resolves its static field through StaticFields on this
    /// instance. If this path and the attribute's path drift apart, lookups fail with a Java
    /// exception the first time a property is read.
    /// </summary>
    static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/eac/Lib__EACObjectIdentifiers", typeof (Lib__EACObjectIdentifiers));

    /// <summary>
    /// Internal and empty, so code outside this assembly can neither create nor derive from this
    /// abstract type; since every public member is static, no instance is ever needed.
    /// </summary>
    internal Lib__EACObjectIdentifiers ()
    {
    }

    /// <summary>
    /// The Register string is the Java field name; the managed property name drops the underscores
    /// and uses Pascal case, so bsi_de becomes BsiDe.
    /// </summary>
    [global::Android.Runtime.Register ("bsi_de")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.BsiDe'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? BsiDe {
        get {
            // The id has the form fieldName.descriptor, where the part after the dot is the JNI
            // descriptor L<class path>; naming the field's Java type. A mismatch in either half,
            // including letter case, makes the JNI field lookup fail.
            const string __id = "bsi_de.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            // GetObjectValue returns a JNI local reference to whatever object the static field
            // holds right now, so a value changed on the Java side shows up on the next read.
            var __v = _members.StaticFields.GetObjectValue (__id);
            // TransferLocalRef passes ownership of the local reference to GetObject, which
            // releases it once it has found or made the managed wrapper, so __v must not be
            // disposed here as well. When the Java field holds null the handle is zero and the
            // getter returns null, which is why the property type is nullable.
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads the Java field id_CA with the same three steps as BsiDe: build the id, fetch the
    /// reference, wrap it with ownership transferred.
    /// </summary>
    [global::Android.Runtime.Register ("id_CA")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdCA'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdCA {
        get {
            // Only the part before the dot differs from the other getters; the descriptor after it
            // is the same for every property, since all fields share one Java type.
            const string __id = "id_CA.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Every underscore disappears in the managed name, so id_CA_DH becomes IdCADH; search by the
    /// Register string when matching a property to its Java field.
    /// </summary>
    [global::Android.Runtime.Register ("id_CA_DH")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdCADH'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdCADH {
        get {
            const string __id = "id_CA_DH.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Digits are kept as they stand: id_CA_DH_3DES_CBC_CBC becomes IdCADH3DESCBCCBC, with no
    /// separator left between the parts.
    /// </summary>
    [global::Android.Runtime.Register ("id_CA_DH_3DES_CBC_CBC")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdCADH3DESCBCCBC'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdCADH3DESCBCCBC {
        get {
            const string __id = "id_CA_DH_3DES_CBC_CBC.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            // The wrapper type here must match the descriptor in the id; both name
            // Lib__ASN1ObjectIdentifier, so changing one without the other breaks the cast.
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_CA_ECDH; the managed name IdCAECDH differs from IdCADH only by the letters EC, so
    /// check the Register string before editing either one.
    /// </summary>
    [global::Android.Runtime.Register ("id_CA_ECDH")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdCAECDH'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdCAECDH {
        get {
            const string __id = "id_CA_ECDH.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_CA_ECDH_3DES_CBC_CBC, following the same naming rule as the DH variant above:
    /// underscores dropped, digits and capitals kept.
    /// </summary>
    [global::Android.Runtime.Register ("id_CA_ECDH_3DES_CBC_CBC")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdCAECDH3DESCBCCBC'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdCAECDH3DESCBCCBC {
        get {
            const string __id = "id_CA_ECDH_3DES_CBC_CBC.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Mixed case is normalised in the managed name: id_EAC_ePassport becomes IdEACEPassport with a
    /// capital E, while the Register string and the id below keep the lowercase e that JNI needs.
    /// </summary>
    [global::Android.Runtime.Register ("id_EAC_ePassport")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdEACEPassport'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdEACEPassport {
        get {
            // The lowercase e must stay in this id; JNI matches field names exactly, and writing
            // ePassport with a capital letter here would fail the lookup.
            const string __id = "id_EAC_ePassport.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_PK; as with every getter here, a fresh JNI call is made on each access, so callers
    /// that read it in a loop may want to keep the result in a local.
    /// </summary>
    [global::Android.Runtime.Register ("id_PK")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdPK'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdPK {
        get {
            const string __id = "id_PK.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_PK_DH and wraps it the same way; the result is null only when the Java field itself
    /// holds null.
    /// </summary>
    [global::Android.Runtime.Register ("id_PK_DH")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdPKDH'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdPKDH {
        get {
            const string __id = "id_PK_DH.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_PK_ECDH; the managed name IdPKECDH is built by the same underscore-dropping rule as
    /// IdCAECDH.
    /// </summary>
    [global::Android.Runtime.Register ("id_PK_ECDH")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdPKECDH'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdPKECDH {
        get {
            const string __id = "id_PK_ECDH.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_TA; reading this property has no effect on the fields behind the other properties,
    /// since each getter looks up its own field independently.
    /// </summary>
    [global::Android.Runtime.Register ("id_TA")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdTA'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdTA {
        get {
            const string __id = "id_TA.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_TA_ECDSA; the following four properties differ from it only by the hash name
    /// appended to the Java field name.
    /// </summary>
    [global::Android.Runtime.Register ("id_TA_ECDSA")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdTAECDSA'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdTAECDSA {
        get {
            const string __id = "id_TA_ECDSA.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// A single-digit suffix joins directly onto the letters: id_TA_ECDSA_SHA_1 becomes
    /// IdTAECDSASHA1.
    /// </summary>
    [global::Android.Runtime.Register ("id_TA_ECDSA_SHA_1")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdTAECDSASHA1'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdTAECDSASHA1 {
        get {
            const string __id = "id_TA_ECDSA_SHA_1.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_TA_ECDSA_SHA_224, exposed as IdTAECDSASHA224 by the same naming rule.
    /// </summary>
    [global::Android.Runtime.Register ("id_TA_ECDSA_SHA_224")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdTAECDSASHA224'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdTAECDSASHA224 {
        get {
            const string __id = "id_TA_ECDSA_SHA_224.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_TA_ECDSA_SHA_256, exposed as IdTAECDSASHA256.
    /// </summary>
    [global::Android.Runtime.Register ("id_TA_ECDSA_SHA_256")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdTAECDSASHA256'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdTAECDSASHA256 {
        get {
            const string __id = "id_TA_ECDSA_SHA_256.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_TA_ECDSA_SHA_384, exposed as IdTAECDSASHA384.
    /// </summary>
    [global::Android.Runtime.Register ("id_TA_ECDSA_SHA_384")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdTAECDSASHA384'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdTAECDSASHA384 {
        get {
            const string __id = "id_TA_ECDSA_SHA_384.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_TA_ECDSA_SHA_512, exposed as IdTAECDSASHA512.
    /// </summary>
    [global::Android.Runtime.Register ("id_TA_ECDSA_SHA_512")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdTAECDSASHA512'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdTAECDSASHA512 {
        get {
            const string __id = "id_TA_ECDSA_SHA_512.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_TA_RSA; the PSS and v1_5 properties that follow add a suffix to this Java name in
    /// the same way the ECDSA ones do.
    /// </summary>
    [global::Android.Runtime.Register ("id_TA_RSA")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdTARSA'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdTARSA {
        get {
            const string __id = "id_TA_RSA.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_TA_RSA_PSS_SHA_1, exposed as IdTARSAPSSSHA1 with all separators removed.
    /// </summary>
    [global::Android.Runtime.Register ("id_TA_RSA_PSS_SHA_1")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdTARSAPSSSHA1'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdTARSAPSSSHA1 {
        get {
            const string __id = "id_TA_RSA_PSS_SHA_1.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_TA_RSA_PSS_SHA_256; there is no 224 or 384 variant among the PSS properties in this
    /// class.
    /// </summary>
    [global::Android.Runtime.Register ("id_TA_RSA_PSS_SHA_256")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdTARSAPSSSHA256'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdTARSAPSSSHA256 {
        get {
            const string __id = "id_TA_RSA_PSS_SHA_256.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_TA_RSA_PSS_SHA_512, exposed as IdTARSAPSSSHA512.
    /// </summary>
    [global::Android.Runtime.Register ("id_TA_RSA_PSS_SHA_512")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdTARSAPSSSHA512'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdTARSAPSSSHA512 {
        get {
            const string __id = "id_TA_RSA_PSS_SHA_512.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// The lowercase v is capitalised and the underscore between 1 and 5 vanishes, so
    /// id_TA_RSA_v1_5_SHA_1 becomes IdTARSAV15SHA1; the id string below keeps v1_5 exactly as
    /// written.
    /// </summary>
    [global::Android.Runtime.Register ("id_TA_RSA_v1_5_SHA_1")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdTARSAV15SHA1'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdTARSAV15SHA1 {
        get {
            // Writing V15 here instead of v1_5 would name a field that does not exist, and the
            // lookup would fail with a Java exception.
            const string __id = "id_TA_RSA_v1_5_SHA_1.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_TA_RSA_v1_5_SHA_256, exposed as IdTARSAV15SHA256 by the same rule.
    /// </summary>
    [global::Android.Runtime.Register ("id_TA_RSA_v1_5_SHA_256")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdTARSAV15SHA256'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdTARSAV15SHA256 {
        get {
            const string __id = "id_TA_RSA_v1_5_SHA_256.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }

    /// <summary>
    /// Reads id_TA_RSA_v1_5_SHA_512, the last field in the class, exposed as IdTARSAV15SHA512.
    /// </summary>
    [global::Android.Runtime.Register ("id_TA_RSA_v1_5_SHA_512")]
    [global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Eac.ILib__EACObjectIdentifiers.IdTARSAV15SHA512'. This class will be removed in a future release.")]
    public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdTARSAV15SHA512 {
        get {
            const string __id = "id_TA_RSA_v1_5_SHA_512.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
            var __v = _members.StaticFields.GetObjectValue (__id);
            // As in every getter, ownership of the local reference passes to GetObject, so nothing
            // is left to release when the getter returns.
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
        }
    }
}
