/*
 * Exposes a Java abstract event class to .NET with one readable member, its action name.
 * FennoFenEventInvoker is the concrete type used to wrap Java instances, since the abstract class
 * cannot be instantiated; it inherits ActionName unchanged, and that getter dispatches virtually,
 * so the Java object's own override answers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Telteviasdk.Public.Models {

	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/models/FennoFenEvent", DoNotGenerateAcw=true)]
	public abstract partial class FennoFenEvent : global::Java.Lang.Object {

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

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenEvent", typeof (FennoFenEvent));

		/// <summary>
		/// Only wraps an existing Java reference; subclasses pass transfer to say who owns it.
		/// </summary>
		protected FennoFenEvent (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The event's action name; each kind of event answers its own through a virtual call.
		/// </summary>
		public virtual unsafe string? ActionName {
			[global::Android.Runtime.Register ("getActionName", "()Ljava/lang/String;", "")]
			get {
				// The id joins the Java method name and its descriptor with a dot: no arguments,
				// returns a String.
				const string __id = "getActionName.()Ljava/lang/String;";
				// InvokeVirtualObjectMethod with null arguments makes a virtual Java call on this
				// object's handle.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the returned Java string into a .NET string and releases the local
				// reference; a Java null becomes null.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/models/FennoFenEvent", DoNotGenerateAcw=true)]
	internal partial class FennoFenEventInvoker : FennoFenEvent {

		public FennoFenEventInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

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
		/// Registered with the invoker's own type, so ThresholdType names the invoker while the
		/// Java class name stays that of the abstract class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenEvent", typeof (FennoFenEventInvoker));
	}
}
