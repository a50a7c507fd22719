/*
 * Wraps the Java class org/koin/core/definition/KoinDefinition, which pairs a Module with an
 * InstanceFactory. Java declares it generic over R, but it is exposed here without a type
 * argument. Managed code can wrap an existing Java object through the internal constructor or
 * create a new one with the public constructor. It can then read both values through Module and
 * Factory, or through the positional Component1 and Component2, and obtain a changed instance with
 * Copy. Every read is a nonvirtual JNI call on this class. Each returned reference becomes a
 * managed peer that takes over the local reference.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;
using Org.Koin.Core.Instance;

namespace Org.Koin.Core.Definition;
using Java = global::Java; // Org.Koin.Java would shadow the Java namespace here

/// <summary>
/// Records Java's type parameter R for the binding tools. No member shown here takes or returns R.
/// </summary>
[Register("org/koin/core/definition/KoinDefinition", DoNotGenerateAcw = true)]
[JavaTypeParameters(new string[] { "R" })]
public sealed class KoinDefinition : Java.Lang.Object
{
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

    // Member table for this class. The constructor, the getters and Copy all resolve their Java
    // members through it by signature.
    static readonly JniPeerMembers _members = new XAPeerMembers("org/koin/core/definition/KoinDefinition", typeof(KoinDefinition));
    // Used by the runtime to wrap an existing Java object. transfer says whether the wrapper takes
    // ownership of the reference.
    internal KoinDefinition(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    [Register(".ctor", "(Lorg/koin/core/module/Module;Lorg/koin/core/instance/InstanceFactory;)V", "")]
    public unsafe KoinDefinition(Org.Koin.Core.Module.Module module, InstanceFactory factory) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
        // If a Java object is already attached to this wrapper, for example when the runtime is
        // activating a peer for an object that Java created, no second Java instance is made.
        if (Handle != IntPtr.Zero)
        {
            return;
        }

        try
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue((module == null) ? IntPtr.Zero : ((Java.Lang.Object)module).Handle);
            __args[1] = new JniArgumentValue((factory == null) ? IntPtr.Zero : ((Java.Lang.Object)factory).Handle);
            // StartCreateInstance creates the Java object for the runtime type GetType(), and
            // SetHandle attaches the returned local reference to this wrapper.
            // FinishCreateInstance then completes construction with the same arguments. That order
            // has to stay, because FinishCreateInstance works on this, whose handle must already
            // be set.
            var __r = _members.InstanceMethods.StartCreateInstance("(Lorg/koin/core/module/Module;Lorg/koin/core/instance/InstanceFactory;)V", GetType(), __args);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("(Lorg/koin/core/module/Module;Lorg/koin/core/instance/InstanceFactory;)V", this, __args);
        }
        finally
        {
            // Both arguments stay reachable until Java construction has finished, so neither
            // handle is released while it is in use.
            GC.KeepAlive(module);
            GC.KeepAlive(factory);
        }
    }

    public unsafe InstanceFactory Factory
    {
        [Register("getFactory", "()Lorg/koin/core/instance/InstanceFactory;", "")]
        get
        {
            const string __id = "getFactory.()Lorg/koin/core/instance/InstanceFactory;";
            // Each read is a fresh JNI call with no managed caching. A null Java result becomes
            // null.
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
            return GetObject<InstanceFactory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    public unsafe Org.Koin.Core.Module.Module Module
    {
        [Register("getModule", "()Lorg/koin/core/module/Module;", "")]
        get
        {
            const string __id = "getModule.()Lorg/koin/core/module/Module;";
            // Like Factory, each read of the module asks Java again and wraps the reference it
            // gets back.
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
            return GetObject<Org.Koin.Core.Module.Module>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }

    [Register("component1", "()Lorg/koin/core/module/Module;", "")]
    public unsafe Org.Koin.Core.Module.Module Component1()
    {
        // Positional accessor whose type matches the constructor's first parameter. Component2
        // matches the second.
        const string __id = "component1.()Lorg/koin/core/module/Module;";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
        return GetObject<Org.Koin.Core.Module.Module>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
    }

    [Register("component2", "()Lorg/koin/core/instance/InstanceFactory;", "")]
    public unsafe InstanceFactory Component2()
    {
        const string __id = "component2.()Lorg/koin/core/instance/InstanceFactory;";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
        return GetObject<InstanceFactory>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
    }

    [Register("copy", "(Lorg/koin/core/module/Module;Lorg/koin/core/instance/InstanceFactory;)Lorg/koin/core/definition/KoinDefinition;", "")]
    public unsafe KoinDefinition Copy(Org.Koin.Core.Module.Module module, InstanceFactory factory)
    {
        try
        {
            // Returns a wrapper for whatever object the Java copy method produces. This object's
            // own fields are not changed on the managed side, and null arguments are sent as null
            // references for the Java method to handle.
            const string __id = "copy.(Lorg/koin/core/module/Module;Lorg/koin/core/instance/InstanceFactory;)Lorg/koin/core/definition/KoinDefinition;";
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue((module == null) ? IntPtr.Zero : ((Java.Lang.Object)module).Handle);
            __args[1] = new JniArgumentValue((factory == null) ? IntPtr.Zero : ((Java.Lang.Object)factory).Handle);
            var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, __args);
            return GetObject<KoinDefinition>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
        finally
        {
            // Keeps both arguments alive until Java has returned, since only their raw handles
            // were passed in the argument array.
            GC.KeepAlive(module);
            GC.KeepAlive(factory);
        }
    }
}
