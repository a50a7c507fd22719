/*
 * Binds a Java callback interface whose single method receives a Lib__Envelope peer.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels {

	[Register ("at/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__IMessageCallback", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__IMessageCallbackInvoker")]
	public partial interface ILib__IMessageCallback : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// The signature takes one Lib__Envelope and returns void. The Java argument arrives
		/// wrapped as that peer type, or as null.
		/// </summary>
		[Register ("onMessage", "(Lat/teltevia/sdk/token/libraries/org/phoenixframework/channels/Lib__Envelope;)V", "GetOnMessage_Lat_teltevia_sdk_token_libraries_org_phoenixframework_channels_Lib__Envelope_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.ILib__IMessageCallbackInvoker, ZalreRix")]
		void OnMessage (global::AT.Teltevia.Sdk.Token.Libraries.Org.Phoenixframework.Channels.Lib__Envelope? p0);
	}
}
