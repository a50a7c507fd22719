/*
 * Exposes a Java certificate-holder object to managed code through JNI. Each property and method
 * forwards to the Java method of the same name, which is identified by its JNI signature string.
 * Calls from C# go through the shared static _members table. It looks up and invokes the Java
 * method, then converts the returned local reference into a managed wrapper, array or collection.
 * Calls from Java into a managed subclass take the opposite path: the runtime asks a Get...Handler
 * method for a cached delegate, which points at an n_ callback that rebuilds managed objects from
 * raw handles and calls the virtual member. Constructors create the Java peer before binding it,
 * and GC.KeepAlive keeps each argument reachable until its JNI call has returned.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert
{
    /// <summary>
    /// Maps this managed type to the Java class path, so instances of that Java class arriving from
    /// JNI are wrapped as this type. DoNotGenerateAcw stops the build from emitting a Java wrapper
    /// class, because the Java class already exists on the Java side.
    /// </summary>
    [global::Android.Runtime.Register("at/teltevia/sdk/token/libraries/org/spongycastle/cert/Lib__X509AttributeCertificateHolder", DoNotGenerateAcw = true)]
    public class Lib__X509AttributeCertificateHolder : global::Java.Lang.Object, global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__Encodable
    {
        /// <summary>
        /// Cached callback delegate for getCriticalExtensionOIDs. It stays null until the runtime
        /// first asks for the handler. Holding it in a static field keeps the delegate reachable,
        /// so the native function pointer made from it stays valid.
        /// </summary>
        static Delegate? cb_getCriticalExtensionOIDs;
        /// <summary>
        /// Same lazy cache for getExtensionOIDs. Each cb_ field in this list pairs with exactly one
        /// Get...Handler method and is assigned only inside it.
        /// </summary>
        static Delegate? cb_getExtensionOIDs;
        /// <summary>
        /// Cache for the getExtensions callback delegate.
        /// </summary>
        static Delegate? cb_getExtensions;
        /// <summary>
        /// Cache for the hasExtensions callback, whose delegate returns a boolean instead of a
        /// handle.
        /// </summary>
        static Delegate? cb_hasExtensions;
        static Delegate? cb_getHolder;
        static Delegate? cb_getIssuer;
        static Delegate? cb_getNonCriticalExtensionOIDs;
        /// <summary>
        /// Cache for the getNotAfter callback delegate.
        /// </summary>
        static Delegate? cb_getNotAfter;
        static Delegate? cb_getNotBefore;
        static Delegate? cb_getSerialNumber;
        static Delegate? cb_getSignatureAlgorithm;
        /// <summary>
        /// Cache for the getVersion callback, whose delegate returns an int.
        /// </summary>
        static Delegate? cb_getVersion;
        /// <summary>
        /// Cache for the parameterless getAttributes callback.
        /// </summary>
        static Delegate? cb_getAttributes;
        /// <summary>
        /// Cache for the getAttributes overload that takes an identifier. The suffix encodes the
        /// parameter type, so this field stays separate from the parameterless overload's cache
        /// above.
        /// </summary>
        static Delegate? cb_getAttributes_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_;
        /// <summary>
        /// Cache for the getEncoded callback delegate.
        /// </summary>
        static Delegate? cb_getEncoded;
        static Delegate? cb_getExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_;
        static Delegate? cb_getIssuerUniqueID;
        static Delegate? cb_getSignature;
        /// <summary>
        /// Cache for the isSignatureValid callback. Its delegate takes one reference argument and
        /// returns a boolean.
        /// </summary>
        static Delegate? cb_isSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_;
        static Delegate? cb_isValidOn_Ljava_util_Date_;
        /// <summary>
        /// Cache for the toASN1Structure callback delegate.
        /// </summary>
        static Delegate? cb_toASN1Structure;
        /// <summary>
        /// JNI class handle of the Java class. It is read from _members on every access instead of
        /// being stored separately, so it cannot drift from the table the calls use.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                // The handle belongs to the peer type held by _members, not to the caller.
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Hands the base class the member table for this type. The base uses it for its own Java
        /// calls, so it must return the same _members that this class's methods use.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }
        /// <summary>
        /// Together with ThresholdType, marks the Java class and managed type at which this binding
        /// sits. The runtime compares an instance's actual type against them to pick virtual or
        /// direct dispatch.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// If an instance's runtime type differs from this type, the instance is a managed
        /// subclass. In that case calls are sent straight to this class's Java implementation, so
        /// an override that calls the base member does not loop back into itself.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object handle. transfer decides whether the wrapper takes over
        /// the reference or leaves it with the caller. The runtime uses this path when a Java
        /// object reaches managed code and has no wrapper yet.
        /// </summary>
        protected Lib__X509AttributeCertificateHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// Builds a new Java holder from an already parsed attribute certificate structure.
        /// </summary>
        [Register(".ctor", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AttributeCertificate;)V", "")]
        public unsafe Lib__X509AttributeCertificateHolder(global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AttributeCertificate? attrCert) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means the Java peer already exists, for example when the runtime
            // activates this object for a Java instance. Returning here stops a second Java object
            // from being created and bound.
            if (Handle != IntPtr.Zero)
                return;

            try {
                // One argument slot on the stack. A null attrCert is passed to Java as a null
                // reference (IntPtr.Zero), and the Java constructor decides how to treat it.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((attrCert == null) ? IntPtr.Zero : ((global::Java.Lang.Object) attrCert).Handle);
                // StartCreateInstance yields the new Java object, using the actual managed type so
                // subclasses are handled. The same signature string must be used here and in
                // FinishCreateInstance.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AttributeCertificate;)V", ((object) this).GetType (), __args);
                // Binds the wrapper before FinishCreateInstance runs. Any callback from the Java
                // constructor into managed overrides can then already find this instance.
                // TransferLocalRef lets the wrapper take over and release the local reference.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Completes construction with the same arguments. Swapping this step with
                // SetHandle would leave the Java side working with an object that has no managed
                // peer.
                _members.InstanceMethods.FinishCreateInstance ("(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AttributeCertificate;)V", this, __args);
            } finally {            GC.KeepAlive (attrCert);
            }
        }

        /// <summary>
        /// Builds a new Java holder by parsing an encoded certificate byte array.
        /// </summary>
        [Register(".ctor", "([B)V", "")]
        public unsafe Lib__X509AttributeCertificateHolder(byte[]? certEncoding) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // Copies the managed bytes into a new Java byte array. For example, a 3-byte
            // certEncoding gives a 3-element Java array, which the Java constructor receives.
            IntPtr native_certEncoding = JNIEnv.NewArray(certEncoding);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_certEncoding);
                var __r = _members.InstanceMethods.StartCreateInstance ("([B)V", ((object) this).GetType (), __args);
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("([B)V", this, __args);
            } finally {
                        // Runs after the Java constructor returns or throws. The copy-back and
                        // release happen only when certEncoding is non-null.
                        if (certEncoding != null) {
                        {
                            // Writes the Java array's current contents back into certEncoding, so
                            // any change Java made to the bytes is visible to the caller.
                            JNIEnv.CopyArray (native_certEncoding, certEncoding);
                            // Frees the local reference to the temporary Java array. Without this,
                            // each construction would hold a local reference until the JNI frame
                            // ends.
                            JNIEnv.DeleteLocalRef (native_certEncoding);
                        }
                    }
            // Keeps certEncoding reachable until the copy-back has finished.
            GC.KeepAlive (certEncoding);
            }
        }

        /// <summary>
        /// Returns the delegate that the runtime binds to the Java method named in the Register
        /// attribute on CriticalExtensionOIDs. That attribute refers to this method by its name, so
        /// renaming it breaks the link.
        /// </summary>
        static Delegate GetGetCriticalExtensionOIDsHandler()
        {
            // The first call creates the delegate and caches it, and later calls return the same
            // instance. Concurrent first calls could each build a delegate, and the last one
            // stored wins.
            if (cb_getCriticalExtensionOIDs == null)
                cb_getCriticalExtensionOIDs = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetCriticalExtensionOIDs);
            return cb_getCriticalExtensionOIDs;
        }

        /// <summary>
        /// Entry point when Java calls getCriticalExtensionOIDs on an object backed by a managed
        /// subclass. It finds the managed instance for native__this without taking ownership of
        /// that reference, reads the virtual property, and returns a new local reference for Java.
        /// </summary>
        static IntPtr n_GetCriticalExtensionOIDs(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // Converts the managed collection into a Java Set local reference, which becomes the
            // JNI return value.
            return global::Android.Runtime.JavaSet.ToLocalJniHandle (__this.CriticalExtensionOIDs);
        }

        /// <summary>
        /// Exposes the Java Set of critical extension identifiers as an ICollection.
        /// </summary>
        public virtual unsafe global::System.Collections.ICollection? CriticalExtensionOIDs
        {
            [Register ("getCriticalExtensionOIDs", "()Ljava/util/Set;", "GetGetCriticalExtensionOIDsHandler")]
            get {
                const string __id = "getCriticalExtensionOIDs.()Ljava/util/Set;";
                // Resolves the Java method by its name-and-signature key and invokes it with no
                // arguments. For a managed subclass instance, the base Java implementation is
                // called directly.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // TransferLocalRef makes the returned wrapper own the local reference, so nothing
                // is left to delete here.
                return global::Android.Runtime.JavaSet.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Lazy delegate source for the getExtensionOIDs callback, named by the Register attribute
        /// on ExtensionOIDs.
        /// </summary>
        static Delegate GetGetExtensionOIDsHandler()
        {
            if (cb_getExtensionOIDs == null)
                cb_getExtensionOIDs = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetExtensionOIDs);
            return cb_getExtensionOIDs;
        }

        static IntPtr n_GetExtensionOIDs(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // JavaList.ToLocalJniHandle produces a java.util.List reference, matching the Java
            // return type of getExtensionOIDs.
            return global::Android.Runtime.JavaList.ToLocalJniHandle (__this.ExtensionOIDs);
        }

        /// <summary>
        /// Follows the same path as CriticalExtensionOIDs, but the Java return type is
        /// java.util.List, so the result is exposed as an indexable IList.
        /// </summary>
        public virtual unsafe global::System.Collections.IList? ExtensionOIDs
        {
            [Register ("getExtensionOIDs", "()Ljava/util/List;", "GetGetExtensionOIDsHandler")]
            get {
                const string __id = "getExtensionOIDs.()Ljava/util/List;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Android.Runtime.JavaList.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Lazy delegate source for getExtensions, referenced by name from the Register attribute
        /// below.
        /// </summary>
        static Delegate GetGetExtensionsHandler()
        {
            if (cb_getExtensions == null)
                cb_getExtensions = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetExtensions);
            return cb_getExtensions;
        }

        static IntPtr n_GetExtensions(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // JNIEnv.ToLocalJniHandle gives Java a new local reference to the managed result's
            // Java peer.
            return JNIEnv.ToLocalJniHandle (__this.Extensions);
        }

        /// <summary>
        /// Returns the wrapper for the Java Extensions object. GetObject reuses a wrapper already
        /// registered for that Java object, otherwise it creates one.
        /// </summary>
        public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__Extensions? Extensions
        {
            [Register ("getExtensions", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Extensions;", "GetGetExtensionsHandler")]
            get {
                const string __id = "getExtensions.()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Extensions;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__Extensions>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// The delegate uses a boolean-returning marshal type, because hasExtensions returns a Java
        /// boolean.
        /// </summary>
        static Delegate GetHasExtensionsHandler()
        {
            if (cb_hasExtensions == null)
                cb_hasExtensions = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_Z)n_HasExtensions);
            return cb_hasExtensions;
        }

        static bool n_HasExtensions(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.HasExtensions;
        }

        /// <summary>
        /// Primitive return: InvokeVirtualBooleanMethod yields the value directly, with no
        /// reference to convert or release.
        /// </summary>
        public virtual unsafe bool HasExtensions
        {
            [Register ("hasExtensions", "()Z", "GetHasExtensionsHandler")]
            get {
                const string __id = "hasExtensions.()Z";
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
                return __rm;
            }
        }

        static Delegate GetGetHolderHandler()
        {
            if (cb_getHolder == null)
                cb_getHolder = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetHolder);
            return cb_getHolder;
        }

        /// <summary>
        /// Wraps native__this with DoNotTransfer because the JNI caller still owns that reference
        /// during the callback.
        /// </summary>
        static IntPtr n_GetHolder(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.Holder);
        }

        /// <summary>
        /// Returns the wrapper for the Java holder object that this certificate names.
        /// </summary>
        public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__AttributeCertificateHolder? Holder
        {
            [Register ("getHolder", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/cert/Lib__AttributeCertificateHolder;", "GetGetHolderHandler")]
            get {
                const string __id = "getHolder.()Lat/teltevia/sdk/token/libraries/org/spongycastle/cert/Lib__AttributeCertificateHolder;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__AttributeCertificateHolder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetIssuerHandler()
        {
            if (cb_getIssuer == null)
                cb_getIssuer = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetIssuer);
            return cb_getIssuer;
        }

        static IntPtr n_GetIssuer(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.Issuer);
        }

        /// <summary>
        /// Returns the wrapper for the certificate issuer object produced by the Java getIssuer
        /// method.
        /// </summary>
        public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__AttributeCertificateIssuer? Issuer
        {
            [Register ("getIssuer", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/cert/Lib__AttributeCertificateIssuer;", "GetGetIssuerHandler")]
            get {
                const string __id = "getIssuer.()Lat/teltevia/sdk/token/libraries/org/spongycastle/cert/Lib__AttributeCertificateIssuer;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__AttributeCertificateIssuer>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetNonCriticalExtensionOIDsHandler()
        {
            if (cb_getNonCriticalExtensionOIDs == null)
                cb_getNonCriticalExtensionOIDs = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetNonCriticalExtensionOIDs);
            return cb_getNonCriticalExtensionOIDs;
        }

        static IntPtr n_GetNonCriticalExtensionOIDs(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return global::Android.Runtime.JavaSet.ToLocalJniHandle (__this.NonCriticalExtensionOIDs);
        }

        /// <summary>
        /// Same Set-to-ICollection conversion as CriticalExtensionOIDs, for the identifiers of
        /// non-critical extensions.
        /// </summary>
        public virtual unsafe global::System.Collections.ICollection? NonCriticalExtensionOIDs
        {
            [Register ("getNonCriticalExtensionOIDs", "()Ljava/util/Set;", "GetGetNonCriticalExtensionOIDsHandler")]
            get {
                const string __id = "getNonCriticalExtensionOIDs.()Ljava/util/Set;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Android.Runtime.JavaSet.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetNotAfterHandler()
        {
            if (cb_getNotAfter == null)
                cb_getNotAfter = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetNotAfter);
            return cb_getNotAfter;
        }

        static IntPtr n_GetNotAfter(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.NotAfter);
        }

        /// <summary>
        /// The end of the validity window stays a Java.Util.Date wrapper; no conversion to DateTime
        /// happens here.
        /// </summary>
        public virtual unsafe global::Java.Util.Date? NotAfter
        {
            [Register ("getNotAfter", "()Ljava/util/Date;", "GetGetNotAfterHandler")]
            get {
                const string __id = "getNotAfter.()Ljava/util/Date;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<global::Java.Util.Date>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetNotBeforeHandler()
        {
            if (cb_getNotBefore == null)
                cb_getNotBefore = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetNotBefore);
            return cb_getNotBefore;
        }

        static IntPtr n_GetNotBefore(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.NotBefore);
        }

        /// <summary>
        /// The start of the validity window, also returned as a Java.Util.Date wrapper.
        /// </summary>
        public virtual unsafe global::Java.Util.Date? NotBefore
        {
            [Register ("getNotBefore", "()Ljava/util/Date;", "GetGetNotBeforeHandler")]
            get {
                const string __id = "getNotBefore.()Ljava/util/Date;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<global::Java.Util.Date>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetSerialNumberHandler()
        {
            if (cb_getSerialNumber == null)
                cb_getSerialNumber = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetSerialNumber);
            return cb_getSerialNumber;
        }

        static IntPtr n_GetSerialNumber(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.SerialNumber);
        }

        /// <summary>
        /// Kept as Java.Math.BigInteger, so serial numbers wider than 64 bits come through intact,
        /// where a long would truncate them.
        /// </summary>
        public virtual unsafe global::Java.Math.BigInteger? SerialNumber
        {
            [Register ("getSerialNumber", "()Ljava/math/BigInteger;", "GetGetSerialNumberHandler")]
            get {
                const string __id = "getSerialNumber.()Ljava/math/BigInteger;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<global::Java.Math.BigInteger>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetSignatureAlgorithmHandler()
        {
            if (cb_getSignatureAlgorithm == null)
                cb_getSignatureAlgorithm = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetSignatureAlgorithm);
            return cb_getSignatureAlgorithm;
        }

        static IntPtr n_GetSignatureAlgorithm(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.SignatureAlgorithm);
        }

        /// <summary>
        /// Returns the algorithm identifier wrapper that describes how the certificate was signed.
        /// </summary>
        public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AlgorithmIdentifier? SignatureAlgorithm
        {
            [Register ("getSignatureAlgorithm", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AlgorithmIdentifier;", "GetGetSignatureAlgorithmHandler")]
            get {
                const string __id = "getSignatureAlgorithm.()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AlgorithmIdentifier;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AlgorithmIdentifier>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetVersionHandler()
        {
            if (cb_getVersion == null)
                cb_getVersion = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_I)n_GetVersion);
            return cb_getVersion;
        }

        /// <summary>
        /// Passes the int from the managed property straight back to Java; no handle is involved.
        /// </summary>
        static int n_GetVersion(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.Version;
        }

        /// <summary>
        /// InvokeVirtualInt32Method returns the Java int unchanged.
        /// </summary>
        public virtual unsafe int Version
        {
            [Register ("getVersion", "()I", "GetGetVersionHandler")]
            get {
                const string __id = "getVersion.()I";
                var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
                return __rm;
            }
        }

        static Delegate GetGetAttributesHandler()
        {
            if (cb_getAttributes == null)
                cb_getAttributes = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetAttributes);
            return cb_getAttributes;
        }

        static IntPtr n_GetAttributes(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // JNIEnv.NewArray builds a new Java array from the managed result, and Java receives
            // that array's local reference.
            return JNIEnv.NewArray(__this.GetAttributes());
        }

        /// <summary>
        /// Returns every attribute of the certificate as managed wrappers.
        /// </summary>
        [Register ("getAttributes", "()[Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/pkcs/Lib__Attribute;", "GetGetAttributesHandler")]
        public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__Attribute?[]? GetAttributes()
        {
            const string __id = "getAttributes.()[Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/pkcs/Lib__Attribute;";
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            // JNIEnv.GetArray reads the Java object array into a managed Lib__Attribute array with
            // one element per Java element. TransferLocalRef releases the Java array reference
            // afterwards.
            return (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__Attribute?[]?)global::Android.Runtime.JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__Attribute));
        }

        static Delegate GetGetAttributes_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Handler()
        {
            if (cb_getAttributes_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ == null)
                cb_getAttributes_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_L)n_GetAttributes_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_);
            return cb_getAttributes_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_;
        }

        /// <summary>
        /// native_type is the JNI caller's reference, so it is wrapped with DoNotTransfer and never
        /// released here.
        /// </summary>
        static IntPtr n_GetAttributes_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_(IntPtr jnienv, IntPtr native__this, IntPtr native_type)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? type = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier>(native_type, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewArray(__this.GetAttributes(type));
        }

        /// <summary>
        /// Overload that passes an attribute type identifier to Java, which does the filtering. Its
        /// Register entry differs from the parameterless overload's only in the signature.
        /// </summary>
        [Register ("getAttributes", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)[Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/pkcs/Lib__Attribute;", "GetGetAttributes_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Handler")]
        public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__Attribute?[]? GetAttributes(global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? type)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null type travels to Java as a null reference, and the Java method decides the
                // result for it.
                __args [0] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
                const string __id = "getAttributes.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)[Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/pkcs/Lib__Attribute;";
                // Here __args is non-null, unlike the parameterless calls, because the Java method
                // takes one argument.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__Attribute?[]?)global::Android.Runtime.JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Pkcs.Lib__Attribute));
            } finally {            GC.KeepAlive (type);
            }
        }

        static Delegate GetGetEncodedHandler()
        {
            if (cb_getEncoded == null)
                cb_getEncoded = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetEncoded);
            return cb_getEncoded;
        }

        static IntPtr n_GetEncoded(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewArray(__this.GetEncoded());
        }

        /// <summary>
        /// Returns the encoded form of the certificate as bytes.
        /// </summary>
        [Register ("getEncoded", "()[B", "GetGetEncodedHandler")]
        public virtual unsafe byte[]? GetEncoded()
        {
            const string __id = "getEncoded.()[B";
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            // Reads the Java byte[] into a new managed byte[]. For example, a 200-byte encoding
            // yields a byte[200], and editing that array leaves the Java object unchanged.
            return (byte[]?)global::Android.Runtime.JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
        }

        static Delegate GetGetExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Handler()
        {
            if (cb_getExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ == null)
                cb_getExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_L)n_GetExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_);
            return cb_getExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_;
        }

        static IntPtr n_GetExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_(IntPtr jnienv, IntPtr native__this, IntPtr native_oid)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? oid = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier>(native_oid, JniHandleOwnership.DoNotTransfer);
            // A null managed result becomes a null Java reference for the caller.
            return JNIEnv.ToLocalJniHandle (__this.GetExtension(oid));
        }

        /// <summary>
        /// Looks up a single extension by its identifier. The identifier handle is the only
        /// argument and is kept alive until the call returns.
        /// </summary>
        [Register ("getExtension", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Extension;", "GetGetExtension_Lat_teltevia_sdk_token_libraries_org_spongycastle_asn1_Lib__ASN1ObjectIdentifier_Handler")]
        public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__Extension? GetExtension(global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Lib__ASN1ObjectIdentifier? oid)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((oid == null) ? IntPtr.Zero : ((global::Java.Lang.Object) oid).Handle);
                const string __id = "getExtension.(Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/Lib__ASN1ObjectIdentifier;)Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__Extension;";
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__Extension>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {            GC.KeepAlive (oid);
            }
        }

        static Delegate GetGetIssuerUniqueIDHandler()
        {
            if (cb_getIssuerUniqueID == null)
                cb_getIssuerUniqueID = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetIssuerUniqueID);
            return cb_getIssuerUniqueID;
        }

        static IntPtr n_GetIssuerUniqueID(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // NewArray turns the managed bool[] into a new Java boolean[] for the JNI return.
            return JNIEnv.NewArray(__this.GetIssuerUniqueID());
        }

        /// <summary>
        /// Returns the optional issuer unique identifier as bits.
        /// </summary>
        [Register ("getIssuerUniqueID", "()[Z", "GetGetIssuerUniqueIDHandler")]
        public virtual unsafe bool[]? GetIssuerUniqueID()
        {
            const string __id = "getIssuerUniqueID.()[Z";
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            // The Java boolean[] becomes a managed bool[] of the same length. For example, a
            // 16-element Java array yields bool[16].
            return (bool[]?)global::Android.Runtime.JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (bool));
        }

        static Delegate GetGetSignatureHandler()
        {
            if (cb_getSignature == null)
                cb_getSignature = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetSignature);
            return cb_getSignature;
        }

        static IntPtr n_GetSignature(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewArray(__this.GetSignature());
        }

        /// <summary>
        /// Returns the raw signature bytes, read the same way as GetEncoded.
        /// </summary>
        [Register ("getSignature", "()[B", "GetGetSignatureHandler")]
        public virtual unsafe byte[]? GetSignature()
        {
            const string __id = "getSignature.()[B";
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            return (byte[]?)global::Android.Runtime.JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
        }

        static Delegate GetIsSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_Handler()
        {
            if (cb_isSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_ == null)
                cb_isSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_Z)n_IsSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_);
            return cb_isSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_;
        }

        static bool n_IsSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_(IntPtr jnienv, IntPtr native__this, IntPtr native_verifierProvider)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // GetObject for an interface type yields a managed object implementing
            // ILib__ContentVerifierProvider that wraps the incoming Java object.
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierProvider? verifierProvider = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierProvider>(native_verifierProvider, JniHandleOwnership.DoNotTransfer);
            return __this.IsSignatureValid(verifierProvider);
        }

        /// <summary>
        /// Sends the verifier provider to Java, which runs the signature check. Only the boolean
        /// outcome crosses back to managed code.
        /// </summary>
        [Register ("isSignatureValid", "(Lat/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__ContentVerifierProvider;)Z", "GetIsSignatureValid_Lat_teltevia_sdk_token_libraries_org_spongycastle_operator_Lib__ContentVerifierProvider_Handler")]
        public virtual unsafe bool IsSignatureValid(global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Operator.ILib__ContentVerifierProvider? verifierProvider)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // The cast to Java.Lang.Object requires the provider implementation to derive from
                // it; otherwise the cast throws before any Java call is made.
                __args [0] = new JniArgumentValue ((verifierProvider == null) ? IntPtr.Zero : ((global::Java.Lang.Object) verifierProvider).Handle);
                const string __id = "isSignatureValid.(Lat/teltevia/sdk/token/libraries/org/spongycastle/operator/Lib__ContentVerifierProvider;)Z";
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
            } finally {            GC.KeepAlive (verifierProvider);
            }
        }

        static Delegate GetIsValidOn_Ljava_util_Date_Handler()
        {
            if (cb_isValidOn_Ljava_util_Date_ == null)
                cb_isValidOn_Ljava_util_Date_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_Z)n_IsValidOn_Ljava_util_Date_);
            return cb_isValidOn_Ljava_util_Date_;
        }

        /// <summary>
        /// native_date is wrapped without ownership, so the managed Date wrapper does not free the
        /// caller's reference.
        /// </summary>
        static bool n_IsValidOn_Ljava_util_Date_(IntPtr jnienv, IntPtr native__this, IntPtr native_date)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Java.Util.Date? date = global::Java.Lang.Object.GetObject<global::Java.Util.Date>(native_date, JniHandleOwnership.DoNotTransfer);
            return __this.IsValidOn(date);
        }

        /// <summary>
        /// Asks Java whether the certificate is valid at the given moment. The moment crosses as a
        /// Java.Util.Date reference, so a managed DateTime has to be wrapped as one first.
        /// </summary>
        [Register ("isValidOn", "(Ljava/util/Date;)Z", "GetIsValidOn_Ljava_util_Date_Handler")]
        public virtual unsafe bool IsValidOn(global::Java.Util.Date? date)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((date == null) ? IntPtr.Zero : ((global::Java.Lang.Object) date).Handle);
                const string __id = "isValidOn.(Ljava/util/Date;)Z";
                // The Java boolean is returned as-is, and GC.KeepAlive in the finally block
                // protects the date until this call completes.
                var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
                return __rm;
            } finally {            GC.KeepAlive (date);
            }
        }

        static Delegate GetToASN1StructureHandler()
        {
            if (cb_toASN1Structure == null)
                cb_toASN1Structure = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_ToASN1Structure);
            return cb_toASN1Structure;
        }

        static IntPtr n_ToASN1Structure(IntPtr jnienv, IntPtr native__this)
        {
            global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Cert.Lib__X509AttributeCertificateHolder>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.ToASN1Structure());
        }

        /// <summary>
        /// Returns the same Lib__AttributeCertificate type that the first constructor accepts.
        /// </summary>
        [Register ("toASN1Structure", "()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AttributeCertificate;", "GetToASN1StructureHandler")]
        public virtual unsafe global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AttributeCertificate? ToASN1Structure()
        {
            const string __id = "toASN1Structure.()Lat/teltevia/sdk/token/libraries/org/spongycastle/asn1/x509/Lib__AttributeCertificate;";
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.X509.Lib__AttributeCertificate>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Declared last, but the cb_ fields have no initializers and class_ref only reads _members
        /// when accessed, so declaration order causes no null use. Every Java call and construction
        /// in this class goes through this single table, keyed by the Java class path.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/cert/Lib__X509AttributeCertificateHolder", typeof (Lib__X509AttributeCertificateHolder));

    }
}
