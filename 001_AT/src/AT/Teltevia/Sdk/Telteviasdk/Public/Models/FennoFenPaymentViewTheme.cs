/*
 * Wraps a Java object that holds five strings for how a payment view looks: a background color, a
 * background image URL, and primary, secondary and button text colors. Every member forwards to
 * the Java class through the static _members table, which finds methods by a "name.signature" key.
 * The constructors create the Java object and bind this managed peer to it. The getters and
 * Component methods call Java accessors and turn each returned Java string into a managed string,
 * and Copy asks Java for a new instance built from five given strings. The class keeps no instance
 * fields of its own; its only field is the shared static _members table.
 */
using System;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Telteviasdk.Public.Models {

/// <summary>
/// Ties this managed class to the Java class at the given JNI path; DoNotGenerateAcw=true means no
/// Java wrapper class is produced for it, because the Java class already exists.
/// </summary>
[global::Android.Runtime.RegisterAttribute("at/teltevia/sdk/telteviasdk/public/models/FennoFenPaymentViewTheme", DoNotGenerateAcw=true)]
public sealed class FennoFenPaymentViewTheme : global::Java.Lang.Object {

	/// <summary>
	/// Gives other code in the assembly the JNI handle of the Java class, read from _members rather
	/// than stored separately.
	/// </summary>
	internal static new nint class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Returns the shared member table as this instance's peer members, the table the runtime uses
	/// to reach this object's Java class.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// Both threshold members report this type's own Java class and managed type to the runtime
	/// base class, again taken from _members.
	/// </summary>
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
	/// Used when the Java object already exists: it wraps javaReference, and transfer says whether
	/// this peer takes over that reference or leaves it with the caller.
	/// </summary>
	internal FennoFenPaymentViewTheme (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	/// <summary>
	/// One static table per class, shared by every instance; it holds the Java class and caches
	/// each method ID by its "name.signature" key, so repeated calls skip the lookup.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenPaymentViewTheme", typeof (FennoFenPaymentViewTheme));

	/// <summary>
	/// Creates a new Java object through its no-argument constructor; the base call passes a zero
	/// handle, so nothing is bound until SetHandle runs below.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute (".ctor", "()V", "")]
	public unsafe FennoFenPaymentViewTheme () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
	{
		// A non-zero handle here means the peer was already bound before this body ran, so
		// creating a second Java object must be skipped.
		if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
			return;
		// Starts creating the Java instance for the "()V" signature; SetHandle takes over the
		// returned local reference with TransferLocalRef, so that reference must not be deleted
		// here as well.
		global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
		SetHandle (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		// Completes construction with the same signature and arguments; it runs after SetHandle,
		// so the Java object is already tied to this peer when it finishes.
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	/// <summary>
	/// Follows the same create-and-bind sequence as the no-argument constructor, but passes the
	/// five strings in the parameter order of the Java signature.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
	public unsafe FennoFenPaymentViewTheme (string? viewBackgroundColor, string? viewBackgroundImageUrl, string? primaryColor, string? secondaryColor, string? buttonTextColor) : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
	{
		if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
			return;


		// Each managed string becomes a Java string local reference before the call; these
		// references belong to this method and are deleted in the finally block.
		global::System.IntPtr native_viewBackgroundColor = global::Android.Runtime.JNIEnv.NewString (viewBackgroundColor);
		global::System.IntPtr native_viewBackgroundImageUrl = global::Android.Runtime.JNIEnv.NewString (viewBackgroundImageUrl);
		global::System.IntPtr native_primaryColor = global::Android.Runtime.JNIEnv.NewString (primaryColor);
		global::System.IntPtr native_secondaryColor = global::Android.Runtime.JNIEnv.NewString (secondaryColor);
		global::System.IntPtr native_buttonTextColor = global::Android.Runtime.JNIEnv.NewString (buttonTextColor);
		try {
			// The argument block lives on the stack and has five slots whose order must match the
			// five String parameters in the signature, e.g. swapping slots 2 and 3 would pass
			// primaryColor where secondaryColor is expected.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_viewBackgroundColor);
			__args [1] = new global::Java.Interop.JniArgumentValue (native_viewBackgroundImageUrl);
			__args [2] = new global::Java.Interop.JniArgumentValue (native_primaryColor);
			__args [3] = new global::Java.Interop.JniArgumentValue (native_secondaryColor);
			__args [4] = new global::Java.Interop.JniArgumentValue (native_buttonTextColor);
			global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", ((object) this).GetType (), __args);
			SetHandle (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
		} finally {
			// Runs whether creation succeeds or throws, so the five local references never outlive
			// the constructor and do not pile up in the thread's JNI local reference table.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_viewBackgroundColor);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_viewBackgroundImageUrl);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_primaryColor);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_secondaryColor);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_buttonTextColor);
		}
	}

	/// <summary>
	/// Each read calls the Java getter again and caches nothing, so every access crosses JNI and
	/// produces a new managed string.
	/// </summary>
	public unsafe string? ButtonTextColor {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenPaymentViewTheme']/method[@name='getButtonTextColor' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getButtonTextColor", "()Ljava/lang/String;", "")]
		get {
			// InvokeNonvirtualObjectMethod calls this class's own Java getter directly without
			// virtual dispatch; GetString converts the result and, because of TransferLocalRef,
			// deletes the local reference afterwards.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getButtonTextColor.()Ljava/lang/String;", this, null)!.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe string? PrimaryColor {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenPaymentViewTheme']/method[@name='getPrimaryColor' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getPrimaryColor", "()Ljava/lang/String;", "")]
		get {
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getPrimaryColor.()Ljava/lang/String;", this, null)!.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe string? SecondaryColor {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenPaymentViewTheme']/method[@name='getSecondaryColor' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getSecondaryColor", "()Ljava/lang/String;", "")]
		get {
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getSecondaryColor.()Ljava/lang/String;", this, null)!.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Makes the same single JNI call as ButtonTextColor, here to getViewBackgroundColor.
	/// </summary>
	public unsafe string? ViewBackgroundColor {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenPaymentViewTheme']/method[@name='getViewBackgroundColor' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getViewBackgroundColor", "()Ljava/lang/String;", "")]
		get {
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getViewBackgroundColor.()Ljava/lang/String;", this, null)!.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// The URL comes back as a plain string; no code here checks or parses it.
	/// </summary>
	public unsafe string? ViewBackgroundImageUrl {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenPaymentViewTheme']/method[@name='getViewBackgroundImageUrl' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getViewBackgroundImageUrl", "()Ljava/lang/String;", "")]
		get {
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getViewBackgroundImageUrl.()Ljava/lang/String;", this, null)!.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenPaymentViewTheme']/method[@name='component1' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component1", "()Ljava/lang/String;", "")]
	public unsafe string? Component1 ()
	{
		// Component1 through Component5 reach Java by the same path as the getters but keep the
		// method key in a local constant; the Java class decides which stored value each one
		// returns.
		const string __id = "component1.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenPaymentViewTheme']/method[@name='component2' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component2", "()Ljava/lang/String;", "")]
	public unsafe string? Component2 ()
	{
		const string __id = "component2.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenPaymentViewTheme']/method[@name='component3' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component3", "()Ljava/lang/String;", "")]
	public unsafe string? Component3 ()
	{
		const string __id = "component3.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenPaymentViewTheme']/method[@name='component4' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component4", "()Ljava/lang/String;", "")]
	public unsafe string? Component4 ()
	{
		const string __id = "component4.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenPaymentViewTheme']/method[@name='component5' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component5", "()Ljava/lang/String;", "")]
	public unsafe string? Component5 ()
	{
		const string __id = "component5.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenPaymentViewTheme']/method[@name='copy' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String']]"
	[global::Android.Runtime.Register ("copy", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/public/models/FennoFenPaymentViewTheme;", "")]
	public unsafe global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenPaymentViewTheme? Copy (string? viewBackgroundColor, string? viewBackgroundImageUrl, string? primaryColor, string? secondaryColor, string? buttonTextColor)
	{
		// The key includes the full return type, so the lookup matches only the copy method that
		// takes five strings and returns this class.
		const string __id = "copy.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/public/models/FennoFenPaymentViewTheme;";

		// Converts the arguments the same way as the five-string constructor: one local reference
		// per string, then a five-slot stack block in signature order.
		global::System.IntPtr native_viewBackgroundColor = global::Android.Runtime.JNIEnv.NewString (viewBackgroundColor);
		global::System.IntPtr native_viewBackgroundImageUrl = global::Android.Runtime.JNIEnv.NewString (viewBackgroundImageUrl);
		global::System.IntPtr native_primaryColor = global::Android.Runtime.JNIEnv.NewString (primaryColor);
		global::System.IntPtr native_secondaryColor = global::Android.Runtime.JNIEnv.NewString (secondaryColor);
		global::System.IntPtr native_buttonTextColor = global::Android.Runtime.JNIEnv.NewString (buttonTextColor);
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_viewBackgroundColor);
			__args [1] = new global::Java.Interop.JniArgumentValue (native_viewBackgroundImageUrl);
			__args [2] = new global::Java.Interop.JniArgumentValue (native_primaryColor);
			__args [3] = new global::Java.Interop.JniArgumentValue (native_secondaryColor);
			__args [4] = new global::Java.Interop.JniArgumentValue (native_buttonTextColor);
			// The current object is only the target of this call; no code here changes its state.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			// GetObject takes over the returned local reference and gives back a managed wrapper
			// typed as this class.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenPaymentViewTheme> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// The argument strings are deleted only after GetObject has run, and they are also
			// deleted when the Java call throws.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_viewBackgroundColor);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_viewBackgroundImageUrl);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_primaryColor);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_secondaryColor);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_buttonTextColor);
		}
	}

}
}
