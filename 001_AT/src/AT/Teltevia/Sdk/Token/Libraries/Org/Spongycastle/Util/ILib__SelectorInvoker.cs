/*
 * Lets .NET code call clone and match on a Java object that implements the selector interface, and
 * lets Java call them on a .NET implementation. The constructor validates the instance and caches
 * a global reference to its runtime class, against which each outgoing method resolves its own ID
 * once. Each method also has a cached delegate and an n_ callback that finds the .NET object
 * behind a Java handle and forwards the call. Dispose frees the class reference.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util {

	/// <summary>
	/// Wraps a Java object that implements ILib__Selector, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__Selector name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/util/Lib__Selector", DoNotGenerateAcw=true)]
	internal partial class ILib__SelectorInvoker : global::Java.Lang.Object, ILib__Selector {

		/// <summary>
		/// Peer metadata for the interface, shared by every instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/util/Lib__Selector", typeof (ILib__SelectorInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class; both method IDs are looked up
		/// against it.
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

		public static ILib__Selector? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__Selector> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a Java object that is not a selector never becomes
		/// a wrapper; the exception names the class actually found.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.org.spongycastle.util.Lib__Selector"));
			return handle;
		}

		/// <summary>
		/// The zero check and reset let Dispose run more than once without deleting the same global
		/// reference twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// The class reference from GetObjectClass is local, so it is promoted to a global one and
		/// the local one is freed at once.
		/// </summary>
		public ILib__SelectorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Built once and held statically so Java can keep calling through the same delegate.
		/// </summary>
		static Delegate? cb_Clone;
#pragma warning disable 0169
		static Delegate GetCloneHandler ()
		{
			if (cb_Clone == null)
				cb_Clone = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Clone);
			return cb_Clone;
		}

		/// <summary>
		/// Java keeps ownership of the incoming handle; the clone goes back as its own handle, or
		/// zero when it is null.
		/// </summary>
		static IntPtr n_Clone (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__Selector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.Clone ();
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for clone, looked up on the first Clone call.
		/// </summary>
		IntPtr id_Clone;
		public unsafe Java.Lang.Object? Clone ()
		{
			if (id_Clone == IntPtr.Zero)
				id_Clone = JNIEnv.GetMethodID (class_ref, "clone", "()Ljava/lang/Object;");
			// Wraps the returned object as Java.Lang.Object and gives it the local reference from
			// CallObjectMethod.
			var __r = global::Java.Lang.Object.GetObject<Java.Lang.Object> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_Clone), JniHandleOwnership.TransferLocalRef);
			return __r;
		}

		/// <summary>
		/// Separate cached delegate for match, whose JNI signature returns a boolean.
		/// </summary>
		static Delegate? cb_Match_Ljava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetMatch_Ljava_lang_Object_Handler ()
		{
			if (cb_Match_Ljava_lang_Object_ == null)
				cb_Match_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Match_Ljava_lang_Object_);
			return cb_Match_Ljava_lang_Object_;
		}

		/// <summary>
		/// Both the selector and the candidate object are looked up without taking ownership, since
		/// Java still holds them.
		/// </summary>
		static bool n_Match_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__Selector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.Match (p0!);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance ID for match, zero until the first call.
		/// </summary>
		IntPtr id_Match_Ljava_lang_Object_;
		public unsafe bool Match (Java.Lang.Object? p0)
		{
			if (id_Match_Ljava_lang_Object_ == IntPtr.Zero)
				id_Match_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "match", "(Ljava/lang/Object;)Z");
			JValue* __args = stackalloc JValue [1];
			// A null candidate is passed as a zero handle, so Java receives null.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
			// No reference is created here, so nothing needs deleting after the call; the boolean
			// comes back directly.
			var __r = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_Match_Ljava_lang_Object_, __args);
			return __r;
		}

	}
}
