/*
 * Forwards LegalUrl and MapLegalUrlResponse from .NET to a Java object over JNI, and routes Java
 * calls to a .NET implementation through the static n_ handlers. The constructor checks the handle
 * against the interface, then keeps a global reference to the object's concrete class. Method IDs
 * are resolved against that class on first use and cached per instance, and Dispose frees the
 * reference.
 */
using Android.Runtime;
using Java.Interop;
using System.Runtime.Serialization;
using System;

namespace AT.Teltevia.Sdk.Token {

	/// <summary>
	/// Wraps a Java object that implements IBCCustomLegalProvider, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of IBCCustomLegalProvider name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/BCCustomLegalProvider", DoNotGenerateAcw=true)]
	internal partial class IBCCustomLegalProviderInvoker : global::Java.Lang.Object, IBCCustomLegalProvider {

		/// <summary>
		/// java_class_ref below comes from this lookup and is the interface's class, not the class
		/// of a wrapped object.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/BCCustomLegalProvider", typeof (IBCCustomLegalProviderInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference set in the constructor and freed in Dispose; method IDs are looked up
		/// against it, so they resolve on the object's concrete class.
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

		public static IBCCustomLegalProvider? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBCCustomLegalProvider> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor keeps the handle, so an object that does not implement
		/// the interface causes an InvalidCastException that names its real class, and no wrapper
		/// is made.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.BCCustomLegalProvider"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete keeps a second Dispose from freeing the same global
			// reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBCCustomLegalProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference; it is promoted to a global one that lasts
			// across calls, and the local one is deleted at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Built on the first request and reused on later ones.
		/// </summary>
		static Delegate? cb_GetLegalUrl;
#pragma warning disable 0169
		static Delegate GetGetLegalUrlHandler ()
		{
			if (cb_GetLegalUrl == null)
				cb_GetLegalUrl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLegalUrl);
			return cb_GetLegalUrl;
		}

		/// <summary>
		/// Called from Java on a .NET implementation; DoNotTransfer leaves the receiver reference
		/// with the Java caller, and the string goes back as a new local reference.
		/// </summary>
		static IntPtr n_GetLegalUrl (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.IBCCustomLegalProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.LegalUrl;
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		IntPtr id_GetLegalUrl;
		static Delegate? cb_MapLegalUrlResponse_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetMapLegalUrlResponse_Ljava_lang_String_Handler ()
		{
			if (cb_MapLegalUrlResponse_Ljava_lang_String_ == null)
				cb_MapLegalUrlResponse_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_MapLegalUrlResponse_Ljava_lang_String_);
			return cb_MapLegalUrlResponse_Ljava_lang_String_;
		}

		static IntPtr n_MapLegalUrlResponse_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_response)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.IBCCustomLegalProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var response = JNIEnv.GetString (native_response, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.MapLegalUrlResponse (response!);
			// A null result becomes a null Java reference; otherwise Java gets the handle of the
			// result's peer object.
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_MapLegalUrlResponse_Ljava_lang_String_;
		public unsafe AT.Teltevia.Sdk.Token.BCLegal? MapLegalUrlResponse (string? response)
		{
			// Looked up on the first call per wrapper, using the signature of one String parameter
			// and a BCLegal result.
			if (id_MapLegalUrlResponse_Ljava_lang_String_ == IntPtr.Zero)
				id_MapLegalUrlResponse_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "mapLegalUrlResponse", "(Ljava/lang/String;)Lat/teltevia/sdk/token/BCLegal;");
			JValue* __args = stackalloc JValue [1];
			IntPtr native_response = JNIEnv.NewString (response);
			__args [0] = new JValue (native_response);
			var __r = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.BCLegal> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_MapLegalUrlResponse_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Deleted only after the call returns, because Java reads the argument during the
			// call.
			JNIEnv.DeleteLocalRef (native_response);
			return __r;
		}

		public unsafe string? LegalUrl {
			get {
				if (id_GetLegalUrl == IntPtr.Zero)
					id_GetLegalUrl = JNIEnv.GetMethodID (class_ref, "getLegalUrl", "()Ljava/lang/String;");
				// TransferLocalRef lets GetString convert the returned Java string and release its
				// local reference.
				var __r = JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetLegalUrl), JniHandleOwnership.TransferLocalRef);
				return __r;
			}
		}

	}
}
