/*
 * Lets managed code call the five abstract methods of the Java X500 name style class on a Java
 * object that has no more specific managed wrapper. Each method builds a one-slot JNI argument
 * array on the stack and calls the Java method by its name and descriptor through the shared
 * _members table. It then wraps the returned local reference as a managed object, array or string,
 * and the wrapper takes ownership of that reference. String arguments become Java strings that are
 * freed in a finally block. Object arguments pass their handle and are kept alive until the call
 * returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style {
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/style/Lib__AbstractX500NameStyle", DoNotGenerateAcw=true)]
	#pragma warning disable SA1402
	internal class Lib__AbstractX500NameStyleInvoker : Lib__AbstractX500NameStyle {
#pragma warning restore SA1402
	#pragma warning restore SA1201
		/// <summary>
		/// Every call below resolves its Java method through this table, by the class named in this
		/// string, so the string must match the Java class's JNI name exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/style/Lib__AbstractX500NameStyle", typeof (Lib__AbstractX500NameStyleInvoker));

	#pragma warning restore SA1201
		/// <summary>
		/// Wraps an existing Java object; transfer tells whether this wrapper takes over the JNI
		/// reference in handle or leaves it with the caller.
		/// </summary>
		public Lib__AbstractX500NameStyleInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

	#pragma warning disable SA1201, SA1203
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reports the invoker's own managed type from _members rather than the abstract base
			// type.
			get { return _members.ManagedPeerType; }
		}

	#pragma warning restore SA1201, SA1203

		[global::Android.Runtime.Register ("attrNameToOID", "(Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;", "GetAttrNameToOID_Ljava_lang_String_Handler")]
		public override unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier AttrNameToOID (string p0)
		{
			// Creates a JNI local reference to a Java copy of p0, which is released in the finally
			// block below.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				// The argument array lives on this method's stack, so its pointer is valid only
				// for the duration of this call.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The key must match the Java method's name and descriptor character for
				// character. The call is dispatched on the Java object, so the implementation of
				// its actual Java class runs.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("attrNameToOID.(Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;", this, __args);
				// TransferLocalRef hands the returned local reference to the wrapper, which is why
				// it is not deleted here.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the argument string even when the Java call throws, so local references do
				// not pile up across repeated calls.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("fromString", "(Ljava/lang/String;)[Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__RDN;", "GetFromString_Ljava_lang_String_Handler")]
		public override unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__RDN[] FromString (string p0)
		{
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("fromString.(Ljava/lang/String;)[Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__RDN;", this, __args);
				// Converts the returned Java array into a managed Lib__RDN[] and takes ownership
				// of the array's local reference.
				return (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__RDN[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__RDN));
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("oidToAttrNames", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)[Ljava/lang/String;", "GetOidToAttrNames_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Handler")]
		public override unsafe string[] OidToAttrNames (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier p0)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null p0 is passed as IntPtr.Zero, which Java receives as null; how that is
				// handled depends on the Java implementation.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("oidToAttrNames.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)[Ljava/lang/String;", this, __args);
				return (string[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
				// Keeps p0's managed wrapper reachable until the Java call has finished, so its
				// handle cannot be released while Java is still using it.
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("oidToDisplayName", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)Ljava/lang/String;", "GetOidToDisplayName_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Handler")]
		public override unsafe string OidToDisplayName (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier p0)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("oidToDisplayName.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)Ljava/lang/String;", this, __args);
				// Turns the returned Java string reference into a managed string and takes
				// ownership of that reference.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// This overload takes a name to format, so it is separate from object.ToString(), which
		/// takes no arguments.
		/// </summary>
		[global::Android.Runtime.Register ("toString", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;)Ljava/lang/String;", "GetToString_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_Handler")]
		public override unsafe string ToString (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__X500Name p0)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("toString.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;)Ljava/lang/String;", this, __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

	}
}
