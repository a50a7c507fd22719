/*
 * Lets .NET code call a Java ScopeCallback, and lets Java call back into a .NET implementation of
 * it. The constructor rejects a handle of the wrong class and keeps a global reference to the
 * object's runtime class. OnScopeClose looks up onScopeClose on that class once and calls it with
 * the scope's handle. n_OnScopeClose unwraps the Java this and the scope and forwards the call to
 * the managed implementation. Dispose frees the class reference.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Org.Koin.Core.Scope {

	/// <summary>
	/// Wraps a Java object that implements IScopeCallback, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of IScopeCallback name this class).
	/// </summary>
	[global::Android.Runtime.Register ("org/koin/core/scope/ScopeCallback", DoNotGenerateAcw=true)]
	internal partial class IScopeCallbackInvoker : global::Java.Lang.Object, IScopeCallback {

		static readonly JniPeerMembers _members = new XAPeerMembers ("org/koin/core/scope/ScopeCallback", typeof (IScopeCallbackInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Held per instance, unlike the static java_class_ref. It is the object's own class, used
		/// for method lookup and returned as ThresholdClass.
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

		public static IScopeCallback? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IScopeCallback> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A Java object that does not implement ScopeCallback is rejected here, before the
			// base constructor can take the handle.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "org.koin.core.scope.ScopeCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zero means the reference has already been released, so repeated Dispose calls delete
			// the global reference only once.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IScopeCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one so that class_ref stays valid
			// after this JNI frame ends.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_OnScopeClose_Lorg_koin_core_scope_Scope_;
#pragma warning disable 0169
		static Delegate GetOnScopeClose_Lorg_koin_core_scope_Scope_Handler ()
		{
			if (cb_OnScopeClose_Lorg_koin_core_scope_Scope_ == null)
				cb_OnScopeClose_Lorg_koin_core_scope_Scope_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnScopeClose_Lorg_koin_core_scope_Scope_);
			return cb_OnScopeClose_Lorg_koin_core_scope_Scope_;
		}

		static void n_OnScopeClose_Lorg_koin_core_scope_Scope_ (IntPtr jnienv, IntPtr native__this, IntPtr native_scope)
		{
			var __this = global::Java.Lang.Object.GetObject<Org.Koin.Core.Scope.IScopeCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Both lookups use DoNotTransfer because Java owns these argument references. A null
			// Java scope produces null, and that null is passed on despite the null-forgiving
			// operator.
			var scope = global::Java.Lang.Object.GetObject<Scope> (native_scope, JniHandleOwnership.DoNotTransfer);
			__this.OnScopeClose (scope!);
		}
#pragma warning restore 0169

		IntPtr id_OnScopeClose_Lorg_koin_core_scope_Scope_;
		public unsafe void OnScopeClose (Scope scope)
		{
			// The signature takes one Scope and returns void. The method ID is cached on the first
			// call for this instance.
			if (id_OnScopeClose_Lorg_koin_core_scope_Scope_ == IntPtr.Zero)
				id_OnScopeClose_Lorg_koin_core_scope_Scope_ = JNIEnv.GetMethodID (class_ref, "onScopeClose", "(Lorg/koin/core/scope/Scope;)V");
			JValue* __args = stackalloc JValue [1];
			// A null scope is sent as a zero handle, which Java receives as null.
			__args [0] = new JValue (scope == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) scope).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_OnScopeClose_Lorg_koin_core_scope_Scope_, __args);
		}

	}
}
