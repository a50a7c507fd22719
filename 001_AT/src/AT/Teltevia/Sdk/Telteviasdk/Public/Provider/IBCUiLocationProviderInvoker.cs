/*
 * Lets .NET code call a Java object that implements IBCUiLocationProvider, and lets Java call a
 * .NET implementation of it. The three operations (GetLocation, RequestLocationPermission,
 * RequestLocationService) take Kotlin function objects as success and error callbacks rather than
 * returning values. In the .NET-to-Java direction, each method resolves and caches its method ID
 * against class_ref and packs its arguments into a stack-allocated JValue array whose order
 * follows the JNI signature. In the Java-to-.NET direction, the static n_ handlers wrap each
 * incoming reference as a managed object without taking ownership, then call the managed peer. The
 * constructor and Dispose manage class_ref the same way in every invoker.
 */
using Android.Runtime;
using Java.IO;
using Java.Interop;
using Kotlin.Jvm.Functions;
using System;

namespace AT.Teltevia.Sdk.Telteviasdk.Public.Provider {

	/// <summary>
	/// Wraps a Java object that implements IBCUiLocationProvider, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of IBCUiLocationProvider name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenLocationProvider", DoNotGenerateAcw=true)]
	internal partial class IBCUiLocationProviderInvoker : global::Java.Lang.Object, IBCUiLocationProvider {

		/// <summary>
		/// Binds the Java type name to this managed type; Validate checks handles against the class
		/// this resolves to.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenLocationProvider", typeof (IBCUiLocationProviderInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class, set in the constructor and
		/// released in Dispose; all three method ID lookups go through it.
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

		public static IBCUiLocationProvider? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBCUiLocationProvider> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects a handle of the wrong type with InvalidCastException before the base
			// constructor adopts it.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.telteviasdk.public.provider.FennoFenLocationProvider"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Resetting to zero lets Dispose run again without deleting the global reference
			// twice.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBCUiLocationProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass is promoted to a global one for use
			// across calls, then freed right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_GetLocation_Lat_teltevia_sdk_telteviasdk_rust_dtos_LocationAccuracy_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function1_Z;
#pragma warning disable 0169
		static Delegate GetGetLocation_Lat_teltevia_sdk_telteviasdk_rust_dtos_LocationAccuracy_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function1_ZHandler ()
		{
			// Built once and cached. The delegate type's parameters line up with n_GetLocation...:
			// the environment, the receiver, three object references and a boolean, with no return
			// value.
			if (cb_GetLocation_Lat_teltevia_sdk_telteviasdk_rust_dtos_LocationAccuracy_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function1_Z == null)
				cb_GetLocation_Lat_teltevia_sdk_telteviasdk_rust_dtos_LocationAccuracy_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function1_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLZ_V) n_GetLocation_Lat_teltevia_sdk_telteviasdk_rust_dtos_LocationAccuracy_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function1_Z);
			return cb_GetLocation_Lat_teltevia_sdk_telteviasdk_rust_dtos_LocationAccuracy_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function1_Z;
		}

		static void n_GetLocation_Lat_teltevia_sdk_telteviasdk_rust_dtos_LocationAccuracy_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function1_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_desiredAccuracy, IntPtr native_success, IntPtr native_error, bool native_forceLocationRequest)
		{
			// Every argument is wrapped with DoNotTransfer, so Java keeps ownership of each
			// reference. The null-forgiving operators below only silence nullability warnings, so
			// a null coming from Java reaches the managed GetLocation as null.
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiLocationProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var desiredAccuracy = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy> (native_desiredAccuracy, JniHandleOwnership.DoNotTransfer);
			var success = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (native_success, JniHandleOwnership.DoNotTransfer);
			var error = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (native_error, JniHandleOwnership.DoNotTransfer);
			// The JNI boolean needs no wrapping and is passed on as a plain bool.
			var forceLocationRequest = native_forceLocationRequest;
			__this.GetLocation (desiredAccuracy!, success!, error!, forceLocationRequest);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached method ID for getLocation; it is zero until the first GetLocation call resolves
		/// it, and it is kept per instance.
		/// </summary>
		IntPtr id_GetLocation_Lat_teltevia_sdk_telteviasdk_rust_dtos_LocationAccuracy_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function1_Z;
		public unsafe void GetLocation (global::AT.Teltevia.Sdk.Telteviasdk.Rust.Dtos.LocationAccuracy desiredAccuracy, global::Kotlin.Jvm.Functions.IFunction1 success, global::Kotlin.Jvm.Functions.IFunction1 error, bool forceLocationRequest)
		{
			if (id_GetLocation_Lat_teltevia_sdk_telteviasdk_rust_dtos_LocationAccuracy_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function1_Z == IntPtr.Zero)
				id_GetLocation_Lat_teltevia_sdk_telteviasdk_rust_dtos_LocationAccuracy_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function1_Z = JNIEnv.GetMethodID (class_ref, "getLocation", "(Lat/teltevia/sdk/telteviasdk/rust/dtos/LocationAccuracy;Lkotlin/jvm/functions/Function1;Lkotlin/jvm/functions/Function1;Z)V");
			// Four slots, one for each Java parameter; the array lives on the stack only for the
			// length of this call.
			JValue* __args = stackalloc JValue [4];
			// A null managed argument becomes IntPtr.Zero, which Java sees as null; otherwise the
			// wrapper's existing handle is passed without creating a new reference.
			__args [0] = new JValue (desiredAccuracy == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) desiredAccuracy).Handle);
			__args [1] = new JValue (success == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) success).Handle);
			__args [2] = new JValue (error == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) error).Handle);
			// Slot 3 carries the boolean as a JNI jboolean.
			__args [3] = new JValue (forceLocationRequest);
			// The call is a void call, so any result from Java arrives only through the success or
			// error callbacks passed in slots 1 and 2.
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_GetLocation_Lat_teltevia_sdk_telteviasdk_rust_dtos_LocationAccuracy_Lkotlin_jvm_functions_Function1_Lkotlin_jvm_functions_Function1_Z, __args);
		}

		static Delegate? cb_RequestLocationPermission_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_;
