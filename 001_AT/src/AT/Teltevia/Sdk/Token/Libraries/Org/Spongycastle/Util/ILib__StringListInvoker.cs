/*
 * Lets .NET code call a Java string-list object through the ILib__StringList interface, and lets
 * Java call a .NET implementation of it. A wrapper is built from a JNI handle. Validate checks the
 * handle's class before the base constructor takes the handle, and the constructor then keeps a
 * global reference to the object's own runtime class in class_ref. Each outgoing method looks up
 * its Java method ID against that class on first use, caches it on the instance, and converts
 * arguments and results between .NET and JNI types. The static n_ handlers run the other way: they
 * find the .NET object behind a Java reference and forward the call to it.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util {

	/// <summary>
	/// Wraps a Java object that implements ILib__StringList, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of ILib__StringList name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/libraries/org/spongycastle/util/Lib__StringList", DoNotGenerateAcw=true)]
	internal partial class ILib__StringListInvoker : global::Java.Lang.Object, ILib__StringList {

		/// <summary>
		/// Binds the Java interface name to this type; java_class_ref, JniPeerMembers and
		/// ThresholdType all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/libraries/org/spongycastle/util/Lib__StringList", typeof (ILib__StringListInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the wrapped object's concrete class. This instance owns it and frees
		/// it in Dispose, and every method ID is resolved against it rather than against the
		/// interface.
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

		/// <summary>
		/// Returns the .NET object for a handle; transfer says whether this call takes over the
		/// handle's reference.
		/// </summary>
		public static ILib__StringList? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILib__StringList> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// This runs inside the base constructor's argument list. A handle whose object does
			// not implement the Java interface throws InvalidCastException, naming the object's
			// actual class, before any wrapper state exists.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.libraries.org.spongycastle.util.Lib__StringList"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and the reset below keep a second Dispose from deleting the same
			// global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILib__StringListInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that only lives until the current native
			// frame ends, so it is promoted to a global one and the local one is released at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_Add_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetAdd_Ljava_lang_String_Handler ()
		{
			// Creates the delegate once and returns the same one afterwards. The cast fixes the
			// shape _JniMarshal_PPL_Z: JNI environment, receiver, one object reference, boolean
			// result.
			if (cb_Add_Ljava_lang_String_ == null)
				cb_Add_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Add_Ljava_lang_String_);
			return cb_Add_Ljava_lang_String_;
		}

		static bool n_Add_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Java still owns native__this and native_p0, so both are read with DoNotTransfer and
			// neither is released here.
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__StringList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.Add (p0!);
		}
#pragma warning restore 0169

		IntPtr id_Add_Ljava_lang_String_;
		public unsafe bool Add (string? p0)
		{
			// The ID stays zero until the first call, so the lookup by name and JNI signature
			// happens once per wrapper.
			if (id_Add_Ljava_lang_String_ == IntPtr.Zero)
				id_Add_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "add", "(Ljava/lang/String;)Z");
			JValue* __args = stackalloc JValue [1];
			// NewString makes a Java string as a local reference. It is deleted once the call
			// returns, so repeated Add calls do not pile up local references.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			__args [0] = new JValue (native_p0);
			var __r = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_Add_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			return __r;
		}

		static Delegate? cb_Get_I;
#pragma warning disable 0169
		static Delegate GetGet_IHandler ()
		{
			if (cb_Get_I == null)
				cb_Get_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_L) n_Get_I);
			return cb_Get_I;
		}

		static IntPtr n_Get_I (IntPtr jnienv, IntPtr native__this, int native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__StringList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = native_p0;
			var __ret = __this.Get (p0);
			// The result goes back to Java as a new local reference, which Java receives as the
			// return value.
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		IntPtr id_Get_I;
		public unsafe string? Get (int p0)
		{
			if (id_Get_I == IntPtr.Zero)
				id_Get_I = JNIEnv.GetMethodID (class_ref, "get", "(I)Ljava/lang/String;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// TransferLocalRef gives GetString ownership of the local reference returned by
			// CallObjectMethod, so that reference is not deleted here.
			var __r = JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_Get_I, __args), JniHandleOwnership.TransferLocalRef);
			return __r;
		}

		static Delegate? cb_Size;
#pragma warning disable 0169
		static Delegate GetSizeHandler ()
		{
			if (cb_Size == null)
				cb_Size = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_Size);
			return cb_Size;
		}

		static int n_Size (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__StringList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.Size ();
		}
#pragma warning restore 0169

		IntPtr id_Size;
		public unsafe int Size ()
		{
			if (id_Size == IntPtr.Zero)
				id_Size = JNIEnv.GetMethodID (class_ref, "size", "()I");
			// This method takes no arguments, so no JValue buffer is allocated.
			var __r = JNIEnv.CallIntMethod (((global::Java.Lang.Object) this).Handle, id_Size);
			return __r;
		}

		static Delegate? cb_ToStringArray;
#pragma warning disable 0169
		static Delegate GetToStringArrayHandler ()
		{
			if (cb_ToStringArray == null)
				cb_ToStringArray = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToStringArray);
			return cb_ToStringArray;
		}

		static IntPtr n_ToStringArray (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__StringList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.ToStringArray ();
			// NewArray builds a Java String[] from the .NET array and returns it to Java as a
			// local reference.
			return JNIEnv.NewArray (__ret);
		}
#pragma warning restore 0169

		IntPtr id_ToStringArray;
		public unsafe string []? ToStringArray ()
		{
			if (id_ToStringArray == IntPtr.Zero)
				id_ToStringArray = JNIEnv.GetMethodID (class_ref, "toStringArray", "()[Ljava/lang/String;");
			// GetArray takes ownership of the returned array reference and builds a .NET array
			// with string elements, which the cast then types as string[].
			var __r = (string []) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_ToStringArray), JniHandleOwnership.TransferLocalRef, typeof (string ));
			return __r;
		}

		static Delegate? cb_ToStringArray_II;
#pragma warning disable 0169
		static Delegate GetToStringArray_IIHandler ()
		{
			if (cb_ToStringArray_II == null)
				cb_ToStringArray_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_L) n_ToStringArray_II);
			return cb_ToStringArray_II;
		}

		static IntPtr n_ToStringArray_II (IntPtr jnienv, IntPtr native__this, int native_p0, int native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.Libraries.Org.Spongycastle.Util.ILib__StringList> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = native_p0;
			var p1 = native_p1;
			// Both ints pass through unchanged and in the same order to the two-argument .NET
			// overload.
			var __ret = __this.ToStringArray (p0, p1);
			return JNIEnv.NewArray (__ret);
		}
#pragma warning restore 0169

		IntPtr id_ToStringArray_II;
		public unsafe string []? ToStringArray (int p0, int p1)
		{
			if (id_ToStringArray_II == IntPtr.Zero)
				id_ToStringArray_II = JNIEnv.GetMethodID (class_ref, "toStringArray", "(II)[Ljava/lang/String;");
			// There are two slots in argument order, p0 then p1, matching the (II) part of the
			// signature.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			var __r = (string []) JNIEnv.GetArray (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_ToStringArray_II, __args), JniHandleOwnership.TransferLocalRef, typeof (string ));
			return __r;
		}

		IntPtr id_Iterator;
		public unsafe Java.Util.IIterator? Iterator ()
		{
			if (id_Iterator == IntPtr.Zero)
				id_Iterator = JNIEnv.GetMethodID (class_ref, "iterator", "()Ljava/util/Iterator;");
			// The returned java.util.Iterator is wrapped as IIterator, and the wrapper takes
			// ownership of the local reference.
			var __r = global::Java.Lang.Object.GetObject<Java.Util.IIterator> (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_Iterator), JniHandleOwnership.TransferLocalRef);
			return __r;
		}

	}
}
