/*
 * A managed binding that lets .NET code call two static methods of a Java class through JNI.
 * `_members` names that Java class once and is shared by every member, and each peer-type override
 * reads from it. Each wrapper method works the same way: it packs the argument handles into a
 * stack-allocated array and invokes the Java method by its JNI signature string. It then keeps the
 * managed arguments reachable until the call has returned.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Jcajce.Util {

	// Metadata.xml XPath class reference: path="/metadata/class[@name='at/teltevia/sdk/token/libraries/org/spongycastle/jcajce/util/Lib__AlgorithmParametersUtils']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/jcajce/util/Lib__AlgorithmParametersUtils", DoNotGenerateAcw=true)]
	public class Lib__AlgorithmParametersUtils : global::Java.Lang.Object {

		/// <summary>
		/// Returns the JNI class handle resolved by `_members`, so it stays in step with the
		/// registered Java name.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object; `transfer` says whether this
		/// wrapper takes over the reference or copies it.
		/// </summary>
		protected Lib__AlgorithmParametersUtils (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The Java class path here must match the `Register` attribute, or lookups of the class
		/// and its methods will fail at run time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/jcajce/util/Lib__AlgorithmParametersUtils", typeof (Lib__AlgorithmParametersUtils));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override
			global::Java.Interop.JniPeerMembers
			JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type
			ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		// Metadata.xml XPath method reference: path="/metadata/class[@name='at/teltevia/sdk/token/libraries/org/spongycastle/jcajce/util/Lib__AlgorithmParametersUtils']/method[@name='extractParameters' and count(parameter)=1 and parameter[1][@type='java.security.AlgorithmParameters']]"
		[Register ("extractParameters", "(Ljava/security/AlgorithmParameters;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1Encodable;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.ILib__ASN1Encodable ExtractParameters (global::Java.Security.AlgorithmParameters @params)
		{
			// The key is the method name plus its JNI descriptor: one `AlgorithmParameters`
			// argument and an object return. It must match the Java side exactly.
			const string __id = "extractParameters.(Ljava/security/AlgorithmParameters;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1Encodable;";
			try {
				JniArgumentValue* __j_params = stackalloc JniArgumentValue [1];
				// A null managed argument is sent as `IntPtr.Zero`, which Java sees as null.
				__j_params [0] = new JniArgumentValue ((@params == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @params).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __j_params);
				// `TransferLocalRef` hands the returned local reference to the wrapper, which
				// releases it. A zero handle yields null rather than a wrapper.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.ILib__ASN1Encodable> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the argument's wrapper from being collected while Java may still be using
				// its handle.
				global::System.GC.KeepAlive (@params);
			}
		}

		// Metadata.xml XPath method reference: path="/metadata/class[@name='at/teltevia/sdk/token/libraries/org/spongycastle/jcajce/util/Lib__AlgorithmParametersUtils']/method[@name='loadParameters' and count(parameter)=2 and parameter[1][@type='java.security.AlgorithmParameters'] and parameter[2][@type='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.Lib__ASN1Encodable']]"
		[Register ("loadParameters", "(Ljava/security/AlgorithmParameters;Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1Encodable;)V", "")]
		public static unsafe void LoadParameters (global::Java.Security.AlgorithmParameters @params, global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.ILib__ASN1Encodable sParams)
		{
			const string __id = "loadParameters.(Ljava/security/AlgorithmParameters;Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1Encodable;)V";
			try {
				// Two slots, in the order of the JNI descriptor: `params` comes first, then
				// `sParams`.
				JniArgumentValue* __j_params = stackalloc JniArgumentValue [2];
				__j_params [0] = new JniArgumentValue ((@params == null) ? IntPtr.Zero : ((global::Java.Lang.Object) @params).Handle);
				__j_params [1] = new JniArgumentValue ((sParams == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sParams).Handle);
				// The descriptor ends in `V`, so no result is read back.
				_members.StaticMethods.InvokeVoidMethod (__id, __j_params);
			} finally {
				// Both arguments are kept alive, in the same way as in `ExtractParameters`.
				global::System.GC.KeepAlive (@params);
				global::System.GC.KeepAlive (sParams);
			}
		}

	}
}
