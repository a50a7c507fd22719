// Part of the stand-in of the Android host: the Android.Runtime layer the bindings call; JNI goes to StandInVm.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Java.Interop;

namespace Android.Runtime
{
	public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2, DoNotRegister = 16 }

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method
		| AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
	public partial class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) { Name = name; Signature = signature; Connector = connector; }
		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
		public int ApiSince { get; set; }
	}

	[AttributeUsage (AttributeTargets.ReturnValue | AttributeTargets.Parameter)]
	public partial class GeneratedEnumAttribute : Attribute { }

	public partial interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	public partial class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) { }
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface) : base (jniPeerTypeName, managedPeerType, isInterface) { }
	}

	public static partial class JNINativeWrapper
	{
		/// <summary>The delegate Java calls for a registered member (the n_ handler itself).</summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg ?? throw new ArgumentNullException (nameof (dlg));
	}

	/// <summary>One JNI argument of the JNIEnv.Call*Method calls, laid out as JniArgumentValue.</summary>
	[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Explicit)]
	public partial struct JValue
	{
		[System.Runtime.InteropServices.FieldOffset (0)] JniArgumentValue value;

		public JValue (bool value) { this.value = new JniArgumentValue (value); }
		public JValue (int value) { this.value = new JniArgumentValue (value); }
		public JValue (long value) { this.value = new JniArgumentValue (value); }
		public JValue (float value) { this.value = new JniArgumentValue (value); }
		public JValue (double value) { this.value = new JniArgumentValue (value); }
		public JValue (IntPtr value) { this.value = new JniArgumentValue (value); }
		public JValue (IJavaObject value) { this.value = new JniArgumentValue (value == null ? IntPtr.Zero : value.Handle); }
	}

	public static unsafe partial class JNIEnv
	{
		/// <summary>
		/// Never fails here: an unknown name gets a new class handle, whereas on Android FindClass
		/// throws when the class cannot be loaded.
		/// </summary>
		public static IntPtr FindClass (string classname) => StandInVm.FindClass (classname);
		public static IntPtr GetObjectClass (IntPtr jobject) => StandInVm.FindClass (StandInVm.ClassOf (jobject) ?? "java/lang/Object");
		public static string GetClassNameFromInstance (IntPtr jobject) => (StandInVm.ClassOf (jobject) ?? "java/lang/Object").Replace ('/', '.');
		/// <summary>
		/// Unknown classes count as matching here, as StandInVm.IsInstanceOf shows, whereas JNI's
		/// IsInstanceOf answers from the actual class hierarchy.
		/// </summary>
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => StandInVm.IsInstanceOf (obj, clazz);
		public static string GetJniName (Type type) => StandInVm.JavaNameOf (type);

		/// <summary>
		/// Returns the same handle, and the two deletes below do nothing, whereas JNI creates a new
		/// global reference and the Delete calls free references.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;
		public static void DeleteGlobalRef (IntPtr jobject) { }
		public static void DeleteLocalRef (IntPtr jobject) { }

		public static IntPtr NewString (string text) => text == null ? IntPtr.Zero : StandInVm.NewObject ("java/lang/String", text);
		/// <summary>
		/// The transfer flag is ignored and the handle is never released, unlike Android, where
		/// TransferLocalRef or TransferGlobalRef deletes it after reading.
		/// </summary>
		public static string GetString (IntPtr value, JniHandleOwnership transfer) => StandInVm.ValueOf (value) as string;
		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;

		/// <summary>
		/// Each lookup gets a fresh id and never fails, even for a member the class lacks, where
		/// Android throws NoSuchMethodError or NoSuchFieldError.
		/// </summary>
		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => StandInVm.MemberId (kls, name, signature);
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => StandInVm.MemberId (kls, name, signature);
		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) => StandInVm.MemberId (kls, name, signature);
		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) => StandInVm.MemberId (kls, name, signature);

		public static IntPtr GetStaticObjectField (IntPtr kls, IntPtr fieldID)
		{
			var (cls, name, sig) = StandInVm.Member (fieldID);
			return (IntPtr) StandInVm.GetField (cls, name + "." + sig, IntPtr.Zero);
		}

		/// <summary>
		/// No Java code runs: every JNIEnv.Call*Method is dispatched as an interface call, which
		/// only a managed peer's registered handler answers; otherwise the result is the return
		/// type's default.
		/// </summary>
		static object Call (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			var (cls, name, sig) = StandInVm.Member (jmethod);
			var types = StandInVm.ParseSignature (sig).parameters;
			var args = new object [types.Length];
			for (int k = 0; k < types.Length; k++)
				args [k] = parms == null ? null : ((JniArgumentValue*) parms) [k].Read (types [k] [0], StandInVm.Describe);
			return StandInVm.Dispatch ("interface", cls, name, sig, jobject, args);
		}

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod) => Call (jobject, jmethod, null);
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => Call (jobject, jmethod, parms);
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod) => (bool) Call (jobject, jmethod, null);
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (bool) Call (jobject, jmethod, parms);
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod) => (int) Call (jobject, jmethod, null);
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (int) Call (jobject, jmethod, parms);
		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod) => (long) Call (jobject, jmethod, null);
		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (long) Call (jobject, jmethod, parms);
		public static double CallDoubleMethod (IntPtr jobject, IntPtr jmethod) => (double) Call (jobject, jmethod, null);
		public static double CallDoubleMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (double) Call (jobject, jmethod, parms);
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod) => (IntPtr) Call (jobject, jmethod, null);
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => (IntPtr) Call (jobject, jmethod, parms);

		// Arrays live in the VM as .NET arrays; reference elements are kept as managed values.
		public static IntPtr NewArray<T> (T [] array) => NewArray ((Array) array);
		public static IntPtr NewArray (Array array)
		{
			if (array == null)
				return IntPtr.Zero;
			var copy = Array.CreateInstance (array.GetType ().GetElementType (), array.Length);
			Array.Copy (array, copy, array.Length);
			return StandInVm.NewObject ("[" + array.GetType ().GetElementType ().Name, copy);
		}

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			if (!(StandInVm.ValueOf (array_ptr) is Array stored))
				return null;
			var result = Array.CreateInstance (element_type, stored.Length);
			for (int k = 0; k < stored.Length; k++)
				result.SetValue (Element (stored.GetValue (k), element_type), k);
			return result;
		}

		public static void CopyArray<T> (IntPtr src, T [] dest)
		{
			if (StandInVm.ValueOf (src) is Array stored && dest != null)
				for (int k = 0; k < Math.Min (stored.Length, dest.Length); k++)
					dest [k] = (T) Element (stored.GetValue (k), typeof (T));
		}

		public static void CopyArray<T> (T [] src, IntPtr dest)
		{
			if (StandInVm.ValueOf (dest) is Array stored && src != null)
				for (int k = 0; k < Math.Min (stored.Length, src.Length); k++)
					stored.SetValue (src [k], k);
		}

		internal static object Element (object value, Type type)
		{
			if (value is IntPtr h && type != typeof (IntPtr))
				return type == typeof (string) ? GetString (h, JniHandleOwnership.DoNotTransfer) : StandInVm.GetObject (h, JniHandleOwnership.DoNotTransfer, type);
			return value == null || type.IsInstanceOfType (value) ? value : Convert.ChangeType (value, type);
		}
	}

	// Java collections live in the VM as .NET lists and dictionaries of managed values.
	public partial class JavaList : Java.Lang.Object
	{
		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public static IntPtr ToLocalJniHandle (IList items) => items == null ? IntPtr.Zero : StandInVm.NewObject ("java/util/ArrayList", items.Cast<object> ().ToList ());
		/// <summary>
		/// Returns a detached copy, unlike Android, where JavaList wraps the Java list so changes
		/// reach it; the set and dictionary readers below also return copies.
		/// </summary>
		public static IList FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => StandInVm.ValueOf (handle) is List<object> l ? new ArrayList (l) : null;
	}

	public partial class JavaList<T> : JavaList
	{
		public JavaList (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public static IntPtr ToLocalJniHandle (IList<T> items) => items == null ? IntPtr.Zero : StandInVm.NewObject ("java/util/ArrayList", items.Cast<object> ().ToList ());
		public static new IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
			=> StandInVm.ValueOf (handle) is List<object> l ? l.Select (x => (T) JNIEnv.Element (x, typeof (T))).ToList () : null;
	}

	public partial class JavaSet : Java.Lang.Object
	{
		public JavaSet (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public static IntPtr ToLocalJniHandle (ICollection items) => items == null ? IntPtr.Zero : StandInVm.NewObject ("java/util/LinkedHashSet", items.Cast<object> ().Distinct ().ToList ());
		public static ICollection FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => StandInVm.ValueOf (handle) is List<object> l ? new ArrayList (l) : null;
	}

	public partial class JavaSet<T> : JavaSet
	{
		public JavaSet (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public static IntPtr ToLocalJniHandle (ICollection<T> items) => items == null ? IntPtr.Zero : StandInVm.NewObject ("java/util/LinkedHashSet", items.Cast<object> ().Distinct ().ToList ());
		public static new ICollection<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
			=> StandInVm.ValueOf (handle) is List<object> l ? new HashSet<T> (l.Select (x => (T) JNIEnv.Element (x, typeof (T)))) : null;
	}

	public partial class JavaDictionary : Java.Lang.Object
	{
		public JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public static IntPtr ToLocalJniHandle (IDictionary items)
		{
			if (items == null)
				return IntPtr.Zero;
			var d = new Dictionary<object, object> ();
			foreach (DictionaryEntry e in items) d [e.Key] = e.Value;
			return StandInVm.NewObject ("java/util/LinkedHashMap", d);
		}
		public static IDictionary FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
			=> StandInVm.ValueOf (handle) is Dictionary<object, object> d ? new Hashtable (d) : null;
	}

	public partial class JavaDictionary<K, V> : JavaDictionary
	{
		public JavaDictionary (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }
		public static IntPtr ToLocalJniHandle (IDictionary<K, V> items)
			=> items == null ? IntPtr.Zero : StandInVm.NewObject ("java/util/LinkedHashMap", items.ToDictionary (e => (object) e.Key, e => (object) e.Value));
		public static new IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
			=> StandInVm.ValueOf (handle) is Dictionary<object, object> d
				? d.ToDictionary (e => (K) JNIEnv.Element (e.Key, typeof (K)), e => (V) JNIEnv.Element (e.Value, typeof (V))) : null;
	}
}

namespace Android.Runtime
{
	// java.io streams stand in the VM as the .NET streams they wrap.
	public partial class InputStreamInvoker
	{
		/// <summary>
		/// Only a handle made from a .NET stream yields a stream; any other handle gives null,
		/// whereas Android wraps any java.io stream in an invoker.
		/// </summary>
		public static System.IO.Stream FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => StandInVm.ValueOf (handle) as System.IO.Stream;
	}

	public partial class InputStreamAdapter
	{
		public static IntPtr ToLocalJniHandle (System.IO.Stream stream) => stream == null ? IntPtr.Zero : StandInVm.NewObject ("java/io/InputStream", stream);
	}

	public partial class OutputStreamInvoker
	{
		public static System.IO.Stream FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => StandInVm.ValueOf (handle) as System.IO.Stream;
	}

	public partial class OutputStreamAdapter
	{
		public static IntPtr ToLocalJniHandle (System.IO.Stream stream) => stream == null ? IntPtr.Zero : StandInVm.NewObject ("java/io/OutputStream", stream);
	}
}
