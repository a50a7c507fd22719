/*
 * Exposes a Java HTTP interceptor class to managed code, so that managed code can construct it
 * from a client and run its intercept step over JNI. A static peer-members table resolves the Java
 * class once. The handle properties, the constructor and Intercept all route through that table.
 * Construction creates the Java object and binds its handle to this wrapper. Intercept passes a
 * chain to the Java implementation and wraps the response it returns.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http {
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http/Lib__RetryAndFollowUpLibInterceptor", DoNotGenerateAcw=true)]
	public sealed class Lib__RetryAndFollowUpLibInterceptor : global::Java.Lang.Object, global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor {
		/// <summary>
		/// Gives the JNI class handle from the shared peer-members table rather than looking the
		/// class up again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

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
		/// The runtime uses this to wrap an existing Java reference, and the ownership flag decides
		/// whether the wrapper takes over that handle.
		/// </summary>
		internal Lib__RetryAndFollowUpLibInterceptor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Pairs the JNI type name with the managed type, and every constructor and method lookup
		/// below resolves through this one instance.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http/Lib__RetryAndFollowUpLibInterceptor", typeof (Lib__RetryAndFollowUpLibInterceptor));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.internal.http']/class[@name='Lib__RetryAndFollowUpLibInterceptor']/constructor[@name='Lib__RetryAndFollowUpLibInterceptor' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__OkHttpClient']]"
		[global::Android.Runtime.Register (".ctor", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__OkHttpClient;)V", "")]
		public unsafe Lib__RetryAndFollowUpLibInterceptor (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__OkHttpClient? client) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java handle is already set, for example by runtime activation, no second Java
			// object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null client is sent to Java as a null reference (IntPtr.Zero).
				__args [0] = new JniArgumentValue ((client == null) ? IntPtr.Zero : ((global::Java.Lang.Object) client).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__OkHttpClient;)V", GetType (), __args);
				// The wrapper takes ownership of the local reference from StartCreateInstance
				// before FinishCreateInstance runs the Java constructor against this instance.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__OkHttpClient;)V", this, __args);
			} finally {
				// Keeps the managed client reachable until the JNI calls return, so the handle
				// passed in __args stays valid.
				global::System.GC.KeepAlive (client);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.internal.http']/class[@name='Lib__RetryAndFollowUpLibInterceptor']/method[@name='intercept' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Interceptor.Chain']]"
		[global::Android.Runtime.Register ("intercept", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor$Chain;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;", "")]
		public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response? Intercept (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain? chain)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((chain == null) ? IntPtr.Zero : ((global::Java.Lang.Object) chain).Handle);
				// Looks up intercept by its exact JNI signature and dispatches it virtually on the
				// Java object.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("intercept.(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor$Chain;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;", this, __args);
				// The local reference is handed to GetObject, which yields a managed Lib__Response
				// for it, or null when Java returns null.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the chain reachable until the Java call has finished using its handle.
				global::System.GC.KeepAlive (chain);
			}
		}

	}
}
