/*
 * Gives .NET code a typed object for values of a Java enum; no constants are exposed here, so the
 * members only tie this type to that enum class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token {

	[global::Android.Runtime.Register ("at/teltevia/sdk/token/BCCardItemLayout", DoNotGenerateAcw=true)]
	public sealed partial class BCCardItemLayout : global::Java.Lang.Enum {

		/// <summary>
		/// Hides the base member of the same name, so code in this assembly gets this enum's JNI
		/// class handle rather than the base enum class's.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Read by the interop base class when it picks virtual or non-virtual dispatch; the handle
		/// comes from the same lookup as JniPeerMembers.
		/// </summary>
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
		/// Resolves the Java enum class by its JNI name and links it to this type for all members
		/// above.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/BCCardItemLayout", typeof (BCCardItemLayout));

		/// <summary>
		/// Wraps an existing enum constant; transfer decides whether the wrapper owns the JNI
		/// reference.
		/// </summary>
		internal BCCardItemLayout (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
