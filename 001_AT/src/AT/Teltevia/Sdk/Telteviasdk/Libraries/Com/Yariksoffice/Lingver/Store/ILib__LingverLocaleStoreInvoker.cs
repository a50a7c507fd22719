/*
 * Bridges the locale store interface between .NET and Java in both directions. When .NET holds a
 * Java implementation, the public members look up a Java method ID on the wrapped object's own
 * class, cache it per instance and call it through JNI. When Java calls into a .NET
 * implementation, the static n_ handlers turn the raw JNI pointers back into managed objects and
 * forward the call to the interface. The constructor must finish before any call, because it sets
 * up the class reference that every method ID lookup uses, and Dispose releases that reference.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Telteviasdk.Libraries.Com.Yariksoffice.Lingver.Store {

	/// <summary>
	/// Wraps a Java object that implements ILib__LingverLocaleStore, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__LingverLocaleStore name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/libraries/com/yariksoffice/lingver/store/Lib__LingverLocaleStore", DoNotGenerateAcw=true)]
	internal partial class ILib__LingverLocaleStoreInvoker : global::Java.Lang.Object, ILib__LingverLocaleStore {

		/// <summary>
		/// Ties the Java type name to this managed type; java_class_ref and ThresholdType are read
		/// from it, while method IDs are not.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/telteviasdk/libraries/com/yariksoffice/lingver/store/Lib__LingverLocaleStore", typeof (ILib__LingverLocaleStoreInvoker));

		/// <summary>
		/// Handle of the Java interface class itself, which Validate tests incoming instances
		/// against.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, set in the constructor and
		/// zeroed in Dispose. Method IDs are resolved against it, so they come from the concrete
		/// implementing class rather than from the interface.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Reports the object's concrete class rather than the interface class held in _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed object for a Java handle; transfer tells the runtime who owns the
		/// passed reference.
		/// </summary>
		public static ILib__LingverLocaleStore? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__LingverLocaleStore> (handle, transfer);
		}

		/// <summary>
		/// Evaluated as the argument to the base constructor, so a handle whose object does not
		/// implement the interface is rejected with InvalidCastException before any wrapper state
		/// exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.telteviasdk.libraries.com.yariksoffice.lingver.store.Lib__LingverLocaleStore"));
			return handle;
		}

		/// <summary>
		/// Deletes the global class reference and zeroes it, so a second Dispose skips the delete,
		/// then hands on to the base class.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__LingverLocaleStoreInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// JNI local references last only until the current native frame returns, so the class
			// is promoted to a global reference that lives as long as this wrapper, and the local
			// one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate built on the first request and reused afterwards; holding it in a static field
		/// also keeps it reachable while Java may still call through it.
		/// </summary>
		static Delegate? cb_IsFollowingSystemLocale;
#pragma warning disable 0169
		/// <summary>
		/// Nothing in this class calls the handler getters; the runtime reaches them by name when
		/// it registers a .NET implementation with Java.
		/// </summary>
		static Delegate GetIsFollowingSystemLocaleHandler ()
		{
			if (cb_IsFollowingSystemLocale == null)
				cb_IsFollowingSystemLocale = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsFollowingSystemLocale);
			return cb_IsFollowingSystemLocale;
		}

		/// <summary>
		/// Entry point Java calls on a .NET implementation: the receiver pointer is mapped back to
		/// its managed object without taking over Java's reference, and the bool goes back as the
		/// JNI boolean result.
		/// </summary>
		static bool n_IsFollowingSystemLocale (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Libraries.Com.Yariksoffice.Lingver.Store.ILib__LingverLocaleStore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.IsFollowingSystemLocale;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID, zero until the first read of IsFollowingSystemLocale; kept per
		/// instance because it is looked up on this object's class.
		/// </summary>
		IntPtr id_IsFollowingSystemLocale;
		static Delegate? cb_GetLocale;
#pragma warning disable 0169
		static Delegate GetGetLocaleHandler ()
		{
			if (cb_GetLocale == null)
				cb_GetLocale = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLocale);
			return cb_GetLocale;
		}

		static IntPtr n_GetLocale (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Libraries.Com.Yariksoffice.Lingver.Store.ILib__LingverLocaleStore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.Locale;
			// A null locale goes back to Java as a zero handle, which Java sees as null; otherwise
			// the existing handle is returned, with no new reference made.
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_GetLocale;
		static Delegate? cb_PersistLocale_Ljava_util_Locale_;
#pragma warning disable 0169
		static Delegate GetPersistLocale_Ljava_util_Locale_Handler ()
		{
			if (cb_PersistLocale_Ljava_util_Locale_ == null)
				cb_PersistLocale_Ljava_util_Locale_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_PersistLocale_Ljava_util_Locale_);
			return cb_PersistLocale_Ljava_util_Locale_;
		}

		static void n_PersistLocale_Ljava_util_Locale_ (IntPtr jnienv, IntPtr native__this, IntPtr native_locale)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Libraries.Com.Yariksoffice.Lingver.Store.ILib__LingverLocaleStore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both pointers belong to the Java caller, hence DoNotTransfer; a Java null locale
			// arrives here as null.
			var locale = global::Java.Lang.Object.GetObject<global::Java.Util.Locale> (native_locale, JniHandleOwnership.DoNotTransfer);
			__this.PersistLocale (locale!);
		}
#pragma warning restore 0169

		IntPtr id_PersistLocale_Ljava_util_Locale_;
		/// <summary>
		/// Looks up the method ID on first use, then packs the single argument into a
		/// stack-allocated JValue array for CallVoidMethod; a null locale is sent as Java null.
		/// </summary>
		public unsafe void PersistLocale (global::Java.Util.Locale? locale)
		{
			if (id_PersistLocale_Ljava_util_Locale_ == IntPtr.Zero)
				id_PersistLocale_Ljava_util_Locale_ = JNIEnv.GetMethodID (class_ref, "persistLocale", "(Ljava/util/Locale;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (locale == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) locale).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_PersistLocale_Ljava_util_Locale_, __args);
		}

		static Delegate? cb_SetFollowSystemLocale_Z;
#pragma warning disable 0169
		static Delegate GetSetFollowSystemLocale_ZHandler ()
		{
			if (cb_SetFollowSystemLocale_Z == null)
				cb_SetFollowSystemLocale_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetFollowSystemLocale_Z);
			return cb_SetFollowSystemLocale_Z;
		}

		/// <summary>
		/// The JNI boolean arrives already converted to bool and is forwarded unchanged.
		/// </summary>
		static void n_SetFollowSystemLocale_Z (IntPtr jnienv, IntPtr native__this, bool native_value)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Libraries.Com.Yariksoffice.Lingver.Store.ILib__LingverLocaleStore> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var value = native_value;
			__this.SetFollowSystemLocale (value);
		}
#pragma warning restore 0169

		IntPtr id_SetFollowSystemLocale_Z;
		/// <summary>
		/// Same pattern as PersistLocale with a boolean argument; the descriptor (Z)V means one
		/// boolean in and nothing out.
		/// </summary>
		public unsafe void SetFollowSystemLocale (bool value)
		{
			if (id_SetFollowSystemLocale_Z == IntPtr.Zero)
				id_SetFollowSystemLocale_Z = JNIEnv.GetMethodID (class_ref, "setFollowSystemLocale", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (value);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_SetFollowSystemLocale_Z, __args);
		}

		/// <summary>
		/// Found by name and descriptor ()Z, no arguments returning a boolean; every read makes a
		/// JNI call, and only the method ID is cached.
		/// </summary>
		public unsafe bool IsFollowingSystemLocale {
			get {
				if (id_IsFollowingSystemLocale == IntPtr.Zero)
					id_IsFollowingSystemLocale = JNIEnv.GetMethodID (class_ref, "isFollowingSystemLocale", "()Z");
				var __r = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_IsFollowingSystemLocale);
				return __r;
			}
		}

		public unsafe global::Java.Util.Locale? Locale {
			get {
				if (id_GetLocale == IntPtr.Zero)
					id_GetLocale = JNIEnv.GetMethodID (class_ref, "getLocale", "()Ljava/util/Locale;");
				// TransferLocalRef hands the local reference from CallObjectMethod to the wrapper,
				// which then owns it; a Java null yields null.
				var __r = global::Java.Lang.Object.GetObject<global::Java.Util.Locale> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetLocale), JniHandleOwnership.TransferLocalRef);
				return __r;
			}
		}

	}
}
