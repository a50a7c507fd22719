/*
 * Binds a Java interface whose single member returns the Koin container, so C# code can either
 * implement it or call a Java implementation. The nested DefaultImpls forwards to the static Java
 * getKoin fallback, which takes the component as an argument. IKoinComponentInvoker wraps a Java
 * object typed only by the interface. It validates the object, pins its runtime class as a global
 * reference, resolves getKoin on first use, and supplies the n_GetKoin callback through a cached
 * delegate for calls from Java into C#.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Org.Koin.Core.Component {

	// Metadata.xml XPath interface reference: path="/api/package[@name='org.koin.core.component']/interface[@name='KoinComponent']"
	[global::Android.Runtime.Register ("org/koin/core/component/KoinComponent", "", "Org.Koin.Core.Component.IKoinComponentInvoker")]
	public interface IKoinComponent : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.component']/interface[@name='KoinComponent']/method[@name='getKoin' and count(parameter)=0]"
		Org.Koin.Core.Koin Koin
		{
			// Binds to getKoin with signature ()Lorg/koin/core/Koin;, which takes no arguments and
			// returns a Koin object.
			[global::Android.Runtime.Register ("getKoin", "()Lorg/koin/core/Koin;", "GetGetKoinHandler:Org.Koin.Core.Component.IKoinComponentInvoker, ZalreRix")] get;
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='org.koin.core.component']/interface[@name='KoinComponent']/class[@name='DefaultImpls']"
		[global::Android.Runtime.Register ("org/koin/core/component/KoinComponent$DefaultImpls", DoNotGenerateAcw=true)]
		public sealed class DefaultImpls : global::Java.Lang.Object {
			/// <summary>
			/// Peer table for DefaultImpls; GetKoin uses its static-method cache.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/core/component/KoinComponent$DefaultImpls", typeof (DefaultImpls));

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
			/// Wraps an existing handle; transfer decides ownership.
			/// </summary>
			internal DefaultImpls (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.component']/interface[@name='KoinComponent']/class[@name='DefaultImpls']/method[@name='getKoin' and count(parameter)=1 and parameter[1][@type='org.koin.core.component.KoinComponent']]"
			[global::Android.Runtime.Register ("getKoin", "(Lorg/koin/core/component/KoinComponent;)Lorg/koin/core/Koin;", "")]
			public static unsafe global::Org.Koin.Core.Koin GetKoin (global::Org.Koin.Core.Component.IKoinComponent _this)
			{
				// The key pairs the name with a signature that takes the component and returns
				// Koin.
				const string __id = "getKoin.(Lorg/koin/core/component/KoinComponent;)Lorg/koin/core/Koin;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null component becomes a zero handle passed to Java.
					__args [0] = new JniArgumentValue ((_this == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
					// The result arrives as a JNI object reference, and its handle is then
					// wrapped.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					// TransferLocalRef gives the local reference to the Koin wrapper, so the
					// wrapper releases it exactly once.
					return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Koin> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					// Runs even on failure, keeping the component reachable through the whole Java
					// call.
					global::System.GC.KeepAlive (_this);
				}
			}
		}
	}

	[global::Android.Runtime.Register ("org/koin/core/component/KoinComponent", DoNotGenerateAcw=true)]
	internal class IKoinComponentInvoker : global::Java.Lang.Object, global::Org.Koin.Core.Component.IKoinComponent {
		/// <summary>
		/// Interface peer table; supplies java_class_ref for Validate.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/core/component/KoinComponent", typeof (IKoinComponentInvoker));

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
		/// Global reference to the object's concrete class; it is zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		public static global::Org.Koin.Core.Component.IKoinComponent? GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Component.IKoinComponent> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A handle of the wrong type throws InvalidCastException before any wrapper state
			// exists.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle),
						"org.koin.core.component.KoinComponent"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and the reset keep a repeated Dispose from freeing the reference
			// twice.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Promotes the class reference to a global one so it outlives this JNI frame, then deletes
		/// the local one.
		/// </summary>
		public IKoinComponentInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate for Java calls to getKoin on a C# implementation; it is created once and held
		/// statically.
		/// </summary>
		static Delegate? cb_getKoin;
#pragma warning disable 0169
		static Delegate GetGetKoinHandler ()
		{
			if (cb_getKoin == null)
				cb_getKoin = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetKoin);
			return cb_getKoin;
		}

		/// <summary>
		/// Wraps the Java caller's handle without owning it, reads Koin from the C# object and
		/// returns a fresh local handle.
		/// </summary>
		static IntPtr n_GetKoin (IntPtr jnienv, IntPtr native__this)
		{
			global::Org.Koin.Core.Component.IKoinComponent __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Component.IKoinComponent> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Koin);
		}
#pragma warning restore 0169

		IntPtr id_getKoin;
		public Org.Koin.Core.Koin Koin {
			get {
				// The getKoin ID is looked up on the first read and reused afterwards.
				if (id_getKoin == IntPtr.Zero)
					id_getKoin = JNIEnv.GetMethodID (class_ref, "getKoin", "()Lorg/koin/core/Koin;");
				// The local result reference passes to the wrapper, which releases it.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Koin> (JNIEnv.CallObjectMethod  (Handle, id_getKoin), JniHandleOwnership.TransferLocalRef)!;
			}
		}

	}

}
