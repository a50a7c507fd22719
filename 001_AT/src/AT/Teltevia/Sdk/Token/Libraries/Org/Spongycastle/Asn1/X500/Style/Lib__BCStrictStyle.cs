/*
 * Exposes the Java Lib__BCStrictStyle class, a subclass of Lib__BCStyle, to managed code: its
 * static INSTANCE field and its no-argument constructor. Every member goes through _members, which
 * is keyed on the Java class name, so that name must match the Java side.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style;

[global::Android.Runtime.Register("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/style/Lib__BCStrictStyle", DoNotGenerateAcw = true)]
public class Lib__BCStrictStyle : global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style.Lib__BCStyle
{
	static readonly JniPeerMembers _members = new XAPeerMembers("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/style/Lib__BCStrictStyle", typeof(Lib__BCStrictStyle));

	/// <summary>
	/// Hides the base class's Instance. Each read fetches the static Java field INSTANCE, typed as
	/// the X500 name style interface, and wraps the local reference it returns.
	/// </summary>
	[global::Android.Runtime.Register("INSTANCE")]
	public new static global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.ILib__X500NameStyle Instance
	{
		get
		{
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.ILib__X500NameStyle>(_members.StaticFields.GetObjectValue("INSTANCE.Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/Lib__X500NameStyle;").Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Hides the base class's class_ref and returns the JNI handle of this Java class rather than
	/// the parent's.
	/// </summary>
	internal static new IntPtr class_ref
	{
		get
		{
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers
	{
		get
		{
			return _members;
		}
	}

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass
	{
		get
		{
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType
	{
		get
		{
			return _members.ManagedPeerType;
		}
	}

	/// <summary>
	/// Wraps an existing Java object without creating a new one; transfer decides who owns
	/// javaReference.
	/// </summary>
	protected Lib__BCStrictStyle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}

	[Register(".ctor", "()V", "")]
	public unsafe Lib__BCStrictStyle() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// The base constructor is passed IntPtr.Zero, so a non-zero Handle at this point means a
		// Java object is already bound, and creating another one is skipped.
		if (Handle != IntPtr.Zero)
			return;

		// Allocates the Java object for GetType() rather than for this class, so a managed
		// subclass gets its own type's peer.
		JniObjectReference __result = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
		// Binds the new object to this wrapper, which takes over its local reference. This must
		// happen before FinishCreateInstance, which is passed this wrapper and runs the "()V"
		// constructor.
		SetHandle(__result.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance("()V", this, null);
	}
}
