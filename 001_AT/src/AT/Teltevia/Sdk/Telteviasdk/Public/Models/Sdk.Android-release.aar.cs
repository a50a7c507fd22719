/*
 * Exposes several Java classes from an Android library to managed code through JNI: three
 * Kotlin-style enums, a settings theme class with one string property, an abstract tracking event
 * with its companion and invoker, and one singleton event. Every wrapper holds a static
 * XAPeerMembers table keyed by its JNI class name. Each member call looks up a Java field or
 * method by a "name.signature" key, makes the call, and turns the returned local reference into a
 * managed object or string while releasing it. Managed strings passed in become Java local
 * references that are deleted in finally blocks. Constructors create the Java object first and
 * then bind the managed wrapper to its handle, and the tracking event registers a callback so Java
 * can reach a managed override of getActionName.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Telteviasdk.Public.Models
{


	/// <summary>
	/// Binds this managed type to the Java enum class named in the attribute. DoNotGenerateAcw
	/// keeps the build from creating a Java callable wrapper, because the Java class already exists
	/// in the library.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/models/FennoFenRendererCustomContentType", DoNotGenerateAcw=true)]
	public sealed class FennoFenRendererCustomContentType : global::Java.Lang.Enum {
		/// <summary>
		/// Raw JNI class handle for the Java enum, taken from the shared _members table. The table
		/// owns this reference, so callers must not delete it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the runtime and the base class look up Java members for this instance through this
		/// class's table rather than the base table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base class which Java class and managed type
		/// this wrapper stands for. The runtime compares them with an instance's actual type when
		/// it decides how to dispatch a call.
		/// </summary>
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
		/// The runtime uses this to wrap an existing Java enum constant, and the transfer value
		/// says whether the wrapper takes over the incoming reference. There is no public
		/// constructor, because enum constants are only obtained from Java.
		/// </summary>
		internal FennoFenRendererCustomContentType (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// There is one table per class, built when the class is first used, and every static call
		/// here looks members up in it by a "name.signature" key. It is declared after nothing that
		/// reads it at initialisation, and as a static initializer it runs before any property or
		/// method of the class can be called.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenRendererCustomContentType", typeof (FennoFenRendererCustomContentType));
		/// <summary>
		/// Maps to the Java static field PREFIX.
		/// </summary>
		[global::Android.Runtime.Register ("PREFIX")]
		public static global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRendererCustomContentType Prefix {
			get {
				// The key joins the field name with its JNI type descriptor. Both parts must match
				// the Java class exactly, or the lookup fails at run time.
				const string __id = "PREFIX.Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRendererCustomContentType;";
				// Reads the static field anew on each get and receives a JNI local reference.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// Wraps the reference as a managed peer. TransferLocalRef hands the local
				// reference over to be released, so no manual delete is needed here.
				return global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRendererCustomContentType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Works like Prefix but reads the SUFFIX field, again through JNI on every get.
		/// </summary>
		[global::Android.Runtime.Register ("SUFFIX")]
		public static global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRendererCustomContentType Suffix {
			get {
				const string __id = "SUFFIX.Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRendererCustomContentType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRendererCustomContentType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Calls the Kotlin static getEntries method. It takes no arguments, so null is passed in
		/// place of an argument list.
		/// </summary>
		public static unsafe global::Kotlin.Enums.IEnumEntries Entries {
			[global::Android.Runtime.Register ("getEntries", "()Lkotlin/enums/EnumEntries;", "")]
			get {
				const string __id = "getEntries.()Lkotlin/enums/EnumEntries;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// The result stays a Java-backed IEnumEntries wrapper rather than a managed array.
				// Values, by contrast, copies into a managed array.
				return global::Java.Lang.Object.GetObject<global::Kotlin.Enums.IEnumEntries> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Calls the Java static valueOf(String), which matches the exact Java constant name. For
		/// example, "PREFIX" returns Prefix, while the managed name "Prefix" matches no constant
		/// and makes Java throw.
		/// </summary>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRendererCustomContentType;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRendererCustomContentType ValueOf (string? value)
		{
			// Converts the managed string to a new Java local reference, and a null string becomes
			// a Java null reference.
			IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			// The one-slot argument buffer lives on the stack, so it needs no heap allocation and
			// is valid only during this call.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_value);
			const string __id = "valueOf.(Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRendererCustomContentType;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRendererCustomContentType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the string reference whether valueOf returned or threw. Without this,
				// every call would leave a local reference in the thread's limited local reference
				// table until control returned to Java.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Java values() returns a new array on each call, so every call here costs one JNI call
		/// plus a full managed copy.
		/// </summary>
		[global::Android.Runtime.Register ("values", "()[Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRendererCustomContentType;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRendererCustomContentType[]? Values ()
		{
			const string __id = "values.()[Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRendererCustomContentType;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray copies each element into a managed wrapper of the given enum type and
			// releases the Java array reference. A null Java result gives null.
			return (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRendererCustomContentType[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRendererCustomContentType));
		}

	}
}


namespace AT.Teltevia.Sdk.Telteviasdk.Public.Models
{


	/// <summary>
	/// Uses the same binding pattern as FennoFenRendererCustomContentType, for the enum holding
	/// CARD_LAYOUT and DEFAULT_LAYOUT.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/models/FennoFenRenderLayoutType", DoNotGenerateAcw=true)]
	public sealed class FennoFenRenderLayoutType : global::Java.Lang.Enum {
		/// <summary>
		/// Class handle owned by this type's _members table, not by the caller.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this enum's own table, so inherited member lookups go to this Java class.
		/// </summary>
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
		/// Wraps an existing Java constant for the runtime, with no way to create new constants
		/// from managed code.
		/// </summary>
		internal FennoFenRenderLayoutType (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Keyed by this enum's class name. Sharing one table between enums would resolve fields in
		/// the wrong Java class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenRenderLayoutType", typeof (FennoFenRenderLayoutType));
		/// <summary>
		/// Constants are read from Java on each get, so two reads of CardLayout make two JNI calls
		/// even though both name the same Java constant.
		/// </summary>
		[global::Android.Runtime.Register ("CARD_LAYOUT")]
		public static global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderLayoutType CardLayout {
			get {
				const string __id = "CARD_LAYOUT.Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRenderLayoutType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderLayoutType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// DEFAULT_LAYOUT is read the same way, by field name and descriptor.
		/// </summary>
		[global::Android.Runtime.Register ("DEFAULT_LAYOUT")]
		public static global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderLayoutType DefaultLayout {
			get {
				const string __id = "DEFAULT_LAYOUT.Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRenderLayoutType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderLayoutType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// As with the first enum, the Kotlin entries list comes back as an interface wrapper over
		/// the Java object.
		/// </summary>
		public static unsafe global::Kotlin.Enums.IEnumEntries Entries {
			[global::Android.Runtime.Register ("getEntries", "()Lkotlin/enums/EnumEntries;", "")]
			get {
				const string __id = "getEntries.()Lkotlin/enums/EnumEntries;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::Kotlin.Enums.IEnumEntries> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRenderLayoutType;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderLayoutType ValueOf (string? value)
		{
			// Null and unknown names throw Java exceptions, as in
			// FennoFenRendererCustomContentType.ValueOf. The local reference is freed in finally
			// either way.
			IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_value);
			const string __id = "valueOf.(Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRenderLayoutType;";
			try {
				// Looks up valueOf on this enum's Java class, so a constant name from another
				// enum, such as "QR_CODE", does not match here.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderLayoutType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Each call builds a new managed array of wrappers from a fresh Java array.
		/// </summary>
		[global::Android.Runtime.Register ("values", "()[Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRenderLayoutType;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderLayoutType[]? Values ()
		{
			const string __id = "values.()[Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRenderLayoutType;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderLayoutType[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderLayoutType));
		}

	}
}


namespace AT.Teltevia.Sdk.Telteviasdk.Public.Models
{


	/// <summary>
	/// Uses the same binding pattern again, for the enum holding BARCODE and QR_CODE.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/models/FennoFenRenderType", DoNotGenerateAcw=true)]
	public sealed class FennoFenRenderType : global::Java.Lang.Enum {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// Wraps an existing Java constant. The transfer argument decides who releases the incoming
		/// reference.
		/// </summary>
		internal FennoFenRenderType (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Keyed by this enum's own class name, separate from the two enums above.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenRenderType", typeof (FennoFenRenderType));
		/// <summary>
		/// Maps to the Java static field BARCODE and reads it on each get.
		/// </summary>
		[global::Android.Runtime.Register ("BARCODE")]
		public static global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderType Barcode {
			get {
				const string __id = "BARCODE.Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRenderType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Note the naming: the Java field is QR_CODE, while the managed property is QrCode.
		/// </summary>
		[global::Android.Runtime.Register ("QR_CODE")]
		public static global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderType QrCode {
			get {
				const string __id = "QR_CODE.Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRenderType;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
		/// <summary>
		/// Kotlin's static getEntries, wrapped as IEnumEntries.
		/// </summary>
		public static unsafe global::Kotlin.Enums.IEnumEntries Entries {
			[global::Android.Runtime.Register ("getEntries", "()Lkotlin/enums/EnumEntries;", "")]
			get {
				const string __id = "getEntries.()Lkotlin/enums/EnumEntries;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::Kotlin.Enums.IEnumEntries> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// ValueOf("QR_CODE") returns the constant behind QrCode, but ValueOf("QrCode") fails,
		/// because Java only knows the field names.
		/// </summary>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRenderType;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderType ValueOf (string? value)
		{
			IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_value);
			const string __id = "valueOf.(Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRenderType;";
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the name's local reference on both the success and the exception path.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
		}

		/// <summary>
		/// Each call makes one JNI call and copies the elements into a new managed array.
		/// </summary>
		[global::Android.Runtime.Register ("values", "()[Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRenderType;", "")]
		public static unsafe global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderType[]? Values ()
		{
			const string __id = "values.()[Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRenderType;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderType[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRenderType));
		}

	}
}


namespace AT.Teltevia.Sdk.Telteviasdk.Public.Models
{


	/// <summary>
	/// Wraps an ordinary Java class rather than an enum, so it has public constructors that create
	/// a new Java instance. It exposes one string property, read back from Java.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/models/FennoFenSettingsViewTheme", DoNotGenerateAcw=true)]
	public sealed class FennoFenSettingsViewTheme : global::Java.Lang.Object {

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// The runtime uses this to wrap an existing Java instance instead of creating another one.
		/// </summary>
		internal FennoFenSettingsViewTheme (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Table for this class. Its instance methods are looked up by "name.signature" keys, and
		/// constructors by their descriptor alone.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenSettingsViewTheme", typeof (FennoFenSettingsViewTheme));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenSettingsViewTheme']/constructor[@name='FennoFenSettingsViewTheme' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe FennoFenSettingsViewTheme () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves the handle unset, so it is non-zero here only if a Java peer
			// was bound during base construction. Returning then keeps one managed object from
			// being given a second Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// "()V" is the JNI descriptor of a constructor with no parameters and no return value.
			const string __id = "()V";
				// StartCreateInstance receives the runtime managed type, so a managed subclass is
				// created with its own Java class rather than this one.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// The handle must be bound before FinishCreateInstance, which completes
				// construction against this object. The order Start, SetHandle, Finish must
				// therefore stay as it is.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenSettingsViewTheme']/constructor[@name='FennoFenSettingsViewTheme' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe FennoFenSettingsViewTheme (string? viewBackgroundColor) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Performs the same check as the parameterless constructor against binding a second
			// Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The color becomes a Java local reference that the finally block deletes after
			// construction, whether or not the constructor throws. A null color is passed as a
			// Java null.
			IntPtr native_viewBackgroundColor = global::Android.Runtime.JNIEnv.NewString (viewBackgroundColor);
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_viewBackgroundColor);
			const string __id = "(Ljava/lang/String;)V";
			try {
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Receives the same argument buffer as StartCreateInstance, so the string
				// reference must stay live until this returns, which is why the delete waits for
				// finally.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_viewBackgroundColor);
			}
		}

		/// <summary>
		/// Reads the value from Java on every get and caches nothing on the managed side.
		/// </summary>
		public unsafe string? ViewBackgroundColor {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenSettingsViewTheme']/method[@name='getViewBackgroundColor' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getViewBackgroundColor", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getViewBackgroundColor.()Ljava/lang/String;";
				// A nonvirtual call, so this class's own Java getter always runs.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// JNIEnv.GetString turns the Java string into a managed string, returns null for a
				// null Java result, and releases the returned reference.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenSettingsViewTheme']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Ljava/lang/String;", "")]
		public unsafe string? Component1 ()
		{
			// component1 is Kotlin's first destructuring accessor. It makes its own JNI call,
			// separate from ViewBackgroundColor.
			const string __id = "component1.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenSettingsViewTheme']/method[@name='copy' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("copy", "(Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/public/models/FennoFenSettingsViewTheme;", "")]
		public unsafe global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenSettingsViewTheme? Copy (string? viewBackgroundColor)
		{
			// The string goes to Java as a local reference that is freed in finally, even if copy
			// throws.
			IntPtr native_viewBackgroundColor = global::Android.Runtime.JNIEnv.NewString (viewBackgroundColor);
			var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_viewBackgroundColor);
			const string __id = "copy.(Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/public/models/FennoFenSettingsViewTheme;";
			try {
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// Wraps the returned Java object as a managed peer, with TransferLocalRef
				// releasing the local reference.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenSettingsViewTheme> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_viewBackgroundColor);
			}
		}

	}
}


namespace AT.Teltevia.Sdk.Telteviasdk.Public.Models
{


	// Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenTrackingEvent']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/models/FennoFenTrackingEvent", DoNotGenerateAcw=true)]
	public unsafe abstract class FennoFenTrackingEvent : global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenEvent {

		/// <summary>
		/// Cached delegate for the callback Java uses to reach a managed override of getActionName.
		/// It starts null, is created on the first request through GetGetActionNameHandler, and is
		/// then reused.
		/// </summary>
		static global::System.Delegate? cb_getActionName;
		/// <summary>
		/// Handle of the abstract Java class, owned by the _members table below.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// This is protected because the class is abstract. The runtime wraps existing Java objects
		/// of this type through FennoFenTrackingEventInvoker.
		/// </summary>
		protected FennoFenTrackingEvent (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Table for the abstract Java class. The invoker keeps a separate table under the same
		/// Java class name but with its own managed type.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenTrackingEvent", typeof (FennoFenTrackingEvent));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenTrackingEvent']/constructor[@name='FennoFenTrackingEvent' and count(parameter)=2 and parameter[1][@type='at.teltevia.sdk.telteviasdk.public.models.FennoFenEventType'] and parameter[2][@type='kotlin.jvm.internal.DefaultConstructorMarker']]"
		[global::Android.Runtime.Register (".ctor", "(Lat/teltevia/sdk/telteviasdk/public/models/FennoFenEventType;Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
		public FennoFenTrackingEvent (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenEventType? eventType, global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early if a Java peer is already bound, as the other constructors do.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Two argument slots hold the event type and the Kotlin constructor marker. Each is
			// passed as its raw JNI handle, or as IntPtr.Zero when the managed argument is null.
			var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue ((eventType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) eventType).Handle);
			// Kotlin itself passes null for DefaultConstructorMarker, so callers normally pass
			// null and this slot becomes IntPtr.Zero.
			__args [1] = new global::Java.Interop.JniArgumentValue ((_constructor_marker == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _constructor_marker).Handle);
			const string __id = "(Lat/teltevia/sdk/telteviasdk/public/models/FennoFenEventType;Lkotlin/jvm/internal/DefaultConstructorMarker;)V";
			try {
				// The class is abstract, so this only runs as part of a subclass constructor, and
				// GetType then gives that subclass.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Only raw handles sit in __args. Without KeepAlive, the managed wrappers could be
				// collected and their Java references released before the JNI call returns.
				global::System.GC.KeepAlive (eventType);
				global::System.GC.KeepAlive (_constructor_marker);
			}
		}

		/// <summary>
		/// The Register attribute on ActionName names this method. The runtime calls it when it
		/// registers native methods for a managed subclass that overrides ActionName, and it builds
		/// the native-callable delegate at most once per cached value.
		/// </summary>
		static Delegate GetGetActionNameHandler ()
		{
			if (cb_getActionName == null)
				cb_getActionName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetActionName);
			return cb_getActionName;
		}

		/// <summary>
		/// Java calls this entry point. jnienv is the calling thread's JNI environment, and
		/// native__this is the Java object whose managed peer is looked up.
		/// </summary>
		static IntPtr n_GetActionName (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because the Java caller keeps ownership of that reference and frees
			// it itself.
			global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenTrackingEvent __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenTrackingEvent> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reads the managed ActionName, which dispatches to the override, and returns a new
			// Java string local reference that Java receives as the method result.
			return global::Android.Runtime.JNIEnv.NewString (__this.ActionName);
		}

		/// <summary>
		/// Uses a virtual Java call, so the implementation of the object's actual Java class runs.
		/// The third Register argument ties Java overrides of this getter to
		/// GetGetActionNameHandler.
		/// </summary>
		public override unsafe global::System.String ActionName {
			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenTrackingEvent']/method[@name='getActionName' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getActionName", "()Ljava/lang/String;", "GetGetActionNameHandler")]
			get {
				const string __id = "getActionName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Converts the Java result and releases its local reference. A null Java string
				// gives null despite the non-nullable declared type.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenTrackingEvent']/class[@name='Companion']"
		[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/models/FennoFenTrackingEvent$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {

			/// <summary>
			/// Handle of the nested Java class FennoFenTrackingEvent$Companion.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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
			/// Wraps an existing companion instance from Java without creating a new one.
			/// </summary>
			internal Companion (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// The nested class's JNI name joins the outer class name and Companion with a dollar
			/// sign, and this table is separate from the outer class's table.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenTrackingEvent$Companion", typeof (FennoFenTrackingEvent.Companion));
			// Metadata.xml XPath constructor reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenTrackingEvent']/class[@name='Companion']/constructor[@name='FennoFenTrackingEvent.Companion' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.internal.DefaultConstructorMarker']]"
			[global::Android.Runtime.Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
			public unsafe Companion (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Returns early if a Java peer is already attached, so a second Java companion is
				// never created for this managed object.
				if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
					return;

				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null marker, which is the normal case, is passed as IntPtr.Zero.
				__args [0] = new global::Java.Interop.JniArgumentValue ((_constructor_marker == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _constructor_marker).Handle);
				const string __id = "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V";
				try {
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					// Keeps the marker wrapper alive until the Java constructor has used its raw
					// handle.
					global::System.GC.KeepAlive (_constructor_marker);
				}
			}

			/// <summary>
			/// Calls the companion's own getActionName nonvirtually, so it does not depend on any
			/// event instance's ActionName override.
			/// </summary>
			public unsafe string? ActionName {
				// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenTrackingEvent']/class[@name='Companion']/method[@name='getActionName' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getActionName", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getActionName.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Returns null when Java returns a null string, and releases the returned
					// reference either way.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

		}
	}

	/// <summary>
	/// This is registered under the same Java class name as the abstract type. It gives the runtime
	/// something concrete to create when it must wrap a Java FennoFenTrackingEvent whose exact subclass
	/// has no managed type.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/models/FennoFenTrackingEvent", DoNotGenerateAcw=true)]
	internal class FennoFenTrackingEventInvoker : FennoFenTrackingEvent {
		/// <summary>
		/// The runtime finds this public (IntPtr, JniHandleOwnership) constructor when it wraps a
		/// Java object. The invoker overrides no members, so ActionName still goes through the base
		/// class's virtual Java call.
		/// </summary>
		public FennoFenTrackingEventInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer) {}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the invoker's own table, keyed by the same Java class name as the abstract
			// type.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reports the invoker's managed type for threshold checks, while ThresholdClass is
			// inherited from the base and names the same Java class.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Uses the same Java class name as the abstract type's table, but with
		/// FennoFenTrackingEventInvoker as the managed type.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenTrackingEvent", typeof (FennoFenTrackingEventInvoker));
	}
}
namespace AT.Teltevia.Sdk.Telteviasdk.Public.Models
{


	/// <summary>
	/// Wraps a Kotlin-style singleton event. Its instance is read from the static INSTANCE field,
	/// and it has no public constructor.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/models/FennoFenTrackingEventOnAuthorisationCanceledByUser", DoNotGenerateAcw=true)]
	public sealed class FennoFenTrackingEventOnAuthorisationCanceledByUser : global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenTrackingEvent {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// The runtime uses this to wrap the Java instance returned from INSTANCE.
		/// </summary>
		internal FennoFenTrackingEventOnAuthorisationCanceledByUser (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Table keyed by this subclass's own Java class name, so INSTANCE is looked up on this
		/// class and not on the abstract event.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenTrackingEventOnAuthorisationCanceledByUser", typeof (FennoFenTrackingEventOnAuthorisationCanceledByUser));
		/// <summary>
		/// Maps to the Java static field INSTANCE.
		/// </summary>
		[global::Android.Runtime.Register ("INSTANCE")]
		public static global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenTrackingEventOnAuthorisationCanceledByUser Instance {
			get {
				const string __id = "INSTANCE.Lat/teltevia/sdk/telteviasdk/public/models/FennoFenTrackingEventOnAuthorisationCanceledByUser;";
				// Reads the static INSTANCE field through JNI on every get.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// Wraps the instance as a managed peer, and TransferLocalRef releases the local
				// reference that the field read returned.
				return global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenTrackingEventOnAuthorisationCanceledByUser> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
