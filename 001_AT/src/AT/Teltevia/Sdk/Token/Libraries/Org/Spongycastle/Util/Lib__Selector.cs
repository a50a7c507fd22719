using Java.Interop;
using System;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util {
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util']/interface[@name='Lib__Selector']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/util/Lib__Selector", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__SelectorInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public partial interface ILib__Selector : Java.Lang.ICloneable, IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util']/interface[@name='Lib__Selector']/method[@name='clone' and count(parameter)=0]"
		[Register ("clone", "()Ljava/lang/Object;", "GetCloneHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__SelectorInvoker, ZalreRix")]
		new Java.Lang.Object? Clone ();

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util']/interface[@name='Lib__Selector']/method[@name='match' and count(parameter)=1 and parameter[1][@type='java.lang.Object']]"
		[Register ("match", "(Ljava/lang/Object;)Z", "GetMatch_Ljava_lang_Object_Handler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__SelectorInvoker, ZalreRix")]
		bool Match (Java.Lang.Object? p0);

		// Container type: AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.Lib__Selector
	}
}
