/*
 * Wraps a Java object that carries a push notification as two strings, a notification type and a
 * value, and that implements Android's Parcelable so it can be written to a Parcel and read back.
 * The outer class creates the Java object, reads the strings through getters and Component
 * methods, makes copies, and passes DescribeContents and WriteToParcel on to Java. The nested
 * Creator provides the matching creator side: it rebuilds an instance from a Parcel and makes
 * typed arrays. Companion wraps the Java companion class. Each of the three classes has its own
 * static _members table, so its calls go to its own Java class.
 */
using System;
using Android.Runtime;

namespace AT.Teltevia.Sdk.Telteviasdk.Public.Models {

/// <summary>
/// Registered to the Java class path; because it implements IParcelable, managed code can pass this
/// wrapper anywhere a Parcelable is expected.
/// </summary>
[global::Android.Runtime.RegisterAttribute("at/teltevia/sdk/telteviasdk/public/models/FennoFenRemotePushNotification", DoNotGenerateAcw=true)]
public sealed class FennoFenRemotePushNotification : global::Java.Lang.Object, global::Android.OS.IParcelable {

	/// <summary>
	/// Gives other code in the assembly the JNI handle of the Java class, read from _members.
	/// </summary>
	internal static new nint class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Returns this type's member table as the instance's peer members, the table the runtime uses
	/// to reach the Java class.
	/// </summary>
	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override nint ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
	[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps an existing Java object; transfer says whether this peer takes over javaReference or
	/// leaves it with the caller.
	/// </summary>
	internal FennoFenRemotePushNotification (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

	/// <summary>
	/// The outer class's table, which caches the Java class and each method ID by its
	/// "name.signature" key for all instances.
	/// </summary>
	static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenRemotePushNotification", typeof (FennoFenRemotePushNotification));

	// Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenRemotePushNotification.Companion']"
	[global::Android.Runtime.RegisterAttribute ("at/teltevia/sdk/telteviasdk/public/models/FennoFenRemotePushNotification$Companion", DoNotGenerateAcw=true)]
	public sealed class Companion : global::Java.Lang.Object {

		/// <summary>
		/// The nested classes repeat the outer class's peer plumbing with their own JNI class
		/// paths, which use $ to name a nested Java class.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal Companion (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// This table points at the nested $Companion Java class; using the outer table would look
		/// the constructor up on the wrong class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenRemotePushNotification$Companion", typeof (FennoFenRemotePushNotification.Companion));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenRemotePushNotification.Companion']/constructor[@name='FennoFenRemotePushNotification.Companion' and count(parameter)=1 and parameter[1][@type='kotlin.jvm.internal.DefaultConstructorMarker']]"
		[global::Android.Runtime.Register (".ctor", "(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", "")]
		public unsafe Companion (global::Kotlin.Jvm.Internal.DefaultConstructorMarker? _constructor_marker) : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the peer is already bound, as the other constructors do.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The marker is passed by handle, and a null marker becomes a zero handle, which
				// Java sees as null.
				__args [0] = new global::Java.Interop.JniArgumentValue ((_constructor_marker == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) _constructor_marker).Handle);
				// Creation is split into a start call and a finish call, with SetHandle between
				// them, so the peer is bound before construction completes.
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.StartCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", ((object) this).GetType (), __args);
				SetHandle (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lkotlin/jvm/internal/DefaultConstructorMarker;)V", this, __args);
			} finally {
				// Keeps the marker wrapper alive until the Java call has returned, because only
				// its raw handle was put in the argument block and the garbage collector cannot
				// see that use.
				global::System.GC.KeepAlive (_constructor_marker);
			}
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenRemotePushNotification.Creator']"
	[global::Android.Runtime.RegisterAttribute ("at/teltevia/sdk/telteviasdk/public/models/FennoFenRemotePushNotification$Creator", DoNotGenerateAcw=true)]
	public sealed class Creator : global::Java.Lang.Object, global::Android.OS.IParcelableCreator {

		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal Creator (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Creator's own table, for the $Creator Java class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("at/teltevia/sdk/telteviasdk/public/models/FennoFenRemotePushNotification$Creator", typeof (FennoFenRemotePushNotification.Creator));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenRemotePushNotification.Creator']/constructor[@name='FennoFenRemotePushNotification.Creator' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Creator () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the peer is bound, so no second Java creator is
			// made.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// Creates the Java creator through its no-argument constructor, and SetHandle takes
			// over the returned local reference.
			global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenRemotePushNotification.Creator']/method[@name='createFromParcel' and count(parameter)=1 and parameter[1][@type='android.os.Parcel']]"
		[global::Android.Runtime.Register ("createFromParcel", "(Landroid/os/Parcel;)Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRemotePushNotification;", "")]
		public unsafe global::Java.Lang.Object? CreateFromParcel (global::Android.OS.Parcel? parcel)
		{
			// The return type is Java.Lang.Object to satisfy IParcelableCreator, but the Java
			// method yields a FennoFenRemotePushNotification. Callers convert it with
			// JavaCast<FennoFenRemotePushNotification>().
			try {
				// The key names the exact Java return type, while the managed signature widens it
				// to Java.Lang.Object.
				const string __id = "createFromParcel.(Landroid/os/Parcel;)Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRemotePushNotification;";
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The parcel is passed by handle, and null becomes a zero handle; what happens
				// with that is decided on the Java side.
				__args [0] = new global::Java.Interop.JniArgumentValue ((parcel == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) parcel).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// GetObject takes over the returned local reference and wraps it.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the parcel wrapper reachable until the Java call has returned, since only
				// its handle went into the argument block.
				global::System.GC.KeepAlive (parcel);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenRemotePushNotification.Creator']/method[@name='newArray' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("newArray", "(I)[Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRemotePushNotification;", "")]
		public unsafe global::Java.Lang.Object?[] NewArray (int size)
		{
			// The Java method decides the array's contents; GetArray then copies every element of
			// the returned Java array into a managed array of the same length.
			const string __id = "newArray.(I)[Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRemotePushNotification;";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			// size is passed as a plain Java int, so no reference has to be freed for it.
			__args [0] = new global::Java.Interop.JniArgumentValue (size);
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			// The static type is Java.Lang.Object[] to fit the interface, but the array built here
			// is a FennoFenRemotePushNotification[] copied from the Java array.
			return (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRemotePushNotification[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRemotePushNotification));
		}

	}

	/// <summary>
	/// Calls getNotificationType on every read and returns a new managed string, deleting the Java
	/// local reference through TransferLocalRef.
	/// </summary>
	public unsafe string? NotificationType {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenRemotePushNotification']/method[@name='getNotificationType' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getNotificationType", "()Ljava/lang/String;", "")]
		get {
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getNotificationType.()Ljava/lang/String;", this, null)!.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Reads the second string the same way, through getValue, with nothing cached on the managed
	/// side.
	/// </summary>
	public unsafe string? Value {
		// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenRemotePushNotification']/method[@name='getValue' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getValue", "()Ljava/lang/String;", "")]
		get {
			return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getValue.()Ljava/lang/String;", this, null)!.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenRemotePushNotification']/constructor[@name='FennoFenRemotePushNotification' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
	[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
	public unsafe FennoFenRemotePushNotification (string? notificationType, string? value) : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
	{
		// A handle that is already set means this peer was bound before the body ran, so no second
		// Java object is created.
		if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
			return;


		// Both strings become Java local references owned by this constructor and deleted in the
		// finally block.
		global::System.IntPtr native_notificationType = global::Android.Runtime.JNIEnv.NewString (notificationType);
		global::System.IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
		try {
			// Two stack slots, notificationType first and value second, matching the parameter
			// order of the JNI signature.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_notificationType);
			__args [1] = new global::Java.Interop.JniArgumentValue (native_value);
			// SetHandle sits between the start and finish calls so the new Java object is tied to
			// this peer before construction completes.
			global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", ((object) this).GetType (), __args);
			SetHandle (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
		} finally {
			// Runs whether construction succeeds or throws, so neither local reference outlives
			// the constructor.
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_notificationType);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenRemotePushNotification']/method[@name='component1' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component1", "()Ljava/lang/String;", "")]
	public unsafe string? Component1 ()
	{
		// Uses the same JNI call and string conversion as the getters; the Java class decides
		// which of the two strings it returns.
		const string __id = "component1.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenRemotePushNotification']/method[@name='component2' and count(parameter)=0]"
	[global::Android.Runtime.Register ("component2", "()Ljava/lang/String;", "")]
	public unsafe string? Component2 ()
	{
		// Takes the same path as Component1, using the component2 method key.
		const string __id = "component2.()Ljava/lang/String;";
		var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenRemotePushNotification']/method[@name='copy' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
	[global::Android.Runtime.Register ("copy", "(Ljava/lang/String;Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRemotePushNotification;", "")]
	public unsafe global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRemotePushNotification? Copy (string? notificationType, string? value)
	{
		// Asks Java for a new instance built from the two given strings; no code here changes the
		// current object.
		const string __id = "copy.(Ljava/lang/String;Ljava/lang/String;)Lat/teltevia/sdk/telteviasdk/public/models/FennoFenRemotePushNotification;";

		global::System.IntPtr native_notificationType = global::Android.Runtime.JNIEnv.NewString (notificationType);
		global::System.IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
		try {
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			__args [0] = new global::Java.Interop.JniArgumentValue (native_notificationType);
			__args [1] = new global::Java.Interop.JniArgumentValue (native_value);
			// The two argument references stay alive until the finally block, which runs after the
			// result has been wrapped.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
			// GetObject takes over the returned local reference and gives back a wrapper typed as
			// this class.
			return global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Telteviasdk.Public.Models.FennoFenRemotePushNotification> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_notificationType);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenRemotePushNotification']/interface[@name='android.os.Parcelable']"
	[global::Android.Runtime.Register ("describeContents", "()I", "")]
	public unsafe int DescribeContents ()
	{
		// Returns the Java int unchanged; a primitive result needs no conversion and no reference
		// cleanup.
		const string __id = "describeContents.()I";
		var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
		return __rm;
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenRemotePushNotification']/interface[@name='android.os.Parcelable']"
	// Metadata.xml XPath method reference: path="/api/package[@name='at.teltevia.sdk.telteviasdk.public.models']/class[@name='FennoFenRemotePushNotification']/interface[@name='android.os.Parcelable']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
	[global::Android.Runtime.Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
	public unsafe void WriteToParcel (global::Android.OS.Parcel dest, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags flags)
	{
		// Both arguments are set up inside try, so the finally block that keeps dest reachable
		// runs even if the Java call throws.
		try {
			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
			// dest is passed by handle, and null becomes a zero handle.
			__args [0] = new global::Java.Interop.JniArgumentValue ((dest == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) dest).Handle);
			// The flags enum is cast to its int value, the parameter type Java's writeToParcel
			// takes; the GeneratedEnum attribute marks this int-to-enum mapping.
			__args [1] = new global::Java.Interop.JniArgumentValue ((int) flags);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		} finally {
			// Keeps the managed Parcel alive until writeToParcel has returned, because Java
			// received only its raw handle.
			global::System.GC.KeepAlive (dest);
		}
	}

}
}
