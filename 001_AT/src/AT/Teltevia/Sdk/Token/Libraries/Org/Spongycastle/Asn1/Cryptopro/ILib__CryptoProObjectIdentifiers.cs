/*
 * Binds a Java interface whose static object-identifier constants appear as static properties on a
 * managed interface, each typed Lib__ASN1ObjectIdentifier. Every getter reads its Java static
 * field through the private _members table and wraps the returned local reference with
 * Java.Lang.Object.GetObject, which takes ownership of it. The interface declares no instance
 * members of its own; it extends the Java peer interfaces so that implementations are Java-backed
 * objects. Static members in an interface require C# 8 or later. Nothing is cached, so each read
 * goes back to the JVM.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro {

	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/interface[@name='Lib__CryptoProObjectIdentifiers']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/cryptopro/Lib__CryptoProObjectIdentifiers", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiersInvoker")]
	public interface ILib__CryptoProObjectIdentifiers : IJavaObject, IDisposable, IJavaPeerable {
		/// <summary>
		/// Private and static, so one table is shared by every getter here and stays hidden from
		/// implementers; the trailing true marks the Java type it describes as an interface rather
		/// than a class.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/cryptopro/Lib__CryptoProObjectIdentifiers", typeof (ILib__CryptoProObjectIdentifiers), true);


		/// <summary>
		/// Interface members are public by default, so this and the other static properties are
		/// read as ILib__CryptoProObjectIdentifiers.GostR28147Gcfb without an instance.
		/// </summary>
		[Register ("gostR28147_gcfb")]
		static Lib__ASN1ObjectIdentifier GostR28147Gcfb {
			get {
				// Field name before the dot, JNI descriptor after; the descriptor is the same in
				// every getter of this interface, and the wrapper takes ownership of the local
				// reference.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR28147_gcfb.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The Java name gostR3410_2001 becomes GostR34102001 in C# with its underscore dropped,
		/// while the lookup string keeps it; the quoted text, not the property name, has to match
		/// the Java field.
		/// </summary>
		[Register ("gostR3410_2001")]
		static Lib__ASN1ObjectIdentifier GostR34102001 {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3410_2001.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("gostR3410_2001_CryptoPro_A")]
		static Lib__ASN1ObjectIdentifier GostR34102001CryptoProA {
			// The A, B and C variants share a prefix and differ only in suffix, yet each getter
			// still performs its own separate JNI field lookup.
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3410_2001_CryptoPro_A.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("gostR3410_2001_CryptoPro_B")]
		static Lib__ASN1ObjectIdentifier GostR34102001CryptoProB {
			get {
				// Same pattern, for the _B suffix.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3410_2001_CryptoPro_B.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("gostR3410_2001_CryptoPro_C")]
		static Lib__ASN1ObjectIdentifier GostR34102001CryptoProC {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3410_2001_CryptoPro_C.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// In the Xch variants the suffix is copied into the property name unchanged, so
		/// gostR3410_2001_CryptoPro_XchA becomes GostR34102001CryptoProXchA.
		/// </summary>
		[Register ("gostR3410_2001_CryptoPro_XchA")]
		static Lib__ASN1ObjectIdentifier GostR34102001CryptoProXchA {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3410_2001_CryptoPro_XchA.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("gostR3410_2001_CryptoPro_XchB")]
		static Lib__ASN1ObjectIdentifier GostR34102001CryptoProXchB {
			get {
				// Same lookup and ownership transfer as the XchA getter above.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3410_2001_CryptoPro_XchB.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/interface[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3410_94']"
		[Register ("gostR3410_94")]
		static Lib__ASN1ObjectIdentifier GostR341094 {
			// Unlike its neighbours this getter carries a metadata path comment, but its lookup
			// and wrapping are the same as every other getter here.
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3410_94.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("gostR3410_94_CryptoPro_A")]
		static Lib__ASN1ObjectIdentifier GostR341094CryptoProA {
			get {
				// The 94 family repeats the 2001 family's naming, so gostR3410_94_CryptoPro_A
				// becomes GostR341094CryptoProA.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3410_94_CryptoPro_A.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("gostR3410_94_CryptoPro_B")]
		static Lib__ASN1ObjectIdentifier GostR341094CryptoProB {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3410_94_CryptoPro_B.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("gostR3410_94_CryptoPro_C")]
		static Lib__ASN1ObjectIdentifier GostR341094CryptoProC {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3410_94_CryptoPro_C.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The 94 family has a D variant as well as A to C.
		/// </summary>
		[Register ("gostR3410_94_CryptoPro_D")]
		static Lib__ASN1ObjectIdentifier GostR341094CryptoProD {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3410_94_CryptoPro_D.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("gostR3410_94_CryptoPro_XchA")]
		static Lib__ASN1ObjectIdentifier GostR341094CryptoProXchA {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3410_94_CryptoPro_XchA.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("gostR3410_94_CryptoPro_XchB")]
		static Lib__ASN1ObjectIdentifier GostR341094CryptoProXchB {
			get {
				// Same lookup, for the XchB suffix of the 94 family.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3410_94_CryptoPro_XchB.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("gostR3410_94_CryptoPro_XchC")]
		static Lib__ASN1ObjectIdentifier GostR341094CryptoProXchC {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3410_94_CryptoPro_XchC.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// A name with no underscore, such as gostR3411, only has its first letter capitalised in
		/// the property name.
		/// </summary>
		[Register ("gostR3411")]
		static Lib__ASN1ObjectIdentifier GostR3411 {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3411.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same rule, for the Hmac-suffixed name.
		/// </summary>
		[Register ("gostR3411Hmac")]
		static Lib__ASN1ObjectIdentifier GostR3411Hmac {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3411Hmac.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("gostR3411_94_CryptoProParamSet")]
		static Lib__ASN1ObjectIdentifier GostR341194CryptoProParamSet {
			get {
				// Here the underscores are dropped and 3411 and 94 run together as 341194 in the
				// property name.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3411_94_CryptoProParamSet.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Lowercase "with" between the two parts becomes "With" in C#, giving
		/// GostR341194WithGostR34102001.
		/// </summary>
		[Register ("gostR3411_94_with_gostR3410_2001")]
		static Lib__ASN1ObjectIdentifier GostR341194WithGostR34102001 {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3411_94_with_gostR3410_2001.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("gostR3411_94_with_gostR3410_94")]
		static Lib__ASN1ObjectIdentifier GostR341194WithGostR341094 {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gostR3411_94_with_gostR3410_94.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Digits from separate parts merge once underscores are dropped: gost_ElSgDH3410_1 becomes
		/// GostElSgDH34101, so 3410 and 1 cannot be told apart from the property name alone, and
		/// only the Register and lookup strings keep the boundary.
		/// </summary>
		[Register ("gost_ElSgDH3410_1")]
		static Lib__ASN1ObjectIdentifier GostElSgDH34101 {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gost_ElSgDH3410_1.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("gost_ElSgDH3410_default")]
		static Lib__ASN1ObjectIdentifier GostElSgDH3410Default {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("gost_ElSgDH3410_default.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// An all-capitals prefix stays capitalised, so GOST_id becomes GOSTId, while the lookup
		/// string keeps the exact Java casing.
		/// </summary>
		[Register ("GOST_id")]
		static Lib__ASN1ObjectIdentifier GOSTId {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("GOST_id.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The longest names follow the same rule: id_Gost28147_89_CryptoPro_A_ParamSet becomes
		/// IdGost2814789CryptoProAParamSet, with 28147 and 89 merged.
		/// </summary>
		[Register ("id_Gost28147_89_CryptoPro_A_ParamSet")]
		static Lib__ASN1ObjectIdentifier IdGost2814789CryptoProAParamSet {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("id_Gost28147_89_CryptoPro_A_ParamSet.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("id_Gost28147_89_CryptoPro_B_ParamSet")]
		static Lib__ASN1ObjectIdentifier IdGost2814789CryptoProBParamSet {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("id_Gost28147_89_CryptoPro_B_ParamSet.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("id_Gost28147_89_CryptoPro_C_ParamSet")]
		static Lib__ASN1ObjectIdentifier IdGost2814789CryptoProCParamSet {
			get {
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("id_Gost28147_89_CryptoPro_C_ParamSet.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("id_Gost28147_89_CryptoPro_D_ParamSet")]
		static Lib__ASN1ObjectIdentifier IdGost2814789CryptoProDParamSet {
			get {
				// Last constant in the interface; it reads its field the same way as every other
				// getter, with the wrapper owning the local reference.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier>(_members.StaticFields.GetObjectValue ("id_Gost28147_89_CryptoPro_D_ParamSet.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
