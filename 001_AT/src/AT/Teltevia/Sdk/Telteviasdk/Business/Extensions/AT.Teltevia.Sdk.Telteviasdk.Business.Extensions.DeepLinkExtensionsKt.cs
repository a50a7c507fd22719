/*
 * Lets C# code call three static Java functions: two take a deep link as an Android Intent or as a
 * string and return the Java boolean result, and one passes an Intent together with a string code
 * and returns nothing. Each call packs its arguments into a stack-allocated JNI array and finds
 * the Java method by a name-and-signature key in the shared _members table. Any JNI reference
 * created for a string argument is released in a finally block.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Telteviasdk.Business.Extensions;

[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/business/extensions/DeepLinkExtensionsKt", DoNotGenerateAcw=true)]
public sealed class DeepLinkExtensionsKt : global::Java.Lang.Object
{
	/// <summary>
	/// Resolves the Java class once by its JNI name and caches the static method IDs that the keys
	/// below look up.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/business/extensions/DeepLinkExtensionsKt", typeof (DeepLinkExtensionsKt));

	internal static new nint class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get {
			return _members;
		}
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override nint ThresholdClass {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get {
			return _members.ManagedPeerType;
		}
	}

	internal DeepLinkExtensionsKt (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[global::Android.Runtime.Register ("handleDeepLink", "(Landroid/content/Intent;)Z", "")]
	public static unsafe bool HandleDeepLink (global::Android.Content.Intent obj)
	{
		// The key is the Java name, a dot, then the JNI signature: one Intent argument and Z, a
		// boolean return.
		const string __id = "handleDeepLink.(Landroid/content/Intent;)Z";
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null Intent goes across as a zero handle, so Java receives null.
			__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			return __rm;
		} finally {
			// Only the raw handle went to Java, so this keeps the Intent wrapper reachable until
			// the call returns.
			global::System.GC.KeepAlive (obj);
		}
	}

	[global::Android.Runtime.Register ("handleDeepLink", "(Ljava/lang/String;)Z", "")]
	public static unsafe bool HandleDeepLink (string obj)
	{
		const string __id = "handleDeepLink.(Ljava/lang/String;)Z";
		IntPtr native_obj = JNIEnv.NewString (obj);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_obj);
			var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			return __rm;
		} finally {
			// Frees the local string reference even when the Java call throws.
			JNIEnv.DeleteLocalRef (native_obj);
		}
	}

	[global::Android.Runtime.Register ("setDeepLink", "(Landroid/content/Intent;Ljava/lang/String;)V", "")]
	public static unsafe void SetDeepLink (global::Android.Content.Intent obj, string code)
	{
		const string __id = "setDeepLink.(Landroid/content/Intent;Ljava/lang/String;)V";
		IntPtr native_code = JNIEnv.NewString (code);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Slots follow the Java parameter order: the Intent first, then the string code.
			__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
			__args [1] = new JniArgumentValue (native_code);
			_members.StaticMethods.InvokeVoidMethod (__id, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_code);
			global::System.GC.KeepAlive (obj);
		}
	}
}
