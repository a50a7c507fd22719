/*
 * Exposes a Java authenticator type to .NET through JNI. A managed interface declares the
 * authenticate call and a static NONE value, and an obsolete abstract class repeats that static
 * for older callers. An internal invoker wraps any Java object that implements the type. Calls
 * flow both ways: managed code calling Authenticate on a wrapped object goes through the invoker,
 * which looks up the Java method once per instance and calls it, while Java calling authenticate
 * on a managed implementation enters the static native callback. The invoker holds a global
 * reference to the wrapped object's class from construction until Dispose.
 */
using System;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp {

	// Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/class[@name='Lib__Authenticator']"
	[Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Authenticator", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Authenticator' type. This class will be removed in a future release.")]
	public abstract class Lib__Authenticator : global::Java.Lang.Object {

		/// <summary>
		/// The internal constructor stops code outside this assembly from creating or subclassing
		/// the class, so only its static None member is usable.
		/// </summary>
		internal Lib__Authenticator () {}

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/class[@name='Lib__Authenticator']/field[@name='NONE']"
		[Register ("NONE")]
		[global::System.Obsolete ("Use 'AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Authenticator.None'. This class will be removed in a future release.")]
		public static unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Authenticator None {
			get {
				// Each read fetches the Java static field again through the member table, keyed by
				// field name joined to its JNI type signature; TransferLocalRef gives the returned
				// local reference to the managed wrapper, which then owns and frees it.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Authenticator> (_members.StaticFields.GetObjectValue ("NONE.Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Authenticator;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Member table bound to the Java class name, used here only to resolve the static NONE
		/// field.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Authenticator", typeof (Lib__Authenticator));
	}

	/// <summary>
	/// Register ties this interface to the Java type and names the invoker class used to wrap Java
	/// objects that implement it, so handles arriving from Java can be turned into this interface.
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Authenticator", "", "AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__AuthenticatorInvoker")]
	public interface ILib__Authenticator : IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/class[@name='Lib__Authenticator']/method[@name='authenticate' and count(parameter)=2 and parameter[1][@type='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Route'] and parameter[2][@type='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Response']]"
		[global::Android.Runtime.Register ("authenticate", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Route;Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;", "GetAuthenticate_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Route_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__AuthenticatorInvoker, ZalreRix")]
		AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request? Authenticate (AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Route? p0, AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response? p1);

		// Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/class[@name='Lib__Authenticator']/field[@name='NONE']"
		[global::Android.Runtime.Register ("NONE")]
		public static unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Authenticator None {
			get {
				// Reads the same Java static field as the obsolete class getter, but through the
				// interface's own member table.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Authenticator> (_members.StaticFields.GetObjectValue ("NONE.Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Authenticator;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// isInterface: true tells the member table that the Java type is an interface rather than
		/// a class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Authenticator", typeof (ILib__Authenticator), isInterface: true);
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Authenticator']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Authenticator", DoNotGenerateAcw=true)]
	internal class ILib__AuthenticatorInvoker : global::Java.Lang.Object, ILib__Authenticator {
		/// <summary>
		/// Global reference to the runtime class of the wrapped object, which may be a subclass of
		/// the declared type; method lookups use it, and it is zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		static IntPtr java_class_ref {
			// The declared Java type from the member table; Validate checks incoming handles
			// against it.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the wrapped object's actual class to the base class, which uses it as the
			// class for the calls it makes.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Managed type paired with ThresholdClass, taken from the invoker's member table.
			get { return _members.ManagedPeerType; }
		}

		public static global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Authenticator? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			// Wraps a raw handle; transfer decides whether the wrapper takes ownership of that
			// reference or leaves it to the caller.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Authenticator> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor stores the handle, so an object that does not
			// implement the Java type fails with an InvalidCastException naming its real class and
			// no wrapper is built.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Authenticator"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The global reference is released once; zeroing it afterwards makes a repeated
			// Dispose skip the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__AuthenticatorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that stops being valid when the current JNI
			// frame ends, so it is promoted to a global reference and the local one is deleted
			// right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Callback delegate cached in a static field, so it is created once and stays reachable
		/// for as long as native code may call it.
		/// </summary>
		static Delegate? cb_authenticate_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Route_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_;
#pragma warning disable 0169
		/// <summary>
		/// Returns the delegate for the native authenticate callback, creating it on first request.
		/// </summary>
		static Delegate GetAuthenticate_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Route_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_Handler ()
		{
			if (cb_authenticate_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Route_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_ == null)
				cb_authenticate_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Route_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Authenticate_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Route_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_);
			return cb_authenticate_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Route_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_;
		}

		/// <summary>
		/// Entry point used when Java calls authenticate on an object implemented in managed code.
		/// </summary>
		static IntPtr n_Authenticate_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Route_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// DoNotTransfer is used for all three handles because they belong to the calling Java
			// frame; the wrappers must not delete them.
			global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Authenticator __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Authenticator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Route? p0 = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Route> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response? p1 = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches to the managed implementation with the converted route and response.
			global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request? __ret = __this.Authenticate (p0, p1);
			// Hands the result back as a new local reference for the Java caller.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance cache of the Java method ID, filled on the first Authenticate call.
		/// </summary>
		IntPtr id_authenticate_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Route_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_;
		public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request? Authenticate (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Route? p0, global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response? p1)
		{
			// The ID is resolved against class_ref by name and JNI signature; the signature must
			// match the Java method exactly or the lookup fails.
			if (id_authenticate_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Route_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_ == IntPtr.Zero)
				id_authenticate_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Route_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_ = JNIEnv.GetMethodID (class_ref, "authenticate", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Route;Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;");
			// Two stack slots hold the arguments in the Java parameter order: route first, then
			// response.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// CallObjectMethod invokes the Java method on the wrapped object; TransferLocalRef
			// lets the returned request wrapper own and free the local reference.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request> (JNIEnv.CallObjectMethod (Handle, id_authenticate_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Route_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Response_, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The invoker's own member table, which supplies JniPeerMembers, ThresholdType and
		/// java_class_ref.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Authenticator", typeof (ILib__AuthenticatorInvoker));
	}

}
