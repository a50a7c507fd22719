/*
 * Lets .NET code read a list of BCCardMenuSectionItem values from a Java object that implements
 * IBCUiSettingsProvider, and lets Java read it from a .NET implementation. The constructor
 * validates the handle and keeps the object's runtime class as a global reference in class_ref.
 * CustomSettings uses that reference to find getCustomSettings and wraps the returned
 * java.util.List as a managed IList. The static n_GetCustomSettings handler converts a managed
 * list the other way for calls coming from Java.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Telteviasdk.Public.Provider {

	/// <summary>
	/// Wraps a Java object that implements IBCUiSettingsProvider, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of IBCUiSettingsProvider name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenSettingsProvider", DoNotGenerateAcw=true)]
	internal partial class IBCUiSettingsProviderInvoker : global::Java.Lang.Object, IBCUiSettingsProvider {

		/// <summary>
		/// Binds the Java type name to this managed type, for Validate and for peer lookups.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenSettingsProvider", typeof (IBCUiSettingsProviderInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class; it lives from the constructor
		/// until Dispose, and CustomSettings resolves its method ID through it.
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

		public static IBCUiSettingsProvider? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBCUiSettingsProvider> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A handle to an object of another type throws InvalidCastException before the base
			// constructor adopts it.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.telteviasdk.public.provider.FennoFenSettingsProvider"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing after the delete makes a repeated Dispose harmless.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBCUiSettingsProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is made global for use across calls, and the local copy is
			// freed immediately.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_GetCustomSettings;
#pragma warning disable 0169
		static Delegate GetGetCustomSettingsHandler ()
		{
			// Created once and then reused for every later request.
			if (cb_GetCustomSettings == null)
				cb_GetCustomSettings = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCustomSettings);
			return cb_GetCustomSettings;
		}

		static IntPtr n_GetCustomSettings (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer keeps ownership of the receiver reference with Java.
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiSettingsProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.CustomSettings;
			// ToLocalJniHandle turns the managed list into a Java list and returns a local
			// reference to it as the method result.
			return global::Android.Runtime.JavaList<global::AT.Teltevia.Sdk.Token.BCCardMenuSectionItem>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for getCustomSettings; it is zero until the first read of CustomSettings looks
		/// it up.
		/// </summary>
		IntPtr id_GetCustomSettings;
		public unsafe global::System.Collections.Generic.IList<global::AT.Teltevia.Sdk.Token.BCCardMenuSectionItem>? CustomSettings {
			get {
				if (id_GetCustomSettings == IntPtr.Zero)
					id_GetCustomSettings = JNIEnv.GetMethodID (class_ref, "getCustomSettings", "()Ljava/util/List;");
				// FromJniHandle wraps the returned java.util.List as an IList of
				// BCCardMenuSectionItem. TransferLocalRef gives the wrapper ownership of the local
				// reference, so it is not freed here.
				var __r = global::Android.Runtime.JavaList<global::AT.Teltevia.Sdk.Token.BCCardMenuSectionItem>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetCustomSettings), JniHandleOwnership.TransferLocalRef);
				return __r;
			}
		}

	}
}
