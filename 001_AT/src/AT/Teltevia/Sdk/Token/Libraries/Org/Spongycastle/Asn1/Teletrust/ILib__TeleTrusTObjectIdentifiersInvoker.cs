/*
 * Lets managed code use a Java object through the ILib__TeleTrusTObjectIdentifiers interface. The
 * constructor runs Validate on the raw handle before the base class takes it, then keeps a global
 * reference to the object's runtime class in class_ref. ThresholdClass reports that reference, and
 * Dispose releases it before base disposal. The static _members holds the interface's JNI type
 * data, shared by every instance.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Teletrust {
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/teletrust/Lib__TeleTrusTObjectIdentifiers", DoNotGenerateAcw=true)]
	internal class ILib__TeleTrusTObjectIdentifiersInvoker : global::Java.Lang.Object, ILib__TeleTrusTObjectIdentifiers
	{
		/// <summary>
		/// Global reference to the wrapped object's own Java class, not the interface class; zero
		/// once disposed.
		/// </summary>
		nint class_ref;

		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/asn1/teletrust/Lib__TeleTrusTObjectIdentifiers", typeof (ILib__TeleTrusTObjectIdentifiersInvoker));

		static nint java_class_ref {
			// Handle of the interface's Java type, resolved through _members and used by Validate
			// for the instance check.
			get => _members.JniPeerType.PeerReference.Handle;
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			get => _members;
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override nint ThresholdClass {
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			get => class_ref;
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
			get => _members.ManagedPeerType;
		}

		public static ILib__TeleTrusTObjectIdentifiers? GetObject (nint handle, Android.Runtime.JniHandleOwnership transfer)
		{
			// The transfer argument says how the handle's reference is treated when it is wrapped.
			return global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Asn1.Teletrust.ILib__TeleTrusTObjectIdentifiers> (handle, transfer);
		}

		static nint Validate (nint handle)
		{
			// Rejects a handle whose object does not implement the interface, naming its real
			// class in the InvalidCastException.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle)
					+ "' to type 'at.teltevia.sdk.token.libraries.org.spongycastle.asn1.teletrust.Lib__TeleTrusTObjectIdentifiers'.");
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check means a second Dispose call does not delete the global reference
			// again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__TeleTrusTObjectIdentifiersInvoker (nint handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference. It is copied to a global reference so it
			// stays valid after the current JNI call, and the local one is then freed.
			nint jniClass = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (jniClass);
			JNIEnv.DeleteLocalRef (jniClass);
		}

	}
}
