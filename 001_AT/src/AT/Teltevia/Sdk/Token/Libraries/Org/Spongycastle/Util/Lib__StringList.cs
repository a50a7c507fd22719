using Java.Interop;
using System;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util {
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util']/interface[@name='Lib__StringList']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/util/Lib__StringList", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__StringListInvoker")]
	public partial interface ILib__StringList : ILib__Iterable {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util']/interface[@name='Lib__StringList']/method[@name='add' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("add", "(Ljava/lang/String;)Z", "GetAdd_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__StringListInvoker, ZalreRix")]
		bool Add (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util']/interface[@name='Lib__StringList']/method[@name='get' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("get", "(I)Ljava/lang/String;", "GetGet_IHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__StringListInvoker, ZalreRix")]
		string? Get (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util']/interface[@name='Lib__StringList']/method[@name='size' and count(parameter)=0]"
		[Register ("size", "()I", "GetSizeHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__StringListInvoker, ZalreRix")]
		int Size ();

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util']/interface[@name='Lib__StringList']/method[@name='toStringArray' and count(parameter)=0]"
		[Register ("toStringArray", "()[Ljava/lang/String;", "GetToStringArrayHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__StringListInvoker, ZalreRix")]
		string []? ToStringArray ();

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util']/interface[@name='Lib__StringList']/method[@name='toStringArray' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='int']]"
		[Register ("toStringArray", "(II)[Ljava/lang/String;", "GetToStringArray_IIHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__StringListInvoker, ZalreRix")]
		string []? ToStringArray (int p0, int p1);

		// Container type: AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.Lib__StringList
	}
}
