/*
 * Exposes the static fields of the Java type Lib__BSIObjectIdentifiers to managed code as static
 * properties that return Lib__ASN1ObjectIdentifier wrappers. The same nine properties appear
 * twice: on the abstract class Lib__BSIObjectIdentifiers, whose members are marked Obsolete and
 * point to the interface, and on the interface ILib__BSIObjectIdentifiers. Each getter builds a
 * key from the Java field name and its JNI type signature. It reads the field through its
 * declaring type's _members and wraps the returned local reference in a managed object that takes
 * ownership of it. ILib__BSIObjectIdentifiersInvoker lets a Java handle be wrapped as the
 * interface after its type is checked.
 */
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Bsi {

	/// <summary>
	///  <para>German Federal Office for Information Security (<i>Bundesamt für Sicherheit in der Informationstechnik</i> (BSI))</para>
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/bsi/Lib__BSIObjectIdentifiers", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Bsi.ILib__BSIObjectIdentifiers' type. This class will be removed in a future release.", false)]
	public abstract class Lib__BSIObjectIdentifiers : global::Java.Lang.Object {

		/// <summary>
		/// The constructor is internal and takes no arguments, so code outside this assembly cannot
		/// derive from or create the class. Its properties are all static, so no instance is needed
		/// to read them.
		/// </summary>
		internal Lib__BSIObjectIdentifiers ()
		{
		}

		[global::Android.Runtime.Register ("bsi_de")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Bsi.ILib__BSIObjectIdentifiers.BsiDe'. This class will be removed in a future release.", false)]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? BsiDe {
			get {
				// The key is the Java field name, a dot, then the field's JNI type signature. For
				// example, field bsi_de with type Lib__ASN1ObjectIdentifier yields "bsi_de."
				// followed by "Lat/…/Lib__ASN1ObjectIdentifier;". If either part does not match
				// the Java field, the lookup fails.
				const string __id = "bsi_de.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					// Nothing is cached: each read fetches the field through JNI again and creates
					// a new wrapper. TransferLocalRef gives that wrapper ownership of the local
					// reference from GetObjectValue. The trailing ! only silences the null
					// warning; the declared return type stays nullable.
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Register keeps the Java field name ecdsa_plain_RIPEMD160, while the property uses a
		/// managed-style name.
		/// </summary>
		[global::Android.Runtime.Register ("ecdsa_plain_RIPEMD160")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Bsi.ILib__BSIObjectIdentifiers.EcdsaPlainRIPEMD160'. This class will be removed in a future release.", false)]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? EcdsaPlainRIPEMD160 {
			get {
				// The key follows the same pattern, here with the field name
				// ecdsa_plain_RIPEMD160.
				const string __id = "ecdsa_plain_RIPEMD160.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("ecdsa_plain_SHA1")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Bsi.ILib__BSIObjectIdentifiers.EcdsaPlainSHA1'. This class will be removed in a future release.", false)]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? EcdsaPlainSHA1 {
			get {
				// The key pairs ecdsa_plain_SHA1 with the same object type signature as the other
				// fields. Only the name part varies across these properties.
				const string __id = "ecdsa_plain_SHA1.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("ecdsa_plain_SHA224")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Bsi.ILib__BSIObjectIdentifiers.EcdsaPlainSHA224'. This class will be removed in a future release.", false)]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? EcdsaPlainSHA224 {
			get {
				// The field name part is ecdsa_plain_SHA224, copied exactly, including case, from
				// the Register name above.
				const string __id = "ecdsa_plain_SHA224.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("ecdsa_plain_SHA256")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Bsi.ILib__BSIObjectIdentifiers.EcdsaPlainSHA256'. This class will be removed in a future release.", false)]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? EcdsaPlainSHA256 {
			get {
				// For this field the key is "ecdsa_plain_SHA256." followed by the L…; signature.
				// The leading L and the trailing semicolon mark an object type in JNI notation.
				const string __id = "ecdsa_plain_SHA256.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("ecdsa_plain_SHA384")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Bsi.ILib__BSIObjectIdentifiers.EcdsaPlainSHA384'. This class will be removed in a future release.", false)]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? EcdsaPlainSHA384 {
			get {
				// Same lookup as the other ecdsa_plain properties, using field name
				// ecdsa_plain_SHA384.
				const string __id = "ecdsa_plain_SHA384.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("ecdsa_plain_SHA512")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Bsi.ILib__BSIObjectIdentifiers.EcdsaPlainSHA512'. This class will be removed in a future release.", false)]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? EcdsaPlainSHA512 {
			get {
				// Same lookup, using field name ecdsa_plain_SHA512. As with every getter here, a
				// fresh wrapper is returned on each read.
				const string __id = "ecdsa_plain_SHA512.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("ecdsa_plain_signatures")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Bsi.ILib__BSIObjectIdentifiers.EcdsaPlainSignatures'. This class will be removed in a future release.", false)]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? EcdsaPlainSignatures {
			get {
				// The field name here is ecdsa_plain_signatures, which breaks the algorithm-suffix
				// naming of its neighbours; the key still joins name and signature with a dot.
				const string __id = "ecdsa_plain_signatures.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("id_ecc")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Bsi.ILib__BSIObjectIdentifiers.IdEcc'. This class will be removed in a future release.", false)]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdEcc {
			get {
				// The key for id_ecc has the same two-part structure as every other property in
				// this class.
				const string __id = "id_ecc.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Static peer-member table for the class's Java type; all nine getters above read their
		/// fields through its StaticFields.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/bsi/Lib__BSIObjectIdentifiers", typeof (Lib__BSIObjectIdentifiers));
	}

	/// <summary>
	/// The third Register argument names the invoker type, so a Java handle that must be exposed as
	/// this interface is wrapped in ILib__BSIObjectIdentifiersInvoker.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/bsi/Lib__BSIObjectIdentifiers", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Bsi.ILib__BSIObjectIdentifiersInvoker")]
	public interface ILib__BSIObjectIdentifiers : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The interface has its own peer-member table, marked by the true argument as belonging to
		/// an interface, so its properties read fields without going through the class
		/// Lib__BSIObjectIdentifiers.
		/// </summary>
		private static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/bsi/Lib__BSIObjectIdentifiers", typeof (ILib__BSIObjectIdentifiers), true);

		[global::Android.Runtime.Register ("bsi_de")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? BsiDe {
			get {
				// This uses the same key as the class's BsiDe, so both surfaces read the same Java
				// field.
				const string __id = "bsi_de.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					// Reads through the interface's _members and transfers ownership of the local
					// reference to the new wrapper, the same way the class getters do.
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("ecdsa_plain_RIPEMD160")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? EcdsaPlainRIPEMD160 {
			get {
				// Key for ecdsa_plain_RIPEMD160, identical to the class version.
				const string __id = "ecdsa_plain_RIPEMD160.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("ecdsa_plain_SHA1")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? EcdsaPlainSHA1 {
			get {
				// Key for ecdsa_plain_SHA1; the name and signature must match the Java field
				// exactly.
				const string __id = "ecdsa_plain_SHA1.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("ecdsa_plain_SHA224")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? EcdsaPlainSHA224 {
			get {
				// Key for ecdsa_plain_SHA224.
				const string __id = "ecdsa_plain_SHA224.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("ecdsa_plain_SHA256")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? EcdsaPlainSHA256 {
			get {
				// Key for ecdsa_plain_SHA256, with the L…; object signature appended after the
				// dot.
				const string __id = "ecdsa_plain_SHA256.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("ecdsa_plain_SHA384")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? EcdsaPlainSHA384 {
			get {
				// Key for ecdsa_plain_SHA384.
				const string __id = "ecdsa_plain_SHA384.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("ecdsa_plain_SHA512")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? EcdsaPlainSHA512 {
			get {
				// Key for ecdsa_plain_SHA512.
				const string __id = "ecdsa_plain_SHA512.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("ecdsa_plain_signatures")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? EcdsaPlainSignatures {
			get {
				// Key for ecdsa_plain_signatures.
				const string __id = "ecdsa_plain_signatures.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("id_ecc")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? IdEcc {
			get {
				// Key for id_ecc; like every getter here, it builds a new wrapper on each read.
				const string __id = "id_ecc.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;";
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
			}
		}

	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.spongycastle.asn1.bsi']/class[@name='BSIObjectIdentifiers']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/bsi/Lib__BSIObjectIdentifiers", DoNotGenerateAcw=true)]
	internal class ILib__BSIObjectIdentifiersInvoker : global::Java.Lang.Object, global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Bsi.ILib__BSIObjectIdentifiers {

		/// <summary>
		/// Global reference to the runtime class of the wrapped object. It is set in the
		/// constructor, returned as ThresholdClass, and freed in Dispose. This type declares no
		/// instance methods of its own that use it.
		/// </summary>
		nint class_ref;

		/// <summary>
		/// Class of the Java type itself, used by Validate for the instance-of test.
		/// </summary>
		static nint java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static new global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Bsi.ILib__BSIObjectIdentifiers? GetObject (nint handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Bsi.ILib__BSIObjectIdentifiers> (handle, transfer);
		}

		/// <summary>
		/// Evaluated within the base-constructor argument, so a handle of the wrong Java type
		/// throws InvalidCastException before the peer is created.
		/// </summary>
		static nint Validate (nint handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				        global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.org.spongycastle.asn1.bsi.Lib__BSIObjectIdentifiers"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deleting only while the field is non-zero and then zeroing it keeps a repeated
			// Dispose from freeing the global reference twice.
			if (this.class_ref != global::System.IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = global::System.IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__BSIObjectIdentifiersInvoker (nint handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class is fetched as a local reference, copied into a global one that outlives
			// this call, and the local reference is then deleted.
			var c = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (c);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (c);
		}

		/// <summary>
		/// Peer-member table for the invoker, registered under the same Java name as the class and
		/// the interface, so JniPeerMembers and java_class_ref resolve to that Java type.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/bsi/Lib__BSIObjectIdentifiers", typeof (ILib__BSIObjectIdentifiersInvoker));
	}

}
