/*
 * Exposes three static Java functions for Koin view models. One returns a string that Java
 * computes from a qualifier, a key and a class name. One takes a ViewModelStore and a
 * CreationExtras and returns a ViewModel. The third returns a Kotlin Lazy and takes Function0
 * suppliers in place of the store and the extras. Every method turns its string argument into a
 * Java string, packs the arguments in signature order, calls the static method through _members,
 * and converts the result back. The finally blocks delete the temporary Java strings and keep the
 * managed arguments alive until the Java call returns, whether it succeeds or throws.
 */
using System;
using Android.Runtime;

namespace Org.Koin.Viewmodel {
	// Metadata.xml XPath class reference: path="/package[@name='org.koin.viewmodel']/class[@name='GetViewModelKt']"
	[global::Android.Runtime.Register ("org/koin/viewmodel/GetViewModelKt", DoNotGenerateAcw=true)]
	public sealed class GetViewModelKt : global::Java.Lang.Object {
		/// <summary>
		/// All three static calls look up their Java methods through this table, keyed by the ids
		/// below.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/viewmodel/GetViewModelKt", typeof (GetViewModelKt));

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
		/// Wraps an existing Java reference; this class has no public constructor, so its methods
		/// are used statically.
		/// </summary>
		internal GetViewModelKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/package[@name='org.koin.viewmodel']/class[@name='GetViewModelKt']/method[@name='getViewModelKey' and count(parameter)=3 and parameter[1][@type='org.koin.core.qualifier.Qualifier'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getViewModelKey", "(Lorg/koin/core/qualifier/Qualifier;Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetViewModelKey (global::Org.Koin.Core.Qualifier.IQualifier qualifier, string key, string className)
		{
			// The id pairs the Java name with its signature: Qualifier, String, String in, String
			// out.
			const string __id = "getViewModelKey.(Lorg/koin/core/qualifier/Qualifier;Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;";
			// Both strings are created before the try so finally can delete them; a null key or
			// className becomes a Java null.
			IntPtr native_key = JNIEnv.NewString (key);
			IntPtr native_className = JNIEnv.NewString (className);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				// A null qualifier is passed as a Java null rather than rejected on the managed
				// side.
				__args [0] = new global::Java.Interop.JniArgumentValue ((qualifier == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_key);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_className);
				// The slots hold qualifier, key and className in signature order; swapping the two
				// strings would still compile but would send key where Java expects the class
				// name.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetString copies the Java text into a managed string and releases the returned
				// local reference; a null Java result becomes null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both local string references are deleted on every exit, so a throwing Java call
				// leaks neither.
				JNIEnv.DeleteLocalRef (native_key);
				JNIEnv.DeleteLocalRef (native_className);
				GC.KeepAlive (qualifier);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='org.koin.viewmodel']/class[@name='GetViewModelKt']/method[@name='lazyResolveViewModel' and count(parameter)=7 and parameter[1][@type='kotlin.reflect.KClass'] and parameter[2][@type='kotlin.jvm.functions.Function0'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='kotlin.jvm.functions.Function0'] and parameter[5][@type='org.koin.core.qualifier.Qualifier'] and parameter[6][@type='org.koin.core.scope.Scope'] and parameter[7][@type='kotlin.jvm.functions.Function0']]"
		[global::Android.Runtime.Register ("lazyResolveViewModel", "(Lkotlin/reflect/KClass;Lkotlin/jvm/functions/Function0;Ljava/lang/String;Lkotlin/jvm/functions/Function0;Lorg/koin/core/qualifier/Qualifier;Lorg/koin/core/scope/Scope;Lkotlin/jvm/functions/Function0;)Lkotlin/Lazy;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends androidx.lifecycle.ViewModel"})]
		public static unsafe global::Kotlin.ILazy LazyResolveViewModel (global::Kotlin.Reflect.IKClass vmClass, global::Kotlin.Jvm.Functions.IFunction0 viewModelStore, string key, global::Kotlin.Jvm.Functions.IFunction0 extras, global::Org.Koin.Core.Qualifier.IQualifier qualifier, global::Org.Koin.Core.Scope.Scope scope, global::Kotlin.Jvm.Functions.IFunction0 parameters)
		{
			// This signature has Function0 where ResolveViewModel has ViewModelStore and
			// CreationExtras, and it returns kotlin.Lazy instead of ViewModel.
			const string __id = "lazyResolveViewModel.(Lkotlin/reflect/KClass;Lkotlin/jvm/functions/Function0;Ljava/lang/String;Lkotlin/jvm/functions/Function0;Lorg/koin/core/qualifier/Qualifier;Lorg/koin/core/scope/Scope;Lkotlin/jvm/functions/Function0;)Lkotlin/Lazy;";
			// key is the only string argument, so it is the only local reference this method must
			// delete.
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				// Seven slots, one per parameter. Indices 0 to 6 follow the Java signature: class,
				// store supplier, key, extras supplier, qualifier, scope, parameters.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [7];
				__args [0] = new global::Java.Interop.JniArgumentValue ((vmClass == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) vmClass).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((viewModelStore == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) viewModelStore).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_key);
				// Here extras is a Function0, not a CreationExtras, so Java receives the supplier
				// object itself.
				__args [3] = new global::Java.Interop.JniArgumentValue ((extras == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) extras).Handle);
				__args [4] = new global::Java.Interop.JniArgumentValue ((qualifier == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				__args [5] = new global::Java.Interop.JniArgumentValue ((scope == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) scope).Handle);
				__args [6] = new global::Java.Interop.JniArgumentValue ((parameters == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) parameters).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wrapped as ILazy, taking over the returned local reference; a null result gives
				// null.
				return global::Java.Lang.Object.GetObject<global::Kotlin.ILazy> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the key string, then keeps all six object arguments alive until the
				// Java call has returned.
				JNIEnv.DeleteLocalRef (native_key);
				GC.KeepAlive (vmClass);
				GC.KeepAlive (viewModelStore);
				GC.KeepAlive (extras);
				GC.KeepAlive (qualifier);
				GC.KeepAlive (scope);
				GC.KeepAlive (parameters);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='org.koin.viewmodel']/class[@name='GetViewModelKt']/method[@name='resolveViewModel' and count(parameter)=7 and parameter[1][@type='kotlin.reflect.KClass'] and parameter[2][@type='androidx.lifecycle.ViewModelStore'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='androidx.lifecycle.viewmodel.CreationExtras'] and parameter[5][@type='org.koin.core.qualifier.Qualifier'] and parameter[6][@type='org.koin.core.scope.Scope'] and parameter[7][@type='kotlin.jvm.functions.Function0']]"
		[global::Android.Runtime.Register ("resolveViewModel", "(Lkotlin/reflect/KClass;Landroidx/lifecycle/ViewModelStore;Ljava/lang/String;Landroidx/lifecycle/viewmodel/CreationExtras;Lorg/koin/core/qualifier/Qualifier;Lorg/koin/core/scope/Scope;Lkotlin/jvm/functions/Function0;)Landroidx/lifecycle/ViewModel;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends androidx.lifecycle.ViewModel"})]
		public static unsafe global::Java.Lang.Object ResolveViewModel (global::Kotlin.Reflect.IKClass vmClass, global::AndroidX.Lifecycle.ViewModelStore viewModelStore, string key, global::AndroidX.Lifecycle.ViewModels.CreationExtras extras, global::Org.Koin.Core.Qualifier.IQualifier qualifier, global::Org.Koin.Core.Scope.Scope scope, global::Kotlin.Jvm.Functions.IFunction0 parameters)
		{
			// Same argument order as LazyResolveViewModel, but the store and the extras are passed
			// as objects, and a ViewModel comes back.
			const string __id = "resolveViewModel.(Lkotlin/reflect/KClass;Landroidx/lifecycle/ViewModelStore;Ljava/lang/String;Landroidx/lifecycle/viewmodel/CreationExtras;Lorg/koin/core/qualifier/Qualifier;Lorg/koin/core/scope/Scope;Lkotlin/jvm/functions/Function0;)Landroidx/lifecycle/ViewModel;";
			// Created before the try so the finally below can delete it; a null key is sent as a
			// Java null.
			IntPtr native_key = JNIEnv.NewString (key);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [7];
				__args [0] = new global::Java.Interop.JniArgumentValue ((vmClass == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) vmClass).Handle);
				// viewModelStore is a class rather than an interface, yet it is cast the same way
				// to reach its Handle; null becomes a Java null.
				__args [1] = new global::Java.Interop.JniArgumentValue ((viewModelStore == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) viewModelStore).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_key);
				// The CreationExtras value itself goes in slot 3, where the lazy variant passes a
				// supplier.
				__args [3] = new global::Java.Interop.JniArgumentValue ((extras == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) extras).Handle);
				__args [4] = new global::Java.Interop.JniArgumentValue ((qualifier == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				__args [5] = new global::Java.Interop.JniArgumentValue ((scope == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) scope).Handle);
				__args [6] = new global::Java.Interop.JniArgumentValue ((parameters == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) parameters).Handle);
				// A Java exception thrown here surfaces as a managed exception, and finally still
				// runs.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The view model is returned as a Java.Lang.Object wrapper rather than a typed
				// ViewModel, so the caller converts it to the class it passed as vmClass.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the key string first, then keeps vmClass, store, extras, qualifier, scope
				// and parameters reachable up to this point.
				JNIEnv.DeleteLocalRef (native_key);
				GC.KeepAlive (vmClass);
				GC.KeepAlive (viewModelStore);
				GC.KeepAlive (extras);
				GC.KeepAlive (qualifier);
				GC.KeepAlive (scope);
				GC.KeepAlive (parameters);
			}
		}
	}
}
