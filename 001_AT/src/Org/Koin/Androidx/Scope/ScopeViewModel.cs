/*
 * Binds the Java class org/koin/androidx/scope/ScopeViewModel into .NET, so managed code can read
 * its Koin container and scope and call its close-scope hook. The managed getters and OnCloseScope
 * call into Java through the shared _members table. The static n_ callbacks go the other way,
 * letting Java reach managed overrides; their delegates come from the Get…Handler methods named in
 * each Register attribute. Results arrive as local JNI references, which GetObject wraps and takes
 * over.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;

namespace Org.Koin.Androidx.Scope {
	/// <summary>
	/// A <see cref="T:AndroidX.Lifecycle.ViewModel" /> that provides access to the Koin scope. Useful
	/// if your UI component is a <see cref="T:AndroidX.Lifecycle.ViewModel" />.
	/// </summary>
	[global::Android.Runtime.Register ("org/koin/androidx/scope/ScopeViewModel", DoNotGenerateAcw=true)]
	public abstract class ScopeViewModel : global::AndroidX.Lifecycle.ViewModel, global::Org.Koin.Core.Component.IKoinScopeComponent {

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ScopeViewModel () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";
			// A non-zero Handle means a Java peer is already attached, so building another Java
			// object here would leave two peers for one managed instance.
			if (Handle != IntPtr.Zero)
				return;
			// Passing GetType() lets a managed subclass create its own Java counterpart rather
			// than the base class.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// The handle must be set before FinishCreateInstance, which runs the Java constructor
			// against this object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		static Delegate? cb_getKoin;
#pragma warning disable 0169
		static Delegate GetGetKoinHandler ()
		{
			// The delegate is built on first request and then reused for every later registration.
			if (cb_getKoin == null)
				cb_getKoin = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetKoin);
			return cb_getKoin;
		}

		static nint n_GetKoin (nint jnienv, nint native__this)
		{
			// DoNotTransfer leaves ownership of native__this with the caller; the wrapper does not
			// release it.
			var __this = global::Java.Lang.Object.GetObject<Org.Koin.Androidx.Scope.ScopeViewModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Java receives a fresh local reference, which it owns and releases.
			var __ret = JNIEnv.ToLocalJniHandle (__this.Koin);
			return __ret;
		}
#pragma warning restore 0169

		static Delegate? cb_getScope;
#pragma warning disable 0169
		static Delegate GetGetScopeHandler ()
		{
			if (cb_getScope == null)
				cb_getScope = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetScope);
			return cb_getScope;
		}

		static nint n_GetScope (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Org.Koin.Androidx.Scope.ScopeViewModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = JNIEnv.ToLocalJniHandle (__this.Scope);
			return __ret;
		}
#pragma warning restore 0169

		public virtual unsafe global::Org.Koin.Core.Koin Koin {
			[global::Android.Runtime.Register ("getKoin", "()Lorg/koin/core/Koin;", "GetGetKoinHandler")]
			get {
				const string __id = "getKoin.()Lorg/koin/core/Koin;";
				// Virtual dispatch means a Java-side override of getKoin runs instead of the base
				// method.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef hands the returned local reference to the wrapper, so it is
				// released once.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Koin> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public virtual unsafe global::Org.Koin.Core.Scope.Scope Scope {
			[global::Android.Runtime.Register ("getScope", "()Lorg/koin/core/scope/Scope;", "GetGetScopeHandler")]
			get {
				const string __id = "getScope.()Lorg/koin/core/scope/Scope;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Scope.Scope> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate? cb_onCloseScope;
#pragma warning disable 0169
		static Delegate GetOnCloseScopeHandler ()
		{
			if (cb_onCloseScope == null)
				cb_onCloseScope = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnCloseScope);
			return cb_onCloseScope;
		}

		static void n_OnCloseScope (nint jnienv, nint native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Org.Koin.Androidx.Scope.ScopeViewModel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Calling the virtual member routes Java's call to any managed override.
			__this.OnCloseScope ();
		}
#pragma warning restore 0169

		[global::Android.Runtime.Register ("onCloseScope", "()V", "GetOnCloseScopeHandler")]
		public virtual unsafe void OnCloseScope ()
		{
			const string __id = "onCloseScope.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		internal static new IntPtr class_ref {
			get {
				// This is the same class handle that ThresholdClass returns, taken from _members.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java object instead of creating
		/// one.
		/// </summary>
		protected ScopeViewModel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Every member lookup in this type resolves through this table, keyed by the JNI class
		/// name.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("org/koin/androidx/scope/ScopeViewModel", typeof (ScopeViewModel));
	}
}
