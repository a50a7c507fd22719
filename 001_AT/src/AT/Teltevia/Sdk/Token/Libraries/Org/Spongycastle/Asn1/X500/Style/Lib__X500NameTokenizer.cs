/*
 * Exposes a Java string tokenizer class to managed code through JNI, and lets Java reach managed
 * overrides of its members. Managed calls to HasMoreTokens and NextToken look up the matching Java
 * virtual methods through the shared _members table. Java calls to those registered methods arrive
 * at the static n_ callbacks, which find the managed peer and call the same members. Each
 * constructor builds the Java object and attaches its handle to the new peer.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style {

	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/style/Lib__X500NameTokenizer", DoNotGenerateAcw=true)]
	public class Lib__X500NameTokenizer : global::Java.Lang.Object {
		static Delegate? cb_hasMoreTokens;
#pragma warning disable 0169
		/// <summary>
		/// Builds the marshalling delegate on first use and keeps it in cb_hasMoreTokens, so later
		/// registrations reuse one delegate. The Register attribute on HasMoreTokens names this
		/// handler.
		/// </summary>
		static Delegate GetHasMoreTokensHandler ()
		{
			if (cb_hasMoreTokens is null)
				cb_hasMoreTokens = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_HasMoreTokens);
			return cb_hasMoreTokens;
		}
#pragma warning restore 0169

		static bool n_HasMoreTokens (IntPtr jnienv, IntPtr native__this)
		{
			// The handle is borrowed for the length of the JNI call, so DoNotTransfer finds or
			// wraps the peer without taking ownership of the reference.
			return GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style.Lib__X500NameTokenizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.HasMoreTokens;
		}

		static Delegate? cb_nextToken;
#pragma warning disable 0169
		static Delegate GetNextTokenHandler ()
		{
			if (cb_nextToken is null)
				cb_nextToken = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_NextToken);
			return cb_nextToken;
		}
#pragma warning restore 0169

		static IntPtr n_NextToken (IntPtr jnienv, IntPtr native__this)
		{
			// The managed result is turned into a new Java string, and that reference is handed
			// back to Java as the return value.
			return JNIEnv.NewString (GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X500.Style.Lib__X500NameTokenizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.NextToken ());
		}

		/// <summary>
		/// One table serves every instance. It is keyed on the Java class name and resolves the
		/// method IDs and class reference used below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x500/style/Lib__X500NameTokenizer", typeof (Lib__X500NameTokenizer));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("ApiDesign", "RS0016:Add public types and members to the declared API", Justification = "Api generator bug?")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("ApiDesign", "RS0016:Add public types and members to the declared API", Justification = "Api generator bug?")]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("ApiDesign", "RS0016:Add public types and members to the declared API", Justification = "Api generator bug?")]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists, and transfer states
		/// whether this peer takes over that reference.
		/// </summary>
		protected Lib__X500NameTokenizer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register(".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe Lib__X500NameTokenizer (string oid)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this peer, so creating a
			// second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// The Java copy of oid is a local reference, and the finally block releases it even if
			// construction throws.
			var native_oid = JNIEnv.NewString (oid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_oid);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				// The handle is bound before FinishCreateInstance so the Java constructor runs
				// against this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_oid);
			}
		}

		[global::Android.Runtime.Register(".ctor", "(Ljava/lang/String;C)V", "")]
		public unsafe Lib__X500NameTokenizer (string oid, char separator)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			var native_oid = JNIEnv.NewString (oid);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_oid);
				// The separator is passed by value as a Java char, so unlike oid it needs no local
				// reference to clean up.
				__args [1] = new JniArgumentValue (separator);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;C)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;C)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_oid);
			}
		}

		public virtual unsafe bool HasMoreTokens {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.x500.style']/class[@name='X500NameTokenizer']/method[@name='hasMoreTokens' and count(parameter)=0]"
			[Register ("hasMoreTokens", "()Z", "GetHasMoreTokensHandler")]
			get {
				const string __id = "hasMoreTokens.()Z";
				// A virtual call, so a Java subclass that overrides hasMoreTokens is honoured.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.x500.style']/class[@name='X500NameTokenizer']/method[@name='nextToken' and count(parameter)=0]"
		[Register ("nextToken", "()Ljava/lang/String;", "GetNextTokenHandler")]
		public virtual unsafe string NextToken ()
		{
			const string __id = "nextToken.()Ljava/lang/String;";
			// TransferLocalRef frees the returned Java string reference once it has been copied
			// into a managed string.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
		}

	}
}
