/*
 * Lets managed code call a Java object through the ILib__FileSystem interface and lets Java call a
 * .NET implementation of it. Outbound, each interface method looks up its Java method ID once per
 * wrapper against class_ref, packs File arguments as JNI handles and wraps any returned object.
 * Inbound, each static n_ method is reached through a lazily built, cached delegate, turns the raw
 * handles back into managed objects and forwards to the managed implementation. The constructor
 * must validate the handle and capture class_ref before any call, and Dispose releases that global
 * reference.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO {

	/// <summary>
	/// Wraps a Java object that implements ILib__FileSystem, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__FileSystem name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/io/Lib__FileSystem", DoNotGenerateAcw=true)]
	internal partial class ILib__FileSystemInvoker : global::Java.Lang.Object, ILib__FileSystem {

		/// <summary>
		/// Ties the Java interface name to this invoker type; java_class_ref and JniPeerMembers
		/// both read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/com/squareup/okhttp3/okhttp/internal/io/Lib__FileSystem", typeof (ILib__FileSystemInvoker));

		/// <summary>
		/// Handle of the interface class itself, used by Validate for the instance-of check, unlike
		/// class_ref which holds the object's concrete class.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the wrapped object's own runtime class, set in the constructor;
		/// every GetMethodID call here resolves against it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the per-instance class instead of the interface class, so it is IntPtr.Zero once
		/// Dispose has run.
		/// </summary>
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

		/// <summary>
		/// Returns the managed object for a Java handle; transfer decides whether the handle's
		/// reference is taken over.
		/// </summary>
		public static ILib__FileSystem? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__FileSystem> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor argument, so a handle whose object does not implement the
		/// interface throws InvalidCastException before any wrapper state exists.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.com.squareup.okhttp3.okhttp.internal.io.Lib__FileSystem"));
			return handle;
		}

		/// <summary>
		/// Deletes the class global reference, then zeroes it so a repeated Dispose finds
		/// IntPtr.Zero and skips the delete; the base releases the object handle afterwards.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// GetObjectClass yields a local reference valid only in the current native frame, so it is
		/// promoted to a global one for class_ref and the local slot is freed at once.
		/// </summary>
		public ILib__FileSystemInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Delegate cached across all instances; created on first request and reused afterwards.
		/// </summary>
		static Delegate? cb_AppendingSink_Ljava_io_File_;
#pragma warning disable 0169
		/// <summary>
		/// Handler looked up when a .NET class implements the interface;
		/// JNINativeWrapper.CreateDelegate wraps n_AppendingSink_Ljava_io_File_ so it can be called
		/// from Java.
		/// </summary>
		static Delegate GetAppendingSink_Ljava_io_File_Handler ()
		{
			if (cb_AppendingSink_Ljava_io_File_ == null)
				cb_AppendingSink_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_AppendingSink_Ljava_io_File_);
			return cb_AppendingSink_Ljava_io_File_;
		}

		/// <summary>
		/// Java-to-managed entry: both handles are read with DoNotTransfer, leaving their
		/// references with the Java caller; a Java null argument reaches the managed method as
		/// null, and a null result goes back as IntPtr.Zero.
		/// </summary>
		static IntPtr n_AppendingSink_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.AppendingSink (p0!);
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cached per wrapper; IntPtr.Zero means it has not been looked up yet.
		/// </summary>
		IntPtr id_AppendingSink_Ljava_io_File_;
		/// <summary>
		/// Calls Java appendingSink on the wrapped object; a null file is passed as a Java null,
		/// and the returned local reference is handed to the wrapper with TransferLocalRef, so a
		/// Java null comes back as null.
		/// </summary>
		public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Sink? AppendingSink (global::Java.IO.File p0)
		{
			if (id_AppendingSink_Ljava_io_File_ == IntPtr.Zero)
				id_AppendingSink_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "appendingSink", "(Ljava/io/File;)Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Sink;");
			// One JValue slot per Java parameter, on the stack for the duration of this call only.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
			var __r = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Sink> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_AppendingSink_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
			return __r;
		}

		static Delegate? cb_Delete_Ljava_io_File_;
#pragma warning disable 0169
		static Delegate GetDelete_Ljava_io_File_Handler ()
		{
			if (cb_Delete_Ljava_io_File_ == null)
				cb_Delete_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Delete_Ljava_io_File_);
			return cb_Delete_Ljava_io_File_;
		}

		/// <summary>
		/// Same handle conversion as n_AppendingSink_Ljava_io_File_, with nothing to return for a
		/// void method.
		/// </summary>
		static void n_Delete_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Delete (p0!);
		}
#pragma warning restore 0169

		IntPtr id_Delete_Ljava_io_File_;
		/// <summary>
		/// Looks up delete with signature (Ljava/io/File;)V on first use, then calls it; the
		/// signature must match the Java method exactly or GetMethodID fails.
		/// </summary>
		public unsafe void Delete (global::Java.IO.File p0)
		{
			if (id_Delete_Ljava_io_File_ == IntPtr.Zero)
				id_Delete_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "delete", "(Ljava/io/File;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_Delete_Ljava_io_File_, __args);
		}

		static Delegate? cb_DeleteContents_Ljava_io_File_;
#pragma warning disable 0169
		static Delegate GetDeleteContents_Ljava_io_File_Handler ()
		{
			if (cb_DeleteContents_Ljava_io_File_ == null)
				cb_DeleteContents_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DeleteContents_Ljava_io_File_);
			return cb_DeleteContents_Ljava_io_File_;
		}

		static void n_DeleteContents_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.DeleteContents (p0!);
		}
#pragma warning restore 0169

		IntPtr id_DeleteContents_Ljava_io_File_;
		/// <summary>
		/// Same pattern as Delete but targets deleteContents; both take one File and return void,
		/// so only the method name and cached ID differ.
		/// </summary>
		public unsafe void DeleteContents (global::Java.IO.File p0)
		{
			if (id_DeleteContents_Ljava_io_File_ == IntPtr.Zero)
				id_DeleteContents_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "deleteContents", "(Ljava/io/File;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_DeleteContents_Ljava_io_File_, __args);
		}

		static Delegate? cb_Exists_Ljava_io_File_;
#pragma warning disable 0169
		static Delegate GetExists_Ljava_io_File_Handler ()
		{
			if (cb_Exists_Ljava_io_File_ == null)
				cb_Exists_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Exists_Ljava_io_File_);
			return cb_Exists_Ljava_io_File_;
		}

		/// <summary>
		/// Unlike the object-returning handlers, the bool result needs no handle conversion.
		/// </summary>
		static bool n_Exists_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.Exists (p0!);
		}
#pragma warning restore 0169

		IntPtr id_Exists_Ljava_io_File_;
		/// <summary>
		/// CallBooleanMethod matches the Z return in the signature, so the Java boolean maps
		/// straight to bool.
		/// </summary>
		public unsafe bool Exists (global::Java.IO.File p0)
		{
			if (id_Exists_Ljava_io_File_ == IntPtr.Zero)
				id_Exists_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "exists", "(Ljava/io/File;)Z");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
			var __r = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_Exists_Ljava_io_File_, __args);
			return __r;
		}

		static Delegate? cb_Rename_Ljava_io_File_Ljava_io_File_;
#pragma warning disable 0169
		static Delegate GetRename_Ljava_io_File_Ljava_io_File_Handler ()
		{
			if (cb_Rename_Ljava_io_File_Ljava_io_File_ == null)
				cb_Rename_Ljava_io_File_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Rename_Ljava_io_File_Ljava_io_File_);
			return cb_Rename_Ljava_io_File_Ljava_io_File_;
		}

		/// <summary>
		/// Converts both file handles independently, so either can reach the managed Rename as
		/// null.
		/// </summary>
		static void n_Rename_Ljava_io_File_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
			var p1 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Rename (p0!, p1!);
		}
#pragma warning restore 0169

		IntPtr id_Rename_Ljava_io_File_Ljava_io_File_;
		/// <summary>
		/// Argument order matters: p0 fills slot 0 and p1 slot 1, matching the first and second
		/// File in the Java signature.
		/// </summary>
		public unsafe void Rename (global::Java.IO.File p0, global::Java.IO.File p1)
		{
			if (id_Rename_Ljava_io_File_Ljava_io_File_ == IntPtr.Zero)
				id_Rename_Ljava_io_File_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "rename", "(Ljava/io/File;Ljava/io/File;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p1).Handle);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_Rename_Ljava_io_File_Ljava_io_File_, __args);
		}

		static Delegate? cb_Sink_Ljava_io_File_;
#pragma warning disable 0169
		static Delegate GetSink_Ljava_io_File_Handler ()
		{
			if (cb_Sink_Ljava_io_File_ == null)
				cb_Sink_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Sink_Ljava_io_File_);
			return cb_Sink_Ljava_io_File_;
		}

		/// <summary>
		/// Same shape as n_AppendingSink_Ljava_io_File_ but forwards to Sink; returns the result's
		/// handle or IntPtr.Zero.
		/// </summary>
		static IntPtr n_Sink_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.Sink (p0!);
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_Sink_Ljava_io_File_;
		/// <summary>
		/// Same call pattern as AppendingSink against Java sink, also returning an ILib__Sink
		/// wrapper or null.
		/// </summary>
		public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Sink? Sink (global::Java.IO.File p0)
		{
			if (id_Sink_Ljava_io_File_ == IntPtr.Zero)
				id_Sink_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "sink", "(Ljava/io/File;)Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Sink;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
			var __r = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Sink> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_Sink_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
			return __r;
		}

		static Delegate? cb_Size_Ljava_io_File_;
#pragma warning disable 0169
		static Delegate GetSize_Ljava_io_File_Handler ()
		{
			if (cb_Size_Ljava_io_File_ == null)
				cb_Size_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_J) n_Size_Ljava_io_File_);
			return cb_Size_Ljava_io_File_;
		}

		/// <summary>
		/// Passes the long from Size straight back; no handle is involved.
		/// </summary>
		static long n_Size_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.Size (p0!);
		}
#pragma warning restore 0169

		IntPtr id_Size_Ljava_io_File_;
		/// <summary>
		/// CallLongMethod matches the J return in the signature, so the full 64-bit Java long
		/// reaches the caller.
		/// </summary>
		public unsafe long Size (global::Java.IO.File p0)
		{
			if (id_Size_Ljava_io_File_ == IntPtr.Zero)
				id_Size_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "size", "(Ljava/io/File;)J");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
			var __r = JNIEnv.CallLongMethod (((global::Java.Lang.Object) this).Handle, id_Size_Ljava_io_File_, __args);
			return __r;
		}

		static Delegate? cb_Source_Ljava_io_File_;
#pragma warning disable 0169
		static Delegate GetSource_Ljava_io_File_Handler ()
		{
			if (cb_Source_Ljava_io_File_ == null)
				cb_Source_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Source_Ljava_io_File_);
			return cb_Source_Ljava_io_File_;
		}

		/// <summary>
		/// Forwards to Source and returns the resulting source's handle, or IntPtr.Zero when it is
		/// null.
		/// </summary>
		static IntPtr n_Source_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okhttp3.Okhttp.Internal.IO.ILib__FileSystem> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.Source (p0!);
			return __ret == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) __ret).Handle;
		}
#pragma warning restore 0169

		IntPtr id_Source_Ljava_io_File_;
		/// <summary>
		/// Like Sink, but the Java method returns a Lib__Source, so the result is wrapped as
		/// ILib__Source.
		/// </summary>
		public unsafe global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Source? Source (global::Java.IO.File p0)
		{
			if (id_Source_Ljava_io_File_ == IntPtr.Zero)
				id_Source_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "source", "(Ljava/io/File;)Lat/teltevia/sdk/token/libraries/com/squareup/okio/Lib__Source;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Android.Runtime.IJavaObject) p0).Handle);
			var __r = global::Java.Lang.Object.GetObject<global::AT.Teltevia.Sdk.Token.Libraries.Com.Squareup.Okio.ILib__Source> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_Source_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
			return __r;
		}

	}
}
