using Java.Interop;
using System;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator {
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__SignatureAlgorithmIdentifierFinder']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__SignatureAlgorithmIdentifierFinder", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__SignatureAlgorithmIdentifierFinderInvoker")]
	public partial interface ILib__SignatureAlgorithmIdentifierFinder : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.operator']/interface[@name='Lib__SignatureAlgorithmIdentifierFinder']/method[@name='find' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("find", "(Ljava/lang/String;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AlgorithmIdentifier;", "GetFind_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__SignatureAlgorithmIdentifierFinderInvoker, ZalreRix")]
		AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AlgorithmIdentifier? Find (string? p0);

		// Container type: AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.Lib__SignatureAlgorithmIdentifierFinder
	}
}
