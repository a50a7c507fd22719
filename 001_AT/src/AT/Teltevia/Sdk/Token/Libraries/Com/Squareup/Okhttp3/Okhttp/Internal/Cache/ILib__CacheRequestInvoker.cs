/*
 * Bridges a Java cache-request interface that has two calls, Abort and Body. Each is available
 * from .NET through the wrapper and from Java through a static n_ handler that forwards to the
 * managed implementation. Both outgoing calls need the class reference set up in the constructor
 * after Validate accepts the handle. Each caches its method ID on the instance after its first
 * lookup.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Cache {

	/// <summary>
	/// Wraps a Java object that implements ILib__CacheRequest, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__CacheRequest name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/cache/Lib__CacheRequest", DoNotGenerateAcw=true)]
	internal partial class ILib__CacheRequestInvoker : global::Java.Lang.Object, ILib__CacheRequest {

		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/cache/Lib__CacheRequest", typeof (ILib__CacheRequestInvoker));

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

		public static ILib__CacheRequest? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__CacheRequest> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Fails fast with InvalidCastException when the handle's object is not a cache
			// request, so the rest of the class can assume the interface's methods exist.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.internal.cache.Lib__CacheRequest"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The release happens only while a class reference is held, and class_ref is reset to
			// zero so that a repeated Dispose leaves it alone.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__CacheRequestInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one and freed immediately, leaving
			// only the global reference for Dispose to release.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Created on first demand and kept in this static field, so every later handler request
		/// returns the same delegate.
		/// </summary>
		static Delegate? cb_Abort;
#pragma warning disable 0169
		static Delegate GetAbortHandler ()
		{
			if (cb_Abort == null)
				cb_Abort = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Abort);
			return cb_Abort;
		}

		/// <summary>
		/// Java's abort on a managed-backed object lands here; the handle is borrowed and the call
		/// simply forwards to the managed Abort.
		/// </summary>
		static void n_Abort (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Cache.ILib__CacheRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Abort ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Filled on the first Abort call from this object's class_ref, then reused.
		/// </summary>
		IntPtr id_Abort;
		public unsafe void Abort ()
		{
			if (id_Abort == IntPtr.Zero)
				id_Abort = JNIEnv.GetMethodID (class_ref, "abort", "()V");
			// Takes no arguments, so no JValue array is built.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_Abort);
		}

		static Delegate? cb_Body;
#pragma warning disable 0169
		static Delegate GetBodyHandler ()
		{
			if (cb_Body == null)
				cb_Body = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Body);
			return cb_Body;
		}

		/// <summary>
		/// Returns the managed sink's own handle to Java, or a null reference when Body returns
		/// null.
		/// </summary>
		static IntPtr n_Body (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Cache.ILib__CacheRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.Body ();
			// No new local reference is created, so nothing here has to be released.
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_Body;
		public unsafe AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Sink? Body ()
		{
			if (id_Body == IntPtr.Zero)
				id_Body = JNIEnv.GetMethodID (class_ref, "body", "()Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Sink;");
			// The returned local reference is transferred to the wrapper; the result is nullable,
			// so callers must handle a missing sink.
			var __r = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Sink> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_Body), JniHandleOwnership.TransferLocalRef);
			return __r;
		}

	}
}
