/*
 * Lets managed code drive a Java exchange codec object through JNI. Each method packs its
 * arguments into a stack-allocated JniArgumentValue array and calls the named Java method by its
 * JNI signature through the shared static _members table. When Java returns an object, the method
 * wraps it as a managed object that takes over the local reference. Instances come only from an
 * existing Java handle through the internal constructor, so no Java object is ever created here.
 * No call order is checked in this class, and every method forwards straight to Java, so any
 * sequencing rules live with the callers and the Java object.
 */
namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http1 {

	/// <summary>
	/// <para>Encodes HTTP requests and decodes HTTP responses.</para>
	/// </summary>
	/// <java-name>at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http1/Lib__Http1LibExchangeCodec</java-name>
	[global::Android.Runtime.Register("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http1/Lib__Http1LibExchangeCodec", DoNotGenerateAcw=true)]
	public sealed partial class Lib__Http1LibExchangeCodec : global::Java.Lang.Object, global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http.ILib__ExchangeCodec {
		/// <summary>
		/// Reads the JNI class handle from _members. The new modifier hides the base member of the
		/// same name, so code in this assembly that asks for class_ref gets this Java class rather
		/// than java.lang.Object.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning the static _members routes every InstanceMethods call on this instance through
		/// this class's Java type, so method lookups resolve against its signatures. The attributes
		/// only hide the property from the debugger and the editor.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This property and ThresholdType both read from _members, so the handle and the managed
		/// type they report always describe the same class, Lib__Http1LibExchangeCodec.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The transfer value tells the base class how to treat javaReference; for example,
		/// TransferLocalRef takes over a JNI local reference and releases it. The class is sealed
		/// and this is its only constructor, so instances come only from wrapping existing Java
		/// objects, as GetObject does below.
		/// </summary>
		internal Lib__Http1LibExchangeCodec (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/external-link/declaration/method[@name='isClosed' and count(parameter)=0]"
		public unsafe bool IsClosed {
			[global::Android.Runtime.Register ("isClosed", "()Z", "")]
			get {
				// The call passes null for the arguments because the signature ()Z takes none, and
				// the Java boolean maps straight to the C# bool. The Abstract invoke form
				// dispatches virtually, so the Java object's own class decides what runs.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("isClosed.()Z", this, null);
			}
		}


		// Metadata.xml XPath method reference: path="/external-link/declaration/method[@name='cancel' and count(parameter)=0]"
[global::Android.Runtime.Register ("cancel", "()V", "")]
		public unsafe void Cancel ()
		{
			// Forwards to the Java cancel method with no arguments and returns nothing.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("cancel.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/external-link/declaration/method[@name='connection' and count(parameter)=0]"
[global::Android.Runtime.Register ("connection", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/connection/Lib__RealLibConnection;", "")]
		public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Connection.Lib__RealLibConnection Connection ()
		{
			// TransferLocalRef hands the returned local reference to the wrapper. If Java returns
			// null, the handle is zero and GetObject yields null instead of a wrapper.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Connection.Lib__RealLibConnection> (_members.InstanceMethods.InvokeAbstractObjectMethod ("connection.()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/connection/Lib__RealLibConnection;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/external-link/declaration/method[@name='createRequestBody' and count(parameter)=2 and parameter[1][@type='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Request'] and parameter[2][@type='long']]"
[global::Android.Runtime.Register ("createRequestBody", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;J)Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Sink;", "")]
		public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Sink CreateRequestBody (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request libRequest, long contentLength)
		{
			try {
				// Two slots are needed, and their order must match the signature: first the
				// Request object, then J (a Java long).
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// A null libRequest is sent as a zero handle, which Java receives as null, rather
				// than failing on the managed side.
				__args [0] = new global::Java.Interop.JniArgumentValue ((libRequest == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) libRequest).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (contentLength);
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("createRequestBody.(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;J)Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Sink;", this, __args);
				// The signature's Lib__Sink return type is surfaced as the managed ILib__Sink
				// interface. A null result gives null.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Sink> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive holds libRequest reachable until after the Java call, so its finalizer
				// cannot release the handle that was copied into __args while Java is still using
				// it.
				global::System.GC.KeepAlive (libRequest);
			}
		}

		// Metadata.xml XPath method reference: path="/external-link/declaration/method[@name='finishRequest' and count(parameter)=0]"
[global::Android.Runtime.Register ("finishRequest", "()V", "")]
		public unsafe void FinishRequest ()
		{
			// Forwards to the Java finishRequest method with no arguments.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("finishRequest.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/external-link/declaration/method[@name='flushRequest' and count(parameter)=0]"
[global::Android.Runtime.Register ("flushRequest", "()V", "")]
		public unsafe void FlushRequest ()
		{
			// Forwards to the Java flushRequest method with no arguments.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("flushRequest.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/external-link/declaration/method[@name='openResponseBodySource' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Response']]"
[global::Android.Runtime.Register ("openResponseBodySource", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;)Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Source;", "")]
		public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Source OpenResponseBodySource (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response libResponse)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null libResponse reaches Java as null. Otherwise its handle is passed as the
				// single argument.
				__args [0] = new global::Java.Interop.JniArgumentValue ((libResponse == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) libResponse).Handle);
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("openResponseBodySource.(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;)Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Source;", this, __args);
				// The signature's Lib__Source return type is exposed as ILib__Source, and the
				// wrapper owns the returned local reference.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Source> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// This keeps the response wrapper alive until the call ends, for the same reason
				// as in CreateRequestBody.
				global::System.GC.KeepAlive (libResponse);
			}
		}

		// Metadata.xml XPath method reference: path="/external-link/declaration/method[@name='readResponseHeaders' and count(parameter)=1 and parameter[1][@type='boolean']]"
[global::Android.Runtime.Register ("readResponseHeaders", "(Z)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response$Builder;", "")]
		public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response.Builder ReadResponseHeaders (bool expectContinue)
		{
			// No KeepAlive or try block is needed here, because the only argument is a primitive.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// expectContinue is passed as a Java boolean (Z).
			__args [0] = new global::Java.Interop.JniArgumentValue (expectContinue);
			// The result is wrapped as Lib__Response.Builder, which is null when Java returns
			// null.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("readResponseHeaders.(Z)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response$Builder;", this, __args).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/external-link/declaration/method[@name='reportedContentLength' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Response']]"
[global::Android.Runtime.Register ("reportedContentLength", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;)J", "")]
		public unsafe long ReportedContentLength (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response libResponse)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((libResponse == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) libResponse).Handle);
				// The Java long (J) comes back as a plain C# long, so no object is wrapped and no
				// reference needs releasing.
				return _members.InstanceMethods.InvokeAbstractInt64Method ("reportedContentLength.(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;)J", this, __args);
			} finally {
				global::System.GC.KeepAlive (libResponse);
			}
		}

		// Metadata.xml XPath method reference: path="/external-link/declaration/method[@name='skipConnectBody' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Response']]"
[global::Android.Runtime.Register ("skipConnectBody", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;)V", "")]
		public unsafe void SkipConnectBody (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response libResponse)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((libResponse == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) libResponse).Handle);
				// This is the same argument handling as ReportedContentLength, except that the
				// Java method returns nothing.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("skipConnectBody.(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (libResponse);
			}
		}

		// Metadata.xml XPath method reference: path="/external-link/declaration/method[@name='trailers' and count(parameter)=0]"
[global::Android.Runtime.Register ("trailers", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Headers;", "")]
		public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Headers Trailers ()
		{
			// The returned header object is wrapped with TransferLocalRef, and a null result gives
			// null.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Headers> (_members.InstanceMethods.InvokeAbstractObjectMethod ("trailers.()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Headers;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/external-link/declaration/method[@name='writeRequest' and count(parameter)=2 and parameter[1][@type='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Headers'] and parameter[2][@type='java.lang.String']]"
[global::Android.Runtime.Register ("writeRequest", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Headers;Ljava/lang/String;)V", "")]
		public unsafe void WriteRequest (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Headers libHeaders, string requestLine)
		{
			// Converts requestLine into a new Java string held as a local reference before the try
			// block, so the finally block can release it. A null requestLine gives a zero handle,
			// which Java receives as null.
			nint native_requestLine = global::Android.Runtime.JNIEnv.NewString (requestLine);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((libHeaders == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) libHeaders).Handle);
				// The argument order, headers and then the string, must match the JNI signature.
				__args [1] = new global::Java.Interop.JniArgumentValue (native_requestLine);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("writeRequest.(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Headers;Ljava/lang/String;)V", this, __args);
			} finally {
				// The local reference is deleted only after the call, because Java needs it during
				// the call. Deleting it in finally also frees it when the call throws, so repeated
				// calls don't pile up local references.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_requestLine);
				// Keeps the headers wrapper reachable until Java has finished with its handle.
				global::System.GC.KeepAlive (libHeaders);
			}
		}

		// Metadata.xml XPath method reference: path="/external-link/declaration/method[@name='writeRequestHeaders' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Request']]"
[global::Android.Runtime.Register ("writeRequestHeaders", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;)V", "")]
		public unsafe void WriteRequestHeaders (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request libRequest)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((libRequest == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) libRequest).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("writeRequestHeaders.(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (libRequest);
			}
		}

		/// <summary>
		/// This single static table is built from the Java class name and this managed type, and
		/// every property and method above goes through it. The class name here must name the same
		/// Java class as the Register attribute on the type.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http1/Lib__Http1LibExchangeCodec", typeof (Lib__Http1LibExchangeCodec));

		/// <summary>
		/// Repeats the constant from the Java Lib__ExchangeCodec type, so it holds the same value
		/// of 100 as Lib__ExchangeCodec.DiscardStreamTimeoutMillis. C# const values are copied into
		/// the code that uses them, so the two literals must be changed together, and callers must
		/// be rebuilt to see a new value.
		/// </summary>
		public static class InterfaceConsts {

			// The following are fields from: at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.internal.http.Lib__ExchangeCodec

			/// <java-name>DISCARD_STREAM_TIMEOUT_MILLIS</java-name>
			[global::Android.Runtime.Register ("DISCARD_STREAM_TIMEOUT_MILLIS")]
			public const int DiscardStreamTimeoutMillis = (int) 100;
		}
	}
}
