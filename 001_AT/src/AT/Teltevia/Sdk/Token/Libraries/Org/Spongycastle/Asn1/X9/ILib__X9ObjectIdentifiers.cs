using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X9 {

	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/x9/Lib__X9ObjectIdentifiers", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X9.ILib__X9ObjectIdentifiersInvoker")]
	public partial interface ILib__X9ObjectIdentifiers : IJavaObject, IDisposable, IJavaPeerable {
	}
}
