/*
 * Wraps a Java object that implements `Lib__X9ObjectIdentifiers`, so managed code can hold it as
 * `ILib__X9ObjectIdentifiers`. The constructor first checks through `Validate` that the handle is
 * an instance of the interface, then passes it to the base class. It then pins the object's
 * runtime class as a global reference in `class_ref`, which `Dispose` later releases. `_members`
 * supplies both the interface's class reference for the check and the peer members reported to the
 * runtime.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X9;

[global::Android.Runtime.Register("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x9/Lib__X9ObjectIdentifiers", DoNotGenerateAcw = true)]
internal class ILib__X9ObjectIdentifiersInvoker : global::Java.Lang.Object, ILib__X9ObjectIdentifiers {

	/// <summary>
	/// Resolves the interface's Java class through `_members`. `Validate` uses it as the target of
	/// the instance check.
	/// </summary>
	static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

	IntPtr class_ref;

	public  static new ILib__X9ObjectIdentifiers? GetObject (IntPtr handle, JniHandleOwnership transfer) => global::Java.Lang.Object.GetObject<ILib__X9ObjectIdentifiers> (handle, transfer);

	static IntPtr Validate (IntPtr handle)
	{
		// This runs as the base-constructor argument, so a wrong handle throws before any wrapping
		// happens. The message names the object's actual Java class.
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' to type 'at.teltevia.sdk.token.libraries.org.spongycastle.asn1.x9.Lib__X9ObjectIdentifiers'.");
		return handle;
	}

	protected override void Dispose (bool disposing)
	{
		// The zero check and the reset below make a second `Dispose` call skip deleting the global
		// reference again.
		if (class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (class_ref);
		class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}

	public ILib__X9ObjectIdentifiersInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// `GetObjectClass` returns a local reference, which is promoted to a global one so it
		// stays valid beyond this call. The local reference is then deleted so it does not linger.
		IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
		class_ref = JNIEnv.NewGlobalRef (local_ref);
		JNIEnv.DeleteLocalRef (local_ref);
	}

	/// <summary>
	/// Unlike the interface's table, this one is built without the interface flag and is tied to
	/// the invoker type.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x9/Lib__X9ObjectIdentifiers", typeof (ILib__X9ObjectIdentifiersInvoker));

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass => class_ref;

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType => _members.ManagedPeerType;

}
