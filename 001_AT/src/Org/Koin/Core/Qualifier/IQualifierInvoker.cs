/*
 * Lets .NET code call a Java object through the IQualifier interface, and lets Java call back into
 * a .NET implementation. The constructor checks the handle's Java class, then keeps a global
 * reference to the object's own runtime class in class_ref. Value looks up getValue on that class
 * once and then calls it, and Dispose releases the reference. n_GetValue runs the other way: it
 * reads Value from the managed implementation and returns it to Java as a new string.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Org.Koin.Core.Qualifier {

	/// <summary>
	/// Wraps a Java object that implements IQualifier, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of IQualifier name this class).
	/// </summary>
	[global::Android.Runtime.Register ("org/koin/core/qualifier/Qualifier", DoNotGenerateAcw=true)]
	internal partial class IQualifierInvoker : global::Java.Lang.Object, IQualifier {

		static readonly JniPeerMembers _members = new XAPeerMembers ("org/koin/core/qualifier/Qualifier", typeof (IQualifierInvoker));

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

		public static IQualifier? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IQualifier> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// This check runs inside the base-constructor argument, so a handle of the wrong Java
			// class throws InvalidCastException before the base takes the handle.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "org.koin.core.qualifier.Qualifier"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Releases the global class reference before the base disposes. Setting it to zero
			// afterwards lets a second Dispose skip the delete.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IQualifierInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Takes the object's actual class, which may be a subclass of Qualifier, as a local
			// reference. The global copy outlives the current JNI call, so the local reference is
			// deleted straight away.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_GetValue;
#pragma warning disable 0169
		static Delegate GetGetValueHandler ()
		{
			// The delegate is built on the first request and cached, so every later request
			// returns the same one.
			if (cb_GetValue == null)
				cb_GetValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetValue);
			return cb_GetValue;
		}

		static IntPtr n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the reference belongs to the JNI call, and the wrapper
			// must not delete it.
			var __this = global::Java.Lang.Object.GetObject<Org.Koin.Core.Qualifier.IQualifier> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.Value;
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		IntPtr id_GetValue;
		public unsafe string Value {
			get {
				// The method ID is looked up on the first read and kept for this instance, because
				// class_ref can differ from one instance to another.
				if (id_GetValue == IntPtr.Zero)
					id_GetValue = JNIEnv.GetMethodID (class_ref, "getValue", "()Ljava/lang/String;");
				// TransferLocalRef lets GetString delete the local string reference once it has
				// copied the string.
				var __r = JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetValue), JniHandleOwnership.TransferLocalRef);
				return __r;
			}
		}

	}
}
