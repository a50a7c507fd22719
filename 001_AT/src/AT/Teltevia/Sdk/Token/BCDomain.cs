/*
 * Wraps a Java enum and exposes one constant, BCE, as the Bce property. Each read of Bce fetches
 * the Java static field through JNI and wraps the result; the remaining members bind this type to
 * the enum class for the interop runtime.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token {

	[global::Android.Runtime.Register ("at/teltevia/sdk/token/BCDomain", DoNotGenerateAcw=true)]
	public sealed partial class BCDomain : global::Java.Lang.Enum {

		/// <summary>
		/// Each access goes to Java instead of using a cached value, so a caller that reads it
		/// often pays for a JNI field read every time.
		/// </summary>
		[global::Android.Runtime.Register ("BCE")]
		public static global::AT.Teltevia.Sdk.Token.BCDomain Bce {
			get {
				// Field name and JNI type signature joined by a dot: the field BCE, whose type is
				// this same enum class.
				const string __id = "BCE.Lat/teltevia/sdk/token/BCDomain;";
				// Returns a JNI local reference to the constant.
				var __rm = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the local reference to the wrapper so it is not left in
				// the JNI local table; the ! treats the result as non-null.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.BCDomain> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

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
		/// Resolves the enum class by its JNI name; StaticFields above reads through this object.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/BCDomain", typeof (BCDomain));

		/// <summary>
		/// Wraps an existing enum constant, as done for the field value above.
		/// </summary>
		internal BCDomain (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
