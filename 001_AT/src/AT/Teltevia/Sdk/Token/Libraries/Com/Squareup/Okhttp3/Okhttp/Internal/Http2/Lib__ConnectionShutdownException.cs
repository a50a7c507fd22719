/*
 * Exposes a Java exception class to .NET as a sealed subclass of Java.IO.IOException, so a thrown
 * Java instance can be caught as a managed exception and new instances can be made from C#. Every
 * JNI lookup goes through the static _members table, which ties this managed type to the Java
 * class name. The properties hand that table and its class handle to the runtime, and the public
 * constructor uses it to run the Java no-argument constructor.
 */
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http2;

[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__ConnectionShutdownException", DoNotGenerateAcw=true)]
public sealed class Lib__ConnectionShutdownException : global::Java.IO.IOException {

	/// <summary>
	/// Returns the JNI class handle held by _members; 'new' hides the base class member of the same
	/// name, so lookups through this type resolve this Java class rather than IOException.
	/// </summary>
	internal static new nint class_ref {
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
	protected override nint ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps an existing Java object; transfer decides whether this wrapper takes over the given
	/// reference or leaves it with the caller.
	/// </summary>
	internal Lib__ConnectionShutdownException (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe Lib__ConnectionShutdownException ()
		: base (
			global::System.IntPtr.Zero,
			global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
	{
		// Skips creation when a Java peer is already attached, so one managed object never ends up
		// with two Java instances.
		if (Handle != global::System.IntPtr.Zero)
			return;
	
		// Start and Finish must bracket SetHandle: the Java object from the first call is bound to
		// this wrapper, taking over its local reference, before the "()V" constructor is
		// completed.
		global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
		SetHandle (o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	/// <summary>
	/// The JNI class name here must match the Java class exactly, or every handle and constructor
	/// call above fails to resolve.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__ConnectionShutdownException", typeof (Lib__ConnectionShutdownException));

}
