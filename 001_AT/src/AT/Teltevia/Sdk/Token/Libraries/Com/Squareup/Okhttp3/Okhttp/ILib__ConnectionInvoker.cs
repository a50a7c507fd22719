/*
 * Bridges a Java connection interface with four accessors, Handshake, Protocol, Route and Socket,
 * in both directions. .NET callers reach the wrapped Java object through instance methods that
 * resolve their method IDs once per wrapper against the object's concrete class, call it with no
 * arguments, and wrap the returned Java object. Java callers reach a .NET implementation through
 * the static n_ handlers, which return the peer handle of the managed result. The constructor
 * validates the handle and holds a global class reference that Dispose releases.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp {

	/// <summary>
	/// Wraps a Java object that implements ILib__Connection, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__Connection name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Connection", DoNotGenerateAcw=true)]
	internal partial class ILib__ConnectionInvoker : global::Java.Lang.Object, ILib__Connection {

		/// <summary>
		/// The interface class from this lookup is what Validate checks against, and it is separate
		/// from class_ref, which is the wrapped object's own class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Connection", typeof (ILib__ConnectionInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Set in the constructor from the wrapped object and used for every GetMethodID call
		/// below, so lookups find the concrete class's methods.
		/// </summary>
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

		public static ILib__Connection? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__Connection> (handle, transfer);
		}

		/// <summary>
		/// Used in the base constructor call, so a handle to an object that does not implement the
		/// interface throws InvalidCastException, naming its real class, before any wrapper state
		/// is set.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Connection"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deleting and then zeroing means a second Dispose skips the delete, and the base
			// cleanup runs either way.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__ConnectionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class comes back as a local reference; it is promoted to a global reference that
			// lasts as long as the wrapper, and the local one is freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Each of the four cb_ fields caches the delegate its handler method builds on the first
		/// request.
		/// </summary>
		static Delegate? cb_Handshake;
#pragma warning disable 0169
		static Delegate GetHandshakeHandler ()
		{
			if (cb_Handshake == null)
				cb_Handshake = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Handshake);
			return cb_Handshake;
		}

		/// <summary>
		/// Java calls this on a .NET implementation; DoNotTransfer leaves the receiver reference
		/// with Java, and the ! treats the lookup as non-null.
		/// </summary>
		static IntPtr n_Handshake (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Connection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.Handshake ();
			// A null result is sent as a null reference; otherwise Java gets the handle of the
			// result's existing peer, not a new reference.
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_Handshake;
		public unsafe AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Handshake? Handshake ()
		{
			// Resolved once per wrapper from the no-argument signature that returns
			// Lib__Handshake, then reused.
			if (id_Handshake == IntPtr.Zero)
				id_Handshake = JNIEnv.GetMethodID (class_ref, "handshake", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Handshake;");
			// TransferLocalRef passes the returned local reference to the wrapper lookup, which
			// takes ownership of it.
			var __r = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Handshake> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_Handshake), JniHandleOwnership.TransferLocalRef);
			return __r;
		}

		static Delegate? cb_Protocol;
#pragma warning disable 0169
		static Delegate GetProtocolHandler ()
		{
			if (cb_Protocol == null)
				cb_Protocol = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Protocol);
			return cb_Protocol;
		}

		static IntPtr n_Protocol (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Connection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.Protocol ();
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_Protocol;
		public unsafe AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Protocol? Protocol ()
		{
			// Same pattern as Handshake, but with the signature that returns Lib__Protocol.
			if (id_Protocol == IntPtr.Zero)
				id_Protocol = JNIEnv.GetMethodID (class_ref, "protocol", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Protocol;");
			var __r = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Protocol> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_Protocol), JniHandleOwnership.TransferLocalRef);
			return __r;
		}

		static Delegate? cb_Route;
#pragma warning disable 0169
		static Delegate GetRouteHandler ()
		{
			if (cb_Route == null)
				cb_Route = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Route);
			return cb_Route;
		}

		static IntPtr n_Route (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Connection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.Route ();
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_Route;
		public unsafe AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Route? Route ()
		{
			// Resolved on first use against class_ref with the signature that returns Lib__Route.
			if (id_Route == IntPtr.Zero)
				id_Route = JNIEnv.GetMethodID (class_ref, "route", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Route;");
			var __r = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Route> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_Route), JniHandleOwnership.TransferLocalRef);
			return __r;
		}

		static Delegate? cb_Socket;
#pragma warning disable 0169
		static Delegate GetSocketHandler ()
		{
			if (cb_Socket == null)
				cb_Socket = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Socket);
			return cb_Socket;
		}

		static IntPtr n_Socket (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Connection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.Socket ();
			// Socket is a platform Java type, so its peer handle is returned just as for the Lib__
			// types.
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_Socket;
		public unsafe global::Java.Net.Socket? Socket ()
		{
			// The signature names java.net.Socket, which binds to the platform Java.Net.Socket
			// type.
			if (id_Socket == IntPtr.Zero)
				id_Socket = JNIEnv.GetMethodID (class_ref, "socket", "()Ljava/net/Socket;");
			// The returned local reference is handed over with TransferLocalRef and wrapped as a
			// Java.Net.Socket.
			var __r = global::Java.Lang.Object.GetObject<global::Java.Net.Socket> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_Socket), JniHandleOwnership.TransferLocalRef);
			return __r;
		}

	}
}
