using Java.Interop;
using System;
using System.IO;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.Encoders {
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util.encoders']/interface[@name='Lib__Encoder']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/util/encoders/Lib__Encoder", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.Encoders.ILib__EncoderInvoker")]
	public partial interface ILib__Encoder : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util.encoders']/interface[@name='Lib__Encoder']/method[@name='decode' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.io.OutputStream']]"
		[Register ("decode", "([BIILjava/io/OutputStream;)I", "GetDecode_arrayBIILjava_io_OutputStream_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.Encoders.ILib__EncoderInvoker, ZalreRix")]
		int Decode (byte[]? p0, int p1, int p2, Stream? p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util.encoders']/interface[@name='Lib__Encoder']/method[@name='decode' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.io.OutputStream']]"
		[Register ("decode", "(Ljava/lang/String;Ljava/io/OutputStream;)I", "GetDecode_Ljava_lang_String_Ljava_io_OutputStream_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.Encoders.ILib__EncoderInvoker, ZalreRix")]
		int Decode (string? p0, Stream? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util.encoders']/interface[@name='Lib__Encoder']/method[@name='encode' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.io.OutputStream']]"
		[Register ("encode", "([BIILjava/io/OutputStream;)I", "GetEncode_arrayBIILjava_io_OutputStream_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.Encoders.ILib__EncoderInvoker, ZalreRix")]
		int Encode (byte[]? p0, int p1, int p2, Stream? p3);

		// Container type: AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.Encoders.Lib__Encoder
	}
}
