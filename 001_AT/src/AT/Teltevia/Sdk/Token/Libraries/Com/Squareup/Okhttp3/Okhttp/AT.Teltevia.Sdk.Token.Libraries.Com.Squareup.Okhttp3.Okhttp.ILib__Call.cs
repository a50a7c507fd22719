/*
 * Gives C# a typed view of a Java call interface, whose members execute, enqueue with a callback,
 * cancel, clone or inspect one request, and of its nested factory interface, which turns a request
 * into such a call. IFactoryInvoker wraps a Java object known only to implement the factory. Its
 * constructor checks the type and holds a global reference to the object's runtime class. NewCall
 * resolves the Java method ID on first use and invokes it, and the n_ method with its cached
 * delegate carries calls from Java into a C# implementation. Dispose releases the class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp {

	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Call']"
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Call", "", "AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CallInvoker")]
	public interface ILib__Call : global::Java.Lang.ICloneable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Call']/method[@name='isCanceled' and count(parameter)=0]"
		bool IsCanceled {
			// The getter binds to Java isCanceled with signature ()Z, which takes no arguments and
			// returns a boolean. The third string names the handler the runtime uses to connect a
			// C# implementation to Java.
			[global::Android.Runtime.Register ("isCanceled", "()Z", "GetIsCanceledHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CallInvoker, ZalreRix")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Call']/method[@name='isExecuted' and count(parameter)=0]"
		bool IsExecuted {
			// Same binding shape as IsCanceled, for Java isExecuted, also ()Z.
			[global::Android.Runtime.Register ("isExecuted", "()Z", "GetIsExecutedHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CallInvoker, ZalreRix")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Call']/method[@name='cancel' and count(parameter)=0]"
		[global::Android.Runtime.Register ("cancel", "()V", "GetCancelHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CallInvoker, ZalreRix")]
		void Cancel ();

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Call']/method[@name='clone' and count(parameter)=0]"
		[global::Android.Runtime.Register ("clone", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Call;", "GetCloneHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CallInvoker, ZalreRix")]
		global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call Clone ();

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Call']/method[@name='enqueue' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Callback']]"
		[global::Android.Runtime.Register ("enqueue", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Callback;)V", "GetEnqueue_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Callback_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CallInvoker, ZalreRix")]
		void Enqueue (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Callback p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Call']/method[@name='execute' and count(parameter)=0]"
		[global::Android.Runtime.Register ("execute", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Response;", "GetExecuteHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CallInvoker, ZalreRix")]
		global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Response Execute ();

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Call']/method[@name='request' and count(parameter)=0]"
		[global::Android.Runtime.Register ("request", "()Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;", "GetRequestHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CallInvoker, ZalreRix")]
		global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request Request ();

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Call']/method[@name='timeout' and count(parameter)=0]"
		[global::Android.Runtime.Register ("timeout", "()Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Timeout;", "GetTimeoutHandler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__CallInvoker, ZalreRix")]
		global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.Lib__Timeout Timeout ();

		// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Call']/interface[@name='Factory']"
		[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Call$Factory", DoNotGenerateAcw=true)]
		internal class IFactoryInvoker : global::Java.Lang.Object, global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call.IFactory {
			/// <summary>
			/// Peer table for the nested factory interface, keyed by its JNI name with the $
			/// separator used for nested Java types.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Call$Factory", typeof (IFactoryInvoker));

			/// <summary>
			/// Class of the factory interface itself, used only by Validate. It differs from the
			/// instance field class_ref, which holds the wrapped object's concrete class.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				// Returns the concrete class captured in the constructor rather than the interface
				// class, so it reflects the wrapped object's actual type.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's runtime class. It is set in the
			/// constructor, used by NewCall to look up the method ID, and released and zeroed in
			/// Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed object already bound to the handle, or a new wrapper; transfer
			/// says whether the wrapper takes ownership of the handle.
			/// </summary>
			public static
			new global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call.IFactory? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call.IFactory> (handle, transfer);
			}

			static IntPtr Validate (IntPtr handle)
			{
				// For example, a handle to an object whose class does not implement the factory
				// fails here with InvalidCastException naming the actual Java class and the
				// expected one.
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
							"at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Call.Factory"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The zero check together with the reset below makes a second Dispose skip this
				// reference instead of deleting it twice.
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				// The base class then releases the object handle it owns.
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate runs as the base constructor's argument, so a wrong handle is rejected
			/// before the base class takes ownership of it.
			/// </summary>
			public IFactoryInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference that is valid only for the current JNI
				// frame, so it is promoted to a global one and the local copy is deleted at once.
				IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
				this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Delegate the runtime registers for Java-to-C# calls of newCall; being static, it is
			/// shared by all instances.
			/// </summary>
			static Delegate? cb_newCall_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_;
#pragma warning disable 0169
			static Delegate GetNewCall_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_Handler ()
			{
				// Created on the first request and then reused, so repeated registrations get the
				// same delegate, and the static field keeps it reachable.
				if (cb_newCall_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_ == null)
					cb_newCall_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_NewCall_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_);
				return cb_newCall_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_;
			}

			/// <summary>
			/// Entry point when Java calls newCall on an object implemented in C#. It wraps both
			/// handles, calls the C# NewCall and returns a local handle to the result for Java to
			/// own.
			/// </summary>
			static IntPtr n_NewCall_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// DoNotTransfer is used because the handles belong to the Java caller, so the
				// wrappers must not release them.
				global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call.IFactory __this = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call.IFactory> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request p0 = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.NewCall (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per instance; zero means it has not been looked up yet.
			/// </summary>
			IntPtr id_newCall_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_;
			public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call NewCall (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request p0)
			{
				// Looked up against the object's runtime class with the full JNI signature, which
				// takes a request and returns a call.
				if (id_newCall_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_ == IntPtr.Zero)
					id_newCall_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_ = JNIEnv.GetMethodID (class_ref, "newCall", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Call;");
				JValue* __args = stackalloc JValue [1];
				// The request is passed by its JNI handle in the single argument slot.
				__args [0] = new JValue (p0);
				// TransferLocalRef hands the returned local reference to the new wrapper, which
				// releases it. A null Java result still comes back as null; the ! only silences
				// the compiler.
				return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call> (JNIEnv.CallObjectMethod  (Handle, id_newCall_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_, __args), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Call']/interface[@name='Factory']"
		[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Call$Factory", "", "AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call/IFactoryInvoker")]
		public interface IFactory : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{

			// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp']/interface[@name='Lib__Call']/interface[@name='Factory']/method[@name='newCall' and count(parameter)=1 and parameter[1][@type='at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.Lib__Request']]"
			[global::Android.Runtime.Register ("newCall", "(Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Request;)Lat/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/Lib__Call;", "GetNewCall_Lat_teltevia_sdk_token_libraries_com_squareup_okhttp3_okhttp_Lib__Request_Handler:AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call/IFactoryInvoker, ZalreRix")]
			global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.ILib__Call NewCall (global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Lib__Request p0);

		}
	}
}
