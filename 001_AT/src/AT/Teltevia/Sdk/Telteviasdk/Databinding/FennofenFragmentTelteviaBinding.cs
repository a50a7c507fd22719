/*
 * Exposes a Java view-binding object to C#. Each property reads or writes one Java instance field
 * through JNI, Root calls the Java getRoot method, and the static Bind and Inflate methods call
 * Java static factories and wrap the object they return. Every member finds its Java counterpart
 * through the single static _members table, keyed by the Java class name and by a member name
 * joined to its JNI signature. Object handles read back are local references whose ownership
 * passes to GetObject, and handles created for writes are released in finally blocks.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Telteviasdk.Databinding
{
	// Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentTelteviaBinding']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/databinding/FennofenFragmentTelteviaBinding", DoNotGenerateAcw = true)]
	public sealed class FennofenFragmentTelteviaBinding : global::Java.Lang.Object, global::AndroidX.ViewBinding.IViewBinding
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentTelteviaBinding']/field[@name='telteViaFragment']"
		[Register ("telteViaFragment")]
		public global::AndroidX.CoordinatorLayout.Widget.CoordinatorLayout? TelteViaFragment {
			// GetObjectValue returns a local JNI reference to the field's current value, and
			// TransferLocalRef hands that reference to GetObject, which wraps it in a managed peer
			// and takes over releasing it.
			get {
				// The lookup key is the Java field name, a dot, then the field's JNI type
				// descriptor; the descriptor must match the Java declaration exactly or the field
				// cannot be resolved.
				return GetObject<global::AndroidX.CoordinatorLayout.Widget.CoordinatorLayout> (_members.InstanceFields.GetObjectValue ("telteViaFragment.Landroidx/coordinatorlayout/widget/CoordinatorLayout;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Writing replaces the Java field itself, so the layout's view reference changes for
			// every later reader of this binding.
			set {
				// ToLocalJniHandle makes a new local reference for the value, which this setter
				// owns and must release.
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("telteViaFragment.Landroidx/coordinatorlayout/widget/CoordinatorLayout;", this, new JniObjectReference (__v));
				} finally {
					// Deleting in finally frees the local reference even if SetValue throws, so
					// repeated writes do not accumulate local references.
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentTelteviaBinding']/field[@name='dragHandleView']"
		[Register ("dragHandleView")]
		public global::AndroidX.AppCompat.Widget.AppCompatButton? DragHandleView {
			// Reads the button field the same way as TelteViaFragment, but with an AppCompatButton
			// descriptor.
			get {
				return GetObject<global::AndroidX.AppCompat.Widget.AppCompatButton> (_members.InstanceFields.GetObjectValue ("dragHandleView.Landroidx/appcompat/widget/AppCompatButton;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					// The descriptor here names AppCompatButton, so the Java field must be
					// declared with that exact type.
					_members.InstanceFields.SetValue ("dragHandleView.Landroidx/appcompat/widget/AppCompatButton;", this, new JniObjectReference (__v));
				} finally {
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentTelteviaBinding']/field[@name='footerContainer']"
		[Register ("footerContainer")]
		public global::Android.Widget.FrameLayout? FooterContainer {
			// FooterContainer, FragmentContainer and HeaderContainer share the FrameLayout
			// descriptor and differ only in the field name before the dot.
			get {
				return GetObject<global::Android.Widget.FrameLayout> (_members.InstanceFields.GetObjectValue ("footerContainer.Landroid/widget/FrameLayout;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					// Same create-use-delete sequence as the other setters; only the key string
					// differs.
					_members.InstanceFields.SetValue ("footerContainer.Landroid/widget/FrameLayout;", this, new JniObjectReference (__v));
				} finally {
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentTelteviaBinding']/field[@name='fragmentContainer']"
		[Register ("fragmentContainer")]
		public global::Android.Widget.FrameLayout? FragmentContainer {
			get {
				// A misspelled field name in this key fails only at run time, when the field is
				// looked up, not at build time.
				return GetObject<global::Android.Widget.FrameLayout> (_members.InstanceFields.GetObjectValue ("fragmentContainer.Landroid/widget/FrameLayout;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("fragmentContainer.Landroid/widget/FrameLayout;", this, new JniObjectReference (__v));
				} finally {
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentTelteviaBinding']/field[@name='headerContainer']"
		[Register ("headerContainer")]
		public global::Android.Widget.FrameLayout? HeaderContainer {
			get {
				// Each read performs a fresh JNI field fetch and wrap, so callers that use the
				// view repeatedly can keep the returned object.
				return GetObject<global::Android.Widget.FrameLayout> (_members.InstanceFields.GetObjectValue ("headerContainer.Landroid/widget/FrameLayout;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("headerContainer.Landroid/widget/FrameLayout;", this, new JniObjectReference (__v));
				} finally {
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentTelteviaBinding']/field[@name='vasContainer']"
		[Register ("vasContainer")]
		public global::Google.Android.Material.Card.MaterialCardView? VasContainer {
			get {
				// The descriptor uses the Material library's MaterialCardView class path, which
				// must be present in the Java side at run time.
				return GetObject<global::Google.Android.Material.Card.MaterialCardView> (_members.InstanceFields.GetObjectValue ("vasContainer.Lcom/google/android/material/card/MaterialCardView;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("vasContainer.Lcom/google/android/material/card/MaterialCardView;", this, new JniObjectReference (__v));
				} finally {
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentTelteviaBinding']/field[@name='vasWebView']"
		[Register ("vasWebView")]
		public global::AndroidX.Fragment.App.FragmentContainerView? VasWebView {
			get {
				// The property named VasWebView is typed FragmentContainerView here, matching the
				// Java field's descriptor rather than a web view type.
				return GetObject<global::AndroidX.Fragment.App.FragmentContainerView> (_members.InstanceFields.GetObjectValue ("vasWebView.Landroidx/fragment/app/FragmentContainerView;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				var __v = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("vasWebView.Landroidx/fragment/app/FragmentContainerView;", this, new JniObjectReference (__v));
				} finally {
					JNIEnv.DeleteLocalRef (__v);
				}
			}
		}

		/// <summary>
		/// Declared with new to hide the base class_ref; it returns the JNI class handle that
		/// _members resolved for this Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base Java.Lang.Object machinery this class's member table, so its own JNI
			// lookups resolve against this Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reported to the base class as the Java class this wrapper binds, taken from the same
			// _members table.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reported to the base class as the managed type this table was built for.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer tells the base constructor whether to take over,
		/// copy or leave the incoming reference. Being internal, it is reached through the
		/// runtime's wrapping, as in GetObject.
		/// </summary>
		internal FennofenFragmentTelteviaBinding (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentTelteviaBinding']/method[@name='getRoot' and count(parameter)=0]"
		public unsafe global::Android.Views.View Root {
			// The Java getter's signature returns CoordinatorLayout, while the C# property is
			// typed View to satisfy IViewBinding.Root.
			[Register ("getRoot", "()Landroidx/coordinatorlayout/widget/CoordinatorLayout;", "")]
			get {
				const string __id = "getRoot.()Landroidx/coordinatorlayout/widget/CoordinatorLayout;";
				// Invoked as an instance method on this object, with no arguments (null argument
				// pointer).
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// The returned local reference is wrapped as a View; callers needing the
				// CoordinatorLayout must cast.
				return GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentTelteviaBinding']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("bind", "(Landroid/view/View;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentTelteviaBinding;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentTelteviaBinding Bind (global::Android.Views.View rootView)
		{
			const string __id = "bind.(Landroid/view/View;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentTelteviaBinding;";
			try {
				// One stack slot holds the single JNI argument; it lives only for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null rootView is passed to Java as a null reference; the Java bind method then
				// decides how to handle it.
				__args [0] = new JniArgumentValue ((rootView == null) ? IntPtr.Zero : ((global::Java.Lang.Object) rootView).Handle);
				// Static call on the Java class; the result is a new binding whose fields point
				// into rootView's hierarchy.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentTelteviaBinding> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive stops the collector from finalizing rootView, and so releasing its
				// handle, before the JNI call above has finished using it.
				global::System.GC.KeepAlive (rootView);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentTelteviaBinding']/method[@name='inflate' and count(parameter)=1 and parameter[1][@type='android.view.LayoutInflater']]"
		[Register ("inflate", "(Landroid/view/LayoutInflater;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentTelteviaBinding;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentTelteviaBinding Inflate (global::Android.Views.LayoutInflater inflater)
		{
			// Single-argument form: inflates the layout with the given inflater without a parent.
			const string __id = "inflate.(Landroid/view/LayoutInflater;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentTelteviaBinding;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// As in Bind, a null inflater becomes a Java null reference.
				__args [0] = new JniArgumentValue ((inflater == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inflater).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentTelteviaBinding> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (inflater);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentTelteviaBinding']/method[@name='inflate' and count(parameter)=3 and parameter[1][@type='android.view.LayoutInflater'] and parameter[2][@type='android.view.ViewGroup'] and parameter[3][@type='boolean']]"
		[Register ("inflate", "(Landroid/view/LayoutInflater;Landroid/view/ViewGroup;Z)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentTelteviaBinding;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentTelteviaBinding Inflate (global::Android.Views.LayoutInflater inflater, global::Android.Views.ViewGroup? parent, bool attachToParent)
		{
			// Three-argument form: parent may be null, and attachToParent decides whether Java
			// adds the inflated root to parent.
			const string __id = "inflate.(Landroid/view/LayoutInflater;Landroid/view/ViewGroup;Z)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentTelteviaBinding;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((inflater == null) ? IntPtr.Zero : ((global::Java.Lang.Object) inflater).Handle);
				__args [1] = new JniArgumentValue ((parent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parent).Handle);
				// The bool is marshalled as a JNI boolean in the third slot, matching the Z in the
				// signature.
				__args [2] = new JniArgumentValue (attachToParent);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentTelteviaBinding> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both reference arguments are kept alive through the call; attachToParent is a
				// plain value and needs no such step.
				global::System.GC.KeepAlive (inflater);
				global::System.GC.KeepAlive (parent);
			}
		}

		/// <summary>
		/// Built once per type; every property, method and threshold member above depends on this
		/// table, and its slash-separated Java class name must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/telteviasdk/databinding/FennofenFragmentTelteviaBinding", typeof (FennofenFragmentTelteviaBinding));
	}
}
