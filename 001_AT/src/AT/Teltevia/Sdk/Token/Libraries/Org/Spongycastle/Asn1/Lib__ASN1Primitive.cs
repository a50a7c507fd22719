/*
 * Binds an abstract Java class that implements the ASN.1 encodable interface as an abstract
 * managed class, plus a concrete invoker registered under the same JNI name. Since the abstract
 * type cannot be instantiated, the invoker is what wraps Java instances of it. Subclass peers such
 * as Lib__ASN1ObjectIdentifier derive from the abstract type and supply their own peer-members
 * tables, so each reports its own Java class.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1 {

	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1Primitive", DoNotGenerateAcw=true)]
	public abstract partial class Lib__ASN1Primitive : global::Java.Lang.Object, global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.ILib__ASN1Encodable {

		/// <summary>
		/// Static handle for this abstract class. Subclasses hide it with their own class_ref
		/// rather than overriding it.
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

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1Primitive", typeof (Lib__ASN1Primitive));

		/// <summary>
		/// Protected, so it is reachable only from subclasses: the invoker here and bound
		/// subclasses such as Lib__ASN1ObjectIdentifier.
		/// </summary>
		protected Lib__ASN1Primitive (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1Primitive", DoNotGenerateAcw=true)]
	internal partial class Lib__ASN1PrimitiveInvoker : Lib__ASN1Primitive {

		/// <summary>
		/// Hands the handle and ownership flag straight to the abstract base. No interface check
		/// runs here, unlike the interface invokers.
		/// </summary>
		public Lib__ASN1PrimitiveInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reports the invoker as its own managed type. ThresholdClass is inherited and still
			// yields the abstract class's handle.
			get { return _members.ManagedPeerType; }
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1Primitive", typeof (Lib__ASN1PrimitiveInvoker));
	}
}
