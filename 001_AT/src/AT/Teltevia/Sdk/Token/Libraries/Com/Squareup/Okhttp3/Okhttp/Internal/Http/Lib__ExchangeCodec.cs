/*
 * Exposes a Java type as an obsolete managed abstract class whose only usable member is the
 * integer constant DiscardStreamTimeoutMillis, set to 100. Its obsolete message points callers to
 * the ILib__ExchangeCodec type instead.
 */
namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http {

	/// <java-name>at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http/Lib__ExchangeCodec</java-name>
	[global::System.Obsolete ("Use the 'AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http.ILib__ExchangeCodec' type. This class will be removed in a future release.", false)]
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http/Lib__ExchangeCodec", DoNotGenerateAcw=true)]
	public abstract partial class Lib__ExchangeCodec : global::Java.Lang.Object {


		/// <java-name>DISCARD_STREAM_TIMEOUT_MILLIS</java-name>
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http.ILib__ExchangeCodec.DiscardStreamTimeoutMillis'. This class will be removed in a future release.", false)]
		[global::Android.Runtime.Register ("DISCARD_STREAM_TIMEOUT_MILLIS")]
		public const int DiscardStreamTimeoutMillis = (int) 100;

		/// <summary>
		/// Because this constructor is internal, no code outside this assembly can derive from or
		/// create the class, which leaves the constant as its only public member.
		/// </summary>
		internal Lib__ExchangeCodec () {}
	}
}
