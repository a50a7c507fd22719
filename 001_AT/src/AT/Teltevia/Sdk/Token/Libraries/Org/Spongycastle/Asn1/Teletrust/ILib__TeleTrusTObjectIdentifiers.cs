using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Teletrust {

	[Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/teletrust/Lib__TeleTrusTObjectIdentifiers", "", "AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Teletrust.ILib__TeleTrusTObjectIdentifiersInvoker")]
	public partial interface ILib__TeleTrusTObjectIdentifiers : IJavaObject, IDisposable, IJavaPeerable {
	}
}
