/*
 * Exposes a Java HTTP/2 exchange codec class to .NET through JNI. Each managed member packs its
 * arguments into a JniArgumentValue array and calls the Java method named by a JNI signature
 * string through the shared _members table. Any returned local reference is wrapped as a managed
 * peer. The public constructor must create and bind the Java object before any instance method is
 * called, because those calls run against that bound handle. The two static methods need no
 * instance: one turns a request into a list of Header objects, and the other turns a header block
 * and protocol into a response builder.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http2 {
	/// <summary>
	/// <para />
	/// </summary>
	/// <java-name>at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Http2LibExchangeCodec</java-name>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__Http2LibExchangeCodec", DoNotGenerateAcw=true)]
	public sealed partial class Lib__Http2LibExchangeCodec : global::Java.Lang.Object, AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http.ILib__ExchangeCodec {
		/// <summary>
		/// Gives internal callers the JNI handle of the Java class, taken from the same _members
		/// table that every call in this type resolves through.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime this type's member table, so base-class code resolves Java methods
		/// against this class and not against a parent class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1501:AvoidExcessiveInheritance", Justification = "jnimember types mirror the design of Java types")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class handle that the Java.Lang.Object base compares against when it
		/// chooses how to invoke Java methods on this instance.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1501:AvoidExcessiveInheritance", Justification = "jnimember types mirror the design of Java types")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass; both come from _members and so always describe
		/// the same class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CodeQuality", "CA1501:AvoidExcessiveInheritance", Justification = "jnimember types mirror the design of Java types")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this wrapper takes over
		/// the reference, as GetObject does with TransferLocalRef.
		/// </summary>
		internal Lib__Http2LibExchangeCodec (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
		/// <summary>
		/// The one static member table for this type, keyed by the registered JNI class name; every
		/// method lookup below goes through it, so the name must match the Java class or the
		/// lookups fail at runtime.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__Http2LibExchangeCodec", typeof (Lib__Http2LibExchangeCodec));
		/// <summary>
		/// <para><c>com.squareup.okhttp3.okhttp.internal.http2.Http2ExchangeCodec.Http2ExchangeCodec(com.squareup.okhttp3.okhttp.OkHttpClient, com.squareup.okhttp3.okhttp.internal.connection.RealConnection, com.squareup.okhttp3.okhttp.Interceptor.Chain, com.squareup.okhttp3.okhttp.internal.http2.Http2Connection)</c></para>
		/// </summary>
		/// <java-name>
		/// &lt;init&gt;
		/// </java-name>
		[global::Android.Runtime.Register (".ctor", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__OkHttpClient;Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/connection/Lib__RealLibConnection;Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor$Chain;Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__Http2Connection;)V", "")]
		public unsafe Lib__Http2LibExchangeCodec (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__OkHttpClient client, global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Connection.Lib__RealLibConnection realConnection, global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain chain, global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http2.Lib__Http2Connection connection) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this wrapper is already bound to a Java object, so no second
			// Java instance is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {

				// The JNI signature lists the four parameter types in order, followed by V for the
				// void return; it has to match the __args slots position by position.
				const string __id = "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__OkHttpClient;Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/connection/Lib__RealLibConnection;Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor$Chain;Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__Http2Connection;)V";
				// One stack slot per parameter; a null managed argument becomes a zero handle,
				// which Java receives as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((client == null) ? IntPtr.Zero : ((global::Java.Lang.Object) client).Handle);
				__args [1] = new JniArgumentValue ((realConnection == null) ? IntPtr.Zero : ((global::Java.Lang.Object) realConnection).Handle);
				__args [2] = new JniArgumentValue ((chain == null) ? IntPtr.Zero : ((global::Java.Lang.Object) chain).Handle);
				__args [3] = new JniArgumentValue ((connection == null) ? IntPtr.Zero : ((global::Java.Lang.Object) connection).Handle);
				// StartCreateInstance obtains the Java object for this runtime type, SetHandle
				// binds its local reference to this wrapper, and FinishCreateInstance completes
				// construction with the same signature and arguments. Binding has to happen
				// between the two calls so that the second one has a handle to act on.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps every managed argument reachable until the JNI work is done, so the Java
				// handles copied into __args are not released by garbage collection partway
				// through the call.
				global::System.GC.KeepAlive (client);
				global::System.GC.KeepAlive (realConnection);
				global::System.GC.KeepAlive (chain);
				global::System.GC.KeepAlive (connection);
			}
		}

		/// <summary>
		/// <para><c>com.squareup.okhttp3.okhttp.internal.http2.Http2ExchangeCodec.cancel()</c></para>
		/// </summary>
		/// <java-name>
		/// cancel
		/// </java-name>
		[global::Android.Runtime.Register ("cancel", "()V", "")]
		public unsafe void Cancel ()
		{
			// Takes no arguments, so null is passed for the argument array; a Java exception
			// thrown here surfaces as a managed exception.
			const string __id = "cancel.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		/// <summary>
		/// <para><c>com.squareup.okhttp3.okhttp.internal.http2.Http2ExchangeCodec.connection()</c></para>
		/// </summary>
		/// <java-name>
		/// connection
		/// </java-name>
		[global::Android.Runtime.Register ("connection", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/connection/Lib__RealLibConnection;", "")]
		public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Connection.Lib__RealLibConnection Connection ()
		{
			const string __id = "connection.()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/connection/Lib__RealLibConnection;";
			// The Java method is looked up by the name and signature in __id on the object's
			// actual class, then called on this instance's handle.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// GetObject with TransferLocalRef reuses or creates a managed wrapper and takes
			// ownership of the local reference; a null Java result gives null.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Connection.Lib__RealLibConnection> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para><c>com.squareup.okhttp3.okhttp.internal.http.ExchangeCodec.createRequestBody(com.squareup.okhttp3.okhttp.Request, long)</c></para>
		/// </summary>
		/// <java-name>
		/// createRequestBody
		/// </java-name>
		[global::Android.Runtime.Register ("createRequestBody", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;J)Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Sink;", "")]
		public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Sink CreateRequestBody (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request libRequest, long contentLength)
		{
			try {
				// The J in the signature is a Java long, which matches contentLength being passed
				// as a 64-bit value in the second slot.
				const string __id = "createRequestBody.(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;J)Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Sink;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((libRequest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) libRequest).Handle);
				__args [1] = new JniArgumentValue (contentLength);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// The result is typed only as the ILib__Sink interface, so callers get whatever
				// Java object implements it.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Sink> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (libRequest);
			}
		}

		/// <summary>
		/// <para><c>com.squareup.okhttp3.okhttp.internal.http2.Http2ExchangeCodec.finishRequest()</c></para>
		/// </summary>
		/// <java-name>
		/// finishRequest
		/// </java-name>
		[global::Android.Runtime.Register ("finishRequest", "()V", "")]
		public unsafe void FinishRequest ()
		{
			const string __id = "finishRequest.()V";
			// Same no-argument void call pattern as Cancel, with null for the argument array.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		/// <summary>
		/// <para><c>com.squareup.okhttp3.okhttp.internal.http2.Http2ExchangeCodec.flushRequest()</c></para>
		/// </summary>
		/// <java-name>
		/// flushRequest
		/// </java-name>
		[global::Android.Runtime.Register ("flushRequest", "()V", "")]
		public unsafe void FlushRequest ()
		{
			const string __id = "flushRequest.()V";
			// Same no-argument void call pattern as FinishRequest.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		/// <summary>
		/// <para>Returns a list of alternating names and values. </para>
		/// </summary>
		/// <java-name>
		/// http2HeadersList
		/// </java-name>
		[global::Android.Runtime.Register ("http2HeadersList", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http2.Lib__Header> Http2HeadersList (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request libRequest)
		{
			try {
				const string __id = "http2HeadersList.(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;)Ljava/util/List;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((libRequest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) libRequest).Handle);
				// This is a static Java method, so the call goes through StaticMethods with no
				// receiver and needs no instance of this class.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// JavaList.FromJniHandle takes over the returned local reference and wraps the
				// java.util.List as an IList of Header that stays backed by the Java list.
				return global::Android.Runtime.JavaList<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http2.Lib__Header>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (libRequest);
			}
		}

		/// <summary>
		/// <para><c>com.squareup.okhttp3.okhttp.internal.http2.Http2ExchangeCodec.openResponseBodySource(com.squareup.okhttp3.okhttp.Response)</c></para>
		/// </summary>
		/// <java-name>
		/// openResponseBodySource
		/// </java-name>
		[global::Android.Runtime.Register ("openResponseBodySource", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;)Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Source;", "")]
		public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Source OpenResponseBodySource (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response libResponse)
		{
			try {
				const string __id = "openResponseBodySource.(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;)Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Source;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((libResponse == null) ? IntPtr.Zero : ((global::Java.Lang.Object) libResponse).Handle);
				// Called on this instance; the response argument becomes a zero handle if it is
				// null.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// Wrapped as the ILib__Source interface, which works the same way as the sink
				// returned by CreateRequestBody.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Source> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (libResponse);
			}
		}

		/// <summary>
		/// <para><c>com.squareup.okhttp3.okhttp.internal.http2.Http2ExchangeCodec.readHttp2HeadersList(java.util.List&lt;com.squareup.okhttp3.okhttp.internal.http2.Header&gt;, com.squareup.okhttp3.okhttp.Protocol)</c></para>
		/// </summary>
		/// <java-name>
		/// readHttp2HeadersList
		/// </java-name>
		[global::Android.Runtime.Register ("readHttp2HeadersList", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Headers;Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Protocol;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response$Builder;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response.Builder ReadHttp2HeadersList (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Headers headerBlock, global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Protocol libProtocol)
		{
			try {
				const string __id = "readHttp2HeadersList.(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Headers;Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Protocol;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response$Builder;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((headerBlock == null) ? IntPtr.Zero : ((global::Java.Lang.Object) headerBlock).Handle);
				__args [1] = new JniArgumentValue ((libProtocol == null) ? IntPtr.Zero : ((global::Java.Lang.Object) libProtocol).Handle);
				// Static like Http2HeadersList: the header block and protocol go in two slots, and
				// no codec instance is involved.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The Response.Builder is wrapped with ownership of the local reference, so the
				// caller holds a managed peer of the Java builder.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (headerBlock);
				global::System.GC.KeepAlive (libProtocol);
			}
		}

		/// <summary>
		/// <para><c>com.squareup.okhttp3.okhttp.internal.http2.Http2ExchangeCodec.readResponseHeaders(boolean)</c></para>
		/// </summary>
		/// <java-name>
		/// readResponseHeaders
		/// </java-name>
		[global::Android.Runtime.Register ("readResponseHeaders", "(Z)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response$Builder;", "")]
		public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response.Builder ReadResponseHeaders (bool expectContinue)
		{
			// Z in the signature is a Java boolean, and expectContinue fills the single argument
			// slot.
			const string __id = "readResponseHeaders.(Z)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response$Builder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (expectContinue);
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// Wrapped with GetObject, which gives null if the Java method returns null.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para><c>com.squareup.okhttp3.okhttp.internal.http2.Http2ExchangeCodec.reportedContentLength(com.squareup.okhttp3.okhttp.Response)</c></para>
		/// </summary>
		/// <java-name>
		/// reportedContentLength
		/// </java-name>
		[global::Android.Runtime.Register ("reportedContentLength", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;)J", "")]
		public unsafe long ReportedContentLength (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response libResponse)
		{
			try {
				const string __id = "reportedContentLength.(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;)J";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((libResponse == null) ? IntPtr.Zero : ((global::Java.Lang.Object) libResponse).Handle);
				// The J return type means the Java long comes back directly as a managed long,
				// with no object wrapper and no reference to release.
				return _members.InstanceMethods.InvokeAbstractInt64Method (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (libResponse);
			}
		}

		/// <summary>
		/// <para><c>com.squareup.okhttp3.okhttp.internal.http2.Http2ExchangeCodec.trailers()</c></para>
		/// </summary>
		/// <java-name>
		/// trailers
		/// </java-name>
		[global::Android.Runtime.Register ("trailers", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Headers;", "")]
		public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Headers Trailers ()
		{
			const string __id = "trailers.()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Headers;";
			// Takes no arguments; the returned Headers reference is wrapped and owned by the
			// managed peer.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Headers> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// <para><c>com.squareup.okhttp3.okhttp.internal.http2.Http2ExchangeCodec.writeRequestHeaders(com.squareup.okhttp3.okhttp.Request)</c></para>
		/// </summary>
		/// <java-name>
		/// writeRequestHeaders
		/// </java-name>
		[global::Android.Runtime.Register ("writeRequestHeaders", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;)V", "")]
		public unsafe void WriteRequestHeaders (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request libRequest)
		{
			try {
				const string __id = "writeRequestHeaders.(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((libRequest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) libRequest).Handle);
				// Void call with one argument. The finally block still keeps the request alive
				// until the call returns.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (libRequest);
			}
		}

		/// <summary>
		/// Holds Java static final fields as C# constants. DiscardStreamTimeoutMillis is fixed at
		/// 100 when callers are compiled and is never read from Java at runtime.
		/// </summary>
		public static class InterfaceConsts {

			/// <summary>
			/// <para><c>com.squareup.okhttp3.okhttp.internal.http2.Http2ExchangeCodec.DISCARD_STREAM_TIMEOUT_MILLIS</c></para>
			/// </summary>
			[global::Android.Runtime.Register ("DISCARD_STREAM_TIMEOUT_MILLIS")]
			public const int DiscardStreamTimeoutMillis = (int) 100;
		}

	}
}
#pragma warning restore 1591
