/*
 * Wraps a Java writer class so managed code can construct it over a `java.io.Writer` and call its
 * two `writeObject` overloads. Calls from managed code go through `_members` to the Java method
 * with the matching signature. Calls arriving from Java follow the handler named in each
 * `Register` attribute: that handler supplies a cached delegate to a static `n_` method. The `n_`
 * method maps the raw handles to managed objects and calls the virtual `WriteObject`, so a managed
 * override runs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.Jcajce {
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/openssl/jcajce/Lib__JcaPEMWriter", DoNotGenerateAcw=true)]
	public class Lib__JcaPEMWriter : global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.IO.Pem.Lib__PemWriter {
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Wraps an existing Java object by handle without creating a new one.
		/// </summary>
		protected Lib__JcaPEMWriter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Ljava/io/Writer;)V", "")]
		public unsafe Lib__JcaPEMWriter (global::Java.IO.Writer? @out)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already attached to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (@out == null ? IntPtr.Zero : ((global::Java.Lang.Object) @out).Handle);
				// Creates the Java object through its `Writer` constructor; a null `@out` reaches
				// Java as null.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/io/Writer;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/io/Writer;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (@out);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Holds the delegate for the one-argument overload, built on first request and reused
		/// afterward.
		/// </summary>
		static Delegate? cb_writeObject_Ljava_lang_Object_;
#pragma warning restore 0169

		/// <summary>
		/// Named by the `Register` attribute on `WriteObject(Object)`; the null check makes the
		/// first call create the delegate and later calls return the same instance.
		/// </summary>
		static Delegate GetWriteObject_Ljava_lang_Object_Handler ()
		{
			if (cb_writeObject_Ljava_lang_Object_ == null)
				cb_writeObject_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_WriteObject_Ljava_lang_Object_);
			return cb_writeObject_Ljava_lang_Object_;
		}

		/// <summary>
		/// Receives a `writeObject(Object)` call from Java: it finds the managed peer for
		/// `native__this`, converts `native_obj`, and calls the virtual method so an override
		/// handles it. `DoNotTransfer` leaves the references owned by the caller.
		/// </summary>
		static void n_WriteObject_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_obj)
		{
			// The `!` assumes a managed peer exists for the Java object making the call.
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.Jcajce.Lib__JcaPEMWriter __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.Jcajce.Lib__JcaPEMWriter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A zero `native_obj` gives a null `obj`, which is passed on unchanged.
			global::Java.Lang.Object? obj = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_obj, JniHandleOwnership.DoNotTransfer);
			__this.WriteObject (obj);
		}

		[Register ("writeObject", "(Ljava/lang/Object;)V", "GetWriteObject_Ljava_lang_Object_Handler")]
		public virtual unsafe void WriteObject (global::Java.Lang.Object? obj)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (obj == null ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				// The key string is name plus JNI signature, which selects this overload; the call
				// dispatches virtually on the Java side.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("writeObject.(Ljava/lang/Object;)V", this, __args);
			} finally {
				// Keeps `obj` alive until Java returns, since Java received only its handle.
				global::System.GC.KeepAlive (obj);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Cached delegate for the overload that also takes an encryptor.
		/// </summary>
		static Delegate? cb_writeObject_Ljava_lang_Object_Lat_teltevia_sdk_token_libraries_org_spongycastle_openssl_Lib__PEMEncryptor_;
#pragma warning restore 0169

		/// <summary>
		/// Same lazy creation as the one-argument handler, but the delegate type takes two object
		/// handles.
		/// </summary>
		static Delegate GetWriteObject_Ljava_lang_Object_Lat_teltevia_sdk_token_libraries_org_spongycastle_openssl_Lib__PEMEncryptor_Handler ()
		{
			if (cb_writeObject_Ljava_lang_Object_Lat_teltevia_sdk_token_libraries_org_spongycastle_openssl_Lib__PEMEncryptor_ == null)
				cb_writeObject_Ljava_lang_Object_Lat_teltevia_sdk_token_libraries_org_spongycastle_openssl_Lib__PEMEncryptor_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_WriteObject_Ljava_lang_Object_Lat_teltevia_sdk_token_libraries_org_spongycastle_openssl_Lib__PEMEncryptor_);
			return cb_writeObject_Ljava_lang_Object_Lat_teltevia_sdk_token_libraries_org_spongycastle_openssl_Lib__PEMEncryptor_;
		}

		/// <summary>
		/// Java-side entry for the two-argument overload; each handle is mapped separately before
		/// the virtual call.
		/// </summary>
		static void n_WriteObject_Ljava_lang_Object_Lat_teltevia_sdk_token_libraries_org_spongycastle_openssl_Lib__PEMEncryptor_ (IntPtr jnienv, IntPtr native__this, IntPtr native_obj, IntPtr native_encryptor)
		{
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.Jcajce.Lib__JcaPEMWriter __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.Jcajce.Lib__JcaPEMWriter> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? obj = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_obj, JniHandleOwnership.DoNotTransfer);
			// The encryptor handle is mapped to the managed interface type, so any peer that
			// implements it is accepted, and a zero handle gives null.
			global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.ILib__PEMEncryptor? encryptor = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.ILib__PEMEncryptor> (native_encryptor, JniHandleOwnership.DoNotTransfer);
			__this.WriteObject (obj, encryptor);
		}

		[Register ("writeObject", "(Ljava/lang/Object;Lat/teltevia/sdk/token/libraries/org/spongycastle/openssl/Lib__PEMEncryptor;)V", "GetWriteObject_Ljava_lang_Object_Lat_teltevia_sdk_token_libraries_org_spongycastle_openssl_Lib__PEMEncryptor_Handler")]
		public virtual unsafe void WriteObject (global::Java.Lang.Object? obj, global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.ILib__PEMEncryptor? encryptor)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (obj == null ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				// A null encryptor is sent to Java as null, not left out.
				__args [1] = new JniArgumentValue (encryptor == null ? IntPtr.Zero : ((global::Java.Lang.Object) encryptor).Handle);
				// The full signature in the key keeps this call apart from the one-argument
				// `writeObject`.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("writeObject.(Ljava/lang/Object;Lat/teltevia/sdk/token/libraries/org/spongycastle/openssl/Lib__PEMEncryptor;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (obj);
				// Both arguments must stay reachable until the JNI call completes.
				global::System.GC.KeepAlive (encryptor);
			}
		}

		/// <summary>
		/// Built during type initialization, before any member above reads it, and shared by every
		/// instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/openssl/jcajce/Lib__JcaPEMWriter", typeof (Lib__JcaPEMWriter));
	}
}
