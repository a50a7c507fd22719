/*
 * Lets .NET code read the encoded bytes of a Java object that implements the encodable interface,
 * and lets Java read them from a .NET implementation. The constructor checks the instance type and
 * caches a global reference to its runtime class, against which GetEncoded resolves its method ID
 * once. Bytes cross the boundary by copying: the outgoing call copies the Java array into a .NET
 * array, and the callback copies the .NET array into a new Java array. Dispose frees the class
 * reference.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util {

	/// <summary>
	/// Wraps a Java object that implements ILib__Encodable, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__Encodable name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/util/Lib__Encodable", DoNotGenerateAcw=true)]
	internal partial class ILib__EncodableInvoker : global::Java.Lang.Object, ILib__Encodable {

		/// <summary>
		/// Shared peer metadata for the interface type; the class handle and peer properties come
		/// from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/util/Lib__Encodable", typeof (ILib__EncodableInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the instance's runtime class, valid between construction and
		/// Dispose.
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

		public static ILib__Encodable? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__Encodable> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, rejecting a Java object that does not implement the
		/// interface with an InvalidCastException naming its real class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.org.spongycastle.util.Lib__Encodable"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Promotes the class reference to a global one, since a local reference would not survive
		/// past this native frame, then frees the local one.
		/// </summary>
		public ILib__EncodableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Static so the delegate is built once and kept alive while Java can call it.
		/// </summary>
		static Delegate? cb_GetEncoded;
#pragma warning disable 0169
		static Delegate GetGetEncodedHandler ()
		{
			if (cb_GetEncoded == null)
				cb_GetEncoded = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEncoded);
			return cb_GetEncoded;
		}

		/// <summary>
		/// Called from Java on a .NET implementation; the Java handle is looked up without taking
		/// ownership.
		/// </summary>
		static IntPtr n_GetEncoded (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__Encodable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.GetEncoded ();
			// NewArray copies the returned bytes into a new Java array, whose handle is returned
			// to Java.
			return JNIEnv.NewArray (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID, zero until the first GetEncoded call.
		/// </summary>
		IntPtr id_GetEncoded;
		public unsafe byte[]? GetEncoded ()
		{
			if (id_GetEncoded == IntPtr.Zero)
				id_GetEncoded = JNIEnv.GetMethodID (class_ref, "getEncoded", "()[B");
			// GetArray with TransferLocalRef copies the returned Java array into a .NET byte array
			// and takes over the local reference from CallObjectMethod.
			var __r = (byte[]) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetEncoded), JniHandleOwnership.TransferLocalRef, typeof (byte));
			return __r;
		}

	}
}
