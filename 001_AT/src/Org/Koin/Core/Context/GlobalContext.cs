/*
 * Wraps the Java object org/koin/core/context/GlobalContext, which implements IKoinContext, so
 * managed code can start, stop and query the Koin context through it. Callers reach the wrapper
 * through Instance, which reads the Java INSTANCE static field. The instance members then forward
 * to Java methods on that object. KoinApplicationOrNull uses a nonvirtual call bound to this
 * class; the other members dispatch through the Java object's own method table. Every argument
 * follows one pattern: it goes into a stackalloc JniArgumentValue array, a converted list's local
 * reference is deleted in finally, and each managed argument is kept alive until the call returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;
using Kotlin.Jvm.Functions;

namespace Org.Koin.Core.Context;
using Java = global::Java; // Org.Koin.Java would shadow the Java namespace here

[Register("org/koin/core/context/GlobalContext", DoNotGenerateAcw = true)]
public sealed class GlobalContext : Java.Lang.Object, IKoinContext
{
    /// <summary>
    /// Shared member table. Both the read of the INSTANCE field and every instance call resolve
    /// through it by name and JNI signature.
    /// </summary>
    static readonly JniPeerMembers _members = new XAPeerMembers("org/koin/core/context/GlobalContext", typeof(GlobalContext));
    /// <summary>
    /// Each access reads the static field again and hands the local reference to GetObject. Nothing
    /// is cached here, so repeated reads cost one JNI field access each.
    /// </summary>
    [Register("INSTANCE")]
    public static GlobalContext Instance => Java.Lang.Object.GetObject<GlobalContext>(_members.StaticFields.GetObjectValue("INSTANCE.Lorg/koin/core/context/GlobalContext;").Handle, JniHandleOwnership.TransferLocalRef);

    /// <summary>
    /// Handle of the Java class object that _members resolved. ThresholdClass returns the same
    /// handle.
    /// </summary>
    internal new static nint class_ref
    {
        get
        {
            return _members.JniPeerType.PeerReference.Handle;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public override JniPeerMembers JniPeerMembers
    {
        get
        {
            return _members;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    protected override nint ThresholdClass
    {
        get
        {
            return _members.JniPeerType.PeerReference.Handle;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    protected override global::System.Type ThresholdType
    {
        get
        {
            return _members.ManagedPeerType;
        }
    }

    /// <summary>
    /// Used by the runtime to wrap an existing Java reference, such as the one Instance reads.
    /// transfer says whether the wrapper takes ownership of it.
    /// </summary>
    internal GlobalContext(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public unsafe KoinApplication KoinApplicationOrNull
    {
        [Register("getKoinApplicationOrNull", "()Lorg/koin/core/KoinApplication;", "")]
        get
        {
            const string __id = "getKoinApplicationOrNull.()Lorg/koin/core/KoinApplication;";
            // A nonvirtual call binds to the getKoinApplicationOrNull defined on GlobalContext
            // itself rather than to an override. A null Java result maps to a null
            // KoinApplication.
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
            return GetObject<KoinApplication>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    public unsafe Koin OrNull
    {
        [Register("getOrNull", "()Lorg/koin/core/Koin;", "")]
        get
        {
            const string __id = "getOrNull.()Lorg/koin/core/Koin;";
            // Uses the same call shape as Get but names getOrNull. A null Java result becomes null
            // instead of raising an error on the managed side.
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
            return GetObject<Koin>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("get", "()Lorg/koin/core/Koin;", "")]
    public unsafe Koin Get()
    {
        const string __id = "get.()Lorg/koin/core/Koin;";
        // Any Java exception thrown by get() is rethrown into managed code by the JNI invoke, so
        // callers see it as a managed exception.
        var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
        return GetObject<Koin>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
    }

    [Register("loadKoinModules", "(Ljava/util/List;Z)V", "")]
    public unsafe void LoadKoinModules(IList<Org.Koin.Core.Module.Module> modules, bool createEagerInstances)
    {
        // Converts the managed list into a Java list held by a local reference, which is released
        // in the finally block below.
        nint native_modules = global::Android.Runtime.JavaList<Org.Koin.Core.Module.Module>.ToLocalJniHandle(modules);
        try
        {
            const string __id = "loadKoinModules.(Ljava/util/List;Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(native_modules);
            // The slots must follow the order of (Ljava/util/List;Z)V: the list goes in slot 0 and
            // the flag, sent as a JNI boolean, in slot 1.
            __args[1] = new JniArgumentValue(createEagerInstances);
            _members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
        }
        finally
        {
            // Deleted even if the Java call throws. The managed list is then kept alive, because
            // the Java list was built from it.
            global::Android.Runtime.JNIEnv.DeleteLocalRef(native_modules);
            GC.KeepAlive(modules);
        }
    }

    [Register("loadKoinModules", "(Lorg/koin/core/module/Module;Z)V", "")]
    public unsafe void LoadKoinModules(Org.Koin.Core.Module.Module module, bool createEagerInstances)
    {
        try
        {
            const string __id = "loadKoinModules.(Lorg/koin/core/module/Module;Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            // A null module becomes a null Java reference. The flag goes in slot 1 to match the Z
            // in the signature.
            __args[0] = new JniArgumentValue((module == null) ? IntPtr.Zero : ((Java.Lang.Object)module).Handle);
            __args[1] = new JniArgumentValue(createEagerInstances);
            _members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
        }
        finally
        {
            GC.KeepAlive(module);
        }
    }

    [Register("startKoin", "(Lkotlin/jvm/functions/Function1;)Lorg/koin/core/KoinApplication;", "")]
    public unsafe KoinApplication StartKoin(IFunction1 appDeclaration)
    {
        try
        {
            const string __id = "startKoin.(Lkotlin/jvm/functions/Function1;)Lorg/koin/core/KoinApplication;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue((appDeclaration == null) ? IntPtr.Zero : ((Java.Lang.Object)appDeclaration).Handle);
            // Instance counterpart of the static StartKoin in DefaultContextExtKt. This one
            // invokes the method on the INSTANCE object rather than on the class.
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
            return GetObject<KoinApplication>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
        finally
        {
            GC.KeepAlive(appDeclaration);
        }
    }

    [Register("startKoin", "(Lorg/koin/core/KoinApplication;)Lorg/koin/core/KoinApplication;", "")]
    public unsafe KoinApplication StartKoin(KoinApplication koinApplication)
    {
        try
        {
            const string __id = "startKoin.(Lorg/koin/core/KoinApplication;)Lorg/koin/core/KoinApplication;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue((koinApplication == null) ? IntPtr.Zero : ((Java.Lang.Object)koinApplication).Handle);
            // Same marshaling as the Function1 overload. A managed KoinApplication is passed as
            // its underlying handle, and the returned one is wrapped again through GetObject.
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
            return GetObject<KoinApplication>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
        finally
        {
            GC.KeepAlive(koinApplication);
        }
    }

    [Register("stopKoin", "()V", "")]
    public unsafe void StopKoin()
    {
        const string __id = "stopKoin.()V";
        // The Java method takes no arguments, so null replaces the argument array.
        _members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, null);
    }

    [Register("unloadKoinModules", "(Ljava/util/List;)V", "")]
    public unsafe void UnloadKoinModules(IList<Org.Koin.Core.Module.Module> modules)
    {
        // Uses the same list conversion and cleanup as LoadKoinModules, with a single argument
        // slot because unloadKoinModules takes no flag.
        nint native_modules = global::Android.Runtime.JavaList<Org.Koin.Core.Module.Module>.ToLocalJniHandle(modules);
        try
        {
            const string __id = "unloadKoinModules.(Ljava/util/List;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(native_modules);
            _members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
        }
        finally
        {
            global::Android.Runtime.JNIEnv.DeleteLocalRef(native_modules);
            GC.KeepAlive(modules);
        }
    }

    [Register("unloadKoinModules", "(Lorg/koin/core/module/Module;)V", "")]
    public unsafe void UnloadKoinModules(Org.Koin.Core.Module.Module module)
    {
        try
        {
            const string __id = "unloadKoinModules.(Lorg/koin/core/module/Module;)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue((module == null) ? IntPtr.Zero : ((Java.Lang.Object)module).Handle);
            _members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
        }
        finally
        {
            GC.KeepAlive(module);
        }
    }
}
