/*
 * Lets C# code drive a Java Phoenix channels socket through JNI: create it, connect and
 * disconnect, register open, close, error and message callbacks, push envelopes, and add or remove
 * channels. Every call looks up its Java method by name plus JNI signature in the shared _members
 * table. Arguments go into a stack-allocated JniArgumentValue array, and any Java object that
 * comes back is wrapped in a managed peer. Each virtual member also has a cached delegate and a
 * static n_ method, so that calls made from Java reach a managed override. The nested
 * PhoenixWSListener wraps a Java listener that derives from the OkHttp WebSocketListener peer and
 * is built from an enclosing socket.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels {
	/// <summary>
	/// DoNotGenerateAcw=true means this type only wraps an existing Java class. No new Java class
	/// is emitted for it; the register string names the Java class it peers with.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket", DoNotGenerateAcw=true)]
	public class Lib__Socket : global::Java.Lang.Object {

		/// <summary>
		/// This is a C# const, so 5000 is copied into every caller at build time. If the Java field
		/// RECONNECT_INTERVAL_MS changes, this value stays at 5000 until it is edited here.
		/// </summary>
		[global::Android.Runtime.Register ("RECONNECT_INTERVAL_MS")]
		public const int ReconnectIntervalMs = (int) 5000;

		/// <summary>
		/// Raw JNI class reference taken from _members. It is declared new to hide the base class's
		/// class_ref, so code in this type resolves to the socket's own Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Java.Lang.Object uses this to reach the method and constructor tables for this class.
		/// Returning the static _members means every instance shares one lookup cache.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Both threshold members tell the runtime which Java class this managed type mirrors. When
		/// the runtime type is a managed subclass, the Invoke* helpers call the Java implementation
		/// of this class non-virtually. That stops a base call from an override looping back into
		/// the override itself.
		/// </summary>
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
		/// Used by the runtime to wrap a Java object that already exists, such as a socket returned
		/// from Java. The transfer value decides whether the wrapper takes over and later releases
		/// the incoming reference.
		/// </summary>
		protected Lib__Socket (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creates a new Java socket from an endpoint string and an untyped certificate object.
		/// Either argument may be null: a null certificateSpec is sent as a null JNI reference, and
		/// null endpointUri is handed to JNIEnv.NewString as is.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/Object;)V", "")]
		public unsafe Lib__Socket (string? endpointUri, global::Java.Lang.Object? certificateSpec) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// This is the JNI signature of the Java constructor (String, Object) returning void.
			// It must match the Java side exactly, or the constructor lookup fails at run time.
			const string __id = "(Ljava/lang/String;Ljava/lang/Object;)V";

			// A non-zero Handle means a Java peer is already attached, for example when the
			// runtime creates this object in response to Java code. Building a second Java object
			// here would orphan that peer, so the constructor stops.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Copies the managed string into a JNI local reference. That reference has to be
			// released in the finally block below, even if creation throws.
			IntPtr native_endpointUri = JNIEnv.NewString (endpointUri);
			try {
				// stackalloc keeps the two-slot argument array off the managed heap. The pointer
				// is only valid until this constructor returns, which is enough because the calls
				// below finish before then.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_endpointUri);
				__args [1] = new JniArgumentValue ((certificateSpec == null) ? IntPtr.Zero : ((global::Java.Lang.Object) certificateSpec).Handle);
				// StartCreateInstance allocates the Java object for the runtime type of this. If
				// this is a managed subclass, that type can differ from Lib__Socket. The Java
				// constructor is not run yet.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Binds the new Java object to this wrapper. TransferLocalRef makes the wrapper
				// own the local reference from StartCreateInstance and turn it into its lasting
				// handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the object just bound. It must come after SetHandle
				// so any Java callbacks during construction can find this managed peer.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Frees the temporary JNI string on both the success and the exception paths.
				// Without this, a local reference would leak on each construction.
				JNIEnv.DeleteLocalRef (native_endpointUri);
				// Keeps certificateSpec reachable until the JNI call ends. Otherwise the collector
				// could finalize it and release its handle while Java is still reading it.
				global::System.GC.KeepAlive (certificateSpec);
			}
		}

		/// <summary>
		/// Same flow as the two-argument constructor, but with an int heartbeat interval in
		/// milliseconds between the endpoint and the certificate object. For example, 30000 reaches
		/// Java as the plain int 30000 with no conversion.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;ILjava/lang/Object;)V", "")]
		public unsafe Lib__Socket (string? endpointUri, int heartbeatIntervalInMs, global::Java.Lang.Object? certificateSpec) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/lang/String;ILjava/lang/Object;)V";

			// Returns early when a Java peer already exists, for the same reason as in the other
			// constructor.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			IntPtr native_endpointUri = JNIEnv.NewString (endpointUri);
			try {
				// Three slots in Java parameter order (String, int, Object); the order must match
				// the signature string above.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_endpointUri);
				// The int is passed by value, so it needs no local reference cleanup, unlike the
				// endpoint string.
				__args [1] = new JniArgumentValue (heartbeatIntervalInMs);
				__args [2] = new JniArgumentValue ((certificateSpec == null) ? IntPtr.Zero : ((global::Java.Lang.Object) certificateSpec).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_endpointUri);
				global::System.GC.KeepAlive (certificateSpec);
			}
		}

		/// <summary>
		/// Lazily built delegate for the Java-to-managed isConnected callback. It is cached so
		/// every registration reuses one delegate instead of allocating a new one.
		/// </summary>
		static Delegate? cb_isConnected;
#pragma warning disable 0169
		/// <summary>
		/// Found by name through the third argument of the Register attribute on IsConnected.
		/// Warning 0169 is disabled around it because nothing in C# calls it directly.
		/// </summary>
		static Delegate GetIsConnectedHandler ()
		{
			if (cb_isConnected == null)
				cb_isConnected = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsConnected);
			return cb_isConnected;
		}

		/// <summary>
		/// Entry point when Java calls isConnected on an object whose managed type overrides
		/// IsConnected. It looks up the managed peer for the incoming handle and returns that
		/// peer's result as a JNI boolean.
		/// </summary>
		static bool n_IsConnected (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the this reference belongs to the JNI caller. The
			// wrapper must not release it.
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsConnected;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.phoenixframework.channels']/class[@name='Socket']/method[@name='isConnected' and count(parameter)=0]"
		public virtual unsafe bool IsConnected {
			// Register maps the getter to the Java method isConnected()Z and names
			// GetIsConnectedHandler as the source of the callback delegate.
			[global::Android.Runtime.Register ("isConnected", "()Z", "GetIsConnectedHandler")]
			get {
				const string __id = "isConnected.()Z";
			
				// Passes null as the argument pointer because the Java method takes no parameters.
				// The boolean comes straight back from Java.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed chan callback. It is created on first request
		/// and reused afterwards.
		/// </summary>
		static Delegate? cb_chan_Ljava_lang_String_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetChan_Ljava_lang_String_Lorg_json_JSONObject_Handler ()
		{
			if (cb_chan_Ljava_lang_String_Lorg_json_JSONObject_ == null)
				cb_chan_Ljava_lang_String_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Chan_Ljava_lang_String_Lorg_json_JSONObject_);
			return cb_chan_Ljava_lang_String_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Called from Java when a managed subclass overrides Chan. It converts the JNI topic and
		/// payload into managed values, calls the override, and hands the resulting channel back as
		/// a new local reference.
		/// </summary>
		static IntPtr n_Chan_Ljava_lang_String_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_topic, IntPtr native_payload)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string without taking ownership of the
			// caller's reference. A null reference yields null.
			string? topic = Android.Runtime.JNIEnv.GetString (native_topic, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject? payload = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_payload, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle returns a fresh local reference so the Java caller gets a reference
			// it can own. A null channel becomes a null handle.
			return JNIEnv.ToLocalJniHandle (__this.Chan (topic, payload));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.phoenixframework.channels']/class[@name='Socket']/method[@name='chan' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject']]"
		[global::Android.Runtime.Register ("chan", "(Ljava/lang/String;Lorg/json/JSONObject;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Channel;", "GetChan_Ljava_lang_String_Lorg_json_JSONObject_Handler")]
		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Channel? Chan (string? topic, global::Org.Json.JSONObject? payload)
		{
			// The full signature includes the return type, Lib__Channel. Any change to the Java
			// method's parameters or return type must be mirrored here.
			const string __id = "chan.(Ljava/lang/String;Lorg/json/JSONObject;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Channel;";
			// This temporary JNI copy of topic is deleted in the finally block after the call.
			IntPtr native_topic = JNIEnv.NewString (topic);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_topic);
				// A null payload becomes a null JNI reference rather than throwing, so the Java
				// method decides how to treat a missing payload.
				__args [1] = new JniArgumentValue ((payload == null) ? IntPtr.Zero : ((global::Java.Lang.Object) payload).Handle);
				// InvokeVirtualObjectMethod uses normal virtual dispatch unless this is a managed
				// subclass. In that case it calls the Java Lib__Socket implementation directly.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java reference, taking over its local reference. A null
				// return yields a null Lib__Channel, and an already-known Java object maps to its
				// existing wrapper.
				return global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the topic string only after the call, because Java reads it during the
				// call.
				JNIEnv.DeleteLocalRef (native_topic);
				// Keeps the payload wrapper and its handle alive until Java has returned.
				global::System.GC.KeepAlive (payload);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed connect callback.
		/// </summary>
		static Delegate? cb_connect;
#pragma warning disable 0169
		static Delegate GetConnectHandler ()
		{
			if (cb_connect == null)
				cb_connect = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Connect);
			return cb_connect;
		}

		/// <summary>
		/// Routes a Java connect call to the managed Connect override. Since Connect returns void,
		/// nothing is converted back.
		/// </summary>
		static void n_Connect (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Connect ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.phoenixframework.channels']/class[@name='Socket']/method[@name='connect' and count(parameter)=0]"
		[global::Android.Runtime.Register ("connect", "()V", "GetConnectHandler")]
		public virtual unsafe void Connect ()
		{
			const string __id = "connect.()V";
			// Takes no arguments, so null is passed for the argument pointer. Any exception raised
			// by Java surfaces through this call.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed disconnect callback.
		/// </summary>
		static Delegate? cb_disconnect;
#pragma warning disable 0169
		static Delegate GetDisconnectHandler ()
		{
			if (cb_disconnect == null)
				cb_disconnect = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Disconnect);
			return cb_disconnect;
		}

		/// <summary>
		/// Routes a Java disconnect call to the managed Disconnect override.
		/// </summary>
		static void n_Disconnect (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Disconnect ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.phoenixframework.channels']/class[@name='Socket']/method[@name='disconnect' and count(parameter)=0]"
		[global::Android.Runtime.Register ("disconnect", "()V", "GetDisconnectHandler")]
		public virtual unsafe void Disconnect ()
		{
			const string __id = "disconnect.()V";
			// Like Connect, this is a no-argument void call on the Java object.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Cached delegate that routes Java onClose calls to a managed override.
		/// </summary>
		static Delegate? cb_onClose_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__ISocketCloseCallback_;
#pragma warning disable 0169
		static Delegate GetOnClose_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__ISocketCloseCallback_Handler ()
		{
			if (cb_onClose_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__ISocketCloseCallback_ == null)
				cb_onClose_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__ISocketCloseCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnClose_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__ISocketCloseCallback_);
			return cb_onClose_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__ISocketCloseCallback_;
		}

		/// <summary>
		/// Converts the incoming callback reference into its managed interface wrapper, calls
		/// OnClose, and returns the result as a local reference for Java.
		/// </summary>
		static IntPtr n_OnClose_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__ISocketCloseCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The callback is looked up as ILib__ISocketCloseCallback. A managed implementation
			// passed earlier maps back to that object, and a null reference yields null.
			var __callback = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__ISocketCloseCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.OnClose (__callback));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.phoenixframework.channels']/class[@name='Socket']/method[@name='onClose' and count(parameter)=1 and parameter[1][@type='org.phoenixframework.channels.Socket.ISocketCloseCallback']]"
		[global::Android.Runtime.Register ("onClose", "(Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ISocketCloseCallback;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket;", "GetOnClose_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__ISocketCloseCallback_Handler")]
		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket? OnClose (global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__ISocketCloseCallback? callback)
		{
			// The registration methods OnClose, OnError, OnMessage and OnOpen share one shape.
			// Each takes one callback interface and returns a Lib__Socket, which the Java method
			// supplies.
			const string __id = "onClose.(Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ISocketCloseCallback;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Interface arguments are cast to Java.Lang.Object to read their JNI handle. A
				// managed implementation therefore has to derive from Java.Lang.Object for this
				// cast to succeed.
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// The returned reference is wrapped as a Lib__Socket. If Java returns the same
				// object it was called on, GetObject can resolve it to this existing wrapper.
				return global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the callback wrapper alive through the call. The Java side keeps its own
				// reference if it stores the callback.
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Cached delegate that routes Java onError calls to a managed override.
		/// </summary>
		static Delegate? cb_onError_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IErrorCallback_;
#pragma warning disable 0169
		static Delegate GetOnError_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IErrorCallback_Handler ()
		{
			if (cb_onError_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IErrorCallback_ == null)
				cb_onError_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IErrorCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnError_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IErrorCallback_);
			return cb_onError_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IErrorCallback_;
		}

		/// <summary>
		/// Same marshaling as the onClose callback, using the error callback interface.
		/// </summary>
		static IntPtr n_OnError_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IErrorCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var __callback = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__IErrorCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.OnError (__callback));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.phoenixframework.channels']/class[@name='Socket']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='org.phoenixframework.channels.Socket.IErrorCallback']]"
		[global::Android.Runtime.Register ("onError", "(Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__IErrorCallback;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket;", "GetOnError_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IErrorCallback_Handler")]
		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket? OnError (global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__IErrorCallback? callback)
		{
			// Registers an error callback by passing its JNI handle to the Java onError method.
			const string __id = "onError.(Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__IErrorCallback;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Cached delegate that routes Java onMessage calls to a managed override.
		/// </summary>
		static Delegate? cb_onMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IMessageCallback_;
#pragma warning disable 0169
		static Delegate GetOnMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IMessageCallback_Handler ()
		{
			if (cb_onMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IMessageCallback_ == null)
				cb_onMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IMessageCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IMessageCallback_);
			return cb_onMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IMessageCallback_;
		}

		/// <summary>
		/// Same marshaling as the onClose callback, using the message callback interface.
		/// </summary>
		static IntPtr n_OnMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IMessageCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var __callback = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__IMessageCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.OnMessage (__callback));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.phoenixframework.channels']/class[@name='Socket']/method[@name='onMessage' and count(parameter)=1 and parameter[1][@type='org.phoenixframework.channels.Socket.IMessageCallback']]"
		[global::Android.Runtime.Register ("onMessage", "(Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__IMessageCallback;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket;", "GetOnMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IMessageCallback_Handler")]
		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket? OnMessage (global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__IMessageCallback? callback)
		{
			// Registers a message callback by passing its JNI handle to the Java onMessage method.
			const string __id = "onMessage.(Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__IMessageCallback;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Cached delegate that routes Java onOpen calls to a managed override.
		/// </summary>
		static Delegate? cb_onOpen_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__ISocketOpenCallback_;
#pragma warning disable 0169
		static Delegate GetOnOpen_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__ISocketOpenCallback_Handler ()
		{
			if (cb_onOpen_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__ISocketOpenCallback_ == null)
				cb_onOpen_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__ISocketOpenCallback_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnOpen_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__ISocketOpenCallback_);
			return cb_onOpen_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__ISocketOpenCallback_;
		}

		/// <summary>
		/// Same marshaling as the onClose callback, using the open callback interface.
		/// </summary>
		static IntPtr n_OnOpen_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__ISocketOpenCallback_ (IntPtr jnienv, IntPtr native__this, IntPtr native__callback)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var __callback = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__ISocketOpenCallback> (native__callback, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.OnOpen (__callback));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.phoenixframework.channels']/class[@name='Socket']/method[@name='onOpen' and count(parameter)=1 and parameter[1][@type='org.phoenixframework.channels.Socket.ISocketOpenCallback']]"
		[global::Android.Runtime.Register ("onOpen", "(Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ISocketOpenCallback;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket;", "GetOnOpen_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__ISocketOpenCallback_Handler")]
		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket? OnOpen (global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__ISocketOpenCallback? callback)
		{
			// Registers an open callback by passing its JNI handle to the Java onOpen method.
			const string __id = "onOpen.(Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ISocketOpenCallback;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (callback);
			}
		}

		/// <summary>
		/// Cached delegate that routes Java push calls to a managed override.
		/// </summary>
		static Delegate? cb_push_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_;
#pragma warning disable 0169
		static Delegate GetPush_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_Handler ()
		{
			if (cb_push_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_ == null)
				cb_push_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Push_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_);
			return cb_push_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_;
		}

		/// <summary>
		/// Wraps the incoming envelope without taking ownership, calls Push, and returns the
		/// resulting socket as a new local reference.
		/// </summary>
		static IntPtr n_Push_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_ (IntPtr jnienv, IntPtr native__this, IntPtr native_envelope)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var envelope = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Envelope> (native_envelope, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Push (envelope));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.phoenixframework.channels']/class[@name='Socket']/method[@name='push' and count(parameter)=1 and parameter[1][@type='org.phoenixframework.channels.Envelope']]"
		[global::Android.Runtime.Register ("push", "(Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Envelope;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket;", "GetPush_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_Handler")]
		public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket? Push (global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Envelope? envelope)
		{
			// Sends one Lib__Envelope to the Java push method and wraps the Lib__Socket it
			// returns.
			const string __id = "push.(Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Envelope;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null envelope is sent as a null reference; no managed check is made before the
				// call.
				__args [0] = new JniArgumentValue ((envelope == null) ? IntPtr.Zero : ((global::Java.Lang.Object) envelope).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (envelope);
			}
		}

		/// <summary>
		/// Cached delegate that routes Java reconectOnFailure calls to a managed override.
		/// </summary>
		static Delegate? cb_reconectOnFailure_Z;
#pragma warning disable 0169
		static Delegate GetReconectOnFailure_ZHandler ()
		{
			if (cb_reconectOnFailure_Z == null)
				cb_reconectOnFailure_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_ReconectOnFailure_Z);
			return cb_reconectOnFailure_Z;
		}

		/// <summary>
		/// JNI passes the boolean by value, so it goes straight to the override without conversion.
		/// </summary>
		static void n_ReconectOnFailure_Z (IntPtr jnienv, IntPtr native__this, bool reconnectOnFailure)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ReconectOnFailure (reconnectOnFailure);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.phoenixframework.channels']/class[@name='Socket']/method[@name='reconectOnFailure' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("reconectOnFailure", "(Z)V", "GetReconectOnFailure_ZHandler")]
		public virtual unsafe void ReconectOnFailure (bool reconnectOnFailure)
		{
			// The Java method name and the managed name keep the same spelling. Changing either
			// breaks the lookup by name.
			const string __id = "reconectOnFailure.(Z)V";
			// One slot holds the boolean. No finally block is needed because no references or
			// wrappers are involved.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (reconnectOnFailure);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate that routes Java remove calls to a managed override.
		/// </summary>
		static Delegate? cb_remove_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Channel_;
#pragma warning disable 0169
		static Delegate GetRemove_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Channel_Handler ()
		{
			if (cb_remove_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Channel_ == null)
				cb_remove_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Channel_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Remove_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Channel_);
			return cb_remove_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Channel_;
		}

		/// <summary>
		/// Wraps the incoming channel reference without taking ownership and passes it to Remove.
		/// </summary>
		static void n_Remove_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Channel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_channel)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var channel = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Channel> (native_channel, JniHandleOwnership.DoNotTransfer);
			__this.Remove (channel);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.phoenixframework.channels']/class[@name='Socket']/method[@name='remove' and count(parameter)=1 and parameter[1][@type='org.phoenixframework.channels.Channel']]"
		[global::Android.Runtime.Register ("remove", "(Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Channel;)V", "GetRemove_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Channel_Handler")]
		public virtual unsafe void Remove (global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Channel? channel)
		{
			// Passes a channel, typically one returned by Chan, back to the Java remove method.
			const string __id = "remove.(Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Channel;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null channel is passed through as a null reference; how it is handled depends
				// on the Java method.
				__args [0] = new JniArgumentValue ((channel == null) ? IntPtr.Zero : ((global::Java.Lang.Object) channel).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (channel);
			}
		}

		/// <summary>
		/// Cached delegate that routes Java removeAllChannels calls to a managed override.
		/// </summary>
		static Delegate? cb_removeAllChannels;
#pragma warning disable 0169
		static Delegate GetRemoveAllChannelsHandler ()
		{
			if (cb_removeAllChannels == null)
				cb_removeAllChannels = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RemoveAllChannels);
			return cb_removeAllChannels;
		}

		/// <summary>
		/// Routes a Java removeAllChannels call to the managed override.
		/// </summary>
		static void n_RemoveAllChannels (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemoveAllChannels ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='org.phoenixframework.channels']/class[@name='Socket']/method[@name='removeAllChannels' and count(parameter)=0]"
		[global::Android.Runtime.Register ("removeAllChannels", "()V", "GetRemoveAllChannelsHandler")]
		public virtual unsafe void RemoveAllChannels ()
		{
			const string __id = "removeAllChannels.()V";
			// No-argument void call, so the argument pointer is null.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Binds the managed type to its Java class name. Every Invoke* and constructor call in
		/// this class looks its method up through this table.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket", typeof (Lib__Socket));

		/// <summary>
		/// Peer for a Java class nested inside the socket class, named with the $ separator. It
		/// derives from the managed wrapper of an OkHttp WebSocketListener.
		/// </summary>
		[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket$PhoenixWSListener", DoNotGenerateAcw=true)]
		public class PhoenixWSListener : global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__WebSocketListener {

			/// <summary>
			/// Hides the outer and base class_ref so this type reports the JNI class of the nested
			/// listener.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returns the listener's own _members, so member lookups resolve against the nested
			/// Java class and not against Lib__Socket.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Lets the runtime tell a managed subclass of the listener apart from the listener
			/// itself, as for the outer class.
			/// </summary>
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
			/// Used by the runtime to wrap a Java listener that already exists.
			/// </summary>
			protected PhoenixWSListener (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='org.phoenixframework.channels']/class[@name='Socket.PhoenixWSListener']/constructor[@name='Socket.PhoenixWSListener' and count(parameter)=1 and parameter[1][@type='org.phoenixframework.channels.Socket']]"
			[global::Android.Runtime.Register (".ctor", "(Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket;)V", "")]
			public unsafe PhoenixWSListener (global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket? __self) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The signature takes the enclosing socket as its only parameter, the way a
				// non-static Java inner class constructor receives its outer instance. The outer
				// class name is computed from DeclaringType at run time.
				string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";)V";
				// Stops if a Java peer is already attached. The signature string above has already
				// been built by this point.
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null socket is sent as a null reference, and Java decides what happens
					// then.
					__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : __self.Handle);
					// Same two-step creation as the socket constructors: allocate, bind the
					// handle, then run the Java constructor.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps the outer socket wrapper alive until the Java constructor has taken
					// its reference.
					global::System.GC.KeepAlive (__self);
				}
			}

			/// <summary>
			/// Method table for the nested Java class. It is kept separate from the outer _members
			/// so the two classes' lookups never mix.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =
				new Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket$PhoenixWSListener", typeof (Lib__Socket.PhoenixWSListener));
		}
	}
}
#pragma warning restore 1591
