/*
 * Bridges the Java DNS-lookup interface in both directions. Lookup sends a host string to the
 * wrapped Java object and returns its list of InetAddress values, and the static n_Lookup handler
 * lets Java call a managed ILib__Dns the same way. Outgoing calls depend on the class reference
 * taken in the constructor after Validate, which Dispose releases. The method ID is cached on the
 * instance after its first use.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp {

	/// <summary>
	/// Wraps a Java object that implements ILib__Dns, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__Dns name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Dns", DoNotGenerateAcw=true)]
	internal partial class ILib__DnsInvoker : global::Java.Lang.Object, ILib__Dns {

		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Dns", typeof (ILib__DnsInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		IntPtr class_ref;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static ILib__Dns? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__Dns> (handle, transfer);
		}

		/// <summary>
		/// Rejects handles whose Java object does not implement the DNS interface, before the base
		/// constructor takes ownership of them.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Dns"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__DnsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class reference is made global because the local reference from GetObjectClass
			// would be invalid once the current JNI frame ends.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Built on the first handler request and then reused, which also keeps the delegate alive
		/// for the Java side.
		/// </summary>
		static Delegate? cb_Lookup_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetLookup_Ljava_lang_String_Handler ()
		{
			if (cb_Lookup_Ljava_lang_String_ == null)
				cb_Lookup_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Lookup_Ljava_lang_String_);
			return cb_Lookup_Ljava_lang_String_;
		}

		/// <summary>
		/// Called from Java with borrowed handles. The host name is read into a .NET string without
		/// taking the reference, and the returned address list is handed back as a fresh local
		/// reference for Java to own.
		/// </summary>
		static IntPtr n_Lookup_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Dns> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.Lookup (p0!);
			return global::Android.Runtime.JavaList<global::Java.Net.InetAddress>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Resolved against this instance's class_ref, so it cannot be shared across instances
		/// whose runtime classes differ.
		/// </summary>
		IntPtr id_Lookup_Ljava_lang_String_;
		public unsafe global::System.Collections.Generic.IList<global::Java.Net.InetAddress> Lookup (string? p0)
		{
			if (id_Lookup_Ljava_lang_String_ == IntPtr.Zero)
				id_Lookup_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "lookup", "(Ljava/lang/String;)Ljava/util/List;");
			JValue* __args = stackalloc JValue [1];
			// The host string is copied into a new Java string owned by this method.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			__args [0] = new JValue (native_p0);
			var __r = global::Android.Runtime.JavaList<global::Java.Net.InetAddress>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_Lookup_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Freed only after the call returns and the result has been wrapped, because Java
			// reads the argument during the call.
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

	}
}
