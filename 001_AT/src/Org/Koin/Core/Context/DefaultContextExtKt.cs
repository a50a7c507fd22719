/*
 * Exposes the static Java methods of org/koin/core/context/DefaultContextExtKt to managed code by
 * forwarding each call through JNI. Every method with arguments packs them into a stack-allocated
 * JniArgumentValue array and invokes the static Java method through the shared _members table,
 * naming it by its name and JNI signature. Any returned Java reference is turned into a managed
 * peer. Managed list arguments are first converted to a Java list whose local reference is deleted
 * once the call ends. GC.KeepAlive then holds each managed argument until the native call has
 * returned. The only constructor wraps an existing Java reference.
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

[Register("org/koin/core/context/DefaultContextExtKt", DoNotGenerateAcw = true)]
public sealed class DefaultContextExtKt : Java.Lang.Object
{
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

    /// <summary>
    /// Hands the binding runtime this type's shared member table, so the inherited Java.Lang.Object
    /// machinery looks up members on this Java class.
    /// </summary>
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
    /// Caches the Java class and the method IDs for each signature string. Each string passed to it
    /// must match the Java name and JNI signature exactly, or the lookup fails when the call is
    /// made.
    /// </summary>
    static readonly JniPeerMembers _members = new XAPeerMembers("org/koin/core/context/DefaultContextExtKt", typeof(DefaultContextExtKt));
    /// <summary>
    /// Used by the runtime when a Java reference of this class has to be surfaced as a managed
    /// object. transfer tells the wrapper whether it takes ownership of that reference.
    /// </summary>
    internal DefaultContextExtKt(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    [Register("loadKoinModules", "(Ljava/util/List;)V", "")]
    public static unsafe void LoadKoinModules(IList<Org.Koin.Core.Module.Module> modules)
    {
        // Produces a local JNI reference to a Java list holding the modules. This method owns that
        // reference, which is why the finally block deletes it.
        nint native_modules = global::Android.Runtime.JavaList<Org.Koin.Core.Module.Module>.ToLocalJniHandle(modules);
        try
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(native_modules);
            _members.StaticMethods.InvokeVoidMethod("loadKoinModules.(Ljava/util/List;)V", __args);
        }
        finally
        {
            // Runs even when the Java call throws, so a failed call still releases its slot in the
            // JNI local reference table.
            global::Android.Runtime.JNIEnv.DeleteLocalRef(native_modules);
            GC.KeepAlive(modules);
        }
    }

    [Register("loadKoinModules", "(Lorg/koin/core/module/Module;)V", "")]
    public static unsafe void LoadKoinModules(Org.Koin.Core.Module.Module module)
    {
        try
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            // A null module is passed to Java as a null reference instead of failing here. How it
            // is handled is up to the Java method.
            __args[0] = new JniArgumentValue((module == null) ? IntPtr.Zero : ((Java.Lang.Object)module).Handle);
            _members.StaticMethods.InvokeVoidMethod("loadKoinModules.(Lorg/koin/core/module/Module;)V", __args);
        }
        finally
        {
            // Keeps the managed wrapper reachable until after the call, so its finalizer cannot
            // release the handle that was just passed to Java.
            GC.KeepAlive(module);
        }
    }

    [Register("startKoin", "(Lkotlin/jvm/functions/Function1;)Lorg/koin/core/KoinApplication;", "")]
    public static unsafe KoinApplication StartKoin(IFunction1 appDeclaration)
    {
        try
        {
            const string __id = "startKoin.(Lkotlin/jvm/functions/Function1;)Lorg/koin/core/KoinApplication;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue((appDeclaration == null) ? IntPtr.Zero : ((Java.Lang.Object)appDeclaration).Handle);
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
            // The result arrives as a local reference. TransferLocalRef lets GetObject take it
            // over and release it, and a null Java result becomes a null managed reference.
            return GetObject<KoinApplication>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
        finally
        {
            GC.KeepAlive(appDeclaration);
        }
    }

    [Register("startKoin", "(Lorg/koin/core/KoinApplication;)Lorg/koin/core/KoinApplication;", "")]
    public static unsafe KoinApplication StartKoin(KoinApplication koinApplication)
    {
        try
        {
            const string __id = "startKoin.(Lorg/koin/core/KoinApplication;)Lorg/koin/core/KoinApplication;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue((koinApplication == null) ? IntPtr.Zero : ((Java.Lang.Object)koinApplication).Handle);
            var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
            return GetObject<KoinApplication>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
        finally
        {
            GC.KeepAlive(koinApplication);
        }
    }

    [Register("stopKoin", "()V", "")]
    public static unsafe void StopKoin()
    {
        // The Java method takes no arguments, so null replaces the argument array.
        _members.StaticMethods.InvokeVoidMethod("stopKoin.()V", null);
    }

    [Register("unloadKoinModules", "(Ljava/util/List;)V", "")]
    public static unsafe void UnloadKoinModules(IList<Org.Koin.Core.Module.Module> modules)
    {
        // Uses the same conversion and cleanup as the list overload of LoadKoinModules, but
        // invokes unloadKoinModules.
        nint native_modules = global::Android.Runtime.JavaList<Org.Koin.Core.Module.Module>.ToLocalJniHandle(modules);
        try
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue(native_modules);
            _members.StaticMethods.InvokeVoidMethod("unloadKoinModules.(Ljava/util/List;)V", __args);
        }
        finally
        {
            global::Android.Runtime.JNIEnv.DeleteLocalRef(native_modules);
            GC.KeepAlive(modules);
        }
    }

    [Register("unloadKoinModules", "(Lorg/koin/core/module/Module;)V", "")]
    public static unsafe void UnloadKoinModules(Org.Koin.Core.Module.Module module)
    {
        try
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue[1];
            __args[0] = new JniArgumentValue((module == null) ? IntPtr.Zero : ((Java.Lang.Object)module).Handle);
            _members.StaticMethods.InvokeVoidMethod("unloadKoinModules.(Lorg/koin/core/module/Module;)V", __args);
        }
        finally
        {
            GC.KeepAlive(module);
        }
    }
}
