/*
 * Wraps a Java view-binding object for a bottom-sheet layout so .NET code can reach its views
 * through JNI. All class, field and method lookups go through one static JniPeerMembers cache.
 * Bind and the two Inflate overloads call the Java static factories and wrap the object they
 * return. Each view property reads or writes a Java instance field, found by its name and type
 * signature. Root calls the Java getRoot method instead of reading a field, and because every
 * access crosses into Java, values always reflect the current Java fields.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Telteviasdk.Databinding;

/// <summary>
/// The Register name ties this type to the Java class at that path; DoNotGenerateAcw stops a Java
/// callable wrapper from being produced, because the Java class already exists and is only wrapped
/// here.
/// </summary>
[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/databinding/FennofenFragmentBottomSheetBinding", DoNotGenerateAcw=true)]
public sealed class FennofenFragmentBottomSheetBinding : global::Java.Lang.Object, global::AndroidX.ViewBinding.IViewBinding {
	/// <summary>
	/// Shared by every instance; the class path given here must match the Register attribute above,
	/// or JNI lookups for fields and methods will not find the Java class.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/telteviasdk/databinding/FennofenFragmentBottomSheetBinding", typeof (FennofenFragmentBottomSheetBinding));

	/// <summary>
	/// Raw JNI handle of the Java class, resolved through the same cache used by all other lookups.
	/// </summary>
	internal static IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Overriding this makes the inherited Java.Lang.Object machinery use this type's cache rather
	/// than the base class's; the static cache belongs to the type and is not disposed with
	/// individual instances.
	/// </summary>
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CQ1001:Dispose member, 'FennofenFragmentBottomSheetBinding' is owned by the type", Justification = "Needed to override JniPeerMembers")]
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// Together with ThresholdType below, tells the base class which Java class and managed type
	/// this wrapper stands for, which it consults when dispatching calls on this object.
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
	/// Used by the runtime to wrap an existing Java object; transfer states how ownership of
	/// javaReference passes to the new wrapper.
	/// </summary>
	internal FennofenFragmentBottomSheetBinding (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	public unsafe global::Android.Views.View? Root {
		[global::Android.Runtime.Register ("getRoot", "()Landroid/widget/LinearLayout;", "")]
		get {
			// The Java getRoot signature returns LinearLayout, but the property exposes it as
			// View, so callers must cast to reach LinearLayout members; TransferLocalRef hands the
			// returned local reference to GetObject, which releases it after finding or creating
			// the wrapper.
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JniPeerMembers.InstanceMethods.InvokeAbstractObjectMethod ("getRoot.()Landroid/widget/LinearLayout;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	[global::Android.Runtime.Register ("backButton")]
	public unsafe global::Android.Widget.ImageView? BackButton {
		get {
			// The id is the Java field name followed by its JNI type signature; renaming the field
			// or changing its type on the Java side makes this lookup fail at run time, not at
			// build time.
			const string __id = "backButton.Landroid/widget/ImageView;";
			// Reads the field as a local reference; a null Java field yields a zero handle, and
			// the getter then returns null.
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Android.Widget.ImageView> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
		set {
			const string __id = "backButton.Landroid/widget/ImageView;";
			// Creates a new local JNI reference to the managed view; a null value becomes a zero
			// handle, which clears the Java field.
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				// Deleted in finally so repeated sets do not fill the local reference table, even
				// when SetValue throws.
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Same read and write pattern as BackButton, with its own field id.
	/// </summary>
	[global::Android.Runtime.Register ("closeButton")]
	public unsafe global::Android.Widget.ImageView? CloseButton {
		get {
			const string __id = "closeButton.Landroid/widget/ImageView;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Android.Widget.ImageView> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
		set {
			const string __id = "closeButton.Landroid/widget/ImageView;";
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Same pattern; the field is declared as a FrameLayout in Java, and the signature must match
	/// that declared type.
	/// </summary>
	[global::Android.Runtime.Register ("content")]
	public unsafe global::Android.Widget.FrameLayout? Content {
		get {
			const string __id = "content.Landroid/widget/FrameLayout;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Android.Widget.FrameLayout> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
		set {
			const string __id = "content.Landroid/widget/FrameLayout;";
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// The signature names the Material Components card class, so the lookup only matches if the
	/// Java field is declared with exactly that type.
	/// </summary>
	[global::Android.Runtime.Register ("contentRoot")]
	public unsafe global::Google.Android.Material.Card.MaterialCardView? ContentRoot {
		get {
			const string __id = "contentRoot.Lcom/google/android/material/card/MaterialCardView;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Google.Android.Material.Card.MaterialCardView> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
		set {
			const string __id = "contentRoot.Lcom/google/android/material/card/MaterialCardView;";
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Same field access pattern as the other image views, keyed on the icon field.
	/// </summary>
	[global::Android.Runtime.Register ("icon")]
	public unsafe global::Android.Widget.ImageView? Icon {
		get {
			const string __id = "icon.Landroid/widget/ImageView;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Android.Widget.ImageView> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
		set {
			const string __id = "icon.Landroid/widget/ImageView;";
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Reads and writes the title field, declared as a TextView in Java.
	/// </summary>
	[global::Android.Runtime.Register ("title")]
	public unsafe global::Android.Widget.TextView? Title {
		get {
			const string __id = "title.Landroid/widget/TextView;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::Android.Widget.TextView> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
		set {
			const string __id = "title.Landroid/widget/TextView;";
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	/// <summary>
	/// Despite its name this is a ConstraintLayout from AndroidX, not an Android toolbar widget;
	/// the signature uses the AndroidX class path.
	/// </summary>
	[global::Android.Runtime.Register ("toolbar")]
	public unsafe global::AndroidX.ConstraintLayout.Widget.ConstraintLayout? Toolbar {
		get {
			const string __id = "toolbar.Landroidx/constraintlayout/widget/ConstraintLayout;";
			var __v = _members.InstanceFields.GetObjectValue (__id, this);
			return global::Java.Lang.Object.GetObject<global::AndroidX.ConstraintLayout.Widget.ConstraintLayout> (__v.Handle, JniHandleOwnership.TransferLocalRef);
		}
		set {
			const string __id = "toolbar.Landroidx/constraintlayout/widget/ConstraintLayout;";
			IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
			try {
				_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
			}
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentBottomSheetBinding']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
	[global::Android.Runtime.Register ("bind", "(Landroid/view/View;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentBottomSheetBinding;", "")]
	public unsafe static new global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentBottomSheetBinding? Bind (global::Android.Views.View rootView)
	{
		// Hands rootView to the Java static bind and wraps the binding it returns; a null rootView
		// is sent as a zero handle.
		try {
			// stackalloc keeps the single argument on the stack for the duration of the call,
			// which is why the method is unsafe.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (rootView is null ? IntPtr.Zero : ((global::Java.Lang.Object) rootView).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("bind.(Landroid/view/View;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentBottomSheetBinding;", __args);
			// A zero handle from Java gives null; otherwise the new wrapper takes over the
			// returned local reference.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentBottomSheetBinding> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps rootView's managed peer alive until the JNI call has finished, so a collection
			// cannot release its handle while Java is still using it.
			GC.KeepAlive (rootView);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentBottomSheetBinding']/method[@name='inflate' and count(parameter)=1 and parameter[1][@type='android.view.LayoutInflater']]"
	[global::Android.Runtime.Register ("inflate", "(Landroid/view/LayoutInflater;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentBottomSheetBinding;", "")]
	public unsafe static new global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentBottomSheetBinding? Inflate (global::Android.Views.LayoutInflater inflater)
	{
		// Calls the one-argument Java inflate, which receives only the inflater and no parent
		// view.
		try {
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (inflater is null ? IntPtr.Zero : ((global::Java.Lang.Object) inflater).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("inflate.(Landroid/view/LayoutInflater;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentBottomSheetBinding;", __args);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentBottomSheetBinding> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps the inflater's peer alive until after the call.
			GC.KeepAlive (inflater);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentBottomSheetBinding']/method[@name='inflate' and count(parameter)=3 and parameter[1][@type='android.view.LayoutInflater'] and parameter[2][@type='android.view.ViewGroup'] and parameter[3][@type='boolean']]"
	[global::Android.Runtime.Register ("inflate", "(Landroid/view/LayoutInflater;Landroid/view/ViewGroup;Z)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentBottomSheetBinding;", "")]
	public unsafe static new global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentBottomSheetBinding? Inflate (global::Android.Views.LayoutInflater inflater, global::Android.Views.ViewGroup? parent, bool attachToParent)
	{
		// Three-argument overload: a null parent becomes a zero handle like other null references,
		// and attachToParent goes through as a JNI boolean unchanged.
		try {
			var __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue (inflater is null ? IntPtr.Zero : ((global::Java.Lang.Object) inflater).Handle);
			__args [1] = new JniArgumentValue (parent is null ? IntPtr.Zero : ((global::Java.Lang.Object) parent).Handle);
			__args [2] = new JniArgumentValue (attachToParent);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("inflate.(Landroid/view/LayoutInflater;Landroid/view/ViewGroup;Z)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentBottomSheetBinding;", __args);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentBottomSheetBinding> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Both reference arguments are kept alive; attachToParent is a plain value and needs
			// no such guard.
			GC.KeepAlive (inflater);
			GC.KeepAlive (parent);
		}
	}

}
