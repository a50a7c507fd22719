/*
 * Exposes a Java converter class to .NET through JNI, so that a managed object stands in for a
 * Java object and its one method, getConvertedValue, can be called in either direction. A call
 * from C# turns the oid and string into JNI arguments, calls the Java method virtually and wraps
 * the returned handle as a managed ASN.1 object. A call from Java enters through a static
 * callback, which looks up the managed object and its arguments and runs the managed override.
 * Every member works through one shared JniPeerMembers table tied to the Java class name, which
 * supplies the class handle, the method lookups and the managed type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509 ;

[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__X509DefaultEntryConverter", DoNotGenerateAcw=true)]
public class Lib__X509DefaultEntryConverter : global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__X509NameEntryConverter {

	/// <summary>
	/// Class and method lookups resolve against this Java class name, so it has to match the name
	/// in the Register attribute above.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__X509DefaultEntryConverter", typeof (Lib__X509DefaultEntryConverter));

	internal static IntPtr class_ref {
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
	/// Wraps an existing Java object, and transfer says whether this wrapper takes ownership of
	/// that reference.
	/// </summary>
	protected Lib__X509DefaultEntryConverter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[Register (".ctor", "()V", "")]
	public unsafe Lib__X509DefaultEntryConverter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A nonzero handle means a Java object already backs this instance, so no second Java
		// object is created.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		// Passing the runtime type lets a managed subclass be paired with its own Java class. The
		// new local reference goes to SetHandle, and only then does FinishCreateInstance run the
		// Java no-argument constructor.
		var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
		SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	/// <summary>
	/// Created lazily on the first request and then reused.
	/// </summary>
	static Delegate? cb_getConvertedValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_;
#pragma warning disable 0169
	/// <summary>
	/// The Register attribute on GetConvertedValue names this method, so it supplies the delegate
	/// that routes Java calls of getConvertedValue into managed code.
	/// </summary>
	static Delegate GetGetConvertedValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_Handler ()
	{
		if (cb_getConvertedValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_ is null)
			cb_getConvertedValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetConvertedValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_);
		return cb_getConvertedValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_;
	}

	/// <summary>
	/// The incoming handles are borrowed (DoNotTransfer), and the managed result is returned to
	/// Java as a new local reference.
	/// </summary>
	static IntPtr n_GetConvertedValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_oid, IntPtr native_value)
	{
		global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__X509DefaultEntryConverter __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__X509DefaultEntryConverter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? oid = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (native_oid, JniHandleOwnership.DoNotTransfer);
		string? value = global::Android.Runtime.JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
		global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1Primitive __ret = __this.GetConvertedValue (oid!, value!);
		return JNIEnv.ToLocalJniHandle (__ret);
	}
#pragma warning restore 0169

	[Register ("getConvertedValue", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1Primitive;", "GetGetConvertedValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_Handler")]
	public override unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1Primitive GetConvertedValue (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? oid, string? value)
	{
		// The Java string is a local reference that the finally block deletes, so repeated calls
		// do not pile up local references.
		IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null oid is passed to Java as a zero handle, which is Java null.
			__args [0] = new JniArgumentValue ((oid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) oid).Handle);
			__args [1] = new JniArgumentValue (native_value);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getConvertedValue.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1Primitive;", this, __args);
			// TransferLocalRef gives the returned local reference to the wrapper.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1Primitive> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		} finally {
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			// Keeps oid reachable until the Java call has returned, so its handle stays valid
			// throughout the call.
			GC.KeepAlive (oid);
		}
	}
}
