using System;
using Android.Runtime;
using Java.Interop;
using System.Runtime.Serialization;

namespace AT.Teltevia.Sdk.Token {
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token']/interface[@name='BCCustomLegalProvider']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/BCCustomLegalProvider", "", "AT.Teltevia.Sdk.Token.IBCCustomLegalProviderInvoker")]
	public partial interface IBCCustomLegalProvider :
		global::Java.IO.ISerializable
	{
		/// <summary>
		/// No XPath comment precedes this member, unlike the others; it is still bound to
		/// "getLegalUrl" and returns a nullable String.
		/// </summary>
		string? LegalUrl {
			// The handler name must resolve on IBCCustomLegalProviderInvoker in assembly ZalreRix,
			// as the text after the colon states.
			[global::Android.Runtime.Register ("getLegalUrl", "()Ljava/lang/String;", "GetGetLegalUrlHandler:AT.Teltevia.Sdk.Token.IBCCustomLegalProviderInvoker, ZalreRix")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token']/interface[@name='BCCustomLegalProvider']/method[@name='mapLegalUrlResponse' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("mapLegalUrlResponse", "(Ljava/lang/String;)Lat/teltevia/sdk/token/BCLegal;", "GetMapLegalUrlResponse_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.IBCCustomLegalProviderInvoker, ZalreRix")]
		AT.Teltevia.Sdk.Token.BCLegal? MapLegalUrlResponse (string? response);
	}
}
