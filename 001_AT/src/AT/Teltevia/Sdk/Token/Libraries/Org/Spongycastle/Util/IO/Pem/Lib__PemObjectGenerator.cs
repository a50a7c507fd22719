using Java.Interop;
using System;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.IO.Pem {
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util.io.pem']/interface[@name='Lib__PemObjectGenerator']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/util/io/pem/Lib__PemObjectGenerator", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.IO.Pem.ILib__PemObjectGeneratorInvoker")]
	public partial interface ILib__PemObjectGenerator : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util.io.pem']/interface[@name='Lib__PemObjectGenerator']/method[@name='generate' and count(parameter)=0]"
		[Register ("generate", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/util/io/pem/Lib__PemObject;", "GetGenerateHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.IO.Pem.ILib__PemObjectGeneratorInvoker, ZalreRix")]
		Lib__PemObject? Generate ();

		// Container type: AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.IO.Pem.Lib__PemObjectGenerator
	}
}
