/*
 * Connects the Java interceptor interface to .NET. Intercept passes a chain object to the wrapped
 * Java interceptor and wraps the response it returns. The n_Intercept handler lets Java invoke a
 * managed ILib__Interceptor and receive its response handle. The instance keeps a global reference
 * to the object's runtime class from construction until Dispose, and the intercept method ID is
 * resolved against it once and then reused.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp {

	/// <summary>
	/// Wraps a Java object that implements ILib__Interceptor, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__Interceptor name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor", DoNotGenerateAcw=true)]
	internal partial class ILib__InterceptorInvoker : global::Java.Lang.Object, ILib__Interceptor {

		/// <summary>
		/// Used for the interface type check in Validate and for ThresholdType; method calls go
		/// through class_ref instead.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor", typeof (ILib__InterceptorInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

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

		public static ILib__Interceptor? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__Interceptor> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// An instance check against the interface class; a failing handle raises
			// InvalidCastException with both class names before any wrapper state is created.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Interceptor"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Guards against a double release, since class_ref is zeroed after the first Dispose.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__InterceptorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives the concrete Java class, which is where the intercept method ID
			// is looked up later.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// The handler delegate is created at most once per run through this lazy check and then
		/// returned on every request.
		/// </summary>
		static Delegate? cb_Intercept_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Interceptor_Chain_;
#pragma warning disable 0169
		static Delegate GetIntercept_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Interceptor_Chain_Handler ()
		{
			if (cb_Intercept_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Interceptor_Chain_ == null)
				cb_Intercept_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Interceptor_Chain_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Intercept_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Interceptor_Chain_);
			return cb_Intercept_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Interceptor_Chain_;
		}

		/// <summary>
		/// Java calls this when a managed object implements the interceptor. Both handles are
		/// borrowed (DoNotTransfer), so nothing here deletes them.
		/// </summary>
		static IntPtr n_Intercept_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Interceptor_Chain_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Interceptor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the chain through the nested IChain interface, so a Java chain object arrives
			// in .NET as an IChain.
			var p0 = global::Java.Lang.Object.GetObject<ILib__Interceptor.IChain> (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.Intercept (p0!);
			// Returns the response peer's existing handle rather than a new reference; a null
			// managed response comes back to Java as a null reference.
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero means not yet looked up; the first Intercept call fills it from class_ref.
		/// </summary>
		IntPtr id_Intercept_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Interceptor_Chain_;
		public unsafe Lib__Response Intercept (ILib__Interceptor.IChain p0)
		{
			if (id_Intercept_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Interceptor_Chain_ == IntPtr.Zero)
				id_Intercept_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Interceptor_Chain_ = JNIEnv.GetMethodID (class_ref, "intercept", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Interceptor$Chain;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;");
			JValue* __args = stackalloc JValue [1];
			// A null chain is sent to Java as IntPtr.Zero.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
			// The local reference returned by Java is transferred to the Lib__Response wrapper,
			// which releases it.
			var __r = global::Java.Lang.Object.GetObject<Lib__Response> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_Intercept_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Interceptor_Chain_, __args), JniHandleOwnership.TransferLocalRef);
			return __r;
		}

	}
}
