/*
 * Exposes a Java fragment class and its nested Kotlin Companion object to .NET. Each class binds
 * its Java name to its managed type through its own static _members. ThresholdClass and class_ref
 * both read the class handle from _members, instead of from a per-instance class reference.
 * Companion can either wrap an existing Java object or create a new one through its marker
 * constructor. Its CreateInstance method calls the Java createInstance method with a string and
 * returns the resulting fragment as a managed FennoFenTelteviaFragment.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Telteviasdk.Public.Views.Teltevia {

	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/views/teltevia/FennoFenTelteviaFragment", DoNotGenerateAcw=true)]
	public partial class FennoFenTelteviaFragment : global::AndroidX.Fragment.App.Fragment {

		/// <summary>
		/// Static class handle taken from _members and shared by all instances; new hides the base
		/// Fragment's member with the same name.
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
			// Returns the fixed class bound in _members, not the runtime class of the particular
			// Java object.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Binds the Java fragment class name to this managed type; class_ref, ThresholdClass and
		/// ThresholdType all read from it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/views/teltevia/FennoFenTelteviaFragment", typeof (FennoFenTelteviaFragment));

		/// <summary>
		/// Wraps a Java fragment object that already exists; the transfer mode tells the base class
		/// whether to take over the handle.
		/// </summary>
		protected FennoFenTelteviaFragment (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/views/teltevia/FennoFenTelteviaFragment$Companion", DoNotGenerateAcw=true)]
		public sealed partial class Companion : global::Java.Lang.Object {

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
			/// Bound to the nested Java class whose name ends in $Companion, so it is resolved
			/// independently of the outer fragment's _members.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/views/teltevia/FennoFenTelteviaFragment$Companion", typeof (Companion));

			/// <summary>
			/// Wraps an existing Java Companion object from its handle without calling a Java
			/// constructor.
			/// </summary>
			internal Companion (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[global::Android.Runtime.Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
			public unsafe Companion (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				const string __id = "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V";

				// A non-zero handle here means the Java object already exists and is bound to this
				// instance, so creating another one is skipped.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (_constructor_marker == null ? IntPtr.Zero : ((global::Java.Lang.Object) _constructor_marker).Handle);
					// StartCreateInstance creates the Java object and returns a local reference.
					// SetHandle must take ownership of that reference before FinishCreateInstance
					// runs the Java constructor against this peer.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps the marker object reachable until the Java call returns, so its handle
					// in __args stays valid for the whole call.
					global::System.GC.KeepAlive (_constructor_marker);
				}
			}

			[global::Android.Runtime.Register ("createInstance", "(Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/public/views/teltevia/FennoFenTelteviaFragment;", "")]
			public unsafe global::AT.Teltevia.Sdk.Telteviasdk.Public.Views.Teltevia.FennoFenTelteviaFragment CreateInstance (string? p0)
			{
				// The string is copied into a new Java string; a local reference to it goes into
				// the argument slot.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// The method is found by its name and JNI signature joined with a dot, and it
					// is called non-virtually on this Companion. The returned fragment reference
					// is wrapped with TransferLocalRef, which gives ownership to the managed
					// wrapper.
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Views.Teltevia.FennoFenTelteviaFragment> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("createInstance.(Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/public/views/teltevia/FennoFenTelteviaFragment;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The finally block frees the local string reference whether the call returns
					// or throws.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
	}
}
