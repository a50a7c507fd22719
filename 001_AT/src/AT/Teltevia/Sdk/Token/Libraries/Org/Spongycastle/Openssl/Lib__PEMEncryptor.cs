using Java.Interop;
using System;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl {
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.openssl']/interface[@name='Lib__PEMEncryptor']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/openssl/Lib__PEMEncryptor", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.ILib__PEMEncryptorInvoker")]
	public partial interface ILib__PEMEncryptor : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.openssl']/interface[@name='Lib__PEMEncryptor']/method[@name='getAlgorithm' and count(parameter)=0]"
		string? Algorithm {
			// The attribute sits on the getter, not on the property, because the Java side has a
			// method named getAlgorithm, not a field. The name and the signature
			// "()Ljava/lang/String;" must match that Java method exactly, or the call cannot be
			// resolved at run time. The handler string names the invoker type and the ZalreRix
			// assembly, so renaming either breaks the lookup.
			[Register ("getAlgorithm", "()Ljava/lang/String;", "GetGetAlgorithmHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.ILib__PEMEncryptorInvoker, ZalreRix")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.openssl']/interface[@name='Lib__PEMEncryptor']/method[@name='encrypt' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[Register ("encrypt", "([B)[B", "GetEncrypt_arrayBHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.ILib__PEMEncryptorInvoker, ZalreRix")]
		byte[]? Encrypt (byte[]? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.openssl']/interface[@name='Lib__PEMEncryptor']/method[@name='getIV' and count(parameter)=0]"
		[Register ("getIV", "()[B", "GetGetIVHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.ILib__PEMEncryptorInvoker, ZalreRix")]
		byte[]? GetIV ();

		// Container type: AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Openssl.Lib__PEMEncryptor
	}
}
