/*
 * Forwards a key/value string store between .NET and Java. Each invoker method lazily resolves its
 * Java method ID against the wrapped object's class, turns its arguments into JNI local
 * references, makes the call, and deletes those references afterwards. Each n_ handler does the
 * reverse for a .NET implementation: it looks up the managed receiver, turns the Java arguments
 * into .NET strings or lists, and returns results as local references or primitive values. The
 * constructor validates the handle and keeps the class reference that Dispose releases.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace AT.Teltevia.Sdk.Token {

	/// <summary>
	/// Wraps a Java object that implements IBCTokenStorage, and carries the handlers Java calls when a .NET
	/// object implements it (the connector strings of IBCTokenStorage name this class).
	/// </summary>
	[global::Android.Runtime.Register ("at/teltevia/sdk/token/BCTokenStorage", DoNotGenerateAcw=true)]
	internal partial class IBCTokenStorageInvoker : global::Java.Lang.Object, IBCTokenStorage {

		/// <summary>
		/// Pairs the interface's JNI name with this type; java_class_ref reads the interface class
		/// from here for Validate.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("at/teltevia/sdk/token/BCTokenStorage", typeof (IBCTokenStorageInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class; all method-ID lookups use it,
		/// and it stays valid until Dispose deletes it.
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

		public static IBCTokenStorage? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IBCTokenStorage> (handle, transfer);
		}

		/// <summary>
		/// Called from the constructor initializer, so the check happens before the base class
		/// takes the handle; a mismatch throws InvalidCastException naming the object's class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "at.teltevia.sdk.token.BCTokenStorage"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Freed and then zeroed, so repeated Dispose calls delete the global reference at most
			// once before the base cleanup runs.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IBCTokenStorageInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Local references are limited, so the class reference is promoted to a global one for
			// the wrapper's lifetime and the local one is dropped at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Each cb_ field holds a delegate that its Get...Handler method creates on the first
		/// request and returns again on later ones.
		/// </summary>
		static Delegate? cb_GetKeys;
#pragma warning disable 0169
		static Delegate GetGetKeysHandler ()
		{
			if (cb_GetKeys == null)
				cb_GetKeys = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetKeys);
			return cb_GetKeys;
		}

		/// <summary>
		/// Java calls this on a .NET implementation; the receiver reference stays with Java because
		/// of DoNotTransfer.
		/// </summary>
		static IntPtr n_GetKeys (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.IBCTokenStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var __ret = __this.Keys;
			// Converts the managed key list into a Java list and returns it as a local reference
			// for the Java caller.
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_GetKeys;
		static Delegate? cb_Clear;
#pragma warning disable 0169
		static Delegate GetClearHandler ()
		{
			if (cb_Clear == null)
				cb_Clear = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Clear);
			return cb_Clear;
		}

		/// <summary>
		/// Has no arguments or result to convert; it only finds the managed receiver and calls
		/// Clear on it.
		/// </summary>
		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.IBCTokenStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Clear ();
		}
#pragma warning restore 0169

		IntPtr id_Clear;
		public unsafe void Clear ()
		{
			// Resolves the no-argument, void-returning method once per wrapper; later calls reuse
			// id_Clear.
			if (id_Clear == IntPtr.Zero)
				id_Clear = JNIEnv.GetMethodID (class_ref, "clear", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_Clear);
		}

		static Delegate? cb_ContainsKey_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetContainsKey_Ljava_lang_String_Handler ()
		{
			if (cb_ContainsKey_Ljava_lang_String_ == null)
				cb_ContainsKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ContainsKey_Ljava_lang_String_);
			return cb_ContainsKey_Ljava_lang_String_;
		}

		/// <summary>
		/// The Java key arrives as a reference owned by the caller, so it is read with
		/// DoNotTransfer and the boolean result is returned as a plain value.
		/// </summary>
		static bool n_ContainsKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.IBCTokenStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			return __this.ContainsKey (key!);
		}
#pragma warning restore 0169

		IntPtr id_ContainsKey_Ljava_lang_String_;
		public unsafe bool ContainsKey (string? key)
		{
			// The signature declares one String parameter and a boolean result, which is why
			// CallBooleanMethod is used and one argument slot is allocated.
			if (id_ContainsKey_Ljava_lang_String_ == IntPtr.Zero)
				id_ContainsKey_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "containsKey", "(Ljava/lang/String;)Z");
			JValue* __args = stackalloc JValue [1];
			IntPtr native_key = JNIEnv.NewString (key);
			__args [0] = new JValue (native_key);
			var __r = JNIEnv.CallBooleanMethod (((global::Java.Lang.Object) this).Handle, id_ContainsKey_Ljava_lang_String_, __args);
			// The key's local reference must live until the call returns; freeing it afterwards
			// keeps repeated lookups from filling the local-reference table.
			JNIEnv.DeleteLocalRef (native_key);
			return __r;
		}

		static Delegate? cb_GetString_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetString_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_GetString_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_GetString_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_GetString_Ljava_lang_String_Ljava_lang_String_);
			return cb_GetString_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Both strings are read without taking ownership, and the result becomes a new local
		/// reference that Java receives as the return value.
		/// </summary>
		static IntPtr n_GetString_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_defValue)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.IBCTokenStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			var defValue = JNIEnv.GetString (native_defValue, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.GetString (key!, defValue!);
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		IntPtr id_GetString_Ljava_lang_String_Ljava_lang_String_;
		public unsafe string? GetString (string? key, string? defValue)
		{
			if (id_GetString_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_GetString_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getString", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;");
			// Two slots, in signature order: for GetString("a", "b"), slot 0 holds the Java string
			// for "a" and slot 1 the one for "b", matching (String, String)String.
			JValue* __args = stackalloc JValue [2];
			IntPtr native_key = JNIEnv.NewString (key);
			__args [0] = new JValue (native_key);
			IntPtr native_defValue = JNIEnv.NewString (defValue);
			__args [1] = new JValue (native_defValue);
			// The returned Java string is converted, and its local reference is released through
			// TransferLocalRef.
			var __r = JNIEnv.GetString (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetString_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Both argument references are deleted only after the call, since Java reads them
			// during it.
			JNIEnv.DeleteLocalRef (native_key);
			JNIEnv.DeleteLocalRef (native_defValue);
			return __r;
		}

		static Delegate? cb_PutString_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetPutString_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_PutString_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_PutString_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_PutString_Ljava_lang_String_Ljava_lang_String_);
			return cb_PutString_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads key and value without taking ownership of the caller's references and passes them
		/// to PutString.
		/// </summary>
		static void n_PutString_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key, IntPtr native_value)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.IBCTokenStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			var value = JNIEnv.GetString (native_value, JniHandleOwnership.DoNotTransfer);
			__this.PutString (key!, value!);
		}
#pragma warning restore 0169

		IntPtr id_PutString_Ljava_lang_String_Ljava_lang_String_;
		public unsafe void PutString (string? key, string? value)
		{
			if (id_PutString_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_PutString_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "putString", "(Ljava/lang/String;Ljava/lang/String;)V");
			// Slot order follows the (String, String)V signature: key first, then value.
			JValue* __args = stackalloc JValue [2];
			IntPtr native_key = JNIEnv.NewString (key);
			__args [0] = new JValue (native_key);
			IntPtr native_value = JNIEnv.NewString (value);
			__args [1] = new JValue (native_value);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_PutString_Ljava_lang_String_Ljava_lang_String_, __args);
			// Each call creates two local references and deletes both here.
			JNIEnv.DeleteLocalRef (native_key);
			JNIEnv.DeleteLocalRef (native_value);
		}

		static Delegate? cb_PutStrings_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetPutStrings_Ljava_util_List_Handler ()
		{
			if (cb_PutStrings_Ljava_util_List_ == null)
				cb_PutStrings_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_PutStrings_Ljava_util_List_);
			return cb_PutStrings_Ljava_util_List_;
		}

		/// <summary>
		/// Receives a Java list of Kotlin.Pair values from a Java caller and hands it to the .NET
		/// implementation as an IList.
		/// </summary>
		static void n_PutStrings_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_keyValuePairs)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.IBCTokenStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// DoNotTransfer: the list reference belongs to the Java caller, so the converted list
			// does not free it.
			var keyValuePairs = global::Android.Runtime.JavaList<global::Kotlin.Pair>.FromJniHandle (native_keyValuePairs, JniHandleOwnership.DoNotTransfer);
			__this.PutStrings (keyValuePairs!);
		}
#pragma warning restore 0169

		IntPtr id_PutStrings_Ljava_util_List_;
		public unsafe void PutStrings (global::System.Collections.Generic.IList<global::Kotlin.Pair>? keyValuePairs)
		{
			if (id_PutStrings_Ljava_util_List_ == IntPtr.Zero)
				id_PutStrings_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "putStrings", "(Ljava/util/List;)V");
			JValue* __args = stackalloc JValue [1];
			// Builds a Java list from the managed pairs and returns a local reference, which is
			// passed as the single java.util.List argument.
			IntPtr native_keyValuePairs = global::Android.Runtime.JavaList<global::Kotlin.Pair>.ToLocalJniHandle (keyValuePairs);
			__args [0] = new JValue (native_keyValuePairs);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_PutStrings_Ljava_util_List_, __args);
			// Deleted after the call, like the string arguments elsewhere.
			JNIEnv.DeleteLocalRef (native_keyValuePairs);
		}

		static Delegate? cb_Remove_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetRemove_Ljava_lang_String_Handler ()
		{
			if (cb_Remove_Ljava_lang_String_ == null)
				cb_Remove_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Remove_Ljava_lang_String_);
			return cb_Remove_Ljava_lang_String_;
		}

		/// <summary>
		/// Reads the key with DoNotTransfer and calls Remove on the managed implementation, with no
		/// result sent back.
		/// </summary>
		static void n_Remove_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_key)
		{
			var __this = global::Java.Lang.Object.GetObject<AT.Teltevia.Sdk.Token.IBCTokenStorage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var key = JNIEnv.GetString (native_key, JniHandleOwnership.DoNotTransfer);
			__this.Remove (key!);
		}
#pragma warning restore 0169

		IntPtr id_Remove_Ljava_lang_String_;
		public unsafe void Remove (string? key)
		{
			if (id_Remove_Ljava_lang_String_ == IntPtr.Zero)
				id_Remove_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "remove", "(Ljava/lang/String;)V");
			// One slot for the key, matching the (String)V signature.
			JValue* __args = stackalloc JValue [1];
			IntPtr native_key = JNIEnv.NewString (key);
			__args [0] = new JValue (native_key);
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_Remove_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_key);
		}

		public unsafe global::System.Collections.Generic.IList<string>? Keys {
			get {
				if (id_GetKeys == IntPtr.Zero)
					id_GetKeys = JNIEnv.GetMethodID (class_ref, "getKeys", "()Ljava/util/List;");
				// The java.util.List that getKeys returns is turned into an IList<string>, and
				// TransferLocalRef lets the conversion release the returned local reference.
				var __r = global::Android.Runtime.JavaList<string>.FromJniHandle (JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_GetKeys), JniHandleOwnership.TransferLocalRef);
				return __r;
			}
		}

	}
}
