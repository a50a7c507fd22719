/*
 * Binds a Java callback interface whose one method receives a string and returns nothing.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels {

	[Register ("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__IErrorCallback", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__IErrorCallbackInvoker")]
	public partial interface ILib__IErrorCallback : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// The signature takes one java.lang.String and returns void. The last argument names the
		/// handler getter and the invoker type that carries it.
		/// </summary>
		[Register ("onError", "(Ljava/lang/String;)V", "GetOnError_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__IErrorCallbackInvoker, ZalreRix")]
		void OnError (string? p0);
	}
}
