/*
 * Exposes a Java name-resolution contract to .NET. Lookup takes a host string and returns a list
 * of InetAddress values, and the Register attributes map it to the Java method and its JNI
 * signature. The static constructor builds the JNI member table once, and the System getter uses
 * that table to read the Java type's static SYSTEM field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp {
	[Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Dns", "", "AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__DnsInvoker")]
	public interface ILib__Dns : IJavaObject, IDisposable, IJavaPeerable {

		private static readonly JniPeerMembers _members;

		static ILib__Dns ()
		{
			_members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Dns", typeof (ILib__Dns), true);
		}

		[Register ("lookup", "(Ljava/lang/String;)Ljava/util/List;", "GetLookup_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__DnsInvoker, ZalreRix")]
		global::System.Collections.Generic.IList<global::Java.Net.InetAddress> Lookup (string? p0);

		[Register ("SYSTEM")]
		public unsafe static global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Dns System {
			get {
				const string __id = "SYSTEM.Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Dns;";
			try {
				var __v = _members.StaticFields.GetObjectValue (__id);
					// TransferLocalRef hands the local JNI reference from the field read to the
					// returned wrapper, which then releases it.
					return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Dns> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
			}
		}
	}
}
