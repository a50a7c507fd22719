/*
 * Wraps a concrete Java name-style class and forwards five of its base-class overrides to Java.
 * Each method turns its arguments into JNI values, calls the Java method by name and signature
 * through the static member table, and converts the returned reference into a managed object,
 * array or string. Methods that take a string create a temporary Java string and delete it in a
 * finally block. Methods that take a wrapped object instead keep that wrapper alive until the call
 * returns. Calls are virtual, so a Java subclass's implementation is the one that runs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style {

	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/style/Lib__BCStyle", DoNotGenerateAcw=true)]
	public partial class Lib__BCStyle : global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style.Lib__AbstractX500NameStyle {

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The Java class name used here must match the Register attribute on the class, or member
		/// lookups will resolve against a different class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/style/Lib__BCStyle", typeof (Lib__BCStyle));

		protected Lib__BCStyle (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Maps an attribute name to its object-identifier wrapper by calling the Java method of
		/// the same name.
		/// </summary>
		[global::Android.Runtime.Register ("attrNameToOID", "(Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;", "")]
		public override unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier AttrNameToOID (string? p0)
		{
			// Creates a JNI local reference for the managed string; it must be freed in the
			// finally block, or repeated calls would pile up local references.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// A single argument slot on the stack holds the string handle for the duration of
				// the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// TransferLocalRef hands the returned local reference to the wrapper, so the
				// result needs no separate cleanup.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (_members.InstanceMethods.InvokeVirtualObjectMethod ("attrNameToOID.(Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Splits a name string into relative distinguished name wrappers, returning them as a
		/// managed array.
		/// </summary>
		[global::Android.Runtime.Register ("fromString", "(Ljava/lang/String;)[Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__RDN;", "")]
		public override unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__RDN[] FromString (string? p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// GetArray copies the Java array into a managed Lib__RDN array and takes over the
				// returned local reference.
				return (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__RDN[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod ("fromString.(Ljava/lang/String;)[Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__RDN;", this, __args).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__RDN));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Looks up every attribute name registered for an identifier and returns them as a managed
		/// string array.
		/// </summary>
		[global::Android.Runtime.Register ("oidToAttrNames", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)[Ljava/lang/String;", "")]
		public override unsafe string?[] OidToAttrNames (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null identifier is passed to Java as a null reference (IntPtr.Zero) rather
				// than causing a managed exception here.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return (string?[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod ("oidToAttrNames.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)[Ljava/lang/String;", this, __args).Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
				// Keeps the argument wrapper reachable until the Java call has finished, so its
				// handle is not collected while Java is still reading it.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Returns the display name Java gives for an identifier, converted from a Java string by
		/// GetString.
		/// </summary>
		[global::Android.Runtime.Register ("oidToDisplayName", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)Ljava/lang/String;", "")]
		public override unsafe string? OidToDisplayName (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("oidToDisplayName.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)Ljava/lang/String;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Takes a name argument, so it overrides the base style's formatting method rather than
		/// the parameterless Object.ToString.
		/// </summary>
		[global::Android.Runtime.Register ("toString", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;)Ljava/lang/String;", "")]
		public override unsafe string? ToString (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__X500Name? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("toString.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;)Ljava/lang/String;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}
	}
}
