/*
 * Exposes a Java enum with two constants, Production and Sandbox, to .NET. Each constant getter
 * reads the Java static field by name and type on every access and wraps the result, so the values
 * live on the Java side. The only constructor wraps an existing reference, so no new constants can
 * be made from .NET.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Telteviasdk.Public.Models {

	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/models/FennoFenEnvironment", DoNotGenerateAcw=true)]
	public sealed partial class FennoFenEnvironment : global::Java.Lang.Enum {

		[global::Android.Runtime.Register ("PRODUCTION")]
		public static global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenEnvironment Production {
			get {
				// The field id is the Java field name, a dot, then its type descriptor; it must
				// match the Java enum exactly.
				const string __id = "PRODUCTION.Lat/teltevia/sdk/telteviasdk/public/models/FennoFenEnvironment;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the field read's local reference to the wrapper; the !
				// only silences the nullable warning.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenEnvironment> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("SANDBOX")]
		public static global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenEnvironment Sandbox {
			get {
				// Same lookup as Production, with the field name SANDBOX.
				const string __id = "SANDBOX.Lat/teltevia/sdk/telteviasdk/public/models/FennoFenEnvironment;";
				var __rm = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenEnvironment> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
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

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenEnvironment", typeof (FennoFenEnvironment));

		/// <summary>
		/// Wraps an existing Java enum value; internal, so outside code cannot create one.
		/// </summary>
		internal FennoFenEnvironment (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
