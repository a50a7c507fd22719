/*
 * Declares two Java peer interfaces from the bundled HTTP client copy. ILib__Callback receives the
 * outcome of a call through one method for failures, which carries an IOException, and one method
 * for received responses. ILib__Connection exposes the handshake, protocol, route and underlying
 * socket of a connection.
 */
namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp {
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Callback", "", "AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CallbackInvoker")]
	public partial interface ILib__Callback :
		global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		/// <summary>
		/// The first parameter is the call this callback belongs to, and the second is the
		/// java.io.IOException peer. Both parameters are nullable in C#.
		/// </summary>
		[global::Android.Runtime.Register ("onFailure", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Call;Ljava/io/IOException;)V", "GetOnFailure_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Ljava_io_IOException_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CallbackInvoker, ZalreRix")]
		void OnFailure (AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call? p0, global::Java.IO.IOException? p1);

		/// <summary>
		/// This method receives the same ILib__Call type as OnFailure, together with the
		/// Lib__Response. A single callback object can therefore be matched to its call in either
		/// method.
		/// </summary>
		[global::Android.Runtime.Register ("onResponse", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Call;Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;)V", "GetOnResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Call_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CallbackInvoker, ZalreRix")]
		void OnResponse (AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call? p0, AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response? p1);

	}

	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Connection", "", "AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__ConnectionInvoker")]
	public partial interface ILib__Connection :
		global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		/// <summary>
		/// Handshake returns a Lib__Handshake peer. The nullable type allows a connection to report
		/// no handshake.
		/// </summary>
		[global::Android.Runtime.Register ("handshake", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Handshake;", "GetHandshakeHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__ConnectionInvoker, ZalreRix")]
		AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Handshake? Handshake ();

		/// <summary>
		/// Protocol returns a Lib__Protocol peer from the same package, as the JNI descriptor
		/// "()L...Lib__Protocol;" shows.
		/// </summary>
		[global::Android.Runtime.Register ("protocol", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Protocol;", "GetProtocolHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__ConnectionInvoker, ZalreRix")]
		AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Protocol? Protocol ();

		/// <summary>
		/// Route returns a Lib__Route peer and takes no arguments.
		/// </summary>
		[global::Android.Runtime.Register ("route", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Route;", "GetRouteHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__ConnectionInvoker, ZalreRix")]
		AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Route? Route ();

		/// <summary>
		/// Socket returns a java.net.Socket peer, not a System.Net.Sockets.Socket. Any use from
		/// .NET must therefore go through the Java socket API.
		/// </summary>
		[global::Android.Runtime.Register ("socket", "()Ljava/net/Socket;", "GetSocketHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__ConnectionInvoker, ZalreRix")]
		global::Java.Net.Socket? Socket ();

	}
}
