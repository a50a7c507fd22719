/*
 * Lets .NET code call a Java Koin extension, and lets Java call a .NET implementation of one. The
 * constructor checks that the handle's object implements the Java interface, then keeps a global
 * reference to its concrete class. The onClose and onRegister method IDs are resolved against that
 * class on first use and cached on the instance. The static n_ handlers map a Java call back onto
 * the .NET object and forward it, and Dispose frees the class reference.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Org.Koin.Core.Extension {

	/// <summary>
	/// Wraps a Java object that implements IKoinExtension, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of IKoinExtension name this class).
	/// </summary>
	[global::Android.Runtime.Register ("org/koin/core/extension/KoinExtension", DoNotGenerateAcw=true)]
	internal partial class IKoinExtensionInvoker : global::Java.Lang.Object, IKoinExtension {

		static readonly JniPeerMembers _members = new XAPeerMembers ("org/koin/core/extension/KoinExtension", typeof (IKoinExtensionInvoker));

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

		public static IKoinExtension? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IKoinExtension> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor takes the handle, so an object of the wrong class
			// throws InvalidCastException and no wrapper state is created.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "org.koin.core.extension.KoinExtension"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releasing and then zeroing the field keeps a repeated Dispose from freeing the same
			// global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IKoinExtensionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one so it lasts as long as the
			// wrapper, then released.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_OnClose;
#pragma warning disable 0169
		static Delegate GetOnCloseHandler ()
		{
			// Created once. The PP_V shape takes only the environment and the receiver and returns
			// nothing.
			if (cb_OnClose == null)
				cb_OnClose = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnClose);
			return cb_OnClose;
		}

		static void n_OnClose (IntPtr jnienv, IntPtr native__this)
		{
			// Finds the .NET object behind the Java receiver without taking over its reference,
			// then forwards the call.
			var __this = global::Java.Lang.Object.GetObject<Org.Koin.Core.Extension.IKoinExtension> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnClose ();
		}
#pragma warning restore 0169

		IntPtr id_OnClose;
		public unsafe void OnClose ()
		{
			// The lookup happens on the first call only; later calls reuse the cached ID.
			if (id_OnClose == IntPtr.Zero)
				id_OnClose = JNIEnv.GetMethodID (class_ref, "onClose", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_OnClose);
		}

		static Delegate? cb_OnRegister_Lorg_koin_core_Koin_;
#pragma warning disable 0169
		static Delegate GetOnRegister_Lorg_koin_core_Koin_Handler ()
		{
			if (cb_OnRegister_Lorg_koin_core_Koin_ == null)
				cb_OnRegister_Lorg_koin_core_Koin_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnRegister_Lorg_koin_core_Koin_);
			return cb_OnRegister_Lorg_koin_core_Koin_;
		}

		static void n_OnRegister_Lorg_koin_core_Koin_ (IntPtr jnienv, IntPtr native__this, IntPtr native_koin)
		{
			var __this = global::Java.Lang.Object.GetObject<Org.Koin.Core.Extension.IKoinExtension> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Koin argument is wrapped without ownership because Java still holds it. The !
			// only silences the compiler's null warning, so a null from Java reaches OnRegister as
			// null.
			var koin = global::Java.Lang.Object.GetObject<Koin> (native_koin, JniHandleOwnership.DoNotTransfer);
			__this.OnRegister (koin!);
		}
#pragma warning restore 0169

		IntPtr id_OnRegister_Lorg_koin_core_Koin_;
		public unsafe void OnRegister (Koin koin)
		{
			if (id_OnRegister_Lorg_koin_core_Koin_ == IntPtr.Zero)
				id_OnRegister_Lorg_koin_core_Koin_ = JNIEnv.GetMethodID (class_ref, "onRegister", "(Lorg/koin/core/Koin;)V");
			JValue* __args = stackalloc JValue [1];
			// A null koin is sent as a zero handle, which JNI reads as a Java null.
			__args [0] = new JValue (koin == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) koin).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_OnRegister_Lorg_koin_core_Koin_, __args);
		}

	}
}
