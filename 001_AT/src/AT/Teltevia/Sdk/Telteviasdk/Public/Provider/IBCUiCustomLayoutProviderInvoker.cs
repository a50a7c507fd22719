/*
 * Bridges the custom layout provider interface between .NET and Java; its two members each yield
 * an optional AndroidX Fragment, one for a header and one for a footer. A Java implementation is
 * called through method IDs looked up on its concrete class and cached per wrapper. A .NET
 * implementation is reached from Java through the static n_ handlers, which hand back the
 * fragment's existing Java handle. The constructor checks the handle and takes the global class
 * reference that every lookup needs; Dispose releases it.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Telteviasdk.Public.Provider {

	/// <summary>
	/// Wraps a Java object that implements IBCUiCustomLayoutProvider, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of IBCUiCustomLayoutProvider name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenCustomLayoutProvider", DoNotGenerateAcw=true)]
	internal partial class IBCUiCustomLayoutProviderInvoker : global::Java.Lang.Object, IBCUiCustomLayoutProvider {

		/// <summary>
		/// Binds the Java interface name to this managed type; Validate tests handles against the
		/// class found here.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/provider/FennoFenCustomLayoutProvider", typeof (IBCUiCustomLayoutProviderInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the wrapped object's own class, made in the constructor and zero
		/// after Dispose.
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

		public static IBCUiCustomLayoutProvider? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBCUiCustomLayoutProvider> (handle, transfer);
		}

		/// <summary>
		/// Evaluated as the base constructor's argument, so an object that does not implement the
		/// interface fails with InvalidCastException naming both classes before the wrapper is
		/// built.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.telteviasdk.public.provider.FennoFenCustomLayoutProvider"));
			return handle;
		}

		/// <summary>
		/// Frees the class reference and zeroes it, so repeated disposal skips the delete.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBCUiCustomLayoutProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference would expire with the current native frame, so a global
			// copy is kept and the local one freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Handler delegate created on first request and kept in this static field for reuse.
		/// </summary>
		static Delegate? cb_GetCustomFooter;
#pragma warning disable 0169
		static Delegate GetGetCustomFooterHandler ()
		{
			if (cb_GetCustomFooter == null)
				cb_GetCustomFooter = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCustomFooter);
			return cb_GetCustomFooter;
		}

		/// <summary>
		/// Called by Java on a .NET implementation: the receiver is resolved without taking over
		/// Java's reference, and a null fragment returns a zero handle, which Java sees as null.
		/// </summary>
		static IntPtr n_GetCustomFooter (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomLayoutProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.CustomFooter;
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_GetCustomFooter;
		static Delegate? cb_GetCustomHeader;
#pragma warning disable 0169
		static Delegate GetGetCustomHeaderHandler ()
		{
			if (cb_GetCustomHeader == null)
				cb_GetCustomHeader = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCustomHeader);
			return cb_GetCustomHeader;
		}

		/// <summary>
		/// Mirror of n_GetCustomFooter for the header.
		/// </summary>
		static IntPtr n_GetCustomHeader (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Telteviasdk.Public.Provider.IBCUiCustomLayoutProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.CustomHeader;
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_GetCustomHeader;
		/// <summary>
		/// Looks up getCustomFooter once per wrapper, calls it, and wraps the returned fragment,
		/// handing its local reference to the wrapper; a Java null gives null.
		/// </summary>
		public unsafe global::AndroidX.Fragment.App.Fragment? CustomFooter {
			get {
				if (id_GetCustomFooter == IntPtr.Zero)
					id_GetCustomFooter = JNIEnv.GetMethodID (class_ref, "getCustomFooter", "()Landroidx/fragment/app/Fragment;");
				var __r = global::Java.Lang.Object.GetObject<global::AndroidX.Fragment.App.Fragment> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetCustomFooter), JniHandleOwnership.TransferLocalRef);
				return __r;
			}
		}

		/// <summary>
		/// Same steps as CustomFooter, for getCustomHeader.
		/// </summary>
		public unsafe global::AndroidX.Fragment.App.Fragment? CustomHeader {
			get {
				if (id_GetCustomHeader == IntPtr.Zero)
					id_GetCustomHeader = JNIEnv.GetMethodID (class_ref, "getCustomHeader", "()Landroidx/fragment/app/Fragment;");
				var __r = global::Java.Lang.Object.GetObject<global::AndroidX.Fragment.App.Fragment> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetCustomHeader), JniHandleOwnership.TransferLocalRef);
				return __r;
			}
		}

	}
}
