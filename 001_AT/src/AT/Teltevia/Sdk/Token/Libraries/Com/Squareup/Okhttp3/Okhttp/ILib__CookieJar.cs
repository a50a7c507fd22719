/*
 * Declares the managed form of the Java Lib__CookieJar interface. One method supplies cookies for
 * an outgoing URL and the other stores cookies taken from a response. Register maps each method to
 * its Java name and JNI signature and names the handler that bridges calls coming from Java. The
 * interface-level Register names ILib__CookieJarInvoker as the wrapper used when a Java cookie jar
 * reaches managed code. NoCookies reads the interface's static NO_COOKIES field through _members.
 */
using System;
using Android.Runtime;
using Java.Interop;
using AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp
{
    [Register("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__CookieJar", "", "AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CookieJarInvoker")]
    public interface ILib__CookieJar : IJavaObject, IDisposable, IJavaPeerable
    {

        /// <summary>
        /// The Java method returns java.util.List, which appears here as IList of Lib__Cookie. The
        /// URL argument may be null.
        /// </summary>
        [Register("loadForRequest", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__HttpUrl;)Ljava/util/List;", "GetLoadForRequest_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CookieJarInvoker, ZalreRix")]
        System.Collections.Generic.IList<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Cookie> LoadForRequest(global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__HttpUrl? p0);

        /// <summary>
        /// Receives the URL together with the cookie list from the response. Either argument may be
        /// null.
        /// </summary>
        [Register("saveFromResponse", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__HttpUrl;Ljava/util/List;)V", "GetSaveFromResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_Ljava_util_List_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CookieJarInvoker, ZalreRix")]
        void SaveFromResponse(global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__HttpUrl? p0, System.Collections.Generic.IList<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Cookie>? p1);

        private static readonly JniPeerMembers _members = new XAPeerMembers("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__CookieJar", typeof(ILib__CookieJar), true);

        [Register("NO_COOKIES")]
        public static global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CookieJar NoCookies
        {
            get
            {
                // The field key joins the field name with its JNI type. TransferLocalRef hands the
                // returned reference to the wrapper, which then takes over releasing it. A null
                // field value is not checked.
                return global::Java.Lang.Object.GetObject<ILib__CookieJar>(_members.StaticFields.GetObjectValue("NO_COOKIES.Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__CookieJar;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef)!;
            }
        }
    }
}
