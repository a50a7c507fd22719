/*
 * Wraps a Java channel object so managed code can call it, and lets Java call back into managed
 * overrides of the same members. Calls from managed code go out through the static `_members`
 * table, which looks up each Java method by its JNI signature string. Calls from Java come in
 * through the static `n_*` methods. The runtime reaches them through the `Get*Handler` methods
 * named in each `Register` attribute, and each one wraps its method in a delegate the first time
 * it is asked for. Every outgoing call turns its strings into local Java references and deletes
 * them in `finally`. It keeps wrapper arguments alive until the Java call has returned.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels;

// Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__Channel']"
[global::Android.Runtime.Register("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Channel", DoNotGenerateAcw=true)]
public class Lib__Channel : global::Java.Lang.Object {
	/// <summary>
	/// Cached delegate for the Java-to-managed `getSocket` callback. It is null until
	/// `GetGetSocketHandler` first runs, then shared by all instances.
	/// </summary>
	static Delegate? cb_getSocket;
#pragma warning disable 0169
	/// <summary>
	/// Named in the `Register` attribute on the `Socket` getter, so the runtime calls this when it
	/// binds a managed override. It builds the delegate around `n_GetSocket` once and returns the
	/// cached one after that. The null check and the assignment are not done under a lock.
	/// </summary>
	static Delegate GetGetSocketHandler ()
	{
		if (cb_getSocket is null)
			cb_getSocket = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSocket);
		return cb_getSocket;
	}

	/// <summary>
	/// Entry point when Java calls `getSocket` on an object with a managed peer. The peer is looked
	/// up with `DoNotTransfer` because the caller still owns `native__this`. Reading the virtual
	/// `Socket` property runs any managed override. The wrapper is then returned to Java as a new
	/// local reference.
	/// </summary>
	static nint n_GetSocket (nint jnienv, nint native__this)
	{
		return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Lib__Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Socket);
	}
#pragma warning restore 0169

	static Delegate? cb_getTopic;
#pragma warning disable 0169
	static Delegate GetGetTopicHandler ()
	{
		if (cb_getTopic is null)
			cb_getTopic = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTopic);
		return cb_getTopic;
	}

	/// <summary>
	/// Same pattern as `n_GetSocket`, except that the managed `Topic` string is copied into a new
	/// Java string for the return value.
	/// </summary>
	static nint n_GetTopic (nint jnienv, nint native__this)
	{
		return JNIEnv.NewString (global::Java.Lang.Object.GetObject<Lib__Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Topic);
	}
#pragma warning restore 0169

	static Delegate? cb_isMember_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetIsMember_Ljava_lang_String_Handler ()
	{
		if (cb_isMember_Ljava_lang_String_ is null)
			cb_isMember_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_IsMember_Ljava_lang_String_);
		return cb_isMember_Ljava_lang_String_;
	}

	/// <summary>
	/// Both incoming handles are borrowed, so neither the peer lookup nor the string conversion
	/// takes ownership. The managed `bool` goes back to Java as a JNI boolean.
	/// </summary>
	static bool n_IsMember_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_topic)
	{
		var __this = global::Java.Lang.Object.GetObject<Lib__Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var topic = JNIEnv.GetString (native_topic, JniHandleOwnership.DoNotTransfer)!;
		bool __ret = __this.IsMember (topic);
		return __ret;
	}
#pragma warning restore 0169

	static Delegate? cb_join;
#pragma warning disable 0169
	static Delegate GetJoinHandler ()
	{
		if (cb_join is null)
			cb_join = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Join);
		return cb_join;
	}

	/// <summary>
	/// Runs the managed `Join`, which may be an override, and hands its push wrapper back to Java
	/// as a local reference.
	/// </summary>
	static nint n_Join (nint jnienv, nint native__this)
	{
		return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Lib__Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Join ());
	}
#pragma warning restore 0169

	static Delegate? cb_leave;
#pragma warning disable 0169
	static Delegate GetLeaveHandler ()
	{
		if (cb_leave is null)
			cb_leave = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Leave);
		return cb_leave;
	}

	/// <summary>
	/// Mirrors `n_Join` for `Leave`.
	/// </summary>
	static nint n_Leave (nint jnienv, nint native__this)
	{
		return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<Lib__Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Leave ());
	}
#pragma warning restore 0169

	static Delegate? cb_off_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetOff_Ljava_lang_String_Handler ()
	{
		if (cb_off_Ljava_lang_String_ is null)
			cb_off_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Off_Ljava_lang_String_);
		return cb_off_Ljava_lang_String_;
	}

	/// <summary>
	/// Converts the borrowed event-name handle to a managed string, calls `Off`, and returns the
	/// resulting channel as a local reference.
	/// </summary>
	static nint n_Off_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_e)
	{
		var __this = global::Java.Lang.Object.GetObject<Lib__Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var e = JNIEnv.GetString (native_e, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.ToLocalJniHandle (__this.Off (e));
	}
#pragma warning restore 0169

	static Delegate? cb_on_Ljava_lang_String_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IMessageCallback_;
#pragma warning disable 0169
	static Delegate GetOn_Ljava_lang_String_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IMessageCallback_Handler ()
	{
		if (cb_on_Ljava_lang_String_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IMessageCallback_ is null)
			cb_on_Ljava_lang_String_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IMessageCallback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_On_Ljava_lang_String_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IMessageCallback_);
		return cb_on_Ljava_lang_String_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IMessageCallback_;
	}

	/// <summary>
	/// The callback handle is resolved as the `ILib__IMessageCallback` interface, not a concrete
	/// class. An override of `On` therefore receives whatever peer wraps the Java callback object.
	/// </summary>
	static nint n_On_Ljava_lang_String_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IMessageCallback_ (nint jnienv, nint native__this, nint native_e, nint native__callback)
	{
		var __this = global::Java.Lang.Object.GetObject<Lib__Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var e = JNIEnv.GetString (native_e, JniHandleOwnership.DoNotTransfer)!;
		var _callback = global::Java.Lang.Object.GetObject<ILib__IMessageCallback> (native__callback, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.ToLocalJniHandle (__this.On (e, _callback));
	}
#pragma warning restore 0169

	static Delegate? cb_push_Ljava_lang_String_;
#pragma warning disable 0169
	static Delegate GetPush_Ljava_lang_String_Handler ()
	{
		if (cb_push_Ljava_lang_String_ is null)
			cb_push_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Push_Ljava_lang_String_);
		return cb_push_Ljava_lang_String_;
	}

	/// <summary>
	/// Single-argument `push` callback. It uses the same `_JniMarshal_PPL_L` shape as `off`, which
	/// is one object argument and an object result.
	/// </summary>
	static nint n_Push_Ljava_lang_String_ (nint jnienv, nint native__this, nint native_e)
	{
		var __this = global::Java.Lang.Object.GetObject<Lib__Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var e = JNIEnv.GetString (native_e, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.ToLocalJniHandle (__this.Push (e));
	}
#pragma warning restore 0169

	static Delegate? cb_push_Ljava_lang_String_Lorg_json_JSONObject_;
#pragma warning disable 0169
	static Delegate GetPush_Ljava_lang_String_Lorg_json_JSONObject_Handler ()
	{
		if (cb_push_Ljava_lang_String_Lorg_json_JSONObject_ is null)
			cb_push_Ljava_lang_String_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Push_Ljava_lang_String_Lorg_json_JSONObject_);
		return cb_push_Ljava_lang_String_Lorg_json_JSONObject_;
	}

	/// <summary>
	/// Two-argument `push` callback. The `JSONObject` payload is resolved from a borrowed handle,
	/// like the event name.
	/// </summary>
	static nint n_Push_Ljava_lang_String_Lorg_json_JSONObject_ (nint jnienv, nint native__this, nint native_e, nint native_payload)
	{
		var __this = global::Java.Lang.Object.GetObject<Lib__Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var e = JNIEnv.GetString (native_e, JniHandleOwnership.DoNotTransfer)!;
		var payload = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_payload, JniHandleOwnership.DoNotTransfer)!;
		return JNIEnv.ToLocalJniHandle (__this.Push (e, payload));
	}
#pragma warning restore 0169

	static Delegate? cb_scheduleRepeatingTask_Ljava_util_TimerTask_J;
#pragma warning disable 0169
	static Delegate GetScheduleRepeatingTask_Ljava_util_TimerTask_JHandler ()
	{
		if (cb_scheduleRepeatingTask_Ljava_util_TimerTask_J is null)
			cb_scheduleRepeatingTask_Ljava_util_TimerTask_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_V) n_ScheduleRepeatingTask_Ljava_util_TimerTask_J);
		return cb_scheduleRepeatingTask_Ljava_util_TimerTask_J;
	}

	/// <summary>
	/// Void callback. The `long` interval arrives as a plain value and is passed to
	/// `ScheduleRepeatingTask` unchanged, so nothing is returned to Java.
	/// </summary>
	static void n_ScheduleRepeatingTask_Ljava_util_TimerTask_J (nint jnienv, nint native__this, nint native_timerTask, long ms)
	{
		var __this = global::Java.Lang.Object.GetObject<Lib__Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var timerTask = global::Java.Lang.Object.GetObject<global::Java.Util.TimerTask> (native_timerTask, JniHandleOwnership.DoNotTransfer)!;
		__this.ScheduleRepeatingTask (timerTask, ms);
	}
#pragma warning restore 0169

	static Delegate? cb_scheduleTask_Ljava_util_TimerTask_J;
#pragma warning disable 0169
	static Delegate GetScheduleTask_Ljava_util_TimerTask_JHandler ()
	{
		if (cb_scheduleTask_Ljava_util_TimerTask_J is null)
			cb_scheduleTask_Ljava_util_TimerTask_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_V) n_ScheduleTask_Ljava_util_TimerTask_J);
		return cb_scheduleTask_Ljava_util_TimerTask_J;
	}

	/// <summary>
	/// Same shape as `n_ScheduleRepeatingTask_Ljava_util_TimerTask_J`, but it forwards to
	/// `ScheduleTask`.
	/// </summary>
	static void n_ScheduleTask_Ljava_util_TimerTask_J (nint jnienv, nint native__this, nint native_timerTask, long ms)
	{
		var __this = global::Java.Lang.Object.GetObject<Lib__Channel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var timerTask = global::Java.Lang.Object.GetObject<global::Java.Util.TimerTask> (native_timerTask, JniHandleOwnership.DoNotTransfer)!;
		__this.ScheduleTask (timerTask, ms);
	}
#pragma warning restore 0169

	/// <summary>
	/// Links the JNI class name to this managed type. Every outgoing instance call uses it, and its
	/// class reference also backs `class_ref` and `ThresholdClass`.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Channel", typeof (Lib__Channel));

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
		// Returns the same Java class handle as `class_ref`. This lets the base object tell this
		// binding's Java class apart from a subclass's.
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		// The managed type that `_members` was built for. Calls use it to see whether the current
		// instance is a managed subclass.
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps a Java object that already exists instead of creating one. `transfer` says whether
	/// this peer takes over the given reference or only borrows it.
	/// </summary>
	protected Lib__Channel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__Channel']/constructor[@name='Lib__Channel' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject'] and parameter[3][@type='at.teltevia.sdk.token.libraries.org.phoenixframework.channels.Lib__Socket']]"
	[Register (".ctor", "(Ljava/lang/String;Lorg/json/JSONObject;Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket;)V", "")]
	public unsafe Lib__Channel (string? topic, global::Org.Json.JSONObject? payload, global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket? socket) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// `Handle` can already be set here when the object is being created from the Java side.
		// Returning early stops a second Java object from being built for the same peer.
		if (Handle != IntPtr.Zero)
			return;

		// Local reference for the topic. It is deleted in `finally`, even if construction throws.
		IntPtr native_topic = JNIEnv.NewString (topic);
		try {
			const string __id = "(Ljava/lang/String;Lorg/json/JSONObject;Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (native_topic);
			// A null `payload` or `socket` is passed to Java as a null reference rather than
			// rejected.
			__args [1] = new JniArgumentValue ((payload == null) ? IntPtr.Zero : ((global::Java.Lang.Object) payload).Handle);
			__args [2] = new JniArgumentValue ((socket == null) ? IntPtr.Zero : ((global::Java.Lang.Object) socket).Handle);
			// Order matters here. `StartCreateInstance` creates the Java object, and `SetHandle`
			// ties it to this peer and takes over the local reference. For a managed subclass,
			// `FinishCreateInstance` then runs the Java constructor, so the peer can already be
			// found if Java calls back into it during construction.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_topic);
			// Only raw handles went into `__args`. Keeping the wrappers alive stops them from
			// being collected, and their handles released, before the constructor call returns.
			GC.KeepAlive (payload);
			GC.KeepAlive (socket);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__Channel']/method[@name='getSocket' and count(parameter)=0]"
	public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket? Socket {
		// Ties the getter to the Java `getSocket` method and to `GetGetSocketHandler`, which the
		// runtime uses when a subclass overrides this property.
		[Register ("getSocket", "()Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket;", "GetGetSocketHandler")]
		get {
			const string __id = "getSocket.()Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Socket;";
			// `InvokeVirtualObjectMethod` calls the declared Java method without virtual dispatch
			// when `this` is a managed subclass. That way an override that calls `base` does not
			// loop back into itself. `TransferLocalRef` lets `GetObject` release the returned
			// local reference once it has the wrapper.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Socket> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null)!.Handle, JniHandleOwnership.TransferLocalRef)!;
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__Channel']/method[@name='getTopic' and count(parameter)=0]"
	public virtual unsafe string? Topic {
		[Register ("getTopic", "()Ljava/lang/String;", "GetGetTopicHandler")]
		get {
			const string __id = "getTopic.()Ljava/lang/String;";
			// `GetString` copies the Java string into a managed string and frees the returned
			// local reference.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null)!.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__Channel']/method[@name='isMember' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("isMember", "(Ljava/lang/String;)Z", "GetIsMember_Ljava_lang_String_Handler")]
	public virtual unsafe bool IsMember (string? topic)
	{
		// Signature ends in `Z`, so the result is read through the boolean invoke and needs no
		// object conversion.
		const string __id = "isMember.(Ljava/lang/String;)Z";

		// A null `topic` is converted and passed on as given, with no managed-side check.
		IntPtr native_topic = JNIEnv.NewString (topic);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_topic);
			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			return __rm;
		} finally {
			JNIEnv.DeleteLocalRef (native_topic);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__Channel']/method[@name='join' and count(parameter)=0]"
	[Register ("join", "()Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Push;", "GetJoinHandler")]
	public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Push? Join ()
	{
		// No arguments, so `null` is passed in place of an argument buffer.
		const string __id = "join.()Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Push;";
		return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Push> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null)!.Handle, JniHandleOwnership.TransferLocalRef)!;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__Channel']/method[@name='leave' and count(parameter)=0]"
	[Register ("leave", "()Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Push;", "GetLeaveHandler")]
	public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Push? Leave ()
	{
		const string __id = "leave.()Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Push;";
		// Same as `Join` apart from the Java method name. The result is a push wrapper, not a
		// channel.
		return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Push> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null)!.Handle, JniHandleOwnership.TransferLocalRef)!;
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__Channel']/method[@name='off' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("off", "(Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Channel;", "GetOff_Ljava_lang_String_Handler")]
	public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Channel? Off (string? e)
	{
		// Returns a channel wrapper, not `void`, so callers can chain calls on the result.
		const string __id = "off.(Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Channel;";

		IntPtr native_e = JNIEnv.NewString (e);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_e);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// If Java returns a null reference, `GetObject` gives back a managed null.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_e);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__Channel']/method[@name='on' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='at.teltevia.sdk.token.libraries.org.phoenixframework.channels.Lib__IMessageCallback']]"
	[Register ("on", "(Ljava/lang/String;Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__IMessageCallback;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Channel;", "GetOn_Ljava_lang_String_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__IMessageCallback_Handler")]
	public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Channel? On (string? e, global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__IMessageCallback? callback)
	{
		// Both the event name and the callback are passed to Java as arguments.
		const string __id = "on.(Ljava/lang/String;Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__IMessageCallback;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Channel;";

		IntPtr native_e = JNIEnv.NewString (e);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_e);
			// The callback is cast to `Java.Lang.Object` to reach its handle, so it must be a
			// Java-backed object. A null callback is sent as a null reference.
			__args [1] = new JniArgumentValue ((callback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_e);
			// Keeps the callback wrapper reachable until Java has taken its handle.
			GC.KeepAlive (callback);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__Channel']/method[@name='push' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("push", "(Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Push;", "GetPush_Ljava_lang_String_Handler")]
	public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Push? Push (string? e)
	{
		// Overload with only an event name. It is a separate Java method from the payload overload
		// and is not routed through it.
		const string __id = "push.(Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Push;";

		IntPtr native_e = JNIEnv.NewString (e);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_e);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Push> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_e);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__Channel']/method[@name='push' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.json.JSONObject']]"
	[Register ("push", "(Ljava/lang/String;Lorg/json/JSONObject;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Push;", "GetPush_Ljava_lang_String_Lorg_json_JSONObject_Handler")]
	public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Push? Push (string? e, global::Org.Json.JSONObject? payload)
	{
		// Payload overload. It shares the name `push` and differs only in the `JSONObject`
		// parameter in its signature.
		const string __id = "push.(Ljava/lang/String;Lorg/json/JSONObject;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Push;";

		IntPtr native_e = JNIEnv.NewString (e);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_e);
			// A null payload is passed to Java as a null reference.
			__args [1] = new JniArgumentValue ((payload == null) ? IntPtr.Zero : ((global::Java.Lang.Object) payload).Handle);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Push> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_e);
			GC.KeepAlive (payload);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__Channel']/method[@name='scheduleRepeatingTask' and count(parameter)=2 and parameter[1][@type='java.util.TimerTask'] and parameter[2][@type='long']]"
	[Register ("scheduleRepeatingTask", "(Ljava/util/TimerTask;J)V", "GetScheduleRepeatingTask_Ljava_util_TimerTask_JHandler")]
	public virtual unsafe void ScheduleRepeatingTask (global::Java.Util.TimerTask? timerTask, long ms)
	{
		// No string conversion is needed here, so the `finally` only keeps the task wrapper alive
		// and no local reference is deleted.
		const string __id = "scheduleRepeatingTask.(Ljava/util/TimerTask;J)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((timerTask == null) ? IntPtr.Zero : ((global::Java.Lang.Object) timerTask).Handle);
			// `ms` is sent as a Java `long` with no managed range check. Negative or zero values
			// are left to the Java method to handle.
			__args [1] = new JniArgumentValue (ms);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (timerTask);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__Channel']/method[@name='scheduleTask' and count(parameter)=2 and parameter[1][@type='java.util.TimerTask'] and parameter[2][@type='long']]"
	[Register ("scheduleTask", "(Ljava/util/TimerTask;J)V", "GetScheduleTask_Ljava_util_TimerTask_JHandler")]
	public virtual unsafe void ScheduleTask (global::Java.Util.TimerTask? timerTask, long ms)
	{
		// Same argument handling as `ScheduleRepeatingTask`, but it calls the Java `scheduleTask`
		// method.
		const string __id = "scheduleTask.(Ljava/util/TimerTask;J)V";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((timerTask == null) ? IntPtr.Zero : ((global::Java.Lang.Object) timerTask).Handle);
			__args [1] = new JniArgumentValue (ms);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		} finally {
			GC.KeepAlive (timerTask);
		}
	}

}
