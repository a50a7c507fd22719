/*
 * Exposes a Java abstract class for X.500 name styles to C# through JNI, in both directions.
 * Managed calls to AreEqual, CalculateHashCode, EncodeStringValue, RdnAreEqual, StringToValue and
 * the static CopyHashTable copy their arguments into a stack array of JNI handles. They then
 * invoke the Java method through the shared _members table and wrap any returned handle as a
 * managed object. For the other direction, each overridable method has a lazily cached handler
 * delegate and a static n_ callback. Java calls land in the callback, which turns the handles into
 * managed objects, runs the C# override and converts the result back to a JNI value. Subclasses
 * must implement the five abstract members at the end, because Java reaches them only through
 * those callbacks.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Util;
using System.Runtime.CompilerServices;
using System.Collections;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style
{
	// Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.x500.style']/class[@name='Lib__AbstractX500NameStyle']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/style/Lib__AbstractX500NameStyle", DoNotGenerateAcw=true)]
	public abstract class Lib__AbstractX500NameStyle : global::Java.Lang.Object, global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.ILib__X500NameStyle {
		/// <summary>
		/// Single static lookup table for the Java class. Every wrapper in this type resolves its
		/// Java method IDs through it by the name-and-signature strings they pass, so a string that
		/// does not match the Java signature exactly fails only when that method is first called.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/style/Lib__AbstractX500NameStyle", typeof (Lib__AbstractX500NameStyle));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the same peer table as JniPeerMembers below
		/// so both always name the same class.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the base Java.Lang.Object this type's member table, so inherited calls resolve
		/// against this Java class and not a parent's.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle that the base class treats as the root for this binding's member
		/// lookups; it matches class_ref.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass, read from the same member table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; transfer decides whether this
		/// wrapper takes over the handle and must release it, or only borrows it.
		/// </summary>
		protected Lib__AbstractX500NameStyle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java peer when C# code instantiates a subclass; the type is abstract, so
		/// it always runs from a subclass constructor.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Lib__AbstractX500NameStyle () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the Java no-argument constructor: no parameters, void return.
			const string __id = "()V";

			// A handle is already set when the Java side created the object first and this managed
			// peer is being attached to it; creating a second Java object would orphan the first.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passes the actual runtime type and not this abstract type, so the Java object that
			// gets built is the peer class of the concrete managed subclass, whose methods route
			// back into C# overrides.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// Takes ownership of the new local reference, so the wrapper keeps the object alive
			// and the local handle is released.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java constructor only after the handle is bound, so any virtual callback
			// that Java makes during construction finds this managed instance.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Cached delegate for the Java-to-C# path of areEqual; it stays null until the runtime
		/// first asks for the handler.
		/// </summary>
		static Delegate? cb_areEqual_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on AreEqual, so the runtime calls it when a managed
		/// subclass overrides that method. The delegate is built once and reused, and the cached
		/// field keeps it from being garbage collected while native code holds it.
		/// </summary>
		static Delegate GetAreEqual_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_Handler ()
		{
			// The cast picks the marshalling shape: two pointers for env and this, two object
			// handles, and a boolean result. The wrapper routes exceptions thrown in managed code
			// back toward Java instead of letting them cross the native boundary.
			if (cb_areEqual_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_ == null)
				cb_areEqual_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_AreEqual_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_);
			return cb_areEqual_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_;
		}

		/// <summary>
		/// Entry point for Java calls to areEqual on an object whose class was subclassed in C#.
		/// </summary>
		static bool n_AreEqual_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name1, IntPtr native_name2)
		{
			// DoNotTransfer borrows the handle: Java still owns these references, so the wrapper
			// must not delete them. The null-forgiving mark relies on Java only calling an
			// instance method on a live peer.
			var __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style.Lib__AbstractX500NameStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A null Java handle yields a null managed name, so overrides must accept null
			// arguments.
			var name1 = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__X500Name> (native_name1, JniHandleOwnership.DoNotTransfer);
			var name2 = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__X500Name> (native_name2, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch reaches the most-derived C# override. If that override calls
			// base.AreEqual, the call goes through the wrapper below to the Java implementation.
			bool __ret = __this.AreEqual (name1, name2);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Compares two X.500 names using the Java class's rules; either argument may be null and
		/// is passed to Java as a null reference.
		/// </summary>
		[global::Android.Runtime.Register ("areEqual", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;)Z", "GetAreEqual_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_Handler")]
		public virtual unsafe bool AreEqual (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__X500Name? name1, global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__X500Name? name2)
		{
			// The finally block runs even when the Java call throws, so the arguments stay
			// reachable for the whole call.
			try {
				// Stack storage for the two JNI arguments; nothing is allocated on the heap, and
				// it is freed when the method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Passes the raw handle of the managed wrapper; Java sees the same object the
				// wrapper already refers to, and nothing is copied.
				__args [0] = new JniArgumentValue ((name1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) name1).Handle);
				__args [1] = new JniArgumentValue ((name2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) name2).Handle);
				// When this instance is a managed subclass, the table makes a non-virtual call to
				// the Java method, which keeps a base call from bouncing back into the C# override
				// and looping.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("areEqual.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;)Z", this, __args);
			} finally {
				// Keeps each wrapper alive until the Java call returns; otherwise the collector
				// could finalize it and release the handle while Java is still using it.
				global::System.GC.KeepAlive (name1);
				global::System.GC.KeepAlive (name2);
			}
		}

		/// <summary>
		/// Cached Java-to-C# delegate for calculateHashCode; it is built on first use by the method
		/// below.
		/// </summary>
		static Delegate? cb_calculateHashCode_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on CalculateHashCode. It uses the single-handle,
		/// int-result marshalling shape.
		/// </summary>
		static Delegate GetCalculateHashCode_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_Handler ()
		{
			if (cb_calculateHashCode_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_ == null)
				cb_calculateHashCode_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_CalculateHashCode_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_);
			return cb_calculateHashCode_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_;
		}

		/// <summary>
		/// Java calls this when a C# subclass overrides CalculateHashCode; it borrows the name
		/// handle, which Java keeps owning.
		/// </summary>
		static int n_CalculateHashCode_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_ (IntPtr jnienv, IntPtr native__this, IntPtr native_name)
		{
			var __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style.Lib__AbstractX500NameStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var name = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__X500Name> (native_name, JniHandleOwnership.DoNotTransfer);
			// The int result goes back to Java unchanged.
			int __ret = __this.CalculateHashCode (name);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the Java implementation's hash for a name. Overrides that change AreEqual should
		/// change this as well, so that names counted equal get the same hash.
		/// </summary>
		[global::Android.Runtime.Register ("calculateHashCode", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;)I", "GetCalculateHashCode_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_Handler")]
		public virtual unsafe int CalculateHashCode (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__X500Name? name)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((name == null) ? IntPtr.Zero : ((global::Java.Lang.Object) name).Handle);
				// A null name reaches Java as a null reference; how that is handled is left to the
				// Java method.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("calculateHashCode.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;)I", this, __args);
			} finally {
				// Keeps the argument's wrapper alive until the Java call has returned.
				global::System.GC.KeepAlive (name);
			}
		}

		/// <summary>
		/// Static helper with no handler string and no callback, so C# code cannot override it;
		/// calls always go straight to the Java method.
		/// </summary>
		[global::Android.Runtime.Register ("copyHashTable", "(Ljava/util/Hashtable;)Ljava/util/Hashtable;", "")]
		public static unsafe global::Java.Util.Hashtable? CopyHashTable (global::Java.Util.Hashtable? paramsMap)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((paramsMap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) paramsMap).Handle);
				// Static call: no instance is passed, only the single argument array.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("copyHashTable.(Ljava/util/Hashtable;)Ljava/util/Hashtable;", __args);
				// TransferLocalRef makes the returned wrapper own the new local reference; a null
				// result from Java becomes null here.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Hashtable> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (paramsMap);
			}
		}

		/// <summary>
		/// Cached Java-to-C# delegate for encodeStringValue; it is created once on the first
		/// request.
		/// </summary>
		static Delegate? cb_encodeStringValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetEncodeStringValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_Handler ()
		{
			if (cb_encodeStringValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_ == null)
				cb_encodeStringValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_EncodeStringValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_);
			return cb_encodeStringValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this when a C# subclass overrides the protected EncodeStringValue; the string
		/// arrives as a borrowed Java string handle.
		/// </summary>
		static IntPtr n_EncodeStringValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_oid, IntPtr native_value)
		{
			var __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style.Lib__AbstractX500NameStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var oid = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (native_oid, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string; the Java reference stays owned by the
			// caller.
			var value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.ILib__ASN1Encodable __ret = __this.EncodeStringValue (oid, value);
			// Returns a fresh local reference to the result's Java object, which Java then owns; a
			// null result is passed back as a null handle.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected hook that turns a string value into an ASN.1 object for the given attribute
		/// OID; subclasses can override it to change that conversion.
		/// </summary>
		[global::Android.Runtime.Register ("encodeStringValue", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1Encodable;", "GetEncodeStringValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_Handler")]
		protected virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.ILib__ASN1Encodable EncodeStringValue (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? oid, string? value)
		{
			// Creates a new Java string that this method owns, so it must be released in finally
			// whatever the outcome.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((oid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) oid).Handle);
				__args [1] = new JniArgumentValue (native_value);
				// Non-virtual for managed subclasses, as in AreEqual, so base calls from an
				// override reach the Java code.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("encodeStringValue.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1Encodable;", this, __args);
				// Wraps the returned Java object and takes ownership of its local reference.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.ILib__ASN1Encodable> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Deletes the temporary Java string even if the call threw; in a long-running
				// native frame, leaking local references can exhaust the JNI local reference
				// table.
				JNIEnv.DeleteLocalRef (native_value);
				global::System.GC.KeepAlive (oid);
			}
		}

		/// <summary>
		/// Cached Java-to-C# delegate for rdnAreEqual; it stays null until first requested.
		/// </summary>
		static Delegate? cb_rdnAreEqual_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__RDN_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__RDN_;
#pragma warning disable 0169
		static Delegate GetRdnAreEqual_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__RDN_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__RDN_Handler ()
		{
			if (cb_rdnAreEqual_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__RDN_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__RDN_ == null)
				cb_rdnAreEqual_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__RDN_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__RDN_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_RdnAreEqual_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__RDN_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__RDN_);
			return cb_rdnAreEqual_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__RDN_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__RDN_;
		}

		/// <summary>
		/// Java calls this for subclasses that override RdnAreEqual; it borrows both RDN handles.
		/// </summary>
		static bool n_RdnAreEqual_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__RDN_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__RDN_ (IntPtr jnienv, IntPtr native__this, IntPtr native_rdn1, IntPtr native_rdn2)
		{
			var __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style.Lib__AbstractX500NameStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var rdn1 = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__RDN> (native_rdn1, JniHandleOwnership.DoNotTransfer);
			var rdn2 = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__RDN> (native_rdn2, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.RdnAreEqual (rdn1, rdn2);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Protected comparison of two single RDN entries; overriding it changes the per-component
		/// equality used by the Java side.
		/// </summary>
		[global::Android.Runtime.Register ("rdnAreEqual", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__RDN;Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__RDN;)Z", "GetRdnAreEqual_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__RDN_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__RDN_Handler")]
		protected virtual unsafe bool RdnAreEqual (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__RDN? rdn1, global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__RDN? rdn2)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((rdn1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rdn1).Handle);
				__args [1] = new JniArgumentValue ((rdn2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rdn2).Handle);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("rdnAreEqual.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__RDN;Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__RDN;)Z", this, __args);
			} finally {
				global::System.GC.KeepAlive (rdn1);
				global::System.GC.KeepAlive (rdn2);
			}
		}

		/// <summary>
		/// Cached Java-to-C# delegate for stringToValue; it is created once on the first request.
		/// </summary>
		static Delegate? cb_stringToValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetStringToValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_Handler ()
		{
			if (cb_stringToValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_ == null)
				cb_stringToValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_StringToValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_);
			return cb_stringToValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this when a C# subclass overrides StringToValue; it borrows the OID handle
		/// and the string handle.
		/// </summary>
		static IntPtr n_StringToValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_oid, IntPtr native_value)
		{
			var __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style.Lib__AbstractX500NameStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var oid = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (native_oid, JniHandleOwnership.DoNotTransfer);
			var value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.ILib__ASN1Encodable __ret = __this.StringToValue (oid, value);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Converts an attribute's string form into an ASN.1 object for that OID through the Java
		/// implementation.
		/// </summary>
		[global::Android.Runtime.Register ("stringToValue", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1Encodable;", "GetStringToValue_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Ljava_lang_String_Handler")]
		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.ILib__ASN1Encodable StringToValue (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? oid, string? value)
		{
			// Owned temporary Java string; the finally block below deletes it.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((oid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) oid).Handle);
				__args [1] = new JniArgumentValue (native_value);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("stringToValue.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1Encodable;", this, __args);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.ILib__ASN1Encodable> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// Frees the temporary string, then keeps the OID wrapper alive for the length of
				// the call.
				JNIEnv.DeleteLocalRef (native_value);
				global::System.GC.KeepAlive (oid);
			}
		}

		/// <summary>
		/// Cached Java-to-C# delegate for the abstract attrNameToOID; it is needed because only C#
		/// subclasses supply the implementation.
		/// </summary>
		static Delegate? cb_attrNameToOID_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetAttrNameToOID_Ljava_lang_String_Handler ()
		{
			if (cb_attrNameToOID_Ljava_lang_String_ == null)
				cb_attrNameToOID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AttrNameToOID_Ljava_lang_String_);
			return cb_attrNameToOID_Ljava_lang_String_;
		}

		/// <summary>
		/// Java side of AttrNameToOID: it copies the name into a managed string and returns a new
		/// local reference to the OID.
		/// </summary>
		static IntPtr n_AttrNameToOID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style.Lib__AbstractX500NameStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier __ret = __this.AttrNameToOID (p0);
			// A null OID from the override reaches Java as a null reference.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached Java-to-C# delegate for the abstract fromString.
		/// </summary>
		static Delegate? cb_fromString_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetFromString_Ljava_lang_String_Handler ()
		{
			if (cb_fromString_Ljava_lang_String_ == null)
				cb_fromString_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_FromString_Ljava_lang_String_);
			return cb_fromString_Ljava_lang_String_;
		}

		/// <summary>
		/// Java side of FromString: it parses through the C# override and returns the RDNs as a
		/// Java array.
		/// </summary>
		static IntPtr n_FromString_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style.Lib__AbstractX500NameStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__RDN[] __ret = __this.FromString (p0);
			// Builds a new Java array from the managed array of RDN wrappers and returns it to the
			// Java caller.
			return JNIEnv.NewArray (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached Java-to-C# delegate for the abstract oidToAttrNames.
		/// </summary>
		static Delegate? cb_oidToAttrNames_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_;
#pragma warning disable 0169
		static Delegate GetOidToAttrNames_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Handler ()
		{
			if (cb_oidToAttrNames_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ == null)
				cb_oidToAttrNames_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_OidToAttrNames_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_);
			return cb_oidToAttrNames_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_;
		}

		/// <summary>
		/// Java side of OidToAttrNames: it borrows the OID handle and returns the names as a Java
		/// string array.
		/// </summary>
		static IntPtr n_OidToAttrNames_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style.Lib__AbstractX500NameStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			string?[] __ret = __this.OidToAttrNames (p0);
			// Each managed string becomes a Java string inside a new array.
			return JNIEnv.NewArray (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached Java-to-C# delegate for the abstract oidToDisplayName.
		/// </summary>
		static Delegate? cb_oidToDisplayName_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_;
#pragma warning disable 0169
		static Delegate GetOidToDisplayName_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Handler ()
		{
			if (cb_oidToDisplayName_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ == null)
				cb_oidToDisplayName_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_OidToDisplayName_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_);
			return cb_oidToDisplayName_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_;
		}

		/// <summary>
		/// Java side of OidToDisplayName: it converts the override's result into a new Java string.
		/// </summary>
		static IntPtr n_OidToDisplayName_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style.Lib__AbstractX500NameStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier> (native_p0, JniHandleOwnership.DoNotTransfer);
			string? __ret = __this.OidToDisplayName (p0);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached Java-to-C# delegate for the abstract toString that takes a name.
		/// </summary>
		static Delegate? cb_toString_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_;
#pragma warning disable 0169
		static Delegate GetToString_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_Handler ()
		{
			if (cb_toString_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_ == null)
				cb_toString_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ToString_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_);
			return cb_toString_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_;
		}

		/// <summary>
		/// Java side of ToString(name), the one-argument overload; it is unrelated to the
		/// parameterless object ToString.
		/// </summary>
		static IntPtr n_ToString_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style.Lib__AbstractX500NameStyle> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Lib__X500Name> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the abstract overload that takes a name argument, not the inherited
			// object.ToString.
			string? __ret = __this.ToString (p0);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Must map an attribute name string to its OID; Java reaches the override only through the
		/// callback above.
		/// </summary>
		[global::Android.Runtime.Register ("attrNameToOID", "(Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;", "GetAttrNameToOID_Ljava_lang_String_Handler")]
		public abstract Lib__ASN1ObjectIdentifier AttrNameToOID (string? p0);

		/// <summary>
		/// Must parse a distinguished-name string into an ordered array of RDNs.
		/// </summary>
		[global::Android.Runtime.Register ("fromString", "(Ljava/lang/String;)[Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__RDN;", "GetFromString_Ljava_lang_String_Handler")]
		public abstract Lib__RDN[] FromString (string? p0);

		/// <summary>
		/// Must list the attribute names known for an OID; the array may contain null entries.
		/// </summary>
		[global::Android.Runtime.Register ("oidToAttrNames", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)[Ljava/lang/String;", "GetOidToAttrNames_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Handler")]
		public abstract string?[] OidToAttrNames (Lib__ASN1ObjectIdentifier? p0);

		/// <summary>
		/// Must return the single name used to show an OID, or null.
		/// </summary>
		[global::Android.Runtime.Register ("oidToDisplayName", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)Ljava/lang/String;", "GetOidToDisplayName_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Handler")]
		public abstract string? OidToDisplayName (Lib__ASN1ObjectIdentifier? p0);

		/// <summary>
		/// Must render a whole X.500 name as a string; this overload sits beside the inherited
		/// parameterless ToString.
		/// </summary>
		[global::Android.Runtime.Register ("toString", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500Name;)Ljava/lang/String;", "GetToString_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x500_Lib__X500Name_Handler")]
		public abstract string? ToString (Lib__X500Name? p0);
	}
}
