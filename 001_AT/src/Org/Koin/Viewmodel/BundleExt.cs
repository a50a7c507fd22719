/*
 * Binds the Java class BundleExtKt to a managed type but exposes no methods on it, only the JNI
 * peer table and the overrides that let the Java.Lang.Object base find the Java class and the
 * managed type. Instances can only wrap an existing Java reference through the internal
 * constructor.
 */
using System;
using Android.Runtime;

namespace Org.Koin.Viewmodel {
	// Metadata.xml XPath class reference: path="/package[@name='org.koin.viewmodel']/class[@name='BundleExtKt']"
	[global::Android.Runtime.Register ("org/koin/viewmodel/BundleExtKt", DoNotGenerateAcw=true)]
	public sealed class BundleExtKt : global::Java.Lang.Object {
		/// <summary>
		/// Peer table tying this type to the Java class by its JNI name.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/viewmodel/BundleExtKt", typeof (BundleExtKt));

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

		/// <summary>
		/// Internal, so only this assembly wraps an existing reference; transfer says who owns it.
		/// </summary>
		internal BundleExtKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
