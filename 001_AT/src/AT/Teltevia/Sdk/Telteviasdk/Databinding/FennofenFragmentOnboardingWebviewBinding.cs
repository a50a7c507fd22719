/*
 * Wraps a Java view-binding object for a layout whose root is a RelativeLayout, giving .NET code
 * access to a single progress bar and the root view. A static JniPeerMembers cache resolves the
 * Java class once and serves every JNI lookup. Bind and the two Inflate overloads call the Java
 * static factories and wrap the result. Progress reads and writes a Java instance field on each
 * access, while Root calls the Java getRoot method.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Telteviasdk.Databinding;

/// <summary>
/// DoNotGenerateAcw: the Java class already exists, so this type only wraps it and no Java callable
/// wrapper is produced.
/// </summary>
[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/databinding/FennofenFragmentOnboardingWebviewBinding", DoNotGenerateAcw=true)]
public sealed class FennofenFragmentOnboardingWebviewBinding : global::Java.Lang.Object, global::AndroidX.ViewBinding.IViewBinding {
	/// <summary>
	/// Class path must match the Register attribute, since all field and method lookups resolve
	/// against it.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/telteviasdk/databinding/FennofenFragmentOnboardingWebviewBinding", typeof (FennofenFragmentOnboardingWebviewBinding));

	internal static IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Points the inherited Java.Lang.Object machinery at this type's cache instead of the base
	/// class's.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CQ1001:Dispose member, 'FennofenFragmentOnboardingWebviewBinding' is owned by the type", Justification = "Needed to override JniPeerMembers")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// With ThresholdType, identifies the Java class and managed type this wrapper represents for
	/// call dispatch in the base class.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override IntPtr ThresholdClass {
		[global::System.Runtime.CompilerServices.MethodImpl (global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		[global::System.Runtime.CompilerServices.MethodImpl (global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Runtime entry point for wrapping an existing Java object; transfer decides how ownership of
	/// javaReference passes to the wrapper.
	/// </summary>
	internal FennofenFragmentOnboardingWebviewBinding (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	public unsafe global::Android.Views.View? Root {
		[global::Android.Runtime.Register ("getRoot", "()Landroid/widget/RelativeLayout;", "")]
		get {
			// Java declares getRoot as returning RelativeLayout, while this property is typed
			// View; cast to reach RelativeLayout members.
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JniPeerMembers.InstanceMethods.InvokeAbstractObjectMethod ("getRoot.()Landroid/widget/RelativeLayout;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("progress")]
	public unsafe global::Android.Widget.ProgressBar? Progress {
		get {
			// Field name plus JNI type signature; if either changes on the Java side, the lookup
			// fails at run time.
			const string __id = "progress.Landroid/widget/ProgressBar;";
			// A null Java field comes back as a zero handle, making the getter return null.
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Android.Widget.ProgressBar> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
		set {
			const string __id = "progress.Landroid/widget/ProgressBar;";
			// New local reference to the value, zero for null, which clears the field.
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				// Released in finally so the local reference cannot leak when SetValue throws.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentOnboardingWebviewBinding']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
	[global::Android.Runtime.Register ("bind", "(Landroid/view/View;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentOnboardingWebviewBinding;", "")]
	public unsafe static new global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentOnboardingWebviewBinding? Bind (global::Android.Views.View rootView)
	{
		// Passes rootView to the Java static bind, sending a zero handle for null, and wraps the
		// returned binding.
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (rootView is null ? IntPtr.Zero : ((global::Java.Lang.Object) rootView).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("bind.(Landroid/view/View;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentOnboardingWebviewBinding;", __args);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentOnboardingWebviewBinding> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Prevents the managed peer from being collected, and its handle released, before the
			// JNI call returns.
			GC.KeepAlive (rootView);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentOnboardingWebviewBinding']/method[@name='inflate' and count(parameter)=1 and parameter[1][@type='android.view.LayoutInflater']]"
	[global::Android.Runtime.Register ("inflate", "(Landroid/view/LayoutInflater;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentOnboardingWebviewBinding;", "")]
	public unsafe static new global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentOnboardingWebviewBinding? Inflate (global::Android.Views.LayoutInflater inflater)
	{
		// One-argument Java inflate: only the inflater is passed, with no parent view.
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (inflater is null ? IntPtr.Zero : ((global::Java.Lang.Object) inflater).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("inflate.(Landroid/view/LayoutInflater;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentOnboardingWebviewBinding;", __args);
			// Null comes back when Java returns null; otherwise the wrapper owns the returned
			// local reference.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentOnboardingWebviewBinding> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			GC.KeepAlive (inflater);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentOnboardingWebviewBinding']/method[@name='inflate' and count(parameter)=3 and parameter[1][@type='android.view.LayoutInflater'] and parameter[2][@type='android.view.ViewGroup'] and parameter[3][@type='boolean']]"
	[global::Android.Runtime.Register ("inflate", "(Landroid/view/LayoutInflater;Landroid/view/ViewGroup;Z)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentOnboardingWebviewBinding;", "")]
	public unsafe static new global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentOnboardingWebviewBinding? Inflate (global::Android.Views.LayoutInflater inflater, global::Android.Views.ViewGroup? parent, bool attachToParent)
	{
		// parent may be null and is then sent as a zero handle; attachToParent is passed as a JNI
		// boolean.
		try {
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (inflater is null ? IntPtr.Zero : ((global::Java.Lang.Object) inflater).Handle);
			__args [1] = new JniArgumentValue (parent is null ? IntPtr.Zero : ((global::Java.Lang.Object) parent).Handle);
			__args [2] = new JniArgumentValue (attachToParent);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("inflate.(Landroid/view/LayoutInflater;Landroid/view/ViewGroup;Z)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentOnboardingWebviewBinding;", __args);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentOnboardingWebviewBinding> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Only the two reference arguments need keeping alive; the boolean is a value copied
			// into the argument array.
			GC.KeepAlive (inflater);
			GC.KeepAlive (parent);
		}
	}

}
