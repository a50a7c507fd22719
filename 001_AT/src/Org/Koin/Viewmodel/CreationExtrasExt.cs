/*
 * Lets managed code ask Java for a CreationExtras built from a ViewModelStoreOwner through one
 * static call. DefaultExtras marshals the owner as a JNI argument and invokes the static Java
 * method through the shared _members table. It then wraps the result as a managed CreationExtras.
 * The rest of the class ties the wrapper to its Java class.
 */
using System;
using Android.Runtime;

namespace Org.Koin.Viewmodel {
	// Metadata.xml XPath class reference: path="/package[@name='org.koin.viewmodel']/class[@name='CreationExtrasExtKt']"
	[global::Android.Runtime.Register ("org/koin/viewmodel/CreationExtrasExtKt", DoNotGenerateAcw=true)]
	public sealed class CreationExtrasExtKt : global::Java.Lang.Object {
		/// <summary>
		/// Peer table bound to the Java class by JNI name; DefaultExtras finds its static method
		/// through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/viewmodel/CreationExtrasExtKt", typeof (CreationExtrasExtKt));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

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

		internal CreationExtrasExtKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/package[@name='org.koin.viewmodel']/class[@name='CreationExtrasExtKt']/method[@name='defaultExtras' and count(parameter)=1 and parameter[1][@type='androidx.lifecycle.ViewModelStoreOwner']]"
		[global::Android.Runtime.Register ("defaultExtras", "(Landroidx/lifecycle/ViewModelStoreOwner;)Landroidx/lifecycle/viewmodel/CreationExtras;", "")]
		public static unsafe global::AndroidX.Lifecycle.ViewModels.CreationExtras DefaultExtras (global::AndroidX.Lifecycle.IViewModelStoreOwner viewModelStoreOwner)
		{
			// The id is the Java name plus the JNI signature: one ViewModelStoreOwner in, one
			// CreationExtras out.
			const string __id = "defaultExtras.(Landroidx/lifecycle/ViewModelStoreOwner;)Landroidx/lifecycle/viewmodel/CreationExtras;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The owner is an interface, so it is cast to Java.Lang.Object to reach its
				// Handle; a null owner is passed as a Java null, and an implementation not derived
				// from Java.Lang.Object throws InvalidCastException here.
				__args [0] = new global::Java.Interop.JniArgumentValue ((viewModelStoreOwner == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) viewModelStoreOwner).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the returned local reference and takes ownership of it; a null result
				// gives null.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.ViewModels.CreationExtras> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the owner reachable until the Java call has returned, whether it succeeded
				// or threw.
				GC.KeepAlive (viewModelStoreOwner);
			}
		}
	}
}
