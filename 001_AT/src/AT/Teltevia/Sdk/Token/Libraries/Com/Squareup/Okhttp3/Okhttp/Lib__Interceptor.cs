/*
 * Lets managed code work with a Java request-interception interface and its nested Chain
 * interface, in both directions. ILib__Interceptor has a single Intercept method that takes a
 * chain and returns a response. IChain exposes the current request, call and connection, three
 * millisecond timeouts, Proceed to pass a request on and get a response, and three methods that
 * return a chain with a changed timeout. IChainInvoker wraps a Java Chain object that reaches
 * .NET; each of its public methods looks up a JNI method ID on first use, caches it, and calls
 * into Java. For the other direction, each Get…Handler named in the IChain Register attributes
 * builds one static delegate to an n_… callback, which finds the managed IChain behind a Java
 * reference and forwards the call to it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp {
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Interceptor']"
	[Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor", "", "AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__InterceptorInvoker")]
	public partial interface ILib__Interceptor : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Interceptor']/method[@name='intercept' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Interceptor.Chain']]"
		[Register ("intercept", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor$Chain;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;", "GetIntercept_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Interceptor_Chain_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__InterceptorInvoker, ZalreRix")]
		Lib__Response Intercept (ILib__Interceptor.IChain p0);

		// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Interceptor']/interface[@name='Chain']"
		[Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor$Chain", DoNotGenerateAcw=true)]
		internal partial class IChainInvoker : global::Java.Lang.Object, global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain {
			/// <summary>
			/// Handle of the Java Chain interface itself. Validate tests incoming references
			/// against it, while method-ID lookups use the per-instance class_ref instead.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Hands the runtime the static table for the Chain interface, so member lookups made
			/// through the base class go to that Java type.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Unlike the static java_class_ref, this is the concrete runtime class of the wrapped
			/// object, captured in the constructor.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// The managed type passed when _members was built, which is IChainInvoker.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's concrete Java class, owned by this
			/// instance. It is set once in the constructor and released in Dispose, and every
			/// GetMethodID below uses it so that IDs resolve on the real implementing class.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Turns a raw JNI handle into an IChain, and transfer decides whether the result owns
			/// that reference. It hides the base-class GetObject so callers get the interface type
			/// without a cast.
			/// </summary>
			public static new global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor stores the handle. A reference whose Java object
			/// does not implement Chain is therefore rejected with an InvalidCastException that
			/// names its actual class, instead of becoming a wrapper that fails on its first call.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Interceptor.Chain"));
				return handle;
			}

			/// <summary>
			/// Deletes the class global reference before the base class releases the object
			/// reference.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				// Zeroing the field after the delete means a second Dispose skips the delete
				// instead of freeing the same reference twice.
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// The order is fixed: Validate checks the handle, the base constructor takes it
			/// according to transfer, and only after that is Handle usable to fetch the object's
			/// class.
			/// </summary>
			public IChainInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which stays valid only for the current
				// native frame.
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				// It is promoted to a global reference so the class stays valid for the whole life
				// of this wrapper.
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				// Deleting the local copy at once stops the local reference table from growing by
				// one entry per wrapper created.
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for the call callback; it is null until GetCallHandler first runs
			/// and is reused afterwards.
			/// </summary>
			static Delegate cb_call;
#pragma warning disable 0169
			/// <summary>
			/// Reached by name through the connector string in the IChain Register attribute for
			/// call, not by any direct call in this file.
			/// </summary>
			static Delegate GetCallHandler ()
			{
				// The delegate is built once and held in a static field, which keeps it from being
				// collected while Java may still call through it.
				if (cb_call == null)
					cb_call = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Call);
				return cb_call;
			}

			/// <summary>
			/// Java invokes this when call is used on a Java object backed by a managed IChain.
			/// jnienv is the calling thread's JNI environment, and native__this is the Java object
			/// whose managed peer receives the call.
			/// </summary>
			static IntPtr n_Call (IntPtr jnienv, IntPtr native__this)
			{
				// DoNotTransfer is used because Java still owns native__this; the lookup only
				// finds the managed object tied to it and releases nothing.
				global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// ToLocalJniHandle gives Java a new local reference to the returned object, which
				// the Java side then owns.
				return JNIEnv.ToLocalJniHandle (__this.Call ());
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for call, zero until Call first runs. It is kept per instance because it
			/// is resolved against this instance's class_ref.
			/// </summary>
			IntPtr id_call;
			public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call Call ()
			{
				// A zero ID means the method has not been resolved yet. The descriptor must match
				// the Java method exactly, or the lookup fails.
				if (id_call == IntPtr.Zero)
					id_call = JNIEnv.GetMethodID (class_ref, "call", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Call;");
				// TransferLocalRef hands the local reference returned by CallObjectMethod to the
				// new wrapper, so no local reference is left behind per call.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call> (JNIEnv.CallObjectMethod (Handle, id_call), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_connectTimeoutMillis;
#pragma warning disable 0169
			/// <summary>
			/// Same lazy pattern as GetCallHandler, but with the _JniMarshal_PP_I shape, because
			/// the Java method returns an int.
			/// </summary>
			static Delegate GetConnectTimeoutMillisHandler ()
			{
				if (cb_connectTimeoutMillis == null)
					cb_connectTimeoutMillis = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ConnectTimeoutMillis);
				return cb_connectTimeoutMillis;
			}

			/// <summary>
			/// The int from the managed implementation goes straight back to Java; there is no
			/// handle conversion as there is in the object-returning callbacks.
			/// </summary>
			static int n_ConnectTimeoutMillis (IntPtr jnienv, IntPtr native__this)
			{
				global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.ConnectTimeoutMillis ();
			}
#pragma warning restore 0169

			IntPtr id_connectTimeoutMillis;
			/// <summary>
			/// Returns the chain's connect timeout in milliseconds as a plain Java int, with no
			/// wrapper object or reference ownership involved.
			/// </summary>
			public unsafe int ConnectTimeoutMillis ()
			{
				if (id_connectTimeoutMillis == IntPtr.Zero)
					id_connectTimeoutMillis = JNIEnv.GetMethodID (class_ref, "connectTimeoutMillis", "()I");
				return JNIEnv.CallIntMethod (Handle, id_connectTimeoutMillis);
			}

			static Delegate cb_connection;
#pragma warning disable 0169
			/// <summary>
			/// Shares the _JniMarshal_PP_L shape with the call callback, because both take only the
			/// receiver and return an object handle.
			/// </summary>
			static Delegate GetConnectionHandler ()
			{
				if (cb_connection == null)
					cb_connection = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Connection);
				return cb_connection;
			}

			static IntPtr n_Connection (IntPtr jnienv, IntPtr native__this)
			{
				global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Connection ());
			}
#pragma warning restore 0169

			IntPtr id_connection;
			/// <summary>
			/// Returns the connection object the Java chain reports, wrapped as ILib__Connection by
			/// the same TransferLocalRef route used in Call.
			/// </summary>
			public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Connection Connection ()
			{
				if (id_connection == IntPtr.Zero)
					id_connection = JNIEnv.GetMethodID (class_ref, "connection", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Connection;");
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Connection> (JNIEnv.CallObjectMethod (Handle, id_connection), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_proceed_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_;
#pragma warning disable 0169
			static Delegate GetProceed_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_Handler ()
			{
				if (cb_proceed_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_ == null)
					cb_proceed_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Proceed_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_);
				return cb_proceed_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_;
			}

			/// <summary>
			/// Both the receiver and the request argument are Java-owned references, so each is
			/// looked up with DoNotTransfer and neither is released here. The Lib__Response from
			/// the managed implementation goes back as a new local reference.
			/// </summary>
			static IntPtr n_Proceed_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request p0 = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request> (native_p0, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Proceed (p0));
			}
#pragma warning restore 0169

			IntPtr id_proceed_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_;
			/// <summary>
			/// Passes a request on down the Java chain and returns the Java response wrapped as
			/// Lib__Response.
			/// </summary>
			public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response Proceed (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request p0)
			{
				if (id_proceed_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_ == IntPtr.Zero)
					id_proceed_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_ = JNIEnv.GetMethodID (class_ref, "proceed", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;");
				// One JValue slot per Java parameter, allocated on the stack so no heap memory is
				// used per call. The slots must follow the Java parameter order in the descriptor.
				JValue* __args = stackalloc JValue [1];
				// A null request becomes a zero handle, which is a Java null argument, instead of
				// throwing on the managed side.
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The call targets this wrapper's own handle, and the ID was resolved on
				// class_ref, which is the class of that same object, so the handle and the ID
				// always belong together.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_proceed_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_, __args), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_readTimeoutMillis;
#pragma warning disable 0169
			/// <summary>
			/// Lazily builds the readTimeoutMillis callback delegate, in the same way as the
			/// connect timeout handler.
			/// </summary>
			static Delegate GetReadTimeoutMillisHandler ()
			{
				if (cb_readTimeoutMillis == null)
					cb_readTimeoutMillis = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ReadTimeoutMillis);
				return cb_readTimeoutMillis;
			}

			static int n_ReadTimeoutMillis (IntPtr jnienv, IntPtr native__this)
			{
				global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.ReadTimeoutMillis ();
			}
#pragma warning restore 0169

			IntPtr id_readTimeoutMillis;
			/// <summary>
			/// Read timeout in milliseconds as the Java chain reports it, fetched through the same
			/// cached-ID pattern as ConnectTimeoutMillis.
			/// </summary>
			public unsafe int ReadTimeoutMillis ()
			{
				if (id_readTimeoutMillis == IntPtr.Zero)
					id_readTimeoutMillis = JNIEnv.GetMethodID (class_ref, "readTimeoutMillis", "()I");
				return JNIEnv.CallIntMethod (Handle, id_readTimeoutMillis);
			}

			static Delegate cb_request;
#pragma warning disable 0169
			static Delegate GetRequestHandler ()
			{
				if (cb_request == null)
					cb_request = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Request);
				return cb_request;
			}

			/// <summary>
			/// The Lib__Request from the managed implementation is returned to Java as a new local
			/// reference, in the same way as the call and connection callbacks.
			/// </summary>
			static IntPtr n_Request (IntPtr jnienv, IntPtr native__this)
			{
				global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.Request ());
			}
#pragma warning restore 0169

			IntPtr id_request;
			/// <summary>
			/// Fetches the request object the Java chain currently holds; as in Call, ownership of
			/// the returned local reference moves to the wrapper.
			/// </summary>
			public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request Request ()
			{
				if (id_request == IntPtr.Zero)
					id_request = JNIEnv.GetMethodID (class_ref, "request", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;");
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request> (JNIEnv.CallObjectMethod (Handle, id_request), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_withConnectTimeout_ILjava_util_concurrent_TimeUnit_;
#pragma warning disable 0169
			static Delegate GetWithConnectTimeout_ILjava_util_concurrent_TimeUnit_Handler ()
			{
				if (cb_withConnectTimeout_ILjava_util_concurrent_TimeUnit_ == null)
					cb_withConnectTimeout_ILjava_util_concurrent_TimeUnit_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_WithConnectTimeout_ILjava_util_concurrent_TimeUnit_);
				return cb_withConnectTimeout_ILjava_util_concurrent_TimeUnit_;
			}

			/// <summary>
			/// Only the TimeUnit needs a managed lookup, because the int amount arrives as a plain
			/// value. The returned IChain goes back to Java as a new local reference.
			/// </summary>
			static IntPtr n_WithConnectTimeout_ILjava_util_concurrent_TimeUnit_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Util.Concurrent.TimeUnit p1 = global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.TimeUnit> (native_p1, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithConnectTimeout (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_withConnectTimeout_ILjava_util_concurrent_TimeUnit_;
			/// <summary>
			/// Asks the Java chain for a chain with a different connect timeout, where p0 is the
			/// amount and p1 the unit. For example, WithConnectTimeout (30, TimeUnit.Seconds) puts
			/// 30 in slot 0 and the handle of the Seconds object in slot 1.
			/// </summary>
			public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain WithConnectTimeout (int p0, global::Java.Util.Concurrent.TimeUnit p1)
			{
				if (id_withConnectTimeout_ILjava_util_concurrent_TimeUnit_ == IntPtr.Zero)
					id_withConnectTimeout_ILjava_util_concurrent_TimeUnit_ = JNIEnv.GetMethodID (class_ref, "withConnectTimeout", "(ILjava/util/concurrent/TimeUnit;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor$Chain;");
				JValue* __args = stackalloc JValue [2];
				// The amount is stored as given; no conversion to milliseconds happens here, so
				// the unit travels separately in the next slot.
				__args [0] = new JValue (p0);
				// A null unit is passed on as a Java null; this wrapper does not check it.
				__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// The result is wrapped with TransferLocalRef like the other object results. This
				// wrapper's own Handle is not changed by the call, so callers have to use the
				// returned chain.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withConnectTimeout_ILjava_util_concurrent_TimeUnit_, __args), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_withReadTimeout_ILjava_util_concurrent_TimeUnit_;
#pragma warning disable 0169
			static Delegate GetWithReadTimeout_ILjava_util_concurrent_TimeUnit_Handler ()
			{
				if (cb_withReadTimeout_ILjava_util_concurrent_TimeUnit_ == null)
					cb_withReadTimeout_ILjava_util_concurrent_TimeUnit_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_WithReadTimeout_ILjava_util_concurrent_TimeUnit_);
				return cb_withReadTimeout_ILjava_util_concurrent_TimeUnit_;
			}

			static IntPtr n_WithReadTimeout_ILjava_util_concurrent_TimeUnit_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Util.Concurrent.TimeUnit p1 = global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.TimeUnit> (native_p1, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithReadTimeout (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_withReadTimeout_ILjava_util_concurrent_TimeUnit_;
			/// <summary>
			/// Same slot layout as WithConnectTimeout; only the Java method name differs, and the
			/// descriptor has to stay in step with the IChain Register attribute for
			/// withReadTimeout.
			/// </summary>
			public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain WithReadTimeout (int p0, global::Java.Util.Concurrent.TimeUnit p1)
			{
				if (id_withReadTimeout_ILjava_util_concurrent_TimeUnit_ == IntPtr.Zero)
					id_withReadTimeout_ILjava_util_concurrent_TimeUnit_ = JNIEnv.GetMethodID (class_ref, "withReadTimeout", "(ILjava/util/concurrent/TimeUnit;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor$Chain;");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withReadTimeout_ILjava_util_concurrent_TimeUnit_, __args), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_withWriteTimeout_ILjava_util_concurrent_TimeUnit_;
#pragma warning disable 0169
			static Delegate GetWithWriteTimeout_ILjava_util_concurrent_TimeUnit_Handler ()
			{
				if (cb_withWriteTimeout_ILjava_util_concurrent_TimeUnit_ == null)
					cb_withWriteTimeout_ILjava_util_concurrent_TimeUnit_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_L) n_WithWriteTimeout_ILjava_util_concurrent_TimeUnit_);
				return cb_withWriteTimeout_ILjava_util_concurrent_TimeUnit_;
			}

			/// <summary>
			/// Same shape as the other with…Timeout callbacks: the TimeUnit is looked up with
			/// DoNotTransfer, and the resulting chain is returned as a local reference.
			/// </summary>
			static IntPtr n_WithWriteTimeout_ILjava_util_concurrent_TimeUnit_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
			{
				global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Util.Concurrent.TimeUnit p1 = global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.TimeUnit> (native_p1, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.WithWriteTimeout (p0, p1));
			}
#pragma warning restore 0169

			IntPtr id_withWriteTimeout_ILjava_util_concurrent_TimeUnit_;
			/// <summary>
			/// Write-timeout counterpart of WithConnectTimeout, with the same two-slot argument
			/// layout and the same ownership of the result.
			/// </summary>
			public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain WithWriteTimeout (int p0, global::Java.Util.Concurrent.TimeUnit p1)
			{
				if (id_withWriteTimeout_ILjava_util_concurrent_TimeUnit_ == IntPtr.Zero)
					id_withWriteTimeout_ILjava_util_concurrent_TimeUnit_ = JNIEnv.GetMethodID (class_ref, "withWriteTimeout", "(ILjava/util/concurrent/TimeUnit;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor$Chain;");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_withWriteTimeout_ILjava_util_concurrent_TimeUnit_, __args), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate cb_writeTimeoutMillis;
#pragma warning disable 0169
			static Delegate GetWriteTimeoutMillisHandler ()
			{
				if (cb_writeTimeoutMillis == null)
					cb_writeTimeoutMillis = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_WriteTimeoutMillis);
				return cb_writeTimeoutMillis;
			}

			static int n_WriteTimeoutMillis (IntPtr jnienv, IntPtr native__this)
			{
				global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.WriteTimeoutMillis ();
			}
#pragma warning restore 0169

			IntPtr id_writeTimeoutMillis;
			/// <summary>
			/// Write timeout in milliseconds. With ConnectTimeoutMillis and ReadTimeoutMillis, this
			/// is one of the three IChainInvoker methods that return a primitive through
			/// CallIntMethod.
			/// </summary>
			public unsafe int WriteTimeoutMillis ()
			{
				if (id_writeTimeoutMillis == IntPtr.Zero)
					id_writeTimeoutMillis = JNIEnv.GetMethodID (class_ref, "writeTimeoutMillis", "()I");
				return JNIEnv.CallIntMethod (Handle, id_writeTimeoutMillis);
			}

			/// <summary>
			/// Static peer table for the Chain Java type, built with the same class path as the
			/// Register attribute on IChainInvoker. java_class_ref, JniPeerMembers and
			/// ThresholdType all read from it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor$Chain", typeof (IChainInvoker));
		}

		[Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor$Chain", "", "AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor/IChainInvoker")]
		public partial interface IChain : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Interceptor']/interface[@name='Chain']/method[@name='call' and count(parameter)=0]"
			[Register ("call", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Call;", "GetCallHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor/IChainInvoker, ZalreRix")]
			AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call Call ();

			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Interceptor']/interface[@name='Chain']/method[@name='connectTimeoutMillis' and count(parameter)=0]"
			[Register ("connectTimeoutMillis", "()I", "GetConnectTimeoutMillisHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor/IChainInvoker, ZalreRix")]
			int ConnectTimeoutMillis ();

			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Interceptor']/interface[@name='Chain']/method[@name='connection' and count(parameter)=0]"
			[Register ("connection", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Connection;", "GetConnectionHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor/IChainInvoker, ZalreRix")]
			AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Connection Connection ();

			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Interceptor']/interface[@name='Chain']/method[@name='proceed' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Request']]"
			[Register ("proceed", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;", "GetProceed_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor/IChainInvoker, ZalreRix")]
			AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response Proceed (AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Interceptor']/interface[@name='Chain']/method[@name='readTimeoutMillis' and count(parameter)=0]"
			[Register ("readTimeoutMillis", "()I", "GetReadTimeoutMillisHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor/IChainInvoker, ZalreRix")]
			int ReadTimeoutMillis ();

			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Interceptor']/interface[@name='Chain']/method[@name='request' and count(parameter)=0]"
			[Register ("request", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;", "GetRequestHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor/IChainInvoker, ZalreRix")]
			AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request Request ();

			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Interceptor']/interface[@name='Chain']/method[@name='withConnectTimeout' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.util.concurrent.TimeUnit']]"
			[Register ("withConnectTimeout", "(ILjava/util/concurrent/TimeUnit;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor$Chain;", "GetWithConnectTimeout_ILjava_util_concurrent_TimeUnit_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor/IChainInvoker, ZalreRix")]
			AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain WithConnectTimeout (int p0, global::Java.Util.Concurrent.TimeUnit p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Interceptor']/interface[@name='Chain']/method[@name='withReadTimeout' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.util.concurrent.TimeUnit']]"
			[Register ("withReadTimeout", "(ILjava/util/concurrent/TimeUnit;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor$Chain;", "GetWithReadTimeout_ILjava_util_concurrent_TimeUnit_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor/IChainInvoker, ZalreRix")]
			AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain WithReadTimeout (int p0, global::Java.Util.Concurrent.TimeUnit p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Interceptor']/interface[@name='Chain']/method[@name='withWriteTimeout' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.util.concurrent.TimeUnit']]"
			[Register ("withWriteTimeout", "(ILjava/util/concurrent/TimeUnit;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor$Chain;", "GetWithWriteTimeout_ILjava_util_concurrent_TimeUnit_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor/IChainInvoker, ZalreRix")]
			AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor.IChain WithWriteTimeout (int p0, global::Java.Util.Concurrent.TimeUnit p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Interceptor']/interface[@name='Chain']/method[@name='writeTimeoutMillis' and count(parameter)=0]"
			[Register ("writeTimeoutMillis", "()I", "GetWriteTimeoutMillisHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor/IChainInvoker, ZalreRix")]
			int WriteTimeoutMillis ();

		}

	}
}
