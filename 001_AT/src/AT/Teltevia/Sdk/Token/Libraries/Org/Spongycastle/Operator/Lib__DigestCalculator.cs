using Java.Interop;
using System;
using System.IO;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator {
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__DigestCalculator']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__DigestCalculator", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__DigestCalculatorInvoker")]
	public partial interface ILib__DigestCalculator : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__DigestCalculator']/method[@name='getAlgorithmIdentifier' and count(parameter)=0]"
		AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AlgorithmIdentifier? AlgorithmIdentifier {
			// This identifier names the digest that GetDigest produces. The descriptor must keep
			// the exact Java package path of Lib__AlgorithmIdentifier, and the handler must name
			// the DigestCalculator invoker in the ZalreRix assembly. A mismatch in either surfaces
			// as a lookup failure at the first call.
			[Register ("getAlgorithmIdentifier", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AlgorithmIdentifier;", "GetGetAlgorithmIdentifierHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__DigestCalculatorInvoker, ZalreRix")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__DigestCalculator']/method[@name='getOutputStream' and count(parameter)=0]"
		Stream? OutputStream {
			// Input is hashed by writing it to this stream. GetDigest should be called only once
			// writing is complete, because the returned bytes cover just what was written before
			// the call.
			[Register ("getOutputStream", "()Ljava/io/OutputStream;", "GetGetOutputStreamHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__DigestCalculatorInvoker, ZalreRix")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__DigestCalculator']/method[@name='getDigest' and count(parameter)=0]"
		[Register ("getDigest", "()[B", "GetGetDigestHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__DigestCalculatorInvoker, ZalreRix")]
		byte[]? GetDigest ();

		// Container type: AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.Lib__DigestCalculator
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__DigestCalculatorProvider']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__DigestCalculatorProvider", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__DigestCalculatorProviderInvoker")]
	public partial interface ILib__DigestCalculatorProvider : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__DigestCalculatorProvider']/method[@name='get' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.org.spongycastle.asn1.x509.Lib__AlgorithmIdentifier']]"
		[Register ("get", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AlgorithmIdentifier;)Lat/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__DigestCalculator;", "GetGet_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_x509_Lib__AlgorithmIdentifier_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__DigestCalculatorProviderInvoker, ZalreRix")]
		ILib__DigestCalculator? Get (AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AlgorithmIdentifier? p0);

		// Container type: AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.Lib__DigestCalculatorProvider
	}
}
