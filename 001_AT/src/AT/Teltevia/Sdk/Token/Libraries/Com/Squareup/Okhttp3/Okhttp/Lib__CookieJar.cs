/*
 * Keeps an abstract class form of Lib__CookieJar. Its only member is a static NoCookies accessor,
 * marked Obsolete in favour of ILib__CookieJar.NoCookies, and it reads the same Java static field.
 * DoNotGenerateAcw=true means no Java wrapper class is produced for this type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp {
	// Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/class[@name='Lib__CookieJar']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__CookieJar", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CookieJar' type. This class will be removed in a future release.")]
	public abstract class Lib__CookieJar : global::Java.Lang.Object {
		/// <summary>
		/// Peer table for the Java type. NoCookies reads its static field through this table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__CookieJar", typeof (Lib__CookieJar));

		/// <summary>
		/// The internal constructor stops code outside this assembly from subclassing.
		/// </summary>
		internal Lib__CookieJar () {}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/class[@name='Lib__CookieJar']/field[@name='NO_COOKIES']"
		[global::Android.Runtime.Register ("NO_COOKIES")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CookieJar.NoCookies'. This class will be removed in a future release.")]
		public static global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CookieJar NoCookies {
			get {
				// Same lookup as ILib__CookieJar.NoCookies. Ownership of the local reference
				// passes to the wrapper, and a null field is not checked.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CookieJar> (_members.StaticFields.GetObjectValue ("NO_COOKIES.Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__CookieJar;").Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}
	}
}
