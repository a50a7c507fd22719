/*
 * Exposes five static Java fields of the registered Java class as read-only C# properties, each
 * typed as the Lib__ASN1ObjectIdentifier binding. Every getter uses the shared static _members
 * table to read a Java static field by name and JNI type signature, then wraps the returned
 * reference as a managed object. Nothing is cached, so each property access performs a new JNI
 * field read. The class holds no instance state and is marked obsolete in favour of the
 * ILib__KISAObjectIdentifiers type.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Kisa
{
	/// <summary>
	/// DoNotGenerateAcw=true means no Android callable wrapper is generated for this type, so the
	/// named Java class must already exist in the bound library.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/kisa/Lib__KISAObjectIdentifiers", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Kisa.ILib__KISAObjectIdentifiers' type. This class will be removed in a future release.")]
	public abstract class Lib__KISAObjectIdentifiers : global::Java.Lang.Object {
		/// <summary>
		/// Being internal, this constructor stops code outside this assembly from deriving from the
		/// abstract class; every member below is static and needs no instance.
		/// </summary>
		internal Lib__KISAObjectIdentifiers ()
		{
		}

		/// <summary>
		/// Every getter resolves its field through this object, keyed on the Java class name given
		/// here; it must match the Java class that declares these fields.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/kisa/Lib__KISAObjectIdentifiers", typeof (Lib__KISAObjectIdentifiers));

		[global::Android.Runtime.Register ("id_mod_cms_seed")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Kisa.ILib__KISAObjectIdentifiers.IdModCmsSeed'. This class will be removed in a future release.")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdModCmsSeed {
			get {
				// The lookup key is the Java field name, a dot, then the JNI signature of the
				// field's type. TransferLocalRef hands the local reference to the managed wrapper,
				// so it is not released here.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("id_mod_cms_seed.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("id_npki_app_cmsSeed_wrap")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Kisa.ILib__KISAObjectIdentifiers.IdNpkiAppCmsSeedWrap'. This class will be removed in a future release.")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdNpkiAppCmsSeedWrap {
			get {
				// Same pattern as the getter above; only the Java field name in the key differs.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("id_npki_app_cmsSeed_wrap.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("id_seedCBC")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Kisa.ILib__KISAObjectIdentifiers.IdSeedCBC'. This class will be removed in a future release.")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdSeedCBC {
			get {
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("id_seedCBC.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("id_seedMAC")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Kisa.ILib__KISAObjectIdentifiers.IdSeedMAC'. This class will be removed in a future release.")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdSeedMAC {
			get {
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("id_seedMAC.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("pbeWithSHA1AndSEED_CBC")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Kisa.ILib__KISAObjectIdentifiers.PbeWithSHA1AndSEEDCBC'. This class will be removed in a future release.")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier PbeWithSHA1AndSEEDCBC {
			get {
				// The key string is used only when the getter runs, so renaming or retyping the
				// Java field fails at that point, not at build time.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("pbeWithSHA1AndSEED_CBC.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
