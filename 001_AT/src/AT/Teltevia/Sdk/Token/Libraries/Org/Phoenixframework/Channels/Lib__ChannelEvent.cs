/*
 * Exposes a Java enum of channel events to managed code. Each constant property reads the matching
 * static field through JNI on every access, and `GetObject` returns the wrapper for it. `PhxEvent`
 * reads an instance's string form. `GetEvent` and `ValueOf` go from a string back to a constant,
 * and `Values` lists them all. Every call goes through the static `_members` table, and string
 * arguments are released in `finally`.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels;

// Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__ChannelEvent']"
[global::Android.Runtime.Register("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ChannelEvent", DoNotGenerateAcw=true)]
public sealed class Lib__ChannelEvent : global::Java.Lang.Enum {

	/// <summary>
	/// Links the JNI class name to this type for the static field reads and the static and instance
	/// method calls below.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ChannelEvent", typeof (Lib__ChannelEvent));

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
	/// Internal and wrap-only, because enum constants exist only on the Java side and are reached
	/// through the static properties and lookup methods.
	/// </summary>
	internal Lib__ChannelEvent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	/// <summary>
	/// Each read does a JNI static-field lookup by name and field-type signature, then hands the
	/// returned local reference to `GetObject`. Caching the result is left to the caller.
	/// </summary>
	[Android.Runtime.Register ("CLOSE")]
	public static Lib__ChannelEvent Close => global::Java.Lang.Object.GetObject<Lib__ChannelEvent> (_members.StaticFields.GetObjectValue ("CLOSE.Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ChannelEvent;").Handle, JniHandleOwnership.TransferLocalRef)!;

	[Android.Runtime.Register ("ERROR")]
	public static Lib__ChannelEvent Error => global::Java.Lang.Object.GetObject<Lib__ChannelEvent> (_members.StaticFields.GetObjectValue ("ERROR.Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ChannelEvent;").Handle, JniHandleOwnership.TransferLocalRef)!;

	[Android.Runtime.Register ("JOIN")]
	public static Lib__ChannelEvent Join => global::Java.Lang.Object.GetObject<Lib__ChannelEvent> (_members.StaticFields.GetObjectValue ("JOIN.Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ChannelEvent;").Handle, JniHandleOwnership.TransferLocalRef)!;

	[Android.Runtime.Register ("LEAVE")]
	public static Lib__ChannelEvent Leave => global::Java.Lang.Object.GetObject<Lib__ChannelEvent> (_members.StaticFields.GetObjectValue ("LEAVE.Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ChannelEvent;").Handle, JniHandleOwnership.TransferLocalRef)!;

	/// <summary>
	/// Last of the five constants. Its field signature has the same form as the other four.
	/// </summary>
	[Android.Runtime.Register ("REPLY")]
	public static Lib__ChannelEvent Reply => global::Java.Lang.Object.GetObject<Lib__ChannelEvent> (_members.StaticFields.GetObjectValue ("REPLY.Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ChannelEvent;").Handle, JniHandleOwnership.TransferLocalRef)!;

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__ChannelEvent']/method[@name='getPhxEvent' and count(parameter)=0]"
	public unsafe string? PhxEvent {
		// The empty connector string means there is no handler for managed overrides, which fits a
		// `sealed` type.
		[Register ("getPhxEvent", "()Ljava/lang/String;", "")]
		get {
			const string __id = "getPhxEvent.()Ljava/lang/String;";
			// Dispatched as an abstract call, so Java picks the method for the constant's actual
			// runtime class. The returned string's local reference is freed once it has been
			// converted.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null)!.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__ChannelEvent']/method[@name='getEvent' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("getEvent", "(Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ChannelEvent;", "")]
	public static unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__ChannelEvent? GetEvent (string? phxEvent)
	{
		// Static lookup from an event string to a constant. Which string maps to which constant is
		// decided by the Java method. A null reference returned by Java comes back as a managed
		// null.
		const string __id = "getEvent.(Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ChannelEvent;";

		IntPtr native_phxEvent = JNIEnv.NewString (phxEvent);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_phxEvent);
			// Static call, so there is no instance argument, only the one-element argument buffer.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__ChannelEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_phxEvent);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__ChannelEvent']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
	[Register ("valueOf", "(Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ChannelEvent;", "")]
	public static unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__ChannelEvent? ValueOf (string? name)
	{
		// Calls the enum's `valueOf`, which matches by constant name. This is unlike `GetEvent`,
		// which works from the event string.
		const string __id = "valueOf.(Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ChannelEvent;";

		IntPtr native_name = JNIEnv.NewString (name);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_name);
			// An unknown name makes the Java `valueOf` throw, and the exception reaches the
			// managed caller.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__ChannelEvent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			JNIEnv.DeleteLocalRef (native_name);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.phoenixframework.channels']/class[@name='Lib__ChannelEvent']/method[@name='values' and count(parameter)=0]"
	[Register ("values", "()[Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ChannelEvent;", "")]
	public static unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__ChannelEvent?[]? Values ()
	{
		// Each call gets a fresh Java array. `GetArray` copies it into a new managed array of
		// wrappers, in the order Java lists the constants.
		const string __id = "values.()[Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ChannelEvent;";
		return (global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__ChannelEvent[]?) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod (__id, null)!.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__ChannelEvent));
	}

}
