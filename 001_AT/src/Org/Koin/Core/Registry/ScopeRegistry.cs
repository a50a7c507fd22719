/*
 * Binds the managed type ScopeRegistry to the Java class org/koin/core/registry/ScopeRegistry, so
 * a Java reference of that class that reaches .NET is wrapped in an instance of this type. The
 * static _members object keeps the class binding, and the overrides expose it to the
 * Java.Lang.Object base.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Koin.Core.Registry {

	[global::Android.Runtime.Register ("org/koin/core/registry/ScopeRegistry", DoNotGenerateAcw=true)]
	public sealed partial class ScopeRegistry : global::Java.Lang.Object {

		internal static new IntPtr class_ref {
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
		/// The Java class name here must match the one in the Register attribute. Otherwise the
		/// managed side and the Java side would refer to different classes.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/core/registry/ScopeRegistry", typeof (ScopeRegistry));

		/// <summary>
		/// Internal, so only this assembly and the runtime wrap references through it.
		/// </summary>
		internal ScopeRegistry (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
