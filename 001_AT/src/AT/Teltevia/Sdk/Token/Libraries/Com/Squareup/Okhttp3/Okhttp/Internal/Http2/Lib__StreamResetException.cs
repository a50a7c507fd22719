/*
 * Lets C# code create and inspect a Java IOException subclass that carries an HTTP/2 error code
 * object. The static member table looks up the Java class by name, and every field access and
 * constructor call goes through it using JNI signature strings. The internal constructor wraps a
 * Java object that already exists, while the public one creates a new Java instance and binds it
 * to this wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http2
{
    // Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.internal.http2']/class[@name='Lib__StreamResetException']"
    [global::Android.Runtime.Register("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__StreamResetException", DoNotGenerateAcw = true)]
    public sealed class Lib__StreamResetException : global::Java.IO.IOException
    {
        /// <summary>
        /// Shared by all instances; the class path must match the Register attribute, or lookups
        /// against the Java class will fail.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__StreamResetException", typeof (Lib__StreamResetException));

        // Metadata.xml XPath field reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.internal.http2']/class[@name='Lib__StreamResetException']/field[@name='libErrorCode']"
        [Register ("libErrorCode")]
        public global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http2.Lib__ErrorCode LibErrorCode {
			get {
				const string __id = "libErrorCode.Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__ErrorCode;";

				// The field is found by name plus JNI type signature, so the signature in __id
				// must match the Java field's declared type.
				var __v = _members.InstanceFields.GetObjectValue (__id, this);
				// TransferLocalRef gives the local reference to the returned wrapper, so it is not
				// deleted here.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http2.Lib__ErrorCode>(__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "libErrorCode.Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__ErrorCode;";
				// A fresh local reference is made only for the duration of the write.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// Deleted in finally so that a throwing SetValue does not leak a local
					// reference.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Hides the inherited class_ref so code asking this type gets its own Java class handle
		/// rather than the base exception's.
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
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Used to wrap an existing Java object; transfer states whether this wrapper takes over
		/// the reference.
		/// </summary>
		internal Lib__StreamResetException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.internal.http2']/class[@name='Lib__StreamResetException']/constructor[@name='Lib__StreamResetException' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.internal.http2.Lib__ErrorCode']]"
		[Register (".ctor", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__ErrorCode;)V", "")]
		public unsafe Lib__StreamResetException (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.Http2.Lib__ErrorCode libErrorCode) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a handle is already set, so a second Java object is not created.
			if (Handle != IntPtr.Zero) {
				return;
			}

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null error code is passed to Java as a null reference.
				__args [0] = new JniArgumentValue ((libErrorCode == null) ? IntPtr.Zero : ((global::Java.Lang.Object) libErrorCode).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__ErrorCode;)V", GetType (), __args);
				// The handle is bound before FinishCreateInstance runs, so the Java constructor
				// completes against an already-linked wrapper.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/http2/Lib__ErrorCode;)V", this, __args);
			} finally {
				// Only the raw handle went to JNI, so this keeps the managed error code from being
				// collected until the call returns.
				global::System.GC.KeepAlive (libErrorCode);
			}
		}
    }
}
