/*
 * Lets managed code create and hold an instance of a Java class through JNI. Each constructor
 * builds the matching Java object from the arguments it is given, with null passed on as a Java
 * null, and attaches the resulting handle to this wrapper. Every JNI lookup, including the class
 * handle and the threshold values the base uses, comes from the single static `_members` table
 * keyed by the Java class name.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.Jcajce {
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/openssl/jcajce/Lib__JcaMiscPEMGenerator", DoNotGenerateAcw=true)]
	public class Lib__JcaMiscPEMGenerator : global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.Lib__MiscPEMGenerator {
		/// <summary>
		/// Exposes the JNI class handle resolved by `_members`, so other code can reach the Java
		/// class without a second lookup.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Used when the runtime wraps a Java object that already exists; the handle and its
		/// ownership go straight to the base and no Java object is created.
		/// </summary>
		protected Lib__JcaMiscPEMGenerator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Ljava/lang/Object;)V", "")]
		public unsafe Lib__JcaMiscPEMGenerator (global::Java.Lang.Object? o)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means a Java object is attached, so creating another would
			// leave one wrapper over two Java objects.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Only the raw handle crosses JNI; a null `o` becomes `IntPtr.Zero`, which Java
				// sees as null.
				__args [0] = new JniArgumentValue (o == null ? IntPtr.Zero : ((global::Java.Lang.Object) o).Handle);
				// The signature string picks the one-argument Java constructor, and `GetType()`
				// gives the runtime the actual managed type being built, which may be a subclass.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;)V", GetType (), __args);
				// The handle must be attached before `FinishCreateInstance`, which completes
				// construction against this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;)V", this, __args);
			} finally {
				// Keeps `o` reachable until the JNI calls return, because only its handle was
				// passed.
				global::System.GC.KeepAlive (o);
			}
		}

		[Register (".ctor", "(Ljava/lang/Object;Lat/teltevia/sdk/token/libraries/org/spongycastle/openssl/Lib__PEMEncryptor;)V", "")]
		public unsafe Lib__JcaMiscPEMGenerator (global::Java.Lang.Object? o, global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.ILib__PEMEncryptor? encryptor)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (o == null ? IntPtr.Zero : ((global::Java.Lang.Object) o).Handle);
				__args [1] = new JniArgumentValue (encryptor == null ? IntPtr.Zero : ((global::Java.Lang.Object) encryptor).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;Lat/teltevia/sdk/token/libraries/org/spongycastle/openssl/Lib__PEMEncryptor;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;Lat/teltevia/sdk/token/libraries/org/spongycastle/openssl/Lib__PEMEncryptor;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (o);
				global::System.GC.KeepAlive (encryptor);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/openssl/jcajce/Lib__JcaMiscPEMGenerator", typeof (Lib__JcaMiscPEMGenerator));
	}
}
