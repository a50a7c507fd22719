/*
 * Wraps the abstract Java InstanceFactory class for .NET code. Because the managed type is
 * abstract, InstanceFactoryInvoker supplies a concrete subclass that can hold a reference to a
 * Java instance. The invoker reuses the base constructor and ThresholdClass and only swaps in peer
 * members registered to its own type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Koin.Core.Instance {

	[global::Android.Runtime.Register ("org/koin/core/instance/InstanceFactory", DoNotGenerateAcw=true)]
	public abstract partial class InstanceFactory : global::Java.Lang.Object {

		/// <summary>
		/// Hides the inherited class_ref with this Java class's handle, taken from _members.
		/// </summary>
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

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/core/instance/InstanceFactory", typeof (InstanceFactory));

		/// <summary>
		/// The class is abstract and this constructor is protected, so only subclasses such as
		/// InstanceFactoryInvoker build a wrapper, and they build it from an existing Java
		/// reference.
		/// </summary>
		protected InstanceFactory (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[global::Android.Runtime.Register ("org/koin/core/instance/InstanceFactory", DoNotGenerateAcw=true)]
	internal partial class InstanceFactoryInvoker : InstanceFactory {

		/// <summary>
		/// Passes the handle straight to the base. Unlike the interface invokers, it does no class
		/// check and takes no class reference.
		/// </summary>
		public InstanceFactoryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Uses the same Java class name as the base but is typed to InstanceFactoryInvoker, so
		/// ThresholdType reports the invoker while ThresholdClass comes from the base.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/core/instance/InstanceFactory", typeof (InstanceFactoryInvoker));
	}
}
