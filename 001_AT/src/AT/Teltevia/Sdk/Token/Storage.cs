using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token {
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token']/interface[@name='BCTokenStorage']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/BCTokenStorage", "", "AT.Teltevia.Sdk.Token.IBCTokenStorageInvoker")]
	public partial interface IBCTokenStorage :
		global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token']/interface[@name='BCTokenStorage']/field[@name='keys']"
		global::System.Collections.Generic.IList<string>? Keys {
			// Raw java.util.List projected as IList<string>; a non-string element would fail only
			// when read. The list may be null.
			[global::Android.Runtime.Register ("getKeys", "()Ljava/util/List;", "GetGetKeysHandler:AT.Teltevia.Sdk.Token.IBCTokenStorageInvoker, ZalreRix")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token']/interface[@name='BCTokenStorage']/method[@name='clear' and count(parameter)=0]"
		[global::Android.Runtime.Register ("clear", "()V", "GetClearHandler:AT.Teltevia.Sdk.Token.IBCTokenStorageInvoker, ZalreRix")]
		void Clear ();

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token']/interface[@name='BCTokenStorage']/method[@name='containsKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("containsKey", "(Ljava/lang/String;)Z", "GetContainsKey_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.IBCTokenStorageInvoker, ZalreRix")]
		bool ContainsKey (string? key);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token']/interface[@name='BCTokenStorage']/method[@name='getString' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getString", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetGetString_Ljava_lang_String_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.IBCTokenStorageInvoker, ZalreRix")]
		string? GetString (string? key, string? defValue);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token']/interface[@name='BCTokenStorage']/method[@name='putString' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("putString", "(Ljava/lang/String;Ljava/lang/String;)V", "GetPutString_Ljava_lang_String_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.IBCTokenStorageInvoker, ZalreRix")]
		void PutString (string? key, string? value);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token']/interface[@name='BCTokenStorage']/method[@name='putStrings' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;kotlin.Pair&lt;java.lang.String, java.lang.String&gt;&gt;']]"
		[global::Android.Runtime.Register ("putStrings", "(Ljava/util/List;)V", "GetPutStrings_Ljava_util_List_Handler:AT.Teltevia.Sdk.Token.IBCTokenStorageInvoker, ZalreRix")]
		void PutStrings (global::System.Collections.Generic.IList<global::Kotlin.Pair>? keyValuePairs);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token']/interface[@name='BCTokenStorage']/method[@name='remove' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("remove", "(Ljava/lang/String;)V", "GetRemove_Ljava_lang_String_Handler:AT.Teltevia.Sdk.Token.IBCTokenStorageInvoker, ZalreRix")]
		void Remove (string? key);

	}
}
