/*
 * Lets .NET code get an iterator from a Java object that implements the iterable interface, and
 * lets Java get one from a .NET implementation. The constructor validates the instance and keeps a
 * global reference to its runtime class, which Iterator uses to look up its method ID on the first
 * call. The n_Iterator callback serves the reverse direction, returning the handle of the iterator
 * the .NET object produces. Dispose releases the class reference.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util {

	/// <summary>
	/// Wraps a Java object that implements ILib__Iterable, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__Iterable name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/util/Lib__Iterable", DoNotGenerateAcw=true)]
	internal partial class ILib__IterableInvoker : global::Java.Lang.Object, ILib__Iterable {

		/// <summary>
		/// Peer metadata shared by all instances of this wrapper.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/util/Lib__Iterable", typeof (ILib__IterableInvoker));

		/// <summary>
		/// Handle of the interface class, used only for the instance check in Validate.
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
		/// Global reference to the runtime class of the wrapped object; Iterator resolves its
		/// method ID against it.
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

		public static ILib__Iterable? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__Iterable> (handle, transfer);
		}

		/// <summary>
		/// Part of the base constructor call, so a Java object of the wrong type is rejected before
		/// the wrapper keeps any state.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.org.spongycastle.util.Lib__Iterable"));
			return handle;
		}

		/// <summary>
		/// Deleting and zeroing class_ref means a later Dispose call finds zero and does not delete
		/// it again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Keeps a global reference to the instance's class and frees the local one, which would
		/// not stay valid after this native frame.
		/// </summary>
		public ILib__IterableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Cached so one delegate is built and kept reachable for Java's calls.
		/// </summary>
		static Delegate? cb_Iterator;
#pragma warning disable 0169
		static Delegate GetIteratorHandler ()
		{
			if (cb_Iterator == null)
				cb_Iterator = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Iterator);
			return cb_Iterator;
		}

		/// <summary>
		/// Java owns the incoming handle, hence DoNotTransfer; a null iterator returns a zero
		/// handle, which Java reads as null.
		/// </summary>
		static IntPtr n_Iterator (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__Iterable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.Iterator ();
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		/// <summary>
		/// Instance field because the ID is tied to this instance's class_ref.
		/// </summary>
		IntPtr id_Iterator;
		public unsafe Java.Util.IIterator? Iterator ()
		{
			if (id_Iterator == IntPtr.Zero)
				id_Iterator = JNIEnv.GetMethodID (class_ref, "iterator", "()Ljava/util/Iterator;");
			// The returned iterator is wrapped as IIterator, and the wrapper takes over the local
			// reference.
			var __r = global::Java.Lang.Object.GetObject<Java.Util.IIterator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_Iterator), JniHandleOwnership.TransferLocalRef);
			return __r;
		}

	}
}
