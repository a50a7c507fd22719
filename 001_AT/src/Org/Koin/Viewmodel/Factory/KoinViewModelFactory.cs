/*
 * Wraps the Java KoinViewModelFactory, which implements the AndroidX ViewModelProvider factory
 * interface. Managed code builds one from a class, a scope, a qualifier and a parameter supplier,
 * and can then pass it where a ViewModelProvider.IFactory is expected or call Create on it
 * directly. Construction follows the two-step create, bind, finish sequence on the Java side.
 * Create passes a class and a CreationExtras to the Java create method and returns the resulting
 * view model as an untyped Java.Lang.Object. The four constructor arguments are only passed to
 * Java; this wrapper keeps none of them.
 */
using System;
using Android.Runtime;

namespace Org.Koin.Viewmodel.Factory {
	// Metadata.xml XPath class reference: path="/package[@name='org.koin.viewmodel.factory']/class[@name='KoinViewModelFactory']"
	[global::Android.Runtime.Register ("org/koin/viewmodel/factory/KoinViewModelFactory", DoNotGenerateAcw=true)]
	public sealed class KoinViewModelFactory : global::Java.Lang.Object, global::AndroidX.Lifecycle.ViewModelProvider.IFactory {
		/// <summary>
		/// Peer table bound to the Java class; the constructor and Create both resolve their Java
		/// members through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/viewmodel/factory/KoinViewModelFactory", typeof (KoinViewModelFactory));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java factory; transfer says whether this wrapper now owns that
		/// reference.
		/// </summary>
		internal KoinViewModelFactory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/package[@name='org.koin.viewmodel.factory']/class[@name='KoinViewModelFactory']/constructor[@name='KoinViewModelFactory' and count(parameter)=4 and parameter[1][@type='kotlin.reflect.KClass'] and parameter[2][@type='org.koin.core.scope.Scope'] and parameter[3][@type='org.koin.core.qualifier.Qualifier'] and parameter[4][@type='kotlin.jvm.functions.Function0']]"
		[global::Android.Runtime.Register (".ctor", "(Lkotlin/reflect/KClass;Lorg/koin/core/scope/Scope;Lorg/koin/core/qualifier/Qualifier;Lkotlin/jvm/functions/Function0;)V", "")]
		public unsafe KoinViewModelFactory (global::Kotlin.Reflect.IKClass kClass, global::Org.Koin.Core.Scope.Scope scope, global::Org.Koin.Core.Qualifier.IQualifier qualifier, global::Kotlin.Jvm.Functions.IFunction0 @params)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already present means the Java object exists, so construction stops
			// here instead of making a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				// Each interface or class argument is cast to Java.Lang.Object to get its Handle;
				// null becomes a Java null, and an implementation not derived from
				// Java.Lang.Object throws InvalidCastException.
				__args [0] = new global::Java.Interop.JniArgumentValue ((kClass == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) kClass).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((scope == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) scope).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue ((qualifier == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				__args [3] = new global::Java.Interop.JniArgumentValue ((@params == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) @params).Handle);
				// The signature string must list the four types in the same order as the slots
				// filled above: KClass, Scope, Qualifier, Function0.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lkotlin/reflect/KClass;Lorg/koin/core/scope/Scope;Lorg/koin/core/qualifier/Qualifier;Lkotlin/jvm/functions/Function0;)V", ((object) this).GetType (), __args);
				// Binding the handle first means FinishCreateInstance and any later call see this
				// wrapper as the owner of the new object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lkotlin/reflect/KClass;Lorg/koin/core/scope/Scope;Lorg/koin/core/qualifier/Qualifier;Lkotlin/jvm/functions/Function0;)V", this, __args);
			} finally {
				// All four arguments stay reachable until the Java constructor has run, even when
				// it throws.
				global::System.GC.KeepAlive (kClass);
				global::System.GC.KeepAlive (scope);
				global::System.GC.KeepAlive (qualifier);
				global::System.GC.KeepAlive (@params);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='org.koin.viewmodel.factory']/class[@name='KoinViewModelFactory']/method[@name='create' and count(parameter)=2 and parameter[1][@type='kotlin.reflect.KClass'] and parameter[2][@type='androidx.lifecycle.viewmodel.CreationExtras']]"
		[global::Android.Runtime.Register ("create", "(Lkotlin/reflect/KClass;Landroidx/lifecycle/viewmodel/CreationExtras;)Landroidx/lifecycle/ViewModel;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends androidx.lifecycle.ViewModel"})]
		public unsafe global::Java.Lang.Object Create (global::Kotlin.Reflect.IKClass modelClass, global::AndroidX.Lifecycle.ViewModels.CreationExtras extras)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// modelClass takes slot 0 and extras slot 1, matching the KClass, CreationExtras
				// order of the Java signature.
				__args [0] = new global::Java.Interop.JniArgumentValue ((modelClass == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) modelClass).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((extras == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) extras).Handle);
				// Abstract dispatch goes through the Java interface method, so the create
				// implementation of the actual Java object runs, unlike the nonvirtual calls used
				// by the other wrappers.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("create.(Lkotlin/reflect/KClass;Landroidx/lifecycle/viewmodel/CreationExtras;)Landroidx/lifecycle/ViewModel;", this, __args);
				// The result is typed only as Java.Lang.Object; a caller that needs the concrete
				// view model converts it, for example with JavaCast.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps modelClass and extras alive until Java has returned the view model.
				global::System.GC.KeepAlive (modelClass);
				global::System.GC.KeepAlive (extras);
			}
		}
	}
}
