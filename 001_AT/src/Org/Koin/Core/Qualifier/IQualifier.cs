using Java.Interop;
using System;
using Android.Runtime;

namespace Org.Koin.Core.Qualifier {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.koin.core.qualifier']/interface[@name='Qualifier']"
	[Register ("org/koin/core/qualifier/Qualifier", "", "Org.Koin.Core.Qualifier.IQualifierInvoker")]
	public partial interface IQualifier : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.qualifier']/interface[@name='Qualifier']/method[@name='getValue' and count(parameter)=0]"
		string Value {
			// Unlike most getters here, this property is declared non-nullable. Callers therefore
			// rely on the Java getValue never returning null.
			[Register ("getValue", "()Ljava/lang/String;", "GetGetValueHandler:Org.Koin.Core.Qualifier.IQualifierInvoker, ZalreRix")]
			get;
		}

		// Container type: Org.Koin.Core.Qualifier.Qualifier
	}
}
