/*
 * Binds an abstract Java converter class with one abstract conversion method, plus an internal
 * invoker subclass that carries out that method. When Java passes managed code an object whose
 * type only matches the abstract class, the invoker wraps it and forwards GetConvertedValue to
 * Java. The call sends the identifier handle and a temporary Java string, then wraps the returned
 * object. The string reference is freed and the identifier wrapper kept alive until the call ends.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509 {

	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__X509NameEntryConverter", DoNotGenerateAcw=true)]
	public abstract partial class Lib__X509NameEntryConverter : global::Java.Lang.Object {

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

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__X509NameEntryConverter", typeof (Lib__X509NameEntryConverter));

		protected Lib__X509NameEntryConverter (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Turns an identifier and a string value into a primitive object; managed subclasses must
		/// override it, while the invoker forwards the call to Java.
		/// </summary>
		[global::Android.Runtime.Register ("getConvertedValue", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1Primitive;", "")]
		public abstract global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1Primitive GetConvertedValue (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? oid, string? value);
	}

	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__X509NameEntryConverter", DoNotGenerateAcw=true)]
	internal partial class Lib__X509NameEntryConverterInvoker : Lib__X509NameEntryConverter {

		/// <summary>
		/// Public so the runtime can build an invoker around a Java handle; it takes no checks of
		/// its own and relies on the base constructor.
		/// </summary>
		public Lib__X509NameEntryConverterInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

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
		/// Keyed by the same Java class name as the abstract class, but with the invoker type as
		/// its managed type, which is what ThresholdType above reports.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__X509NameEntryConverter", typeof (Lib__X509NameEntryConverterInvoker));

		public override unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1Primitive GetConvertedValue (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? oid, string? value)
		{
			// The value string becomes a JNI local reference that is released in the finally
			// block, even if the Java call throws.
			IntPtr native_value = JNIEnv.NewString (value);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null identifier goes to Java as a null reference; otherwise its existing
				// handle is passed without creating a new reference.
				__args [0] = new JniArgumentValue (oid == null ? IntPtr.Zero : ((global::Java.Lang.Object) oid).Handle);
				__args [1] = new JniArgumentValue (native_value);
				// InvokeAbstractObjectMethod dispatches to the Java object's own implementation,
				// and TransferLocalRef lets the returned wrapper own the result reference.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1Primitive> (_members.InstanceMethods.InvokeAbstractObjectMethod ("getConvertedValue.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1Primitive;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_value);
				// Keeps the identifier wrapper reachable until here, so its handle stays valid for
				// the whole Java call.
				global::System.GC.KeepAlive (oid);
			}
		}
	}
}
