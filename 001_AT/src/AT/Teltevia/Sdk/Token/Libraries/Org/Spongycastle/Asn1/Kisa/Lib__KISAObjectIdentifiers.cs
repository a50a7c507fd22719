/*
 * Exposes five static fields of the Java interface Lib__KISAObjectIdentifiers as static properties
 * on ILib__KISAObjectIdentifiers, each returning a Lib__ASN1ObjectIdentifier wrapper. Every getter
 * builds a "field.descriptor" id, reads the field over JNI through the interface's _members table,
 * and wraps the returned local reference. No managed cache is kept between calls. The internal
 * invoker is the type the Register attribute names for presenting Java objects as this interface,
 * and it adds only its own peer table and ThresholdType.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Kisa {
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/kisa/Lib__KISAObjectIdentifiers", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Kisa.ILib__KISAObjectIdentifiersInvoker")]
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.kisa']/interface[@name='Lib__KISAObjectIdentifiers']"
	public partial interface ILib__KISAObjectIdentifiers : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		/// <summary>
		/// Private table shared by the five getters. The true argument marks the peer as an
		/// interface, and the class path must match the Register attribute above the interface.
		/// </summary>
		private static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/kisa/Lib__KISAObjectIdentifiers", typeof (ILib__KISAObjectIdentifiers), true);

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.kisa']/interface[@name='Lib__KISAObjectIdentifiers']/field[@name='id_mod_cms_seed']"
		[Register ("id_mod_cms_seed")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdModCmsSeed {
			get {
				// Java field id_mod_cms_seed with the JNI descriptor of Lib__ASN1ObjectIdentifier.
				// A mismatch in either part makes the lookup fail at runtime.
				const string __id = "id_mod_cms_seed.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef gives GetObject ownership of the local reference, which it
				// releases. A null field yields null.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.kisa']/interface[@name='Lib__KISAObjectIdentifiers']/field[@name='id_npki_app_cmsSeed_wrap']"
		[Register ("id_npki_app_cmsSeed_wrap")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdNpkiAppCmsSeedWrap {
			get {
				// The id keeps the mixed-case Java spelling id_npki_app_cmsSeed_wrap, while the C#
				// name IdNpkiAppCmsSeedWrap only drops underscores and capitalises each part.
				const string __id = "id_npki_app_cmsSeed_wrap.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.kisa']/interface[@name='Lib__KISAObjectIdentifiers']/field[@name='id_seedCBC']"
		[Register ("id_seedCBC")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdSeedCBC {
			get {
				// Java field id_seedCBC, read over JNI on every access like the others.
				const string __id = "id_seedCBC.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.kisa']/interface[@name='Lib__KISAObjectIdentifiers']/field[@name='id_seedMAC']"
		[Register ("id_seedMAC")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier IdSeedMAC {
			get {
				// Java field id_seedMAC, a separate field from id_seedCBC with its own id.
				const string __id = "id_seedMAC.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.kisa']/interface[@name='Lib__KISAObjectIdentifiers']/field[@name='pbeWithSHA1AndSEED_CBC']"
		[Register ("pbeWithSHA1AndSEED_CBC")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier PbeWithSHA1AndSEEDCBC {
			get {
				// The C# name PbeWithSHA1AndSEEDCBC drops the underscore inside SEED_CBC, but the
				// id keeps it because JNI matches the Java name exactly.
				const string __id = "pbeWithSHA1AndSEED_CBC.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	} // Lib__KISAObjectIdentifiers

	/// <summary>
	/// Registered to the same Java name as the interface. DoNotGenerateAcw means no Java wrapper
	/// class is produced for it.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/kisa/Lib__KISAObjectIdentifiers", DoNotGenerateAcw=true)]
	[global::System.Runtime.InteropServices.StructLayout (global::System.Runtime.InteropServices.LayoutKind.Sequential)]
	internal class ILib__KISAObjectIdentifiersInvoker : global::Java.Lang.Object, ILib__KISAObjectIdentifiers {

		/// <summary>
		/// The invoker's own table, without the interface flag and separate from the interface's
		/// private table.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/kisa/Lib__KISAObjectIdentifiers", typeof (ILib__KISAObjectIdentifiersInvoker));

		/// <summary>
		/// Returns ManagedPeerType from the invoker's table, which is this invoker type, so the
		/// base class treats the invoker as the bound type rather than a user subclass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

	}
}
