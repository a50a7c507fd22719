/*
 * Binds a Java interface that extends the Koin component interface with a scope getter, so an
 * implementer offers both the container and a Scope. DefaultImpls forwards to a static Java
 * getKoin fallback that receives the scope component explicitly. IKoinScopeComponentInvoker wraps
 * a Java object known only by this interface. It validates the object and pins its runtime class,
 * and serves Scope and Koin by resolving each Java getter on first use and caching its ID. It also
 * registers a callback delegate for getScope so Java can reach a C# implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Org.Koin.Core.Component {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.koin.core.component']/interface[@name='KoinScopeComponent']"
	[global::Android.Runtime.Register ("org/koin/core/component/KoinScopeComponent", "", "Org.Koin.Core.Component.IKoinScopeComponentInvoker")]
	public interface IKoinScopeComponent : global::Org.Koin.Core.Component.IKoinComponent
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.component']/interface[@name='KoinScopeComponent']/method[@name='getScope' and count(parameter)=0]"
		Org.Koin.Core.Scope.Scope Scope
		{
			// Binds Scope to getScope, ()Lorg/koin/core/scope/Scope;. The handler named here lives
			// on IKoinScopeComponentInvoker, not on the base interface's invoker.
			[global::Android.Runtime.Register ("getScope", "()Lorg/koin/core/scope/Scope;", "GetGetScopeHandler:Org.Koin.Core.Component.IKoinScopeComponentInvoker, ZalreRix")] get;
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='org.koin.core.component']/interface[@name='KoinScopeComponent']/class[@name='DefaultImpls']"
		[global::Android.Runtime.Register ("org/koin/core/component/KoinScopeComponent$DefaultImpls", DoNotGenerateAcw=true)]
		public sealed class DefaultImpls : global::Java.Lang.Object {
			/// <summary>
			/// Peer table for this interface's DefaultImpls class.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/core/component/KoinScopeComponent$DefaultImpls", typeof (DefaultImpls));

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

			internal DefaultImpls (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.component']/interface[@name='KoinScopeComponent']/class[@name='DefaultImpls']/method[@name='getKoin' and count(parameter)=1 and parameter[1][@type='org.koin.core.component.KoinScopeComponent']]"
			[global::Android.Runtime.Register ("getKoin", "(Lorg/koin/core/component/KoinScopeComponent;)Lorg/koin/core/Koin;", "")]
			public static unsafe global::Org.Koin.Core.Koin GetKoin (global::Org.Koin.Core.Component.IKoinScopeComponent _this)
			{
				// The signature takes a KoinScopeComponent and returns Koin; lookup happens in
				// this DefaultImpls class through _members.
				const string __id = "getKoin.(Lorg/koin/core/component/KoinScopeComponent;)Lorg/koin/core/Koin;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null component is passed through as a zero handle.
					__args [0] = new JniArgumentValue ((_this == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// The wrapper takes over the returned local reference.
					return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Koin> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Keeps _this alive until the static call has returned.
					global::System.GC.KeepAlive (_this);
				}
			}
		}
	}

	[global::Android.Runtime.Register ("org/koin/core/component/KoinScopeComponent", DoNotGenerateAcw=true)]
	internal class IKoinScopeComponentInvoker : global::Java.Lang.Object, global::Org.Koin.Core.Component.IKoinScopeComponent {
		/// <summary>
		/// Peer table keyed by the interface name; it backs the java_class_ref used by Validate.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/core/component/KoinScopeComponent", typeof (IKoinScopeComponentInvoker));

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

		/// <summary>
		/// Returns the object's runtime class held in class_ref, not the interface class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global class reference that every lazy method-ID lookup below uses; it is released in
		/// Dispose.
		/// </summary>
		IntPtr class_ref;

		public static global::Org.Koin.Core.Component.IKoinScopeComponent? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Component.IKoinScopeComponent> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// An object that does not implement KoinScopeComponent is refused with
			// InvalidCastException.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
						"org.koin.core.component.KoinScopeComponent"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the reference once; zeroing it afterwards makes later Dispose calls skip it.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs inside the base-constructor call, before the class reference is pinned.
		/// </summary>
		public IKoinScopeComponentInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is made global, then the local copy is freed at once.
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate for Java calls into a C# getScope, created once and held in a static field.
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
		/// Wraps the Java caller's handle without owning it and returns a new local handle to the
		/// C# scope.
		/// </summary>
		static IntPtr n_GetScope (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Koin.Core.Component.IKoinScopeComponent __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Component.IKoinScopeComponent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Scope);
		}
#pragma warning restore 0169

		IntPtr id_getScope;
		public Org.Koin.Core.Scope.Scope Scope {
			get {
				// Zero means getScope has not been resolved for this instance yet.
				if (id_getScope == IntPtr.Zero)
					id_getScope = JNIEnv.GetMethodID (class_ref, "getScope", "()Lorg/koin/core/scope/Scope;");
				// The Scope wrapper owns and releases the returned local reference.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Scope.Scope> (JNIEnv.CallObjectMethod  (Handle, id_getScope), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Koin is read through its own cached ID; only Scope has a Java-to-C# callback in this
		/// invoker.
		/// </summary>
		IntPtr id_getKoin;
		public Org.Koin.Core.Koin Koin {
			get {
				// Looks up getKoin, ()Lorg/koin/core/Koin;, on the object's class the first time.
				if (id_getKoin == IntPtr.Zero)
					id_getKoin = JNIEnv.GetMethodID (class_ref, "getKoin", "()Lorg/koin/core/Koin;");
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Koin> (JNIEnv.CallObjectMethod  (Handle, id_getKoin), JniHandleOwnership.TransferLocalRef)!;
			}
		}

	}

}
