/*
 * Wraps a Java view-binding class so C# code can reach the views of a dialog layout: a
 * LinearLayout button container, a ConstraintLayout Guideline, an ImageView and two text views.
 * Instances come from the static Inflate overloads or from Bind, each of which calls the matching
 * Java static method through JNI and wraps the Java object it returns. The view properties and
 * Root then read or write that object's fields, or call its getRoot, through the shared static
 * _members table, keyed by strings that combine a member name with its JNI signature. Every
 * returned Java value is wrapped from a local reference whose ownership passes to GetObject.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.CodeDom.Compiler;

namespace AT.Teltevia.Sdk.Telteviasdk.Databinding
{

	// Metadata.xml XPath class reference: path="/android-manifest/package[@name='at.teltevia.sdk.telteviasdk']/class[@name='FennofenFragmentDialogBinding']"
	[Register("at/teltevia/sdk/telteviasdk/databinding/FennofenFragmentDialogBinding", DoNotGenerateAcw=true)]
	public sealed class FennofenFragmentDialogBinding : global::Java.Lang.Object, global::AndroidX.ViewBinding.IViewBinding
	{
		// Metadata.xml XPath field reference: path="/android-manifest/package[@name='at.teltevia.sdk.telteviasdk']/class[@name='FennofenFragmentDialogBinding']/field[@name='buttonContainer']"
		[Register("buttonContainer")]
		public global::Android.Widget.LinearLayout ButtonContainer
		{
			// Reads the Java field by the key "name.descriptor"; the descriptor must match the
			// Java field's declared type exactly, or the lookup fails at run time.
			get {
				// TransferLocalRef hands the local reference from GetObjectValue to GetObject,
				// which wraps it as a LinearLayout, so no separate delete is needed here.
				return global::Java.Lang.Object.GetObject<global::Android.Widget.LinearLayout>(_members.InstanceFields.GetObjectValue("buttonContainer.Landroid/widget/LinearLayout;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Creates a local JNI reference to the new view, which the setter owns and must
				// release itself.
				IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
				try {
					// The wrapper struct only carries the raw handle; it does not own it, which is
					// why the delete in finally is still required.
					_members.InstanceFields.SetValue("buttonContainer.Landroid/widget/LinearLayout;", this, new JniObjectReference(native_value));
				} finally {
					// Runs even if SetValue throws, so each set call releases its local reference
					// and repeated sets do not fill the local reference table.
					JNIEnv.DeleteLocalRef(native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/android-manifest/package[@name='at.teltevia.sdk.telteviasdk']/class[@name='FennofenFragmentDialogBinding']/field[@name='center']"
		[Register("center")]
		public global::AndroidX.ConstraintLayout.Widget.Guideline Center
		{
			// Same read pattern as ButtonContainer; the descriptor names the AndroidX Guideline
			// class, so the key string must change with any type change on the Java side.
			get {
				return global::Java.Lang.Object.GetObject<global::AndroidX.ConstraintLayout.Widget.Guideline>(_members.InstanceFields.GetObjectValue("center.Landroidx/constraintlayout/widget/Guideline;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
				try {
					_members.InstanceFields.SetValue("center.Landroidx/constraintlayout/widget/Guideline;", this, new JniObjectReference(native_value));
				} finally {
					JNIEnv.DeleteLocalRef(native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/android-manifest/package[@name='at.teltevia.sdk.telteviasdk']/class[@name='FennofenFragmentDialogBinding']/field[@name='icon']"
		[Register("icon")]
		public global::Android.Widget.ImageView Icon
		{
			// Same field read pattern, keyed by the icon field and the android.widget.ImageView
			// descriptor.
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Widget.ImageView>(_members.InstanceFields.GetObjectValue("icon.Landroid/widget/ImageView;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
				try {
					_members.InstanceFields.SetValue("icon.Landroid/widget/ImageView;", this, new JniObjectReference(native_value));
				} finally {
					JNIEnv.DeleteLocalRef(native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/android-manifest/package[@name='at.teltevia.sdk.telteviasdk']/class[@name='FennofenFragmentDialogBinding']/field[@name='message']"
		[Register("message")]
		public global::AndroidX.AppCompat.Widget.AppCompatTextView Message
		{
			// The descriptor names AppCompatTextView, not the plain TextView used by Title, so the
			// two text properties are not interchangeable.
			get {
				return global::Java.Lang.Object.GetObject<global::AndroidX.AppCompat.Widget.AppCompatTextView>(_members.InstanceFields.GetObjectValue("message.Landroidx/appcompat/widget/AppCompatTextView;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
				try {
					_members.InstanceFields.SetValue("message.Landroidx/appcompat/widget/AppCompatTextView;", this, new JniObjectReference(native_value));
				} finally {
					JNIEnv.DeleteLocalRef(native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/android-manifest/package[@name='at.teltevia.sdk.telteviasdk']/class[@name='FennofenFragmentDialogBinding']/field[@name='title']"
		[Register("title")]
		public global::Android.Widget.TextView Title
		{
			get {
				return global::Java.Lang.Object.GetObject<global::Android.Widget.TextView>(_members.InstanceFields.GetObjectValue("title.Landroid/widget/TextView;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
				try {
					_members.InstanceFields.SetValue("title.Landroid/widget/TextView;", this, new JniObjectReference(native_value));
				} finally {
					JNIEnv.DeleteLocalRef(native_value);
				}
			}
		}

		/// <summary>
		/// Yields the same JNI class handle as ThresholdClass, read from the shared _members table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Naming is prescribed by Java.Interop")]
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
		/// Static, so it is created once per type and shared by every instance; it ties the Java
		/// class path to this managed type and caches field and method lookups by their key
		/// strings.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/telteviasdk/databinding/FennofenFragmentDialogBinding", typeof (FennofenFragmentDialogBinding));

		/// <summary>
		/// Used when a Java object is wrapped, as in the GetObject calls below; transfer says
		/// whether the new wrapper owns the passed reference.
		/// </summary>
		internal FennofenFragmentDialogBinding (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='at.teltevia.sdk.telteviasdk']/class[@name='FennofenFragmentDialogBinding']/method[@name='getRoot' and count(parameter)=0]"
		public unsafe global::Android.Views.View Root {
			// The JNI signature returns ConstraintLayout while the property is typed as View, the
			// type IViewBinding requires; GetObject wraps the result as a View.
			[Register ("getRoot", "()Landroidx/constraintlayout/widget/ConstraintLayout;", "")]
			get {
				try {
					// InvokeAbstractObjectMethod calls getRoot through virtual dispatch on this
					// instance, with null as the argument list because getRoot takes none.
					return global::Java.Lang.Object.GetObject<global::Android.Views.View> (_members.InstanceMethods.InvokeAbstractObjectMethod ("getRoot.()Landroidx/constraintlayout/widget/ConstraintLayout;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='at.teltevia.sdk.telteviasdk']/class[@name='FennofenFragmentDialogBinding']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("bind", "(Landroid/view/View;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentDialogBinding;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentDialogBinding Bind (global::Android.Views.View rootView)
		{
			try {
				// One stack slot per Java parameter, in signature order; stack memory avoids a
				// heap allocation and is released when the method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null rootView is sent as a zero handle, which JNI passes to Java as null.
				__args [0] = new JniArgumentValue ((rootView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rootView).Handle);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentDialogBinding> (_members.StaticMethods.InvokeObjectMethod ("bind.(Landroid/view/View;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentDialogBinding;", __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the managed wrapper reachable until the Java call returns, so its handle
				// cannot be released while Java is still using it.
				global::System.GC.KeepAlive (rootView);
			}
		}

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='at.teltevia.sdk.telteviasdk']/class[@name='FennofenFragmentDialogBinding']/method[@name='inflate' and count(parameter)=1 and parameter[1][@type='android.view.LayoutInflater']]"
		[Register ("inflate", "(Landroid/view/LayoutInflater;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentDialogBinding;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentDialogBinding Inflate (global::Android.Views.LayoutInflater inflater)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same argument packing as Bind: a null inflater becomes a zero handle, which Java
				// receives as null.
				__args [0] = new JniArgumentValue ((inflater == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inflater).Handle);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentDialogBinding> (_members.StaticMethods.InvokeObjectMethod ("inflate.(Landroid/view/LayoutInflater;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentDialogBinding;", __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (inflater);
			}
		}

		// Metadata.xml XPath method reference: path="/android-manifest/package[@name='at.teltevia.sdk.telteviasdk']/class[@name='FennofenFragmentDialogBinding']/method[@name='inflate' and count(parameter)=3 and parameter[1][@type='android.view.LayoutInflater'] and parameter[2][@type='android.view.ViewGroup'] and parameter[3][@type='boolean']]"
		[Register ("inflate", "(Landroid/view/LayoutInflater;Landroid/view/ViewGroup;Z)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentDialogBinding;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentDialogBinding Inflate (global::Android.Views.LayoutInflater inflater, global::Android.Views.ViewGroup parent, bool attachToParent)
		{
			try {
				// Three slots, ordered as in the signature: inflater, parent, then the boolean.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((inflater == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inflater).Handle);
				__args [1] = new JniArgumentValue ((parent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parent).Handle);
				// The bool is packed as a JNI boolean, matching the Z at the end of the argument
				// list in the signature string.
				__args [2] = new JniArgumentValue (attachToParent);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentDialogBinding> (_members.StaticMethods.InvokeObjectMethod ("inflate.(Landroid/view/LayoutInflater;Landroid/view/ViewGroup;Z)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentDialogBinding;", __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both reference arguments are kept alive through the call; attachToParent is a
				// value type and needs no such guard.
				global::System.GC.KeepAlive (inflater);
				global::System.GC.KeepAlive (parent);
			}
		}
	}
}
