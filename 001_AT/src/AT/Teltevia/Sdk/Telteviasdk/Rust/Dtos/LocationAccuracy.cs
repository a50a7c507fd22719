/*
 * Exposes a Java enum class to .NET through JNI, looking up its constants and static methods by
 * name when they are called. One shared static JniPeerMembers table, built from the JNI class
 * name, serves every member. The constant getters read static fields through it, and Entries,
 * ValueOf and Values call static methods through it. Each of these wraps the returned Java object
 * in a managed LocationAccuracy and takes over the local reference that the call returned. The
 * constructor is internal, so outside code gets instances only from these members and cannot
 * create new ones.
 */
using System;
using Android.Runtime;
using Java.Interop;
using AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos;
namespace AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos
{
    [global::Android.Runtime.Register("at/teltevia/sdk/telteviasdk/rust/dtos/LocationAccuracy", DoNotGenerateAcw = true)]
    public sealed class LocationAccuracy : global::Java.Lang.Enum
    {
        /// <summary>
        /// Binds the JNI class name to this managed type. Every later field or method lookup goes
        /// through this table, so the name must match the Java class exactly.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("at/teltevia/sdk/telteviasdk/rust/dtos/LocationAccuracy", typeof(LocationAccuracy));
        [global::Android.Runtime.Register("BEST")]
        public static global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy Best
        {
            get
            {
                // The key is "FIELDNAME.signature". The text before the dot must match the Java
                // field name and the text after it must match the field's type descriptor, or the
                // lookup fails at run time. TransferLocalRef hands the returned local reference to
                // the wrapper, which is responsible for releasing it.
                return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy>(_members.StaticFields.GetObjectValue("BEST.Lat/teltevia/sdk/telteviasdk/rust/dtos/LocationAccuracy;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
        [global::Android.Runtime.Register("BEST_FOR_NAVIGATION_ACCURACY")]
        public static global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy BestForNavigationAccuracy
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy>(_members.StaticFields.GetObjectValue("BEST_FOR_NAVIGATION_ACCURACY.Lat/teltevia/sdk/telteviasdk/rust/dtos/LocationAccuracy;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
        [global::Android.Runtime.Register("HUNDRED_METERS")]
        public static global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy HundredMeters
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy>(_members.StaticFields.GetObjectValue("HUNDRED_METERS.Lat/teltevia/sdk/telteviasdk/rust/dtos/LocationAccuracy;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
        [global::Android.Runtime.Register("KILOMETER")]
        public static global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy Kilometer
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy>(_members.StaticFields.GetObjectValue("KILOMETER.Lat/teltevia/sdk/telteviasdk/rust/dtos/LocationAccuracy;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
        [global::Android.Runtime.Register("NEAREST_TEN_METERS")]
        public static global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy NearestTenMeters
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy>(_members.StaticFields.GetObjectValue("NEAREST_TEN_METERS.Lat/teltevia/sdk/telteviasdk/rust/dtos/LocationAccuracy;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
        [global::Android.Runtime.Register("THREE_KILOMETERS")]
        public static global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy ThreeKilometers
        {
            get
            {
                return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy>(_members.StaticFields.GetObjectValue("THREE_KILOMETERS.Lat/teltevia/sdk/telteviasdk/rust/dtos/LocationAccuracy;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
        /// <summary>
        /// Uses `new` to hide the base member of the same name. Internal code that needs the raw
        /// JNI class handle for this enum reads it here.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                // Returns the shared table so that inherited Java.Lang.Object calls resolve
                // members against this class rather than java.lang.Enum.
                return _members;
            }
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get
            {
                // Returns the same class handle as class_ref.
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                // Reports LocationAccuracy as the managed peer type registered in the table.
                return _members.ManagedPeerType;
            }
        }
        /// <summary>
        /// The runtime calls this constructor through GetObject when it wraps an existing Java
        /// reference. The transfer value tells the wrapper whether it now owns the handle.
        /// </summary>
        internal LocationAccuracy(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        public static unsafe global::Kotlin.Enums.IEnumEntries Entries
        {
            [global::Android.Runtime.Register("getEntries", "()Lkotlin/enums/EnumEntries;", "")]
            get
            {
                // Calls the enum's static getEntries with no arguments, which is why the argument
                // pointer is null, and wraps the result as a Kotlin EnumEntries list.
                return global::Java.Lang.Object.GetObject<global::Kotlin.Enums.IEnumEntries>(_members.StaticMethods.InvokeObjectMethod("getEntries.()Lkotlin/enums/EnumEntries;", null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
        [global::Android.Runtime.Register("valueOf", "(Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/rust/dtos/LocationAccuracy;", "")]
        public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy ValueOf(string value)
        {
            // Creates a Java string as a JNI local reference. The finally block deletes it whether
            // the call returns or throws, so repeated calls don't pile up local references.
            IntPtr native_value = global::Android.Runtime.JNIEnv.NewString(value);
            try
            {
                // A one-slot argument buffer on the stack, valid only for the duration of the call
                // below.
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_value);
                // Java's enum valueOf matches the exact constant name, such as "HUNDRED_METERS",
                // not the managed name "HundredMeters". An unknown name raises a Java
                // IllegalArgumentException, which comes back as an exception on the managed side.
                var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/rust/dtos/LocationAccuracy;", __args);
                return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_value);
            }
        }
        [global::Android.Runtime.Register("values", "()[Lat/teltevia/sdk/telteviasdk/rust/dtos/LocationAccuracy;", "")]
        public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy[] Values()
        {
            // Java's values() returns a new array in declaration order. GetArray copies it into a
            // managed array of wrappers and, under TransferLocalRef, takes over the array's local
            // reference.
            return (global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy[])JNIEnv.GetArray(_members.StaticMethods.InvokeObjectMethod("values.()[Lat/teltevia/sdk/telteviasdk/rust/dtos/LocationAccuracy;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof(global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy));
        }
    }
}
