/*
 * Binds a Java interface whose implementers expose a scope object and a hook for closing it, so C#
 * can implement or call it. DefaultImpls calls the static Java fallback for onCloseScope and
 * passes the component explicitly. IAndroidScopeComponentInvoker wraps a Java object seen only
 * through the interface. It validates the handle, pins the object's runtime class, resolves each
 * Java method ID lazily on first call, and offers n_ callbacks with cached delegates so Java can
 * reach a C# implementation. Dispose releases the pinned class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Org.Koin.Android.Scope {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.koin.android.scope']/interface[@name='AndroidScopeComponent']"
	[global::Android.Runtime.Register ("org/koin/android/scope/AndroidScopeComponent", "", "Org.Koin.Android.Scope.IAndroidScopeComponentInvoker")]
	public interface IAndroidScopeComponent : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.android.scope']/interface[@name='AndroidScopeComponent']/method[@name='getScope' and count(parameter)=0]"
		Org.Koin.Core.Scope.Scope Scope
		{
			// Binds to Java getScope, ()Lorg/koin/core/scope/Scope;, a no-argument getter
			// returning a Scope object.
			[global::Android.Runtime.Register ("getScope", "()Lorg/koin/core/scope/Scope;", "GetGetScopeHandler:Org.Koin.Android.Scope.IAndroidScopeComponentInvoker, ZalreRix")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.android.scope']/interface[@name='AndroidScopeComponent']/method[@name='onCloseScope' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onCloseScope", "()V", "GetOnCloseScopeHandler:Org.Koin.Android.Scope.IAndroidScopeComponentInvoker, ZalreRix")]
		void OnCloseScope ();

		// Metadata.xml XPath interface reference: path="/api/package[@name='org.koin.android.scope']/interface[@name='AndroidScopeComponent']/class[@name='DefaultImpls']"
		[global::Android.Runtime.Register ("org/koin/android/scope/AndroidScopeComponent$DefaultImpls", DoNotGenerateAcw=true)]
		public sealed class DefaultImpls : global::Java.Lang.Object {
			/// <summary>
			/// Peer table for the nested DefaultImpls class; its static-method cache serves
			/// OnCloseScope.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/android/scope/AndroidScopeComponent$DefaultImpls", typeof (DefaultImpls));

			internal static new nint class_ref {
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
			protected override nint ThresholdClass {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get {
					return _members.ManagedPeerType;
				}
			}

			/// <summary>
			/// Takes an existing handle; the transfer argument decides whether this wrapper owns
			/// it.
			/// </summary>
			internal DefaultImpls (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.android.scope']/interface[@name='AndroidScopeComponent']/class[@name='DefaultImpls']/method[@name='onCloseScope' and count(parameter)=1 and parameter[1][@type='org.koin.android.scope.AndroidScopeComponent']]"
			[global::Android.Runtime.Register ("onCloseScope", "(Lorg/koin/android/scope/AndroidScopeComponent;)V", "")]
			public static unsafe void OnCloseScope (global::Org.Koin.Android.Scope.IAndroidScopeComponent _this)
			{
				// The signature takes the component as its single argument and returns void (V).
				// The component is passed explicitly because the method is static.
				const string __id = "onCloseScope.(Lorg/koin/android/scope/AndroidScopeComponent;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null component is sent as a zero handle.
					__args [0] = new JniArgumentValue ((_this == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					_members.StaticMethods.InvokeVoidMethod (__id, __args);
				} finally {
					// Keeps the component wrapper alive until Java has finished using its handle.
					global::System.GC.KeepAlive (_this);
				}
			}
		}
	}

	[global::Android.Runtime.Register ("org/koin/android/scope/AndroidScopeComponent", DoNotGenerateAcw=true)]
	internal class IAndroidScopeComponentInvoker : global::Java.Lang.Object, global::Org.Koin.Android.Scope.IAndroidScopeComponent {
		/// <summary>
		/// Peer table keyed by the interface's JNI name; its class reference backs java_class_ref
		/// for Validate.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/android/scope/AndroidScopeComponent", typeof (IAndroidScopeComponentInvoker));

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Runtime class of the wrapped object, held as a global reference; the method IDs below
		/// are resolved against it.
		/// </summary>
		IntPtr class_ref;

		public static global::Org.Koin.Android.Scope.IAndroidScopeComponent? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Org.Koin.Android.Scope.IAndroidScopeComponent> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects handles whose object does not implement the interface, throwing
			// InvalidCastException that names both classes.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
						"org.koin.android.scope.AndroidScopeComponent"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deleting only a non-zero reference and then zeroing it keeps a second Dispose from
			// deleting the reference again.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs before the base constructor stores the handle. The constructor body then
		/// turns the object's class into a global reference and drops the temporary local one.
		/// </summary>
		public IAndroidScopeComponentInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate bound on demand when Java needs the C# getScope; it is kept in a static field
		/// so it stays reachable and is built once.
		/// </summary>
		static Delegate? cb_getScope;
#pragma warning disable 0169
		static Delegate GetGetScopeHandler ()
		{
			if (cb_getScope == null)
				cb_getScope = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetScope);
			return cb_getScope;
		}

		/// <summary>
		/// Handles a Java call into a C# implementation. It wraps the caller's handle without
		/// taking it and returns a new local handle to the scope.
		/// </summary>
		static IntPtr n_GetScope (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Koin.Android.Scope.IAndroidScopeComponent __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Android.Scope.IAndroidScopeComponent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Scope);
		}
#pragma warning restore 0169

		IntPtr id_getScope;
		public Org.Koin.Core.Scope.Scope Scope {
			get {
				// The first read resolves getScope on the runtime class; later reads reuse the
				// cached ID.
				if (id_getScope == IntPtr.Zero)
					id_getScope = JNIEnv.GetMethodID (class_ref, "getScope", "()Lorg/koin/core/scope/Scope;");
				// The returned local reference is transferred to the Scope wrapper, which releases
				// it.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Scope.Scope> (JNIEnv.CallObjectMethod  (Handle, id_getScope), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Same on-demand delegate pattern for onCloseScope, with a void return.
		/// </summary>
		static Delegate? cb_onCloseScope;
#pragma warning disable 0169
		static Delegate GetOnCloseScopeHandler ()
		{
			if (cb_onCloseScope == null)
				cb_onCloseScope = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnCloseScope);
			return cb_onCloseScope;
		}

		static void n_OnCloseScope (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the Java caller's reference untouched.
			global::Org.Koin.Android.Scope.IAndroidScopeComponent __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Android.Scope.IAndroidScopeComponent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.OnCloseScope ();
		}
#pragma warning restore 0169

		IntPtr id_onCloseScope;
		public unsafe void OnCloseScope ()
		{
			// ID for onCloseScope with signature ()V, resolved once and cached in id_onCloseScope.
			if (id_onCloseScope == IntPtr.Zero)
				id_onCloseScope = JNIEnv.GetMethodID (class_ref, "onCloseScope", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_onCloseScope);
		}

	}

}
