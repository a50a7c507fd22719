/*
 * Lets .NET and Java code call each other through the Java cookie-jar interface named in the
 * Register attribute. Calls from .NET go through LoadForRequest and SaveFromResponse. Each looks
 * up a Java method ID on the wrapped object's own class, packs its arguments into a JValue array
 * and invokes the method over JNI. Calls from Java arrive at the static n_ methods, which the
 * Get…Handler methods hand out as cached delegates; these wrap the raw handles as .NET objects and
 * forward to the managed ILib__CookieJar behind the Java object. The constructor runs Validate
 * first and then takes a global class reference, which every method-ID lookup needs and which
 * Dispose releases.
 */
using AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp;
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp {

	/// <summary>
	/// Wraps a Java object that implements ILib__CookieJar, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__CookieJar name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__CookieJar", DoNotGenerateAcw=true)]
	internal partial class ILib__CookieJarInvoker : global::Java.Lang.Object, ILib__CookieJar {

		/// <summary>
		/// Describes the Java interface type itself. The interface class it resolves is used only
		/// for the instance check in Validate, while method lookups use class_ref instead.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__CookieJar", typeof (ILib__CookieJarInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the runtime class of the wrapped Java object, not to the interface.
		/// It is set once in the constructor and released in Dispose. Method IDs are looked up
		/// against it, so it must be non-zero before any bound method is called.
		/// </summary>
		IntPtr class_ref;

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

		public static ILib__CookieJar? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__CookieJar> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle, so an object that does not implement
		/// the Java interface throws InvalidCastException before the wrapper holds it. The message
		/// names the object's actual Java class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__CookieJar"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and the reset make a second Dispose call skip DeleteGlobalRef rather
			// than delete the same reference twice; base.Dispose then releases the object handle
			// itself.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__CookieJarInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that lasts only for the current JNI frame.
			// It is promoted to a global reference so later calls on any thread can use it, and
			// the local one is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Caching the delegate keeps it reachable while the Java side can call it, and builds it
		/// only on the first request for the handler.
		/// </summary>
		static Delegate? cb_LoadForRequest_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_;
#pragma warning disable 0169
		static Delegate GetLoadForRequest_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_Handler ()
		{
			if (cb_LoadForRequest_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_ == null)
				cb_LoadForRequest_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_LoadForRequest_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_);
			return cb_LoadForRequest_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_;
		}

		/// <summary>
		/// Entry point when Java calls loadForRequest on an object backed by a managed
		/// ILib__CookieJar. The incoming handles still belong to the caller, hence DoNotTransfer.
		/// The managed result is turned into a new local reference that Java receives as the call's
		/// return value.
		/// </summary>
		static IntPtr n_LoadForRequest_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CookieJar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__HttpUrl> (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.LoadForRequest (p0!);
			return global::Android.Runtime.JavaList<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Cookie>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// The method ID is cached per instance because it is resolved from this object's own
		/// class_ref, and two wrapped objects may have different runtime classes.
		/// </summary>
		IntPtr id_LoadForRequest_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_;
		public unsafe System.Collections.Generic.IList<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Cookie> LoadForRequest (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__HttpUrl? p0)
		{
			if (id_LoadForRequest_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_ == IntPtr.Zero)
				id_LoadForRequest_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_ = JNIEnv.GetMethodID (class_ref, "loadForRequest", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__HttpUrl;)Ljava/util/List;");
			JValue* __args = stackalloc JValue [1];
			// A null URL reaches Java as a null reference (IntPtr.Zero).
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
			// TransferLocalRef hands the local reference returned by Java to the JavaList wrapper,
			// which then owns releasing it.
			var __r = global::Android.Runtime.JavaList<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Cookie>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_LoadForRequest_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_, __args), JniHandleOwnership.TransferLocalRef);
			return __r;
		}

		static Delegate? cb_SaveFromResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetSaveFromResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_Ljava_util_List_Handler ()
		{
			if (cb_SaveFromResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_Ljava_util_List_ == null)
				cb_SaveFromResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SaveFromResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_Ljava_util_List_);
			return cb_SaveFromResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_Ljava_util_List_;
		}

		/// <summary>
		/// Follows the same path as the loadForRequest handler but returns nothing. The incoming
		/// list handle is wrapped without taking ownership, so it stays Java's to release.
		/// </summary>
		static void n_SaveFromResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CookieJar> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__HttpUrl> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Android.Runtime.JavaList<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Cookie>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SaveFromResponse (p0!, p1!);
		}
#pragma warning restore 0169

		IntPtr id_SaveFromResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_Ljava_util_List_;
		public unsafe void SaveFromResponse (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__HttpUrl? p0, System.Collections.Generic.IList<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Cookie>? p1)
		{
			if (id_SaveFromResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_Ljava_util_List_ == IntPtr.Zero)
				id_SaveFromResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "saveFromResponse", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__HttpUrl;Ljava/util/List;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
			// Converts the managed list into a local JNI reference owned by this method. It is
			// deleted right after the call so that repeated calls do not pile up local references
			// in the current frame.
			IntPtr native_p1 = global::Android.Runtime.JavaList<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Cookie>.ToLocalJniHandle (p1);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_SaveFromResponse_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__HttpUrl_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

	}
}
