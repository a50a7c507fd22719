/*
 * Binds a Java interface whose members read a Koin container, either as a nullable or a non-null
 * result. Other members start one from a Kotlin Function1 or from a KoinApplication, stop it, and
 * load or unload modules given singly or as a list. IKoinContextInvoker wraps a Java object known
 * only by this interface. Each member resolves its Java method ID against the object's runtime
 * class on first use and caches it. Each also has an n_ callback with a lazily built static
 * delegate for calls from Java into a C# implementation. List arguments are converted to and from
 * Java lists.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Org.Koin.Core.Context {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.koin.core.context']/interface[@name='KoinContext']"
	[global::Android.Runtime.Register ("org/koin/core/context/KoinContext", "", "Org.Koin.Core.Context.IKoinContextInvoker")]
	public interface IKoinContext : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.context']/interface[@name='KoinContext']/method[@name='getOrNull' and count(parameter)=0]"
		Org.Koin.Core.Koin?  OrNull
		{
			// getOrNull shares the ()Lorg/koin/core/Koin; signature with get; the nullable C# type
			// lets a null Java result pass through.
			[global::Android.Runtime.Register ("getOrNull", "()Lorg/koin/core/Koin;", "GetGetOrNullHandler:Org.Koin.Core.Context.IKoinContextInvoker, ZalreRix")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.context']/interface[@name='KoinContext']/method[@name='get' and count(parameter)=0]"
		[global::Android.Runtime.Register ("get", "()Lorg/koin/core/Koin;", "GetGetHandler:Org.Koin.Core.Context.IKoinContextInvoker, ZalreRix")]
		Org.Koin.Core.Koin Get ();

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.context']/interface[@name='KoinContext']/method[@name='loadKoinModules' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;org.koin.core.module.Module&gt;'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("loadKoinModules", "(Ljava/util/List;Z)V", "GetLoadKoinModules_Ljava_util_List_ZHandler:Org.Koin.Core.Context.IKoinContextInvoker, ZalreRix")]
		void LoadKoinModules (global::System.Collections.Generic.IList<global::Org.Koin.Core.Module.Module> modules, bool createEagerInstances);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.context']/interface[@name='KoinContext']/method[@name='loadKoinModules' and count(parameter)=2 and parameter[1][@type='org.koin.core.module.Module'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("loadKoinModules", "(Lorg/koin/core/module/Module;Z)V", "GetLoadKoinModules_Lorg_koin_core_module_Module_ZHandler:Org.Koin.Core.Context.IKoinContextInvoker, ZalreRix")]
		void LoadKoinModules (global::Org.Koin.Core.Module.Module module, bool createEagerInstances);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.context']/interface[@name='KoinContext']/method[@name='startKoin' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.functions.Function1&lt;org.koin.core.KoinApplication, kotlin.Unit&gt;']]"
		[global::Android.Runtime.Register ("startKoin", "(Lkotlin/jvm/functions/Function1;)Lorg/koin/core/KoinApplication;", "GetStartKoin_Lkotlin_jvm_functions_Function1_Handler:Org.Koin.Core.Context.IKoinContextInvoker, ZalreRix")]
		Org.Koin.Core.KoinApplication StartKoin (Kotlin.Jvm.Functions.IFunction1 appDeclaration);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.context']/interface[@name='KoinContext']/method[@name='startKoin' and count(parameter)=1 and parameter[1][@type='org.koin.core.KoinApplication']]"
		[global::Android.Runtime.Register ("startKoin", "(Lorg/koin/core/KoinApplication;)Lorg/koin/core/KoinApplication;", "GetStartKoin_Lorg_koin_core_KoinApplication_Handler:Org.Koin.Core.Context.IKoinContextInvoker, ZalreRix")]
		Org.Koin.Core.KoinApplication StartKoin (Org.Koin.Core.KoinApplication koinApplication);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.context']/interface[@name='KoinContext']/method[@name='stopKoin' and count(parameter)=0]"
		[global::Android.Runtime.Register ("stopKoin", "()V", "GetStopKoinHandler:Org.Koin.Core.Context.IKoinContextInvoker, ZalreRix")]
		void StopKoin ();

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.context']/interface[@name='KoinContext']/method[@name='unloadKoinModules' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;org.koin.core.module.Module&gt;']]"
		[global::Android.Runtime.Register ("unloadKoinModules", "(Ljava/util/List;)V", "GetUnloadKoinModules_Ljava_util_List_Handler:Org.Koin.Core.Context.IKoinContextInvoker, ZalreRix")]
		void UnloadKoinModules (global::System.Collections.Generic.IList<global::Org.Koin.Core.Module.Module> modules);

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.context']/interface[@name='KoinContext']/method[@name='unloadKoinModules' and count(parameter)=1 and parameter[1][@type='org.koin.core.module.Module']]"
		[global::Android.Runtime.Register ("unloadKoinModules", "(Lorg/koin/core/module/Module;)V", "GetUnloadKoinModules_Lorg_koin_core_module_Module_Handler:Org.Koin.Core.Context.IKoinContextInvoker, ZalreRix")]
		void UnloadKoinModules (global::Org.Koin.Core.Module.Module module);

		// Metadata.xml XPath interface reference: path="/api/package[@name='org.koin.core.context']/interface[@name='KoinContext']/class[@name='DefaultImpls']"
		[global::Android.Runtime.Register ("org/koin/core/context/KoinContext$DefaultImpls", DoNotGenerateAcw=true)]
		public sealed class DefaultImpls : global::Java.Lang.Object {
			/// <summary>
			/// Peer table for DefaultImpls, which exposes no methods in this binding.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/core/context/KoinContext$DefaultImpls", typeof (DefaultImpls));

			internal static new nint class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override nint ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Wraps an existing handle; transfer decides ownership.
			/// </summary>
			internal DefaultImpls (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}

	[global::Android.Runtime.Register ("org/koin/core/context/KoinContext", DoNotGenerateAcw=true)]
	internal class IKoinContextInvoker : global::Java.Lang.Object, global::Org.Koin.Core.Context.IKoinContext {
		/// <summary>
		/// Interface peer table; its class reference is what java_class_ref returns for Validate.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/core/context/KoinContext", typeof (IKoinContextInvoker));

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Reports the wrapped object's runtime class from class_ref rather than the interface
		/// class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the object's runtime class. It is shared by all the lazy method-ID
		/// lookups below and released in Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer already bound to the handle or creates a wrapper, using
		/// transfer to decide ownership.
		/// </summary>
		public static global::Org.Koin.Core.Context.IKoinContext? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// An object that does not implement KoinContext fails here with InvalidCastException
			// naming its actual class.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
						"org.koin.core.context.KoinContext"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the global reference only if it is set and then zeroes it, so calling
			// Dispose again does not free it twice; the base then releases the object handle.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs in the base-constructor argument. The body then promotes the object's
		/// class from a local to a global reference and frees the local one.
		/// </summary>
		public IKoinContextInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Each cb_ field caches one delegate, built on the first handler request and held
		/// statically so it stays reachable for Java.
		/// </summary>
		static Delegate? cb_getOrNull;
#pragma warning disable 0169
		static Delegate GetGetOrNullHandler ()
		{
			// Built only when null, so the runtime receives the same delegate on every request.
			if (cb_getOrNull == null)
				cb_getOrNull = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetOrNull);
			return cb_getOrNull;
		}

		/// <summary>
		/// Wraps the caller's handle without owning it and returns a new local reference to the C#
		/// result.
		/// </summary>
		static IntPtr n_GetOrNull (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.OrNull);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache; zero until the first read resolves getOrNull.
		/// </summary>
		IntPtr id_getOrNull;
		public Org.Koin.Core.Koin? OrNull {
			get {
				if (id_getOrNull == IntPtr.Zero)
					id_getOrNull = JNIEnv.GetMethodID (class_ref, "getOrNull", "()Lorg/koin/core/Koin;");
				// No ! here, so a null Java result yields null, unlike Get below, where the !
				// asserts a value.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Koin> (JNIEnv.CallObjectMethod  (Handle, id_getOrNull), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Delegate for Java calls to get on a C# implementation.
		/// </summary>
		static Delegate? cb_get;
#pragma warning disable 0169
		static Delegate GetGetHandler ()
		{
			if (cb_get == null)
				cb_get = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Get);
			return cb_get;
		}

		/// <summary>
		/// Entry point for Java calling get on a C# implementation. The caller keeps its reference
		/// (DoNotTransfer) and receives a new local one for the result.
		/// </summary>
		static IntPtr n_Get (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Get ());
		}
#pragma warning restore 0169

		/// <summary>
		/// This ID field is separate from getOrNull's even though both have the same signature,
		/// because the Java method names differ.
		/// </summary>
		IntPtr id_get;
		public unsafe Org.Koin.Core.Koin Get ()
		{
			// The lookup uses class_ref, the object's runtime class captured in the constructor.
			if (id_get == IntPtr.Zero)
				id_get = JNIEnv.GetMethodID (class_ref, "get", "()Lorg/koin/core/Koin;");
			// The local reference returned by Java is handed to the Koin wrapper, which releases
			// it.
			return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Koin> (JNIEnv.CallObjectMethod  (Handle, id_get), JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Two Java overloads share the name loadKoinModules, so each has its own delegate and ID
		/// field named after its JNI signature.
		/// </summary>
		static Delegate? cb_loadKoinModules_Ljava_util_List_Z;
#pragma warning disable 0169
		static Delegate GetLoadKoinModules_Ljava_util_List_ZHandler ()
		{
			if (cb_loadKoinModules_Ljava_util_List_Z == null)
				cb_loadKoinModules_Ljava_util_List_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_LoadKoinModules_Ljava_util_List_Z);
			return cb_loadKoinModules_Ljava_util_List_Z;
		}

		/// <summary>
		/// JNI passes the boolean flag as a plain bool, while the list arrives as an object handle.
		/// </summary>
		static void n_LoadKoinModules_Ljava_util_List_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_modules, bool createEagerInstances)
		{
			// The caller's handle is wrapped with DoNotTransfer, so the C# wrapper never frees the
			// Java reference.
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Presents the Java list as a C# IList without taking ownership of the caller's
			// reference.
			global::System.Collections.Generic.IList<global::Org.Koin.Core.Module.Module> modules = global::Android.Runtime.JavaList<global::Org.Koin.Core.Module.Module>.FromJniHandle (native_modules, JniHandleOwnership.DoNotTransfer)!;
			__this.LoadKoinModules (modules, createEagerInstances);
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for the list overload, (Ljava/util/List;Z)V, kept apart from the single-module
		/// overload, whose signature is (Lorg/koin/core/module/Module;Z)V.
		/// </summary>
		IntPtr id_loadKoinModules_Ljava_util_List_Z;
		public unsafe void LoadKoinModules (global::System.Collections.Generic.IList<global::Org.Koin.Core.Module.Module> modules, bool createEagerInstances)
		{
			if (id_loadKoinModules_Ljava_util_List_Z == IntPtr.Zero)
				id_loadKoinModules_Ljava_util_List_Z = JNIEnv.GetMethodID (class_ref, "loadKoinModules", "(Ljava/util/List;Z)V");
			// Produces a local JNI reference to a Java list holding the modules.
			IntPtr native_modules = global::Android.Runtime.JavaList<global::Org.Koin.Core.Module.Module>.ToLocalJniHandle (modules);
			JValue* __args = stackalloc JValue [2];
			// Argument order follows the signature: the list first, then the flag.
			__args [0] = new JValue (native_modules);
			__args [1] = new JValue (createEagerInstances);
			JNIEnv.CallVoidMethod  (Handle, id_loadKoinModules_Ljava_util_List_Z, __args);
			// The list's local reference is freed after the call returns.
			JNIEnv.DeleteLocalRef (native_modules);
		}

		static Delegate? cb_loadKoinModules_Lorg_koin_core_module_Module_Z;
#pragma warning disable 0169
		static Delegate GetLoadKoinModules_Lorg_koin_core_module_Module_ZHandler ()
		{
			if (cb_loadKoinModules_Lorg_koin_core_module_Module_Z == null)
				cb_loadKoinModules_Lorg_koin_core_module_Module_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_LoadKoinModules_Lorg_koin_core_module_Module_Z);
			return cb_loadKoinModules_Lorg_koin_core_module_Module_Z;
		}

		/// <summary>
		/// Single-module counterpart: the module handle is wrapped without ownership and passed
		/// along with the flag.
		/// </summary>
		static void n_LoadKoinModules_Lorg_koin_core_module_Module_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_module, bool createEagerInstances)
		{
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Org.Koin.Core.Module.Module module = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Module.Module> (native_module, JniHandleOwnership.DoNotTransfer)!;
			__this.LoadKoinModules (module, createEagerInstances);
		}
#pragma warning restore 0169

		IntPtr id_loadKoinModules_Lorg_koin_core_module_Module_Z;
		/// <summary>
		/// The module goes across by its own handle, so no temporary reference needs freeing
		/// afterwards, unlike the list overload.
		/// </summary>
		public unsafe void LoadKoinModules (global::Org.Koin.Core.Module.Module module, bool createEagerInstances)
		{
			if (id_loadKoinModules_Lorg_koin_core_module_Module_Z == IntPtr.Zero)
				id_loadKoinModules_Lorg_koin_core_module_Module_Z = JNIEnv.GetMethodID (class_ref, "loadKoinModules", "(Lorg/koin/core/module/Module;Z)V");
			JValue* __args = stackalloc JValue [2];
			// The module is passed by its JNI handle in the first slot, and the flag as a JNI
			// boolean in the second.
			__args [0] = new JValue (module);
			__args [1] = new JValue (createEagerInstances);
			JNIEnv.CallVoidMethod  (Handle, id_loadKoinModules_Lorg_koin_core_module_Module_Z, __args);
		}

		/// <summary>
		/// startKoin has two overloads too; this delegate serves the Function1 one,
		/// (Lkotlin/jvm/functions/Function1;)Lorg/koin/core/KoinApplication;.
		/// </summary>
		static Delegate? cb_startKoin_Lkotlin_jvm_functions_Function1_;
#pragma warning disable 0169
		static Delegate GetStartKoin_Lkotlin_jvm_functions_Function1_Handler ()
		{
			if (cb_startKoin_Lkotlin_jvm_functions_Function1_ == null)
				cb_startKoin_Lkotlin_jvm_functions_Function1_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_StartKoin_Lkotlin_jvm_functions_Function1_);
			return cb_startKoin_Lkotlin_jvm_functions_Function1_;
		}

		/// <summary>
		/// Entry point for Java calling startKoin with a Function1 on a C# implementation.
		/// </summary>
		static IntPtr n_StartKoin_Lkotlin_jvm_functions_Function1_ (IntPtr jnienv, IntPtr native__this, IntPtr native_appDeclaration)
		{
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Kotlin function handle as IFunction1 without owning it and passes it
			// straight to the C# StartKoin.
			global::Org.Koin.Core.KoinApplication? __ret = __this.StartKoin (global::Java.Lang.Object.GetObject<Kotlin.Jvm.Functions.IFunction1> (native_appDeclaration, JniHandleOwnership.DoNotTransfer)!);
			// The application result goes back to Java as a new local reference.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_startKoin_Lkotlin_jvm_functions_Function1_;
		/// <summary>
		/// Calls Java startKoin with the declaration function and wraps the returned application,
		/// taking over its local reference.
		/// </summary>
		public unsafe global::Org.Koin.Core.KoinApplication StartKoin (global::Kotlin.Jvm.Functions.IFunction1 appDeclaration)
		{
			if (id_startKoin_Lkotlin_jvm_functions_Function1_ == IntPtr.Zero)
				id_startKoin_Lkotlin_jvm_functions_Function1_ = JNIEnv.GetMethodID (class_ref, "startKoin", "(Lkotlin/jvm/functions/Function1;)Lorg/koin/core/KoinApplication;");
			// One slot holds the Function1's JNI handle.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (appDeclaration);
			// The returned local reference is handed to the KoinApplication wrapper, which
			// releases it.
			return global::Java.Lang.Object.GetObject<Org.Koin.Core.KoinApplication> (JNIEnv.CallObjectMethod  (Handle, id_startKoin_Lkotlin_jvm_functions_Function1_, __args), JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate? cb_startKoin_Lorg_koin_core_KoinApplication;
#pragma warning disable 0169
		static Delegate GetStartKoin_Lorg_koin_core_KoinApplication_Handler ()
		{
			if (cb_startKoin_Lorg_koin_core_KoinApplication == null)
				cb_startKoin_Lorg_koin_core_KoinApplication = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_StartKoin_Lorg_koin_core_KoinApplication);
			return cb_startKoin_Lorg_koin_core_KoinApplication;
		}

		/// <summary>
		/// KoinApplication overload: the argument and the result are both applications, so both
		/// handles are converted.
		/// </summary>
		static IntPtr n_StartKoin_Lorg_koin_core_KoinApplication (IntPtr jnienv, IntPtr native__this, IntPtr native_koinApplication)
		{
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			global::Org.Koin.Core.KoinApplication koinApplication = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.KoinApplication> (native_koinApplication, JniHandleOwnership.DoNotTransfer)!;
			// The C# implementation's application is returned to Java as a fresh local reference.
			global::Org.Koin.Core.KoinApplication __ret = __this.StartKoin (koinApplication);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_startKoin_Lorg_koin_core_KoinApplication;
		/// <summary>
		/// Resolved by the signature
		/// (Lorg/koin/core/KoinApplication;)Lorg/koin/core/KoinApplication;, which tells it apart
		/// from the Function1 overload on the first call.
		/// </summary>
		public unsafe global::Org.Koin.Core.KoinApplication StartKoin (global::Org.Koin.Core.KoinApplication koinApplication)
		{
			if (id_startKoin_Lorg_koin_core_KoinApplication == IntPtr.Zero)
				id_startKoin_Lorg_koin_core_KoinApplication = JNIEnv.GetMethodID (class_ref, "startKoin", "(Lorg/koin/core/KoinApplication;)Lorg/koin/core/KoinApplication;");
			// A single slot holds the application's handle.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (koinApplication);
			// The wrapper takes over the returned local reference.
			return global::Java.Lang.Object.GetObject<Org.Koin.Core.KoinApplication> (JNIEnv.CallObjectMethod  (Handle, id_startKoin_Lorg_koin_core_KoinApplication, __args), JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Delegate for Java calls to stopKoin, which has no arguments and a void result.
		/// </summary>
		static Delegate? cb_stopKoin;
#pragma warning disable 0169
		static Delegate GetStopKoinHandler ()
		{
			if (cb_stopKoin == null)
				cb_stopKoin = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopKoin);
			return cb_stopKoin;
		}

		/// <summary>
		/// Wraps the caller's handle without ownership and forwards the call.
		/// </summary>
		static void n_StopKoin (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Forwards straight to the C# implementation; nothing is returned to Java.
			__this.StopKoin ();
		}
#pragma warning restore 0169

		IntPtr id_stopKoin;
		/// <summary>
		/// Resolves stopKoin, ()V, on the first call and invokes it with no arguments.
		/// </summary>
		public unsafe void StopKoin ()
		{
			if (id_stopKoin == IntPtr.Zero)
				id_stopKoin = JNIEnv.GetMethodID (class_ref, "stopKoin", "()V");
			// Calls the void method with no arguments on the wrapped object.
			JNIEnv.CallVoidMethod  (Handle, id_stopKoin);
		}

		/// <summary>
		/// Two unloadKoinModules overloads follow, mirroring the load pair without the flag.
		/// </summary>
		static Delegate? cb_unloadKoinModules_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetUnloadKoinModules_Ljava_util_List_Handler ()
		{
			if (cb_unloadKoinModules_Ljava_util_List_ == null)
				cb_unloadKoinModules_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UnloadKoinModules_Ljava_util_List_);
			return cb_unloadKoinModules_Ljava_util_List_;
		}

		/// <summary>
		/// Entry point for Java calling the list overload on a C# implementation.
		/// </summary>
		static void n_UnloadKoinModules_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_modules)
		{
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The Java list is viewed as an IList without taking the caller's reference.
			global::System.Collections.Generic.IList<global::Org.Koin.Core.Module.Module> modules = global::Android.Runtime.JavaList<global::Org.Koin.Core.Module.Module>.FromJniHandle (native_modules, JniHandleOwnership.DoNotTransfer)!;
			__this.UnloadKoinModules (modules);
		}
#pragma warning restore 0169

		IntPtr id_unloadKoinModules_Ljava_util_List_;
		/// <summary>
		/// Java method ID for the list signature (Ljava/util/List;)V, resolved once.
		/// </summary>
		public unsafe void UnloadKoinModules (global::System.Collections.Generic.IList<global::Org.Koin.Core.Module.Module> modules)
		{
			if (id_unloadKoinModules_Ljava_util_List_ == IntPtr.Zero)
				id_unloadKoinModules_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "unloadKoinModules", "(Ljava/util/List;)V");
			// A temporary Java list reference is created here and freed after the call below.
			IntPtr native_modules = global::Android.Runtime.JavaList<global::Org.Koin.Core.Module.Module>.ToLocalJniHandle (modules);
			JValue* __args = stackalloc JValue [1];
			// The only argument is the temporary list reference.
			__args [0] = new JValue (native_modules);
			JNIEnv.CallVoidMethod  (Handle, id_unloadKoinModules_Ljava_util_List_, __args);
			// Released only after CallVoidMethod has returned, since Java reads the list during
			// the call.
			JNIEnv.DeleteLocalRef (native_modules);
		}

		static Delegate? cb_unloadKoinModules_Lorg_koin_core_module_Module_;
#pragma warning disable 0169
		static Delegate GetUnloadKoinModules_Lorg_koin_core_module_Module_Handler ()
		{
			if (cb_unloadKoinModules_Lorg_koin_core_module_Module_ == null)
				cb_unloadKoinModules_Lorg_koin_core_module_Module_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UnloadKoinModules_Lorg_koin_core_module_Module_);
			return cb_unloadKoinModules_Lorg_koin_core_module_Module_;
		}

		/// <summary>
		/// Wraps the single module handle without ownership and hands it to the C#
		/// UnloadKoinModules.
		/// </summary>
		static void n_UnloadKoinModules_Lorg_koin_core_module_Module_ (IntPtr jnienv, IntPtr native__this, IntPtr native_module)
		{
			global::Org.Koin.Core.Context.IKoinContext __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// The module handle is wrapped without ownership, as in the load counterpart.
			global::Org.Koin.Core.Module.Module module = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Module.Module> (native_module, JniHandleOwnership.DoNotTransfer)!;
			__this.UnloadKoinModules (module);
		}
#pragma warning restore 0169

		IntPtr id_unloadKoinModules_Lorg_koin_core_module_Module_;
		/// <summary>
		/// Single-module unload: resolves (Lorg/koin/core/module/Module;)V on first use and passes
		/// the module's own handle, so nothing needs freeing.
		/// </summary>
		public unsafe void UnloadKoinModules (global::Org.Koin.Core.Module.Module module)
		{
			if (id_unloadKoinModules_Lorg_koin_core_module_Module_ == IntPtr.Zero)
				id_unloadKoinModules_Lorg_koin_core_module_Module_ = JNIEnv.GetMethodID (class_ref, "unloadKoinModules", "(Lorg/koin/core/module/Module;)V");
			JValue* __args = stackalloc JValue [1];
			// The module is passed by its JNI handle in the single slot.
			__args [0] = new JValue (module);
			JNIEnv.CallVoidMethod  (Handle, id_unloadKoinModules_Lorg_koin_core_module_Module_, __args);
		}

	}

}
