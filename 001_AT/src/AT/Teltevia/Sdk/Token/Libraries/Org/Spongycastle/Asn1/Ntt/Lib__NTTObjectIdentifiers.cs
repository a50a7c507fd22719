/*
 * Exposes six static Java fields, each holding a Lib__ASN1ObjectIdentifier for a Camellia mode at
 * 128, 192 or 256 bits, to .NET code through JNI. The obsolete abstract class and the interface
 * both map the same Java type name and offer the same six properties. Each property getter finds
 * its field by name and JNI type descriptor through a shared JniPeerMembers instance, reads the
 * object reference and wraps it as a managed peer. Nothing is cached here, so every property read
 * calls into the Java VM again, and neither type holds instance state.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Ntt
{
	/// <summary>
	/// <para>A set of ASN.1 object identifiers.</para>
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/ntt/Lib__NTTObjectIdentifiers", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Ntt.ILib__NTTObjectIdentifiers' type. This class will be removed in a future release.")]
	public abstract class Lib__NTTObjectIdentifiers : global::Java.Lang.Object {
		/// <summary>
		/// The internal constructor keeps code outside this assembly from deriving from the class,
		/// which serves only as a holder for static properties.
		/// </summary>
		internal Lib__NTTObjectIdentifiers ()
		{
		}

		/// <summary>
		/// Binds the Java type name to this managed type; every static field lookup below goes
		/// through this instance, so the type string must match the registered Java name exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/ntt/Lib__NTTObjectIdentifiers", typeof (Lib__NTTObjectIdentifiers));
		/// <summary>
		/// Register ties the property to the Java field name, and Obsolete points callers to the
		/// interface property of the same name, which reads the same Java field.
		/// </summary>
		[Register ("id_camellia128_cbc")]
		[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Ntt.ILib__NTTObjectIdentifiers.IdCamellia128Cbc'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier IdCamellia128Cbc {
			get {
				// The string passed to GetObjectValue is the field name, a dot, then the JNI
				// descriptor of the field's type; if either part disagrees with the Java class,
				// the lookup fails. TransferLocalRef hands the returned local reference to the
				// wrapper, which takes charge of releasing it. A null Java field gives a zero
				// handle and so a null result.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("id_camellia128_cbc.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("id_camellia128_wrap")]
		[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Ntt.ILib__NTTObjectIdentifiers.IdCamellia128Wrap'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier IdCamellia128Wrap {
			get {
				// Same lookup as above for the 128-bit wrap field; only the field name in the
				// string differs.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("id_camellia128_wrap.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("id_camellia192_cbc")]
		[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Ntt.ILib__NTTObjectIdentifiers.IdCamellia192Cbc'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier IdCamellia192Cbc {
			get {
				// Same lookup for the 192-bit CBC field.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("id_camellia192_cbc.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("id_camellia192_wrap")]
		[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Ntt.ILib__NTTObjectIdentifiers.IdCamellia192Wrap'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier IdCamellia192Wrap {
			get {
				// Same lookup for the 192-bit wrap field.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("id_camellia192_wrap.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("id_camellia256_cbc")]
		[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Ntt.ILib__NTTObjectIdentifiers.IdCamellia256Cbc'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier IdCamellia256Cbc {
			get {
				// Same lookup for the 256-bit CBC field.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("id_camellia256_cbc.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("id_camellia256_wrap")]
		[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Ntt.ILib__NTTObjectIdentifiers.IdCamellia256Wrap'. This class will be removed in a future release.")]
		public static Lib__ASN1ObjectIdentifier IdCamellia256Wrap {
			get {
				// Same lookup for the 256-bit wrap field, the last of the six.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("id_camellia256_wrap.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}

	/// <summary>
	/// <para>A set of ASN.1 object identifiers.</para>
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/ntt/Lib__NTTObjectIdentifiers", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Ntt.ILib__NTTObjectIdentifiersInvoker")]
	public interface ILib__NTTObjectIdentifiers : global::Android.Runtime.IJavaObject {
		/// <summary>
		/// The trailing true marks the Java type as an interface for member lookup; this instance
		/// is private and serves only the interface's static properties.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/ntt/Lib__NTTObjectIdentifiers", typeof (ILib__NTTObjectIdentifiers), true);
		[Register ("id_camellia128_cbc")]
		public static Lib__ASN1ObjectIdentifier IdCamellia128Cbc {
			get {
				// Reads the same Java field as the class property IdCamellia128Cbc, so both give a
				// wrapper for the same field value, fetched anew on each read.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("id_camellia128_cbc.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("id_camellia128_wrap")]
		public static Lib__ASN1ObjectIdentifier IdCamellia128Wrap {
			get {
				// Mirrors the class property IdCamellia128Wrap, with the same descriptor string.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("id_camellia128_wrap.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("id_camellia192_cbc")]
		public static Lib__ASN1ObjectIdentifier IdCamellia192Cbc {
			get {
				// Mirrors the class property IdCamellia192Cbc.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("id_camellia192_cbc.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("id_camellia192_wrap")]
		public static Lib__ASN1ObjectIdentifier IdCamellia192Wrap {
			get {
				// Mirrors the class property IdCamellia192Wrap.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("id_camellia192_wrap.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("id_camellia256_cbc")]
		public static Lib__ASN1ObjectIdentifier IdCamellia256Cbc {
			get {
				// Mirrors the class property IdCamellia256Cbc.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("id_camellia256_cbc.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("id_camellia256_wrap")]
		public static Lib__ASN1ObjectIdentifier IdCamellia256Wrap {
			get {
				// Mirrors the class property IdCamellia256Wrap; any rename of the Java field must
				// be made in this string and in the class's matching string.
				return global::Java.Lang.Object.GetObject<Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue ("id_camellia256_wrap.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
