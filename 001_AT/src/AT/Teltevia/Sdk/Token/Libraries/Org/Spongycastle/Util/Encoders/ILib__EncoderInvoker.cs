/*
 * Lets .NET code call the encode and decode methods of a Java object that implements the encoder
 * interface, and lets Java call them on a .NET implementation. Each outgoing call converts its
 * arguments into JNI local references, calls the Java method through an ID cached per instance
 * against class_ref, deletes the local references it created, and returns the Java int result.
 * Each incoming callback does the reverse, turning Java arrays, strings and output streams into
 * .NET values before calling the .NET method. The two Decode overloads differ in Java signature,
 * so each has its own ID field and handler. The constructor must finish before any call, since it
 * sets class_ref; Dispose releases it.
 */
using Android.Runtime;
using Java.Interop;
using System.IO;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.Encoders {

	/// <summary>
	/// Wraps a Java object that implements ILib__Encoder, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__Encoder name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/util/encoders/Lib__Encoder", DoNotGenerateAcw=true)]
	internal partial class ILib__EncoderInvoker : global::Java.Lang.Object, ILib__Encoder {

		/// <summary>
		/// Peer metadata for the Java interface, shared by all instances.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/util/encoders/Lib__Encoder", typeof (ILib__EncoderInvoker));

		/// <summary>
		/// Class handle of the interface, used by Validate to test the incoming instance.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the runtime class of the wrapped instance; the three method IDs are
		/// resolved against it.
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

		public static ILib__Encoder? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__Encoder> (handle, transfer);
		}

		/// <summary>
		/// Evaluated before the base constructor runs, so a mismatched Java object fails with
		/// InvalidCastException and no class reference is ever taken.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.org.spongycastle.util.encoders.Lib__Encoder"));
			return handle;
		}

		/// <summary>
		/// Clearing class_ref after deleting it keeps a repeated Dispose from freeing it again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The class reference is made global because the local reference from GetObjectClass would
		/// not outlive the current native frame; the local one is freed right away.
		/// </summary>
		public ILib__EncoderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static cache so the callback delegate is built only once and stays referenced while Java
		/// may call it.
		/// </summary>
		static Delegate? cb_Decode_arrayBIILjava_io_OutputStream_;
#pragma warning disable 0169
		static Delegate GetDecode_arrayBIILjava_io_OutputStream_Handler ()
		{
			if (cb_Decode_arrayBIILjava_io_OutputStream_ == null)
				cb_Decode_arrayBIILjava_io_OutputStream_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIL_I) n_Decode_arrayBIILjava_io_OutputStream_);
			return cb_Decode_arrayBIILjava_io_OutputStream_;
		}

		/// <summary>
		/// Incoming call from Java for the array overload of decode; the handles stay owned by
		/// Java, hence DoNotTransfer throughout.
		/// </summary>
		static int n_Decode_arrayBIILjava_io_OutputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1, int native_p2, IntPtr native_p3)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.Encoders.ILib__Encoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray copies the Java array into a new .NET byte array, and this callback writes
			// nothing back into the Java array.
			var p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			// The two ints arrive as plain JNI ints and need no conversion.
			var p1 = native_p1;
			var p2 = native_p2;
			// Wraps the Java output stream as a .NET Stream so the .NET implementation can write
			// to it.
			var p3 = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_p3, JniHandleOwnership.DoNotTransfer);
			return __this.Decode (p0!, p1, p2, p3!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID, looked up on the first call and zero until then.
		/// </summary>
		IntPtr id_Decode_arrayBIILjava_io_OutputStream_;
		public unsafe int Decode (byte[]? p0, int p1, int p2, Stream? p3)
		{
			if (id_Decode_arrayBIILjava_io_OutputStream_ == IntPtr.Zero)
				id_Decode_arrayBIILjava_io_OutputStream_ = JNIEnv.GetMethodID (class_ref, "decode", "([BIILjava/io/OutputStream;)I");
			JValue* __args = stackalloc JValue [4];
			// NewArray copies p0 into a new Java byte array as a local reference, so Java works on
			// the copy rather than on p0.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			// Wraps the .NET Stream as a Java output stream local reference for the call.
			IntPtr native_p3 = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (p3);
			__args [3] = new JValue (native_p3);
			var __r = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_Decode_arrayBIILjava_io_OutputStream_, __args);
			// Both local references are deleted only after CallIntMethod returns, because Java
			// needs them during the call.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p3);
			return __r;
		}

		/// <summary>
		/// Separate cache for the string overload, whose JNI signature differs from the array
		/// overload.
		/// </summary>
		static Delegate? cb_Decode_Ljava_lang_String_Ljava_io_OutputStream_;
