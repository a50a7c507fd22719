/*
 * Binds a Java HTTP/2 settings class to .NET over JNI. It exposes only a no-argument constructor
 * and the standard peer plumbing. The public constructor creates the Java object and binds its
 * handle, while the internal one wraps an object that already exists. No settings values are read
 * or written from managed code through this type.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http2 {
	/// <summary>
	/// <para>A potentially-partial description of an HTTP/2 peer's configuration parameters.</para><para>HTTP/2 connections have one <c>Settings</c> instance for the data sent by this peer, and another for the data received by this peer. These two instances may differ because this peer may have set its own values, or because the other peer did so. </para>
	/// </summary>
	/// <java-name>
	/// com/squareup/okhttp3/okhttp/internal/http2/Settings
	/// </java-name>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__Settings", DoNotGenerateAcw=true)]
	public sealed partial class Lib__Settings : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle from the shared _members table, for internal callers.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the runtime this type's member table so Java lookups resolve against this class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1501:AvoidExcessiveInheritance", Justification = "jnimember types mirror the design of Java types")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Java class handle that the base type compares against when it chooses an invocation
		/// path.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1501:AvoidExcessiveInheritance", Justification = "jnimember types mirror the design of Java types")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1501:AvoidExcessiveInheritance", Justification = "jnimember types mirror the design of Java types")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java handle; transfer decides whether this wrapper owns the reference.
		/// </summary>
		internal Lib__Settings (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__Settings", typeof (Lib__Settings));
		/// <summary>
		/// <para><c>com.squareup.okhttp3.okhttp.internal.http2.Settings.Settings()</c></para>
		/// </summary>
		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Lib__Settings () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when this wrapper is already bound to a Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {

				// ()V is the JNI signature for a constructor with no parameters and no return
				// value, so null is passed for the argument array.
				const string __id = "()V";
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// SetHandle must run between the start and finish calls so that
				// FinishCreateInstance acts on the bound handle.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

	}
}
#pragma warning restore 1591
