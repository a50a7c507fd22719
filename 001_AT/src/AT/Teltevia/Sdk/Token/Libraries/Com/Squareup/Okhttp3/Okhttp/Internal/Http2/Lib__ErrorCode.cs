/*
 * Gives managed code a typed wrapper around instances of the Java enum class Lib__ErrorCode,
 * holding a Java reference rather than copying any value. Every property here reads the single
 * static _members descriptor, which ties the JNI class name to this managed type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http2 {

	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__ErrorCode", DoNotGenerateAcw=true)]
	public sealed partial class Lib__ErrorCode : global::Java.Lang.Enum {

		/// <summary>
		/// Handle of the Java class that _members resolves, for JNI calls made from this assembly.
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

		/// <summary>
		/// Returns the typeof(Lib__ErrorCode) that was given to _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__ErrorCode", typeof (Lib__ErrorCode));

		/// <summary>
		/// Runs when a Java reference must be wrapped; transfer says whether the wrapper takes over
		/// that reference or leaves it with the caller.
		/// </summary>
		internal Lib__ErrorCode (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