#pragma warning disable 0169
		static Delegate GetDecode_Ljava_lang_String_Ljava_io_OutputStream_Handler ()
		{
			if (cb_Decode_Ljava_lang_String_Ljava_io_OutputStream_ == null)
				cb_Decode_Ljava_lang_String_Ljava_io_OutputStream_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_I) n_Decode_Ljava_lang_String_Ljava_io_OutputStream_);
			return cb_Decode_Ljava_lang_String_Ljava_io_OutputStream_;
		}

		/// <summary>
		/// Incoming call for the string overload; the Java string is copied into a .NET string and
		/// the stream is wrapped before the call is forwarded.
		/// </summary>
		static int n_Decode_Ljava_lang_String_Ljava_io_OutputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.Encoders.ILib__Encoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			return __this.Decode (p0!, p1!);
		}
#pragma warning restore 0169

		IntPtr id_Decode_Ljava_lang_String_Ljava_io_OutputStream_;
		public unsafe int Decode (string? p0, Stream? p1)
		{
			if (id_Decode_Ljava_lang_String_Ljava_io_OutputStream_ == IntPtr.Zero)
				id_Decode_Ljava_lang_String_Ljava_io_OutputStream_ = JNIEnv.GetMethodID (class_ref, "decode", "(Ljava/lang/String;Ljava/io/OutputStream;)I");
			JValue* __args = stackalloc JValue [2];
			// The string becomes a new local Java string, freed after the call together with the
			// stream reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			__args [0] = new JValue (native_p0);
			IntPtr native_p1 = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (p1);
			__args [1] = new JValue (native_p1);
			var __r = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_Decode_Ljava_lang_String_Ljava_io_OutputStream_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __r;
		}

		/// <summary>
		/// Cache for the encode callback delegate, built on the first request and kept for later
		/// ones.
		/// </summary>
		static Delegate? cb_Encode_arrayBIILjava_io_OutputStream_;
#pragma warning disable 0169
		static Delegate GetEncode_arrayBIILjava_io_OutputStream_Handler ()
		{
			if (cb_Encode_arrayBIILjava_io_OutputStream_ == null)
				cb_Encode_arrayBIILjava_io_OutputStream_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIL_I) n_Encode_arrayBIILjava_io_OutputStream_);
			return cb_Encode_arrayBIILjava_io_OutputStream_;
		}

		/// <summary>
		/// Same conversions as the array decode callback, except that the call goes to Encode; the
		/// array is again a managed copy with no write-back.
		/// </summary>
		static int n_Encode_arrayBIILjava_io_OutputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1, int native_p2, IntPtr native_p3)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.Encoders.ILib__Encoder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = (byte[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (byte));
			var p1 = native_p1;
			var p2 = native_p2;
			var p3 = global::Android.Runtime.OutputStreamInvoker.FromJniHandle (native_p3, JniHandleOwnership.DoNotTransfer);
			return __this.Encode (p0!, p1, p2, p3!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for encode, resolved against class_ref on the first call.
		/// </summary>
		IntPtr id_Encode_arrayBIILjava_io_OutputStream_;
		public unsafe int Encode (byte[]? p0, int p1, int p2, Stream? p3)
		{
			if (id_Encode_arrayBIILjava_io_OutputStream_ == IntPtr.Zero)
				id_Encode_arrayBIILjava_io_OutputStream_ = JNIEnv.GetMethodID (class_ref, "encode", "([BIILjava/io/OutputStream;)I");
			JValue* __args = stackalloc JValue [4];
			// Same argument layout as the array Decode: the copied array, the two ints unchanged,
			// then the wrapped stream.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (p2);
			IntPtr native_p3 = global::Android.Runtime.OutputStreamAdapter.ToLocalJniHandle (p3);
			__args [3] = new JValue (native_p3);
			var __r = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_Encode_arrayBIILjava_io_OutputStream_, __args);
			// Frees the temporary array and stream references created above, once the int result
			// is in hand.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p3);
			return __r;
		}

	}
}
