/*
 * Exposes a Java class's static object-identifier fields to C# as read-only static properties,
 * each of which reads its field over JNI whenever it is accessed. Every getter follows the same
 * path. It asks the shared _members table for a static field by its Java name and type descriptor,
 * and receives a JNI local reference. It then hands that reference to Java.Lang.Object.GetObject,
 * which wraps it as a managed Lib__ASN1ObjectIdentifier and takes ownership of it. The Register
 * attribute binds the class to the Java type that _members names. The internal constructor stops
 * code outside this assembly from subclassing it, so the static properties are its whole public
 * surface.
 */
using Android.Runtime;
using System;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro {
	// Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']"
[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/cryptopro/Lib__CryptoProObjectIdentifiers", DoNotGenerateAcw=true)]
[Obsolete ("Use the 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers' type. This class will be removed in a future release.")]
public abstract class Lib__CryptoProObjectIdentifiers : global::Java.Lang.Object {

	/// <summary>
	/// The one lookup table shared by all the getters, keyed by the same Java class name as the
	/// Register attribute on the class; if the two strings drifted apart, the getters would search
	/// a different Java class from the one this type is bound to. Being static readonly, it is
	/// built during type initialization before any getter reads it, and the typeof argument ties it
	/// to this managed type.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/cryptopro/Lib__CryptoProObjectIdentifiers", typeof (Lib__CryptoProObjectIdentifiers));

	/// <summary>
	/// Being internal and parameterless on an abstract class, it allows no instance or subclass
	/// outside this assembly; the properties need no instance, because they read class-level Java
	/// fields rather than per-object state.
	/// </summary>
	internal Lib__CryptoProObjectIdentifiers () {}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR28147_gcfb']"
	[Register ("gostR28147_gcfb")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR28147Gcfb'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR28147Gcfb {
		// Reads Java field gostR28147_gcfb; no setter is declared, so C# callers can read the
		// value but never assign it.
		get {
			// The text before the dot is the Java field name; the text after it is the field's JNI
			// type descriptor, written as L, the slash-separated class path and a semicolon. Both
			// must match the Java declaration, or the lookup fails at runtime. TransferLocalRef
			// passes ownership of the local reference to GetObject, which then frees it, so
			// repeated reads do not pile up local references.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR28147_gcfb.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3410_2001']"
	[Register ("gostR3410_2001")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR34102001'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR34102001 {
		// Reads gostR3410_2001; across this class each property name is its Java field name with
		// underscores removed and the first letter of each remaining part capitalized, so
		// gostR3410_2001 becomes GostR34102001.
		get {
			// Worked trace: GetObjectValue receives the field name gostR3410_2001 plus the
			// Lib__ASN1ObjectIdentifier descriptor. Renaming the C# property leaves this call
			// unaffected, but changing the string breaks the lookup.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3410_2001.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3410_2001_CryptoPro_A']"
	[Register ("gostR3410_2001_CryptoPro_A")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR34102001CryptoProA'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR34102001CryptoProA {
		// Reads gostR3410_2001_CryptoPro_A; two calls make two JNI field reads, so a caller
		// needing the value many times can keep the returned object.
		get {
			// If the Java field holds null, the handle passed on is zero and GetObject returns
			// null, so callers cannot count on a non-null identifier.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3410_2001_CryptoPro_A.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3410_2001_CryptoPro_B']"
	[Register ("gostR3410_2001_CryptoPro_B")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR34102001CryptoProB'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR34102001CryptoProB {
		// Reads gostR3410_2001_CryptoPro_B; as a static property it is reached through the type
		// name, which the abstract class requires.
		get {
			// The generic argument decides how the result is wrapped, while the descriptor in the
			// string decides which Java type the field lookup expects; the two name the same class
			// and must keep agreeing.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3410_2001_CryptoPro_B.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3410_2001_CryptoPro_C']"
	[Register ("gostR3410_2001_CryptoPro_C")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR34102001CryptoProC'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR34102001CryptoProC {
		// Reads gostR3410_2001_CryptoPro_C, the last of this lettered run before the Xch-named
		// fields.
		get {
			// Handle unwraps the JniObjectReference that GetObjectValue returns; that reference is
			// a local one, which is why TransferLocalRef is the ownership flag used.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3410_2001_CryptoPro_C.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3410_2001_CryptoPro_XchA']"
	[Register ("gostR3410_2001_CryptoPro_XchA")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR34102001CryptoProXchA'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR34102001CryptoProXchA {
		// Reads gostR3410_2001_CryptoPro_XchA; the first access to any property here also runs the
		// type initializer that builds _members.
		get {
			// Each read fetches the field again, so a change made to it on the Java side shows up
			// on the next read, though nothing in this class writes it.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3410_2001_CryptoPro_XchA.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3410_2001_CryptoPro_XchB']"
	[Register ("gostR3410_2001_CryptoPro_XchB")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR34102001CryptoProXchB'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR34102001CryptoProXchB {
		// Reads gostR3410_2001_CryptoPro_XchB, the last field carrying the 2001 suffix in its
		// name.
		get {
			// Same lookup as the getters above; only the field name before the dot differs.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3410_2001_CryptoPro_XchB.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3410_94']"
	[Register ("gostR3410_94")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR341094'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR341094 {
		// Reads gostR3410_94, which heads a run of fields whose names carry the 94 suffix,
		// parallel to the 2001 run above.
		get {
			// A wrong field name here would surface only when this property is first read, not
			// when the type loads, since each lookup happens inside its getter.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3410_94.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3410_94_CryptoPro_A']"
	[Register ("gostR3410_94_CryptoPro_A")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR341094CryptoProA'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR341094CryptoProA {
		// Reads gostR3410_94_CryptoPro_A; the property name drops both underscores, giving
		// GostR341094CryptoProA.
		get {
			// Ownership moves to GetObject here, so the caller receives a managed wrapper and
			// never handles the raw JNI reference.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3410_94_CryptoPro_A.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3410_94_CryptoPro_B']"
	[Register ("gostR3410_94_CryptoPro_B")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR341094CryptoProB'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR341094CryptoProB {
		// Reads gostR3410_94_CryptoPro_B.
		get {
			// Copying this line to add a field means changing the field name in the string, the
			// Register attribute and the property name together.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3410_94_CryptoPro_B.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3410_94_CryptoPro_C']"
	[Register ("gostR3410_94_CryptoPro_C")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR341094CryptoProC'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR341094CryptoProC {
		// Reads gostR3410_94_CryptoPro_C.
		get {
			// Like every getter here, it has no try or catch, so a failed JNI lookup propagates
			// straight to the caller.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3410_94_CryptoPro_C.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3410_94_CryptoPro_D']"
	[Register ("gostR3410_94_CryptoPro_D")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR341094CryptoProD'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR341094CryptoProD {
		// Reads gostR3410_94_CryptoPro_D, a letter that the 2001 run does not have.
		get {
			// The descriptor is identical for all these fields, so the field name alone picks
			// which Java value is read.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3410_94_CryptoPro_D.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3410_94_CryptoPro_XchA']"
	[Register ("gostR3410_94_CryptoPro_XchA")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR341094CryptoProXchA'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR341094CryptoProXchA {
		// Reads gostR3410_94_CryptoPro_XchA.
		get {
			// Null handling matches the other getters: a null Java field yields a null C# result.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3410_94_CryptoPro_XchA.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3410_94_CryptoPro_XchB']"
	[Register ("gostR3410_94_CryptoPro_XchB")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR341094CryptoProXchB'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR341094CryptoProXchB {
		// Reads gostR3410_94_CryptoPro_XchB.
		get {
			// The returned wrapper owns its own Java reference, so the value stays usable after
			// this getter returns.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3410_94_CryptoPro_XchB.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3410_94_CryptoPro_XchC']"
	[Register ("gostR3410_94_CryptoPro_XchC")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR341094CryptoProXchC'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR341094CryptoProXchC {
		// Reads gostR3410_94_CryptoPro_XchC; the 94 run has three Xch-named fields, while the 2001
		// run has two.
		get {
			// Ends the 94 run; the fields below use other name prefixes, but the access pattern is
			// the same.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3410_94_CryptoPro_XchC.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3411']"
	[Register ("gostR3411")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR3411'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR3411 {
		// Reads gostR3411, a name without a version suffix, unlike the gostR3410 fields.
		get {
			// The lookup key is the exact string gostR3411, so this getter does not read
			// gostR3411Hmac even though that name shares the prefix.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3411.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3411Hmac']"
	[Register ("gostR3411Hmac")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR3411Hmac'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR3411Hmac {
		// Reads gostR3411Hmac; this Java name has no underscore, so the property name differs only
		// in its first letter.
		get {
			// Same one-call pattern; the result is typed as Lib__ASN1ObjectIdentifier like every
			// other property here.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3411Hmac.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3411_94_CryptoProParamSet']"
	[Register ("gostR3411_94_CryptoProParamSet")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR341194CryptoProParamSet'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR341194CryptoProParamSet {
		// Reads gostR3411_94_CryptoProParamSet, exposed as GostR341194CryptoProParamSet once the
		// underscores are removed.
		get {
			// The Java name keeps its underscores inside this string; using the C# spelling here
			// would make the lookup miss the field.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3411_94_CryptoProParamSet.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3411_94_with_gostR3410_2001']"
	[Register ("gostR3411_94_with_gostR3410_2001")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR341194WithGostR34102001'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR341194WithGostR34102001 {
		// Reads gostR3411_94_with_gostR3410_2001; the lowercase with becomes With once the
		// underscores are dropped.
		get {
			// Every segment of the Java name, including both underscores inside with, must stay
			// intact in this string for the lookup to succeed.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3411_94_with_gostR3410_2001.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gostR3411_94_with_gostR3410_94']"
	[Register ("gostR3411_94_with_gostR3410_94")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostR341194WithGostR341094'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostR341194WithGostR341094 {
		// Reads gostR3411_94_with_gostR3410_94, which differs from the previous field only in its
		// final suffix.
		get {
			// Because these two names are so alike, check the suffix in the string whenever either
			// getter is edited.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gostR3411_94_with_gostR3410_94.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gost_ElSgDH3410_1']"
	[Register ("gost_ElSgDH3410_1")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostElSgDH34101'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostElSgDH34101 {
		// Reads gost_ElSgDH3410_1, exposed as GostElSgDH34101.
		get {
			// Shares the descriptor of the other getters; only the name before the dot sets it
			// apart.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gost_ElSgDH3410_1.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='gost_ElSgDH3410_default']"
	[Register ("gost_ElSgDH3410_default")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GostElSgDH3410Default'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GostElSgDH3410Default {
		// Reads gost_ElSgDH3410_default; the final part becomes Default in the C# name.
		get {
			// A null field or a failed lookup behaves here exactly as in the getters above.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("gost_ElSgDH3410_default.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='GOST_id']"
	[Register ("GOST_id")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.GOSTId'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier GOSTId {
		// Reads GOST_id; the upper-case start is kept and only the first letter of id is raised,
		// giving GOSTId.
		get {
			// Java field names are case-sensitive, so GOST_id in this string must keep its exact
			// capitalization.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("GOST_id.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='id_Gost28147_89_CryptoPro_A_ParamSet']"
	[Register ("id_Gost28147_89_CryptoPro_A_ParamSet")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.IdGost2814789CryptoProAParamSet'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdGost2814789CryptoProAParamSet {
		// Reads id_Gost28147_89_CryptoPro_A_ParamSet; here the lowercase prefix id is capitalized
		// to Id in the property name.
		get {
			// Starts a run of four fields, lettered A to D, that differ only by one letter in the
			// middle of the name.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("id_Gost28147_89_CryptoPro_A_ParamSet.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='id_Gost28147_89_CryptoPro_B_ParamSet']"
	[Register ("id_Gost28147_89_CryptoPro_B_ParamSet")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.IdGost2814789CryptoProBParamSet'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdGost2814789CryptoProBParamSet {
		// Reads id_Gost28147_89_CryptoPro_B_ParamSet.
		get {
			// Only the letter after CryptoPro_ separates this lookup from its three neighbours.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("id_Gost28147_89_CryptoPro_B_ParamSet.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='id_Gost28147_89_CryptoPro_C_ParamSet']"
	[Register ("id_Gost28147_89_CryptoPro_C_ParamSet")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.IdGost2814789CryptoProCParamSet'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdGost2814789CryptoProCParamSet {
		// Reads id_Gost28147_89_CryptoPro_C_ParamSet.
		get {
			// Copy errors in this run would silently return a neighbouring field's value, so the
			// letter in this string must match the property's letter.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("id_Gost28147_89_CryptoPro_C_ParamSet.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.cryptopro']/class[@name='Lib__CryptoProObjectIdentifiers']/field[@name='id_Gost28147_89_CryptoPro_D_ParamSet']"
	[Register ("id_Gost28147_89_CryptoPro_D_ParamSet")]
	[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Cryptopro.ILib__CryptoProObjectIdentifiers.IdGost2814789CryptoProDParamSet'. This class will be removed in a future release.")]
	public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdGost2814789CryptoProDParamSet {
		// Reads id_Gost28147_89_CryptoPro_D_ParamSet, the last property the class exposes.
		get {
			// Like every other getter, it ends by wrapping the local reference and handing
			// ownership to GetObject; no state is left behind in this class.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("id_Gost28147_89_CryptoPro_D_ParamSet.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
}
