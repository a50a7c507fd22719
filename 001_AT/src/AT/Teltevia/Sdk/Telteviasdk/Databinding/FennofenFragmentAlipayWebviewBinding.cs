/*
 * Exposes a Java view-binding class to C# through JNI. The static Bind and Inflate methods call
 * the matching Java static methods and wrap the returned object as a
 * FennofenFragmentAlipayWebviewBinding peer; Root then calls getRoot on that peer. Every call goes
 * through the shared _members table, which finds Java methods by the signature strings in each
 * __id. Its static initializer runs before any member is used. Arguments travel as raw JNI
 * handles, with a null object sent as IntPtr.Zero.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Telteviasdk.Databinding {
	// Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentAlipayWebviewBinding']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/databinding/FennofenFragmentAlipayWebviewBinding", DoNotGenerateAcw=true)]
	public sealed partial class FennofenFragmentAlipayWebviewBinding : global::Java.Lang.Object, global::AndroidX.ViewBinding.IViewBinding {
		/// <summary>
		/// Gives the JNI class handle resolved by _members, the same handle that ThresholdClass
		/// returns.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Points the base Java.Lang.Object at this type's member table, so inherited calls resolve
		/// against this Java class rather than a base class.
		/// </summary>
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
		/// Used by the runtime to wrap an existing Java reference; transfer decides whether the
		/// wrapper takes ownership of that handle or copies it.
		/// </summary>
		internal FennofenFragmentAlipayWebviewBinding (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentAlipayWebviewBinding']/method[@name='getRoot' and count(parameter)=0]"
		public unsafe global::Android.Views.View Root {
			// The Java getter is declared to return WebView, but the property exposes it as the
			// broader View type.
			[global::Android.Runtime.Register ("getRoot", "()Landroid/webkit/WebView;", "")]
			get {
				// The name and signature must match the Java method exactly, or the method lookup
				// fails at run time.
				const string __id = "getRoot.()Landroid/webkit/WebView;";
		
				// Dispatches virtually on the Java object, so an override in a Java subclass is
				// the one called.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the wrapper, which frees
				// it.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentAlipayWebviewBinding']/method[@name='bind' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[global::Android.Runtime.Register ("bind", "(Landroid/view/View;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentAlipayWebviewBinding;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentAlipayWebviewBinding Bind (global::Android.Views.View rootView)
		{
			const string __id = "bind.(Landroid/view/View;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentAlipayWebviewBinding;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null rootView is sent to Java as a null reference rather than failing on the
				// C# side.
				__args [0] = new JniArgumentValue (rootView == null ? IntPtr.Zero : ((global::Java.Lang.Object) rootView).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentAlipayWebviewBinding> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps rootView reachable until the JNI call returns, so its handle cannot be
				// collected mid-call; runs even if the call throws.
				GC.KeepAlive (rootView);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentAlipayWebviewBinding']/method[@name='inflate' and count(parameter)=1 and parameter[1][@type='android.view.LayoutInflater']]"
		[global::Android.Runtime.Register ("inflate", "(Landroid/view/LayoutInflater;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentAlipayWebviewBinding;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentAlipayWebviewBinding Inflate (global::Android.Views.LayoutInflater inflater)
		{
			const string __id = "inflate.(Landroid/view/LayoutInflater;)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentAlipayWebviewBinding;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null inflater becomes a null Java reference.
				__args [0] = new JniArgumentValue (inflater == null ? IntPtr.Zero : ((global::Java.Lang.Object) inflater).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentAlipayWebviewBinding> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (inflater);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.databinding']/class[@name='FennofenFragmentAlipayWebviewBinding']/method[@name='inflate' and count(parameter)=3 and parameter[1][@type='android.view.LayoutInflater'] and parameter[2][@type='android.view.ViewGroup'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.Register ("inflate", "(Landroid/view/LayoutInflater;Landroid/view/ViewGroup;Z)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentAlipayWebviewBinding;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentAlipayWebviewBinding Inflate (global::Android.Views.LayoutInflater inflater, global::Android.Views.ViewGroup? parent, bool attachToParent)
		{
			const string __id = "inflate.(Landroid/view/LayoutInflater;Landroid/view/ViewGroup;Z)Lat/teltevia/sdk/telteviasdk/databinding/FennofenFragmentAlipayWebviewBinding;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (inflater == null ? IntPtr.Zero : ((global::Java.Lang.Object) inflater).Handle);
				// The object cast makes the null test a plain reference comparison, so no
				// overloaded equality operator runs.
				__args [1] = new JniArgumentValue ((object) parent == null ? IntPtr.Zero : ((global::Java.Lang.Object) parent).Handle);
				// The bool is passed as a JNI boolean value.
				__args [2] = new JniArgumentValue (attachToParent);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Databinding.FennofenFragmentAlipayWebviewBinding> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (inflater);
				// Both handles must stay alive until the call returns.
				GC.KeepAlive (parent);
			}
		}

		/// <summary>
		/// The single member table for this class; it caches the class and method lookups used by
		/// every member above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/telteviasdk/databinding/FennofenFragmentAlipayWebviewBinding", typeof (FennofenFragmentAlipayWebviewBinding));
	}
}
