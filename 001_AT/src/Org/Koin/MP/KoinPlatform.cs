/*
 * Wraps the Java singleton KoinPlatform so managed code can reach its Koin container, start it
 * with a list of modules and a log level, and stop it. Callers first read Instance, which fetches
 * the Java INSTANCE static field, and then call the instance members on that wrapper. Each of
 * those members invokes the Java method nonvirtually on the wrapped object through the shared
 * _members table. StartKoin is the only member that converts managed data: it turns the module
 * list into a temporary Java list and frees that list once the call returns.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Org.Koin.Core;
using Org.Koin.Core.Logger;
using Org.Koin.Core.Module;

namespace Org.Koin.MP
{
    // Metadata.xml XPath class reference: path="/package[@name='org.koin.mp']/class[@name='KoinPlatform']"
    [global::Android.Runtime.Register("org/koin/mp/KoinPlatform", DoNotGenerateAcw = true)]
    public sealed class KoinPlatform : global::Java.Lang.Object
    {
        // Metadata.xml XPath field reference: path="/package[@name='org.koin.mp']/class[@name='KoinPlatform']/field[@name='INSTANCE' and count(parameter)=0]"
        [global::Android.Runtime.Register("INSTANCE")]
        public static global::Org.Koin.MP.KoinPlatform Instance
        {
            // Each read fetches the static field again through JNI rather than caching it; a null
            // field gives a null result.
            get
            {
                return global::Java.Lang.Object.GetObject<global::Org.Koin.MP.KoinPlatform>(_members.StaticFields.GetObjectValue("INSTANCE.Lorg/koin/mp/KoinPlatform;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Declared below Instance, but as a static readonly initializer it runs when the type is
        /// first used, before Instance can read it.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("org/koin/mp/KoinPlatform", typeof(KoinPlatform));

        /// <summary>
        /// JNI handle of the bound Java class, for other code in this assembly.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used to wrap an existing Java object; transfer states whether this wrapper takes over
        /// the reference it is given.
        /// </summary>
        internal KoinPlatform(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public unsafe global::Org.Koin.Core.Koin Koin
        {
            // Metadata.xml XPath method reference: path="/package[@name='org.koin.mp']/class[@name='KoinPlatform']/method[@name='getKoin' and count(parameter)=0]"
            [global::Android.Runtime.Register("getKoin", "()Lorg/koin/core/Koin;", "")]
            get
            {
                const string __id = "getKoin.()Lorg/koin/core/Koin;";
                // Nonvirtual call, so the Java method declared on KoinPlatform runs; the argument
                // pointer is null because getKoin takes no parameters.
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
                return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Koin>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public unsafe global::Org.Koin.Core.Koin KoinOrNull
        {
            // Metadata.xml XPath method reference: path="/package[@name='org.koin.mp']/class[@name='KoinPlatform']/method[@name='getKoinOrNull' and count(parameter)=0]"
            [global::Android.Runtime.Register("getKoinOrNull", "()Lorg/koin/core/Koin;", "")]
            get
            {
                const string __id = "getKoinOrNull.()Lorg/koin/core/Koin;";
                // Same path as Koin but for getKoinOrNull; a null Java result surfaces here as a
                // null managed reference.
                var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod(__id, this, null);
                return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Koin>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        // Metadata.xml XPath method reference: path="/package[@name='org.koin.mp']/class[@name='KoinPlatform']/method[@name='startKoin' and count(parameter)=2 and parameter[1][@type='java.util.List'] and parameter[2][@type='org.koin.core.logger.Level']]"
        [global::Android.Runtime.Register("startKoin", "(Ljava/util/List;Lorg/koin/core/logger/Level;)V", "")]
        public unsafe void StartKoin(IList<Module> modules, global::Org.Koin.Core.Logger.Level level)
        {
            const string __id = "startKoin.(Ljava/util/List;Lorg/koin/core/logger/Level;)V";
            // Converts the managed module list into a java.util.List and returns a local reference
            // that this method owns and must delete.
            var native_modules = global::Android.Runtime.JavaList<Module>.ToLocalJniHandle(modules);
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_modules);
                // A null level goes to Java as null; the list takes slot 0 because the JNI
                // signature lists java.util.List before Level.
                __args[1] = new global::Java.Interop.JniArgumentValue((level == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)level).Handle);
                _members.InstanceMethods.InvokeNonvirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                // Frees the temporary list reference even when Java throws; modules and level are
                // kept alive up to this point so their handles stay valid during the call.
                JNIEnv.DeleteLocalRef(native_modules);
                GC.KeepAlive(modules);
                GC.KeepAlive(level);
            }
        }

        // Metadata.xml XPath method reference: path="/package[@name='org.koin.mp']/class[@name='KoinPlatform']/method[@name='stopKoin' and count(parameter)=0]"
        [global::Android.Runtime.Register("stopKoin", "()V", "")]
        public unsafe void StopKoin()
        {
            const string __id = "stopKoin.()V";
            // No arguments, so the argument pointer is null; like StartKoin, this calls the Java
            // method nonvirtually on the singleton wrapper.
            _members.InstanceMethods.InvokeNonvirtualVoidMethod(__id, this, null);
        }
    }
}
