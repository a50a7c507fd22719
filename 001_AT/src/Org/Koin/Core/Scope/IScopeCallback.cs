using Java.Interop;
using System;
using Android.Runtime;

namespace Org.Koin.Core.Scope {
	// Metadata.xml XPath interface reference: path="/api/package[@name='org.koin.core.scope']/interface[@name='ScopeCallback']"
	[Register ("org/koin/core/scope/ScopeCallback", "", "Org.Koin.Core.Scope.IScopeCallbackInvoker")]
	public partial interface IScopeCallback : IJavaObject, IDisposable, IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.scope']/interface[@name='ScopeCallback']/method[@name='onScopeClose' and count(parameter)=1 and parameter[1][@type='org.koin.core.scope.Scope']]"
		[Register ("onScopeClose", "(Lorg/koin/core/scope/Scope;)V", "GetOnScopeClose_Lorg_koin_core_scope_Scope_Handler:Org.Koin.Core.Scope.IScopeCallbackInvoker, ZalreRix")]
		void OnScopeClose (Scope scope);

		// Container type: Org.Koin.Core.Scope.ScopeCallback
	}
}
