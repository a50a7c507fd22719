using Java.Interop;
using System;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util {
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util']/interface[@name='Lib__Encodable']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/util/Lib__Encodable", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__EncodableInvoker")]
	public partial interface ILib__Encodable : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util']/interface[@name='Lib__Encodable']/method[@name='getEncoded' and count(parameter)=0]"
		[Register ("getEncoded", "()[B", "GetGetEncodedHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__EncodableInvoker, ZalreRix")]
		byte[]? GetEncoded ();

		// Container type: AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.Lib__Encodable
	}
}
