/*
 * Declares two Java peer interfaces for a response cache. ILib__InternalCache looks up, stores,
 * updates and removes responses by request and receives tracking calls. Storing a response through
 * Put hands back an ILib__CacheRequest, whose Body gives a sink to write into and whose Abort
 * abandons the write.
 */
namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Cache {
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/cache/Lib__CacheRequest", "", "AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Cache.ILib__CacheRequestInvoker")]
	public partial interface ILib__CacheRequest :
		global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		/// <summary>
		/// The JNI signature "()V" means Abort takes no arguments and returns nothing.
		/// </summary>
		[global::Android.Runtime.Register ("abort", "()V", "GetAbortHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Cache.ILib__CacheRequestInvoker, ZalreRix")]
		void Abort ();

		/// <summary>
		/// The Body method returns an ILib__Sink peer from the Okio package copy under the same
		/// token libraries tree, not a .NET Stream, and it may be null.
		/// </summary>
		[global::Android.Runtime.Register ("body", "()Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Sink;", "GetBodyHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Cache.ILib__CacheRequestInvoker, ZalreRix")]
		AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Sink? Body ();

	}

	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/cache/Lib__InternalCache", "", "AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Cache.ILib__InternalCacheInvoker")]
	public partial interface ILib__InternalCache :
		global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		/// <summary>
		/// Takes a Lib__Request and returns a Lib__Response. The nullable return lets the lookup
		/// yield no response, so callers must check for null.
		/// </summary>
		[global::Android.Runtime.Register ("get", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;", "GetGet_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Cache.ILib__InternalCacheInvoker, ZalreRix")]
		AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response? Get (AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request? p0);

		/// <summary>
		/// Put accepts a response and returns the ILib__CacheRequest used to write its body. A null
		/// result means there is no writer, and callers must check for it before calling Body.
		/// </summary>
		[global::Android.Runtime.Register ("put", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/cache/Lib__CacheRequest;", "GetPut_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Cache.ILib__InternalCacheInvoker, ZalreRix")]
		AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Cache.ILib__CacheRequest? Put (AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response? p0);

		/// <summary>
		/// Remove is keyed by a request, not a response, which matches the key type that Get takes.
		/// </summary>
		[global::Android.Runtime.Register ("remove", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;)V", "GetRemove_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Cache.ILib__InternalCacheInvoker, ZalreRix")]
		void Remove (AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request? p0);

		/// <summary>
		/// TrackConditionalCacheHit takes no arguments, so it can only update state held by the
		/// implementation.
		/// </summary>
		[global::Android.Runtime.Register ("trackConditionalCacheHit", "()V", "GetTrackConditionalCacheHitHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Cache.ILib__InternalCacheInvoker, ZalreRix")]
		void TrackConditionalCacheHit ();

		/// <summary>
		/// TrackResponse receives a Lib__CacheStrategy peer; the descriptor gives its full Java
		/// name under the internal cache package.
		/// </summary>
		[global::Android.Runtime.Register ("trackResponse", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/cache/Lib__CacheStrategy;)V", "GetTrackResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_internal_cache_Lib__CacheStrategy_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Cache.ILib__InternalCacheInvoker, ZalreRix")]
		void TrackResponse (AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Cache.Lib__CacheStrategy? p0);

		/// <summary>
		/// Both parameters have the same Java type, Lib__Response, so swapping p0 and p1 still
		/// compiles. The argument order must therefore follow the Java method exactly, because the
		/// compiler cannot catch the mistake.
		/// </summary>
		[global::Android.Runtime.Register ("update", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;)V", "GetUpdate_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Cache.ILib__InternalCacheInvoker, ZalreRix")]
		void Update (AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response? p0, AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response? p1);

	}
}
