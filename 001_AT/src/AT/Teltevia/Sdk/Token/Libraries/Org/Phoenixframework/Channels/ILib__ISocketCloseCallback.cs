/*
 * Binds a Java callback interface with a single parameterless method.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels {

	[Register ("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__ISocketCloseCallback", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__ISocketCloseCallbackInvoker")]
	public partial interface ILib__ISocketCloseCallback : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// "()V" means no arguments and no return value. The connector string ties the Java method
		/// to a handler found on the named invoker type.
		/// </summary>
		[Register ("onClose", "()V", "GetOnCloseHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__ISocketCloseCallbackInvoker, ZalreRix")]
		void OnClose ();
	}
}
