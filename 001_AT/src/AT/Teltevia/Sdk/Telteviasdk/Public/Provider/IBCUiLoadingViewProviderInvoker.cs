/*
 * Lets .NET code read the loading image URL from a Java object that implements
 * IBCUiLoadingViewProvider, and lets Java read it from a .NET implementation. The constructor
 * validates the handle, then keeps the object's runtime class in class_ref as a global reference.
 * LoadingImageUrl uses that reference to resolve and cache its method ID. The static
 * n_GetLoadingImageUrl handler serves calls coming from Java by returning the managed peer's value
 * as a Java string. Dispose frees the class reference.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Telteviasdk.Public.Provider {

	/// <summary>
	/// Wraps a Java object that implements IBCUiLoadingViewProvider, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of IBCUiLoadingViewProvider name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenLoadingViewProvider", DoNotGenerateAcw=true)]
	internal partial class IBCUiLoadingViewProviderInvoker : global::Java.Lang.Object, IBCUiLoadingViewProvider {

		/// <summary>
		/// Binds the Java type name to this managed type; Validate tests incoming handles against
		/// the class this resolves to.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenLoadingViewProvider", typeof (IBCUiLoadingViewProviderInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class, created in the constructor and
		/// released in Dispose; LoadingImageUrl looks up its method ID through it.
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

		public static IBCUiLoadingViewProvider? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBCUiLoadingViewProvider> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A handle whose object is not an instance of the registered Java type raises
			// InvalidCastException before the base constructor adopts it.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.telteviasdk.public.provider.FennoFenLoadingViewProvider"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The guard and the reset to zero together make Dispose safe to repeat without freeing
			// the global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBCUiLoadingViewProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one so it outlives this JNI frame,
			// and it is then freed so it does not linger in the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_GetLoadingImageUrl;
#pragma warning disable 0169
		static Delegate GetGetLoadingImageUrlHandler ()
		{
			// Created once and then reused.
			if (cb_GetLoadingImageUrl == null)
				cb_GetLoadingImageUrl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLoadingImageUrl);
			return cb_GetLoadingImageUrl;
		}

		static IntPtr n_GetLoadingImageUrl (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer means Java keeps ownership of the receiver reference; only the
			// existing managed peer is looked up.
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiLoadingViewProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.LoadingImageUrl;
			// The returned local reference to the new Java string is handed to Java as the method
			// result.
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		IntPtr id_GetLoadingImageUrl;
		public unsafe string? LoadingImageUrl {
			get {
				// The method ID is resolved on the first read and reused afterwards; zero means it
				// has not been looked up yet.
				if (id_GetLoadingImageUrl == IntPtr.Zero)
					id_GetLoadingImageUrl = JNIEnv.GetMethodID (class_ref, "getLoadingImageUrl", "()Ljava/lang/String;");
				// TransferLocalRef hands the returned local reference to GetString, which releases
				// it after copying the text.
				var __r = JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetLoadingImageUrl), JniHandleOwnership.TransferLocalRef);
				return __r;
			}
		}

	}
}
