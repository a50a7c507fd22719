using System;
using Android.Runtime;

namespace Org.Koin.Core.Extension {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.koin.core.extension']/interface[@name='KoinExtension']"
	[Register ("org/koin/core/extension/KoinExtension", "", "Org.Koin.Core.Extension.IKoinExtensionInvoker")]
	public partial interface IKoinExtension : IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.extension']/interface[@name='KoinExtension']/method[@name='onClose' and count(parameter)=0]"
		[Register ("onClose", "()V", "GetOnCloseHandler:Org.Koin.Core.Extension.IKoinExtensionInvoker, ZalreRix")]
		void OnClose ();

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.extension']/interface[@name='KoinExtension']/method[@name='onRegister' and count(parameter)=1 and parameter[1][@type='org.koin.core.Koin']]"
		[Register ("onRegister", "(Lorg/koin/core/Koin;)V", "GetOnRegister_Lorg_koin_core_Koin_Handler:Org.Koin.Core.Extension.IKoinExtensionInvoker, ZalreRix")]
		void OnRegister (Koin koin);

		// Container type: Org.Koin.Core.Extension.KoinExtension
	}
}
