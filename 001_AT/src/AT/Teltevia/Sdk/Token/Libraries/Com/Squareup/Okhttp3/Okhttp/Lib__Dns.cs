/*
 * Keeps an older abstract-class form of the same Java type, marked obsolete in favour of the
 * ILib__Dns interface. Its internal constructor stops code in other assemblies from subclassing
 * it. Its System property reads the same static SYSTEM field with the same identifier and returns
 * an ILib__Dns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp {
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Dns", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Dns' type. This class will be removed in a future release.")]
	public abstract class Lib__Dns : global::Java.Lang.Object {

internal Lib__Dns ()
{
}

		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Dns", typeof (Lib__Dns));

		[Register ("SYSTEM")]
		[Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Dns.System'. This class will be removed in a future release.")]
		public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Dns System {
			get {
				// The identifier joins the field name and its JNI type descriptor, which the
				// static-field lookup needs to locate the field.
				const string __id = "SYSTEM.Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Dns;";
			try {
				var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Dns> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}

	}
}
