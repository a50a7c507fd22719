/*
 * Gives .NET code a sealed wrapper around the Java class org/koin/core/Koin, and every member
 * forwards to the matching Java method over JNI. Calls run through the shared static _members
 * table. Each call turns its arguments into JniArgumentValue entries, invokes the Java method
 * non-virtually by its "name.signature" key, and wraps any returned local reference in a managed
 * peer. Temporary local references are deleted in finally blocks, and GC.KeepAlive holds argument
 * peers alive until the Java call returns. The parameterless constructor must start the instance,
 * attach the handle and then finish the instance, in that order.
 */
#pragma warning disable 1591

using System;

        namespace Org.Koin.Core {
	[global::Android.Runtime.Register ("org/koin/core/Koin", DoNotGenerateAcw=true)]
	public sealed class Koin : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI class handle for org/koin/core/Koin, taken from the peer type cached in
		/// _members. The "new" modifier hides the base class member of the same name, so code
		/// inside this type that asks for class_ref gets this class and not java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base Java.Lang.Object machinery this type's member table, so lookups made
			// through the base resolve against org/koin/core/Koin rather than java.lang.Object.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the Java class this wrapper binds, read from the same cached peer type as
			// class_ref, so both always name the same class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reports the managed type registered with _members, which is typeof(Koin) as given in
			// its initializer.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one. The runtime uses this path when
		/// it needs a managed peer for a reference returned from Java. The transfer argument tells
		/// the base class whether it takes ownership of javaReference; nothing else is done here.
		/// </summary>
		internal Koin (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/constructor[@name='Koin' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Koin () : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor is given IntPtr.Zero, so the handle is normally still unset
			// here. A non-zero handle means a Java peer was already attached during base
			// construction, and returning early stops a second Java object from being created for
			// the same wrapper.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;
			global::Java.Interop.JniObjectReference o;
			// Starts creating a Java instance with the no-argument constructor signature "()V" and
			// returns a local reference to it. The runtime type is passed so the start and finish
			// steps can tell how the object must be constructed.
			o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			// Attaches the new local reference to this wrapper. TransferLocalRef hands ownership
			// to the wrapper, so the caller must not delete o afterwards. This must happen before
			// FinishCreateInstance, which works on the peer set up here.
			SetHandle (o.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			// Completes construction on the now-attached peer using the same "()V" signature that
			// was passed to StartCreateInstance.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// A single static table shared by all Koin wrappers. It resolves the Java class once and
		/// looks up method IDs by the "name.signature" strings used in every call below, so each
		/// key must match the Java signature exactly or the lookup fails at call time.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/core/Koin", typeof (Koin));
#pragma warning restore 0414

		public unsafe global::Org.Koin.Core.Extension.ExtensionManager ExtensionManager {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='getExtensionManager' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getExtensionManager", "()Lorg/koin/core/extension/ExtensionManager;", "")]
			get {
				// Calls the Java getter and wraps the returned local reference. TransferLocalRef
				// lets GetObject take over and release that reference, so no DeleteLocalRef is
				// needed here. The same pattern is used by the other four getters.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Extension.ExtensionManager> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getExtensionManager.()Lorg/koin/core/extension/ExtensionManager;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Org.Koin.Core.Registry.InstanceRegistry InstanceRegistry {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='getInstanceRegistry' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getInstanceRegistry", "()Lorg/koin/core/registry/InstanceRegistry;", "")]
			get {
				// Same pattern as ExtensionManager. Each read makes a fresh JNI call, and the
				// result is not cached on the managed side.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Registry.InstanceRegistry> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getInstanceRegistry.()Lorg/koin/core/registry/InstanceRegistry;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Org.Koin.Core.Logger.Logger Logger {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='getLogger' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getLogger", "()Lorg/koin/core/logger/Logger;", "")]
			get {
				// Reads the logger currently held by the Java object. Replacing it with
				// SetupLogger changes what later reads of this property return.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Logger.Logger> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getLogger.()Lorg/koin/core/logger/Logger;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Org.Koin.Core.Registry.PropertyRegistry PropertyRegistry {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='getPropertyRegistry' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getPropertyRegistry", "()Lorg/koin/core/registry/PropertyRegistry;", "")]
			get {
				// Same getter pattern, wrapping the returned reference as a PropertyRegistry peer.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Registry.PropertyRegistry> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getPropertyRegistry.()Lorg/koin/core/registry/PropertyRegistry;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Org.Koin.Core.Registry.ScopeRegistry ScopeRegistry {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='getScopeRegistry' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getScopeRegistry", "()Lorg/koin/core/registry/ScopeRegistry;", "")]
			get {
				// Same getter pattern, wrapping the returned reference as a ScopeRegistry peer.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Registry.ScopeRegistry> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getScopeRegistry.()Lorg/koin/core/registry/ScopeRegistry;", this, null).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='close' and count(parameter)=0]"
		[global::Android.Runtime.Register ("close", "()V", "")]
		public unsafe void Close ()
		{
			// The key combines the Java method name and its JNI signature. _members uses it to
			// find and cache the method ID, so only the first call pays for the lookup.
			const string __id = "close.()V";
			try {

				// Takes no arguments, so null is passed for the argument pointer. The call is
				// non-virtual, which dispatches to Koin's own close implementation.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='createEagerInstances' and count(parameter)=0]"
		[global::Android.Runtime.Register ("createEagerInstances", "()V", "")]
		public unsafe void CreateEagerInstances ()
		{
			// Same no-argument void pattern as Close, using the createEagerInstances key.
			const string __id = "createEagerInstances.()V";
			try {

				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='createScope' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.koin.core.qualifier.Qualifier'] and parameter[3][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("createScope", "(Ljava/lang/String;Lorg/koin/core/qualifier/Qualifier;Ljava/lang/Object;)Lorg/koin/core/scope/Scope;", "")]
		public unsafe global::Org.Koin.Core.Scope.Scope CreateScope (string scopeId, global::Org.Koin.Core.Qualifier.IQualifier? qualifier, global::Java.Lang.Object? source)
		{
			// Creates a Java string local reference from scopeId. The outer finally deletes it
			// whether the call succeeds or throws, which stops local references from piling up in
			// the current JNI frame.
			IntPtr native_scopeId = global::Android.Runtime.JNIEnv.NewString (scopeId);
			try {
				// The argument array lives on the stack and is valid only for this call frame,
				// which is enough because the JNI invocation is synchronous. Its size of three
				// must match the three parameters in the signature.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_scopeId);
				// A null qualifier becomes a null Java reference. IQualifier is an interface, so
				// it is cast to Java.Lang.Object to reach Handle, and an implementation that does
				// not derive from Java.Lang.Object throws InvalidCastException here.
				__args [1] = new global::Java.Interop.JniArgumentValue ((qualifier == null) ? IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				// Same null-to-zero mapping for source, which can be any Java object.
				__args [2] = new global::Java.Interop.JniArgumentValue ((source == null) ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
				const string __id = "createScope.(Ljava/lang/String;Lorg/koin/core/qualifier/Qualifier;Ljava/lang/Object;)Lorg/koin/core/scope/Scope;";
				try {
					// Java sees the arguments in array order: scopeId, qualifier, source, matching
					// the signature in __id.
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// TransferLocalRef lets GetObject take ownership of the returned local
					// reference, so only the scopeId reference is deleted below.
					return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Scope.Scope> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// Only raw handles were put in __args. Without KeepAlive, the garbage
					// collector could collect the managed peers during the Java call and release
					// their Java references while Java is still using them.
					global::System.GC.KeepAlive (qualifier);
					global::System.GC.KeepAlive (source);
				}
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_scopeId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='createScope' and count(parameter)=1 and parameter[1][@type='T']]"
		// The following are fixups for this method:
		// 	<attr path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='createScope' and count(parameter)=1 and parameter[1][@type='T']]" name="managedReturn">Org.Koin.Core.Scope.Scope?</attr>
		[global::Android.Runtime.Register ("createScope", "(Lorg/koin/core/component/KoinScopeComponent;)Lorg/koin/core/scope/Scope;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends org.koin.core.component.KoinScopeComponent"})]
		public unsafe global::Org.Koin.Core.Scope.Scope? CreateScope (global::Java.Lang.Object? t)
		{
			// ToLocalJniHandle creates a separate local reference for t, or zero when t is null.
			// This differs from reading Handle directly, so the new reference must be deleted in
			// the outer finally.
			IntPtr native_t = global::Android.Runtime.JNIEnv.ToLocalJniHandle (t);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The Java parameter is typed KoinScopeComponent, so t must refer to a Java object
				// implementing that interface, or the Java side fails with a type error.
				__args [0] = new global::Java.Interop.JniArgumentValue (native_t);
				const string __id = "createScope.(Lorg/koin/core/component/KoinScopeComponent;)Lorg/koin/core/scope/Scope;";
				try {
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// The fixup above declares the managed return type nullable, so a Java null
					// result surfaces as null.
					return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Scope.Scope> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// Holds t alive for the whole call, even though Java receives its own local
					// reference rather than t's handle.
					global::System.GC.KeepAlive (t);
				}
			} finally {
				// Deletes the extra local reference made at the start of the method, on both the
				// success path and the exception path.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_t);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='deleteProperty' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("deleteProperty", "(Ljava/lang/String;)V", "")]
		public unsafe void DeleteProperty (string key)
		{
			// Converts key into a Java string local reference, which is released in the outer
			// finally.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_key);
				const string __id = "deleteProperty.(Ljava/lang/String;)V";
				try {

					// Void call, so there is no result to wrap and nothing besides the key
					// reference to release.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
				}
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='deleteScope' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("deleteScope", "(Ljava/lang/String;)V", "")]
		public unsafe void DeleteScope (string scopeId)
		{
			// Same string conversion pattern as DeleteProperty, applied to the scope id.
			IntPtr native_scopeId = global::Android.Runtime.JNIEnv.NewString (scopeId);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_scopeId);
				const string __id = "deleteScope.(Ljava/lang/String;)V";
				try {

					// Only the scope id is passed. What happens for an unknown id is decided on
					// the Java side.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
				}
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_scopeId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='get' and count(parameter)=3 and parameter[1][@type='kotlin.reflect.KClass&lt;T&gt;'] and parameter[2][@type='org.koin.core.qualifier.Qualifier'] and parameter[3][@type='kotlin.jvm.functions.Function0&lt;org.koin.core.parameter.ParametersHolder&gt;']]"
		// The following are fixups for this method:
		// 	<attr path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='get' and count(parameter)=3 and parameter[1][@type='kotlin.reflect.KClass&lt;T&gt;'] and parameter[2][@type='org.koin.core.qualifier.Qualifier'] and parameter[3][@type='kotlin.jvm.functions.Function0&lt;org.koin.core.parameter.ParametersHolder&gt;']]" name="managedReturn">Java.Lang.Object?</attr>
		[global::Android.Runtime.Register ("get", "(Lkotlin/reflect/KClass;Lorg/koin/core/qualifier/Qualifier;Lkotlin/jvm/functions/Function0;)Ljava/lang/Object;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public unsafe global::Java.Lang.Object? Get (global::Kotlin.Reflect.IKClass clazz, global::Org.Koin.Core.Qualifier.IQualifier? qualifier, global::Kotlin.Jvm.Functions.IFunction0? parameters)
		{
			// Maps a Koin lookup onto Java.Lang.Object. The Java type parameter T is erased, so
			// callers must convert the result to the type they expect, for example with JavaCast.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				// clazz is typed non-nullable but is still null-checked, so a null here reaches
				// Java as a null KClass, and how that is handled is up to the Java side.
				__args [0] = new global::Java.Interop.JniArgumentValue ((clazz == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((qualifier == null) ? IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				// parameters is an optional Function0 supplying a ParametersHolder. Null passes a
				// Java null rather than an empty function.
				__args [2] = new global::Java.Interop.JniArgumentValue ((parameters == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parameters).Handle);
				const string __id = "get.(Lkotlin/reflect/KClass;Lorg/koin/core/qualifier/Qualifier;Lkotlin/jvm/functions/Function0;)Ljava/lang/Object;";
				try {
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// The result is wrapped as a plain Java.Lang.Object regardless of clazz, and
					// the fixup above marks it nullable.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// All three arguments were passed only as raw handles, so each is kept alive
					// until the Java call has returned.
					global::System.GC.KeepAlive (clazz);
					global::System.GC.KeepAlive (qualifier);
					global::System.GC.KeepAlive (parameters);
				}
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='getOrCreateScope' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='org.koin.core.qualifier.Qualifier'] and parameter[3][@type='java.lang.Object']]"
		[global::Android.Runtime.Register ("getOrCreateScope", "(Ljava/lang/String;Lorg/koin/core/qualifier/Qualifier;Ljava/lang/Object;)Lorg/koin/core/scope/Scope;", "")]
		public unsafe global::Org.Koin.Core.Scope.Scope GetOrCreateScope (string scopeId, global::Org.Koin.Core.Qualifier.IQualifier? qualifier, global::Java.Lang.Object? source)
		{
			// Same argument layout as the three-argument CreateScope, but it calls
			// getOrCreateScope and so returns an existing scope for the id when Java has one.
			IntPtr native_scopeId = global::Android.Runtime.JNIEnv.NewString (scopeId);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_scopeId);
				__args [1] = new global::Java.Interop.JniArgumentValue ((qualifier == null) ? IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue ((source == null) ? IntPtr.Zero : ((global::Java.Lang.Object) source).Handle);
				const string __id = "getOrCreateScope.(Ljava/lang/String;Lorg/koin/core/qualifier/Qualifier;Ljava/lang/Object;)Lorg/koin/core/scope/Scope;";
				try {
					// The result is wrapped with TransferLocalRef, and the scope id reference is
					// released by the outer finally.
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Scope.Scope> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the qualifier and source peers alive across the call, as in
					// CreateScope.
					global::System.GC.KeepAlive (qualifier);
					global::System.GC.KeepAlive (source);
				}
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_scopeId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='getOrNull' and count(parameter)=3 and parameter[1][@type='kotlin.reflect.KClass&lt;T&gt;'] and parameter[2][@type='org.koin.core.qualifier.Qualifier'] and parameter[3][@type='kotlin.jvm.functions.Function0&lt;org.koin.core.parameter.ParametersHolder&gt;']]"
		// The following are fixups for this method:
		// 	<attr path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='getOrNull' and count(parameter)=3 and parameter[1][@type='kotlin.reflect.KClass&lt;T&gt;'] and parameter[2][@type='org.koin.core.qualifier.Qualifier'] and parameter[3][@type='kotlin.jvm.functions.Function0&lt;org.koin.core.parameter.ParametersHolder&gt;']]" name="managedReturn">Java.Lang.Object?</attr>
		[global::Android.Runtime.Register ("getOrNull", "(Lkotlin/reflect/KClass;Lorg/koin/core/qualifier/Qualifier;Lkotlin/jvm/functions/Function0;)Ljava/lang/Object;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public unsafe global::Java.Lang.Object? GetOrNull (global::Kotlin.Reflect.IKClass clazz, global::Org.Koin.Core.Qualifier.IQualifier? qualifier, global::Kotlin.Jvm.Functions.IFunction0? parameters)
		{
			// Same argument marshalling as Get, but it calls getOrNull, so a missing definition
			// can come back as null instead of whatever Get does on the Java side.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue ((clazz == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((qualifier == null) ? IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				__args [2] = new global::Java.Interop.JniArgumentValue ((parameters == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parameters).Handle);
				const string __id = "getOrNull.(Lkotlin/reflect/KClass;Lorg/koin/core/qualifier/Qualifier;Lkotlin/jvm/functions/Function0;)Ljava/lang/Object;";
				try {
					// Same conversion as Get: the erased T result comes back as Java.Lang.Object.
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// GetObject wraps the returned reference as a plain Java.Lang.Object, with no
					// conversion to the type named by clazz.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// KeepAlive on each argument, for the same reason as in Get.
					global::System.GC.KeepAlive (clazz);
					global::System.GC.KeepAlive (qualifier);
					global::System.GC.KeepAlive (parameters);
				}
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='getProperty' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		// The following are fixups for this method:
		// 	<attr path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='getProperty' and count(parameter)=1 and parameter[1][@type='java.lang.String']]" name="managedReturn">Java.Lang.Object?</attr>
		[global::Android.Runtime.Register ("getProperty", "(Ljava/lang/String;)Ljava/lang/Object;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public unsafe global::Java.Lang.Object? GetProperty (string key)
		{
			// The key becomes a Java string local reference, released in the outer finally even if
			// the Java call throws.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_key);
				const string __id = "getProperty.(Ljava/lang/String;)Ljava/lang/Object;";
				try {
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// Any property value comes back as Java.Lang.Object. A string property, for
					// example, arrives as a Java string peer and must be converted by the caller.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='getProperty' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='T']]"
		// The following are fixups for this method:
		// 	<attr path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='getProperty' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='T']]" name="managedReturn">Java.Lang.Object?</attr>
		[global::Android.Runtime.Register ("getProperty", "(Ljava/lang/String;Ljava/lang/Object;)Ljava/lang/Object;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public unsafe global::Java.Lang.Object? GetProperty (string key, global::Java.Lang.Object defaultValue)
		{
			// Two local references are created before the try: one for the key and one for the
			// default value. Both are deleted at the end.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			// defaultValue gets its own local reference through ToLocalJniHandle rather than its
			// Handle, which is why it is deleted separately below.
			IntPtr native_defaultValue = global::Android.Runtime.JNIEnv.ToLocalJniHandle (defaultValue);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_key);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_defaultValue);
				const string __id = "getProperty.(Ljava/lang/String;Ljava/lang/Object;)Ljava/lang/Object;";
				try {
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// Returns either the stored value or the default, as decided by the Java side,
					// wrapped as Java.Lang.Object.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the managed default value alive while Java uses the reference made
					// from it.
					global::System.GC.KeepAlive (defaultValue);
				}
			} finally {
				// Both temporary references are deleted here. If the first conversion had thrown,
				// neither would have been created.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_defaultValue);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='getScope' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getScope", "(Ljava/lang/String;)Lorg/koin/core/scope/Scope;", "")]
		public unsafe global::Org.Koin.Core.Scope.Scope GetScope (string scopeId)
		{
			// Converts scopeId for the Java getScope call. What happens for an unknown id is
			// decided in Java.
			IntPtr native_scopeId = global::Android.Runtime.JNIEnv.NewString (scopeId);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_scopeId);
				const string __id = "getScope.(Ljava/lang/String;)Lorg/koin/core/scope/Scope;";
				try {
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// Wraps the returned scope reference and takes ownership of it through
					// TransferLocalRef.
					return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Scope.Scope> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_scopeId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='getScopeOrNull' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getScopeOrNull", "(Ljava/lang/String;)Lorg/koin/core/scope/Scope;", "")]
		public unsafe global::Org.Koin.Core.Scope.Scope GetScopeOrNull (string scopeId)
		{
			// Same marshalling as GetScope, but it calls getScopeOrNull, so an unknown id can
			// yield a null handle.
			IntPtr native_scopeId = global::Android.Runtime.JNIEnv.NewString (scopeId);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_scopeId);
				const string __id = "getScopeOrNull.(Ljava/lang/String;)Lorg/koin/core/scope/Scope;";
				try {
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// Wraps whatever getScopeOrNull returned, using the same ownership transfer as
					// GetScope.
					return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Scope.Scope> (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_scopeId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='loadModules' and count(parameter)=3 and parameter[1][@type='java.util.List&lt;org.koin.core.module.Module&gt;'] and parameter[2][@type='boolean'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.Register ("loadModules", "(Ljava/util/List;ZZ)V", "")]
		public unsafe void LoadModules (global::System.Collections.Generic.IList<global::Org.Koin.Core.Module.Module?>? modules, bool allowOverride, bool createEagerInstances)
		{
			// JavaList.ToLocalJniHandle turns the managed list into a local reference to a
			// java.util.List of Module peers. The outer finally deletes that reference and keeps
			// the managed list alive.
			IntPtr native_modules = global::Android.Runtime.JavaList<global::Org.Koin.Core.Module.Module?>.ToLocalJniHandle (modules);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_modules);
				// The two flags are passed as JNI booleans in signature order (Z then Z),
				// allowOverride first. Swapping them would silently swap their meaning on the Java
				// side.
				__args [1] = new global::Java.Interop.JniArgumentValue (allowOverride);
				__args [2] = new global::Java.Interop.JniArgumentValue (createEagerInstances);
				const string __id = "loadModules.(Ljava/util/List;ZZ)V";
				try {

					// Void call that loads the modules into this Koin instance. Whether eager
					// instances are created at load time is controlled by the third argument.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
				}
			} finally {
				// Deletes the list reference first, then keeps the managed list alive until the
				// finally block runs, so it cannot be collected while Java might still be reading
				// from it.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_modules);
				global::System.GC.KeepAlive (modules);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='setProperty' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='T extends java.lang.Object']]"
		[global::Android.Runtime.Register ("setProperty", "(Ljava/lang/String;Ljava/lang/Object;)V", "")]
		public unsafe void SetProperty (string key, global::Java.Lang.Object? value)
		{
			// Converts key into a Java string reference that the outer finally releases.
			IntPtr native_key = global::Android.Runtime.JNIEnv.NewString (key);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_key);
				// value is already a Java.Lang.Object, so its Handle is read directly without a
				// cast. Null becomes a Java null.
				__args [1] = new global::Java.Interop.JniArgumentValue ((value == null) ? IntPtr.Zero : value.Handle);
				const string __id = "setProperty.(Ljava/lang/String;Ljava/lang/Object;)V";
				try {

					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps value alive until setProperty returns, because only its raw handle was
					// passed.
					global::System.GC.KeepAlive (value);
				}
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_key);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='setupLogger' and count(parameter)=1 and parameter[1][@type='org.koin.core.logger.Logger']]"
		[global::Android.Runtime.Register ("setupLogger", "(Lorg/koin/core/logger/Logger;)V", "")]
		public unsafe void SetupLogger (global::Org.Koin.Core.Logger.Logger? logger)
		{
			// The try has no string or list to release, because the logger is passed by its
			// existing handle.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// Logger is a bound class, and the cast to Java.Lang.Object only exposes Handle.
				// Null passes a Java null logger.
				__args [0] = new global::Java.Interop.JniArgumentValue ((logger == null) ? IntPtr.Zero : ((global::Java.Lang.Object) logger).Handle);
				const string __id = "setupLogger.(Lorg/koin/core/logger/Logger;)V";
				try {

					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the logger peer alive for the duration of the Java call.
					global::System.GC.KeepAlive (logger);
				}
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core']/class[@name='Koin']/method[@name='unloadModules' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;org.koin.core.module.Module&gt;']]"
		[global::Android.Runtime.Register ("unloadModules", "(Ljava/util/List;)V", "")]
		public unsafe void UnloadModules (global::System.Collections.Generic.IList<global::Org.Koin.Core.Module.Module?>? modules)
		{
			// Builds the java.util.List the same way LoadModules does. UnloadModules takes no
			// flags, so the modules are the only argument.
			IntPtr native_modules = global::Android.Runtime.JavaList<global::Org.Koin.Core.Module.Module?>.ToLocalJniHandle (modules);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_modules);
				const string __id = "unloadModules.(Ljava/util/List;)V";
				try {

					// Void call that removes the listed modules from this Koin instance on the
					// Java side.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
				}
			} finally {
				// Releases the list reference and keeps the managed list alive until after the
				// Java call, mirroring the cleanup in LoadModules.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_modules);
				global::System.GC.KeepAlive (modules);
			}
		}

	}
}
