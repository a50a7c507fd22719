using Java.Interop;
using System;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util {
	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util']/interface[@name='Lib__Iterable']"
	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/util/Lib__Iterable", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__IterableInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public partial interface ILib__Iterable : Java.Lang.IIterable, IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.org.spongycastle.util']/interface[@name='Lib__Iterable']/method[@name='iterator' and count(parameter)=0]"
		[Register ("iterator", "()Ljava/util/Iterator;", "GetIteratorHandler:AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__IterableInvoker, ZalreRix")]
		new Java.Util.IIterator? Iterator ();

		// Container type: AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.Lib__Iterable
	}
}
