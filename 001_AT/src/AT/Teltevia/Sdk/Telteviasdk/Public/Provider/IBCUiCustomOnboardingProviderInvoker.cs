/*
 * Lets .NET code call a Java object that implements IBCUiCustomOnboardingProvider, and lets Java
 * call back into a .NET implementation of it. The constructor checks the handle against the Java
 * type held in _members. It then keeps the object's runtime class as a global reference in
 * class_ref, which ThresholdClass exposes. The two property getters use class_ref to look up and
 * cache their method IDs before calling into Java. The static n_ handlers run the other way: Java
 * passes a receiver handle, the handler finds the managed peer, and it returns that peer's string
 * property as a new Java string.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Telteviasdk.Public.Provider {

	/// <summary>
	/// Wraps a Java object that implements IBCUiCustomOnboardingProvider, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of IBCUiCustomOnboardingProvider name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenCustomOnboardingProvider", DoNotGenerateAcw=true)]
	internal partial class IBCUiCustomOnboardingProviderInvoker : global::Java.Lang.Object, IBCUiCustomOnboardingProvider {

		/// <summary>
		/// Binds the Java type name to this managed type; java_class_ref and JniPeerMembers both
		/// read from it, so the name has to match the Java class exactly or Validate and peer
		/// lookups fail.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenCustomOnboardingProvider", typeof (IBCUiCustomOnboardingProviderInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the runtime class of the wrapped instance, set in the constructor
		/// and zeroed in Dispose; every method ID lookup goes through it, so it has to be set
		/// before either property is read.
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

		public static IBCUiCustomOnboardingProvider? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBCUiCustomOnboardingProvider> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Validate runs inside the base constructor call, before the handle is adopted, so a
			// handle to an object of another type fails with InvalidCastException and no peer is
			// created for it.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.telteviasdk.public.provider.FennoFenCustomOnboardingProvider"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing after the delete keeps a second Dispose call from deleting the same global
			// reference twice.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBCUiCustomOnboardingProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference, valid only in the current JNI frame. It is
			// promoted to a global reference so later property reads can use it, and the local one
			// is freed at once so it does not hold a slot in the local reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_GetCustomOnboardingUrlParam;
#pragma warning disable 0169
		static Delegate GetGetCustomOnboardingUrlParamHandler ()
		{
			// The delegate is built on the first request and the same instance is returned on
			// every later one.
			if (cb_GetCustomOnboardingUrlParam == null)
				cb_GetCustomOnboardingUrlParam = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCustomOnboardingUrlParam);
			return cb_GetCustomOnboardingUrlParam;
		}

		static IntPtr n_GetCustomOnboardingUrlParam (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves ownership of the receiver reference with Java; the call only
			// finds the managed object behind it.
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomOnboardingProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.CustomOnboardingUrlParam;
			// NewString copies the managed string into a new Java string, and its local reference
			// becomes the value Java receives.
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getCustomOnboardingUrlParam, zero until the first read of
		/// CustomOnboardingUrlParam resolves it against class_ref; each instance keeps its own
		/// copy.
		/// </summary>
		IntPtr id_GetCustomOnboardingUrlParam;
		static Delegate? cb_GetEncryptedPrefillData;
#pragma warning disable 0169
		static Delegate GetGetEncryptedPrefillDataHandler ()
		{
			if (cb_GetEncryptedPrefillData == null)
				cb_GetEncryptedPrefillData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEncryptedPrefillData);
			return cb_GetEncryptedPrefillData;
		}

		static IntPtr n_GetEncryptedPrefillData (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomOnboardingProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.EncryptedPrefillData;
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		IntPtr id_GetEncryptedPrefillData;
		public unsafe string? CustomOnboardingUrlParam {
			get {
				if (id_GetCustomOnboardingUrlParam == IntPtr.Zero)
					id_GetCustomOnboardingUrlParam = JNIEnv.GetMethodID (class_ref, "getCustomOnboardingUrlParam", "()Ljava/lang/String;");
				// CallObjectMethod returns a local reference; TransferLocalRef lets GetString take
				// it over and release it after copying the characters into a managed string.
				var __r = JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetCustomOnboardingUrlParam), JniHandleOwnership.TransferLocalRef);
				return __r;
			}
		}

		public unsafe string? EncryptedPrefillData {
			get {
				// Same lazy lookup as CustomOnboardingUrlParam: the first read resolves
				// getEncryptedPrefillData into id_GetEncryptedPrefillData, and later reads reuse
				// that ID.
				if (id_GetEncryptedPrefillData == IntPtr.Zero)
					id_GetEncryptedPrefillData = JNIEnv.GetMethodID (class_ref, "getEncryptedPrefillData", "()Ljava/lang/String;");
				var __r = JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetEncryptedPrefillData), JniHandleOwnership.TransferLocalRef);
				return __r;
			}
		}

	}
}