#pragma warning disable 0169
		static Delegate GetRequestLocationPermission_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Handler ()
		{
			if (cb_RequestLocationPermission_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_ == null)
				cb_RequestLocationPermission_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_RequestLocationPermission_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_);
			return cb_RequestLocationPermission_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_;
		}

		static void n_RequestLocationPermission_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_ (IntPtr jnienv, IntPtr native__this, IntPtr native_success, IntPtr native_error)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiLocationProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Here the success callback is a Function0, with no argument, while the error callback
			// stays a Function1. Both are wrapped without taking ownership.
			var success = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_success, JniHandleOwnership.DoNotTransfer);
			var error = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (native_error, JniHandleOwnership.DoNotTransfer);
			__this.RequestLocationPermission (success!, error!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for requestLocationPermission, resolved on the first call and reused
		/// afterwards.
		/// </summary>
		IntPtr id_RequestLocationPermission_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_;
		public unsafe void RequestLocationPermission (global::Kotlin.Jvm.Functions.IFunction0 success, global::Kotlin.Jvm.Functions.IFunction1 error)
		{
			if (id_RequestLocationPermission_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_ == IntPtr.Zero)
				id_RequestLocationPermission_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_ = JNIEnv.GetMethodID (class_ref, "requestLocationPermission", "(Lkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function1;)V");
			// Two slots, ordered as in the signature above: success first, then error; a null
			// callback is passed to Java as a null reference.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (success == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) success).Handle);
			__args [1] = new JValue (error == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) error).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_RequestLocationPermission_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_, __args);
		}

		static Delegate? cb_RequestLocationService_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_;
#pragma warning disable 0169
		static Delegate GetRequestLocationService_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_Handler ()
		{
			if (cb_RequestLocationService_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_ == null)
				cb_RequestLocationService_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_RequestLocationService_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_);
			return cb_RequestLocationService_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_;
		}

		static void n_RequestLocationService_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_ (IntPtr jnienv, IntPtr native__this, IntPtr native_success, IntPtr native_error)
		{
			// Mirrors the permission handler: the receiver, the Function0 success callback and the
			// Function1 error callback are wrapped without ownership, then passed to the managed
			// RequestLocationService.
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiLocationProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var success = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction0> (native_success, JniHandleOwnership.DoNotTransfer);
			var error = global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (native_error, JniHandleOwnership.DoNotTransfer);
			__this.RequestLocationService (success!, error!);
		}
#pragma warning restore 0169

		IntPtr id_RequestLocationService_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_;
		public unsafe void RequestLocationService (global::Kotlin.Jvm.Functions.IFunction0 success, global::Kotlin.Jvm.Functions.IFunction1 error)
		{
			// Resolved once per instance against class_ref; this signature has the same shape as
			// requestLocationPermission.
			if (id_RequestLocationService_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_ == IntPtr.Zero)
				id_RequestLocationService_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_ = JNIEnv.GetMethodID (class_ref, "requestLocationService", "(Lkotlin/jvm/functions/Function0;Lkotlin/jvm/functions/Function1;)V");
			// Success goes in slot 0 and error in slot 1, matching the signature order.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (success == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) success).Handle);
			__args [1] = new JValue (error == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) error).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_RequestLocationService_Lkotlin_jvm_functions_Function0_Lkotlin_jvm_functions_Function1_, __args);
		}

	}
}
