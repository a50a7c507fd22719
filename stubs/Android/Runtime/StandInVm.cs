// Part of the stand-in of the Android host: a Java VM with no Java SDK behind it. It hands out handles for the
// objects, strings, arrays and classes that are created, keeps every call it is asked for (class, member, JNI
// signature, arguments) in Calls, answers with null or the type's default, stores the fields that are set,
// finds a managed peer again from its handle, and calls .NET objects that implement bound types back (CallIn).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Java.Interop;

namespace Android.Runtime
{
	/// <summary>One call that reached the VM. Args hold strings, managed peers, primitives, or handles of other objects.</summary>
	public sealed partial record JniCall (string Kind, string Class, string Member, string Signature, object Target, object [] Args);

	public static unsafe partial class StandInVm
	{
		sealed class VmObject
		{
			public string ClassName;
			public object Value;            // string text, element array, List<object> or Dictionary<object, object>
			public IJavaPeerable Peer;       // the managed object that stands for it
			public bool Managed;            // its Java class is generated for a .NET type, so Java calls it back
			public readonly Dictionary<string, object> Fields = new Dictionary<string, object> ();
		}

		static readonly object gate = new object ();
		static long next = 0x10000;
		static readonly Dictionary<IntPtr, VmObject> objects = new Dictionary<IntPtr, VmObject> ();
		static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<string, object> statics = new Dictionary<string, object> ();
		static readonly Dictionary<IntPtr, (string cls, string name, string sig)> ids = new Dictionary<IntPtr, (string, string, string)> ();
		static readonly List<JniCall> calls = new List<JniCall> ();

		/// <summary>A copy of every call made so far, in order.</summary>
		public static IReadOnlyList<JniCall> Calls { get { lock (gate) return calls.ToArray (); } }

		public static IntPtr NewObject (string className, object value = null, bool managed = false)
		{
			lock (gate) {
				var h = new IntPtr (next += 8);
				objects [h] = new VmObject { ClassName = className, Value = value, Managed = managed };
				return h;
			}
		}

		public static IntPtr FindClass (string name)
		{
			lock (gate) {
				if (!classes.TryGetValue (name, out var h))
					classes [name] = h = NewObject ("java/lang/Class", name);
				return h;
			}
		}

		static VmObject Get (IntPtr handle)
		{
			lock (gate) return handle != IntPtr.Zero && objects.TryGetValue (handle, out var o) ? o : null;
		}

		public static string ClassOf (IntPtr handle) => Get (handle)?.ClassName;
		public static string ClassNameOfClass (IntPtr classHandle) => Get (classHandle)?.Value as string;
		public static object ValueOf (IntPtr handle) => Get (handle)?.Value;

		public static IJavaPeerable PeerOf (IntPtr handle) => Get (handle)?.Peer;

		/// <summary>Ties a managed peer to its handle (the first peer stays).</summary>
		public static void SetPeer (IntPtr handle, IJavaPeerable peer)
		{
			var o = Get (handle);
			if (o != null && o.Peer == null)
				lock (gate) o.Peer = peer;
		}

		/// <summary>What an argument or a result handle stands for: its text, its managed peer, its elements (array, list, map), or the handle itself.</summary>
		public static object Describe (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			var o = Get (handle);
			if (o == null)
				return handle;
			if (o.ClassName == "java/lang/String" || o.ClassName == "java/lang/Class")
				return o.ClassName == "java/lang/String" ? o.Value : handle;
			return o.Peer ?? o.Value ?? handle;
		}

		/// <summary>The handle Java gets for a managed value.</summary>
		public static IntPtr ToHandle (object value)
		{
			switch (value) {
			case null: return IntPtr.Zero;
			case IntPtr p: return p;
			case string s: return JNIEnv.NewString (s);
			case IJavaObject j: return j.Handle;
			case Array a: return JNIEnv.NewArray (a);
			case IDictionary d: return JavaDictionary.ToLocalJniHandle (d);
			case IList l: return JavaList.ToLocalJniHandle (l);
			default: throw new ArgumentException ("no Java form for " + value.GetType ());
			}
		}

		// ---- signatures ----

		/// <summary>The JNI types of a method signature's parameters and its return type.</summary>
		public static (string [] parameters, string result) ParseSignature (string signature)
		{
			var ps = new List<string> ();
			int i = 1;
			while (i < signature.Length && signature [i] != ')') {
				int start = i;
				while (signature [i] == '[') i++;
				if (signature [i] == 'L') i = signature.IndexOf (';', i);
				ps.Add (signature.Substring (start, ++i - start));
			}
			return (ps.ToArray (), signature.Substring (i + 1));
		}

		static object Default (string jniType) => jniType [0] switch {
			'V' => null, 'Z' => false, 'B' => (sbyte) 0, 'C' => '\0', 'S' => (short) 0, 'I' => 0, 'J' => 0L, 'F' => 0f, 'D' => 0d,
			_ => IntPtr.Zero,
		};

		static object [] ReadArgs (string [] types, JniArgumentValue* args)
		{
			var values = new object [types.Length];
			for (int k = 0; k < types.Length; k++)
				values [k] = args == null ? null : args [k].Read (types [k] [0], Describe);
			return values;
		}

		static (string name, string signature) Split (string encodedMember)
		{
			int dot = encodedMember.IndexOf ('.');
			return (encodedMember.Substring (0, dot), encodedMember.Substring (dot + 1));
		}

		// ---- calls ----

		internal static IntPtr NewInstance (string className, string signature, JniArgumentValue* args, bool managed)
		{
			var h = NewObject (className, null, managed);
			var (types, _) = ParseSignature (signature);
			Record (new JniCall ("new", className, "<init>", signature, h, ReadArgs (types, args)));
			return h;
		}

		/// <summary>A method call keyed "name.signature" by the bindings.</summary>
		internal static object Invoke (string kind, string className, string encodedMember, IntPtr self, JniArgumentValue* args)
		{
			var (name, signature) = Split (encodedMember);
			var (types, _) = ParseSignature (signature);
			return Dispatch (kind, className, name, signature, self, ReadArgs (types, args));
		}

		internal static object Dispatch (string kind, string className, string name, string signature, IntPtr self, object [] args)
		{
			Record (new JniCall (kind, className, name, signature, Describe (self), args));
			var result = ParseSignature (signature).result;
			var target = Get (self);
			// Java runs the .NET implementation of an abstract or interface method (not a call to the Java base).
			if (target != null && target.Managed && target.Peer != null && (kind == "abstract" || kind == "interface")) {
				var r = CallIn (self, name, signature, args);
				return result [0] == 'L' || result [0] == '[' ? ToHandle (r) : r ?? Default (result);
			}
			return Default (result);
		}

		static void Record (JniCall call) { lock (gate) calls.Add (call); }

		// ---- method and field ids (JNIEnv) ----

		internal static IntPtr MemberId (IntPtr klass, string name, string signature)
		{
			lock (gate) {
				var h = new IntPtr (next += 8);
				ids [h] = (ClassNameOfClass (klass), name, signature);
				return h;
			}
		}

		internal static (string cls, string name, string sig) Member (IntPtr id) { lock (gate) return ids [id]; }

		// ---- fields ----

		internal static object GetField (string className, string encodedMember, IntPtr self)
		{
			var (name, type) = Split (encodedMember);
			lock (gate) {
				var store = self == IntPtr.Zero ? statics : objects [self].Fields;
				string key = self == IntPtr.Zero ? className + ":" + encodedMember : encodedMember;
				if (store.TryGetValue (key, out var v))
					return v;
				// A class's own static instances (enum constants, Companion, INSTANCE) exist once the class is loaded.
				if (self == IntPtr.Zero && type [0] == 'L') {
					string fieldClass = type.Substring (1, type.Length - 2);
					if (fieldClass == className || fieldClass.StartsWith (className + "$"))
						return store [key] = NewObject (fieldClass);
				}
				return Default (type);
			}
		}

		internal static void SetField (string className, string encodedMember, IntPtr self, object value)
		{
			lock (gate) {
				if (self == IntPtr.Zero)
					statics [className + ":" + encodedMember] = value;
				else
					objects [self].Fields [encodedMember] = value;
			}
		}

		// ---- from Java into .NET ----

		/// <summary>
		/// Calls a method of a Java object as Java would: if a .NET object stands behind the handle, the bound member
		/// registered with this name and signature is reached through its connector (the n_ handler that
		/// JNINativeWrapper wraps). Args are managed values; the result comes back as a managed value.
		/// </summary>
		public static object CallIn (IntPtr handle, string name, string signature, params object [] args)
		{
			var peer = PeerOf (handle) ?? throw new InvalidOperationException ("no .NET object behind handle " + handle);
			var (types, result) = ParseSignature (signature);
			var handler = Connector (peer.GetType (), name, signature)
				?? throw new MissingMethodException (peer.GetType () + " registers no " + name + signature);
			Record (new JniCall ("callin", ClassOf (handle), name, signature, peer, args));
			var del = (Delegate) handler.Invoke (null, null);
			var ps = del.Method.GetParameters ();
			var jargs = new object [types.Length + 2];
			jargs [0] = IntPtr.Zero;
			jargs [1] = handle;
			for (int k = 0; k < types.Length; k++)
				jargs [k + 2] = types [k] [0] == 'L' || types [k] [0] == '['
					? ToHandle (args [k])
					: Convert.ChangeType (args [k], ps [ps.Length - types.Length + k].ParameterType);
			object r;
			try {
				r = del.DynamicInvoke (jargs);
			} catch (TargetInvocationException e) when (e.InnerException != null) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
			return result [0] == 'L' || result [0] == '[' ? Describe ((IntPtr) r) : r;
		}

		/// <summary>The static Get…Handler method named by the connector of the member registered as name+signature.</summary>
		static MethodInfo Connector (Type type, string name, string signature)
		{
			const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
			var types = new List<Type> ();
			for (var t = type; t != null; t = t.BaseType) types.Add (t);
			types.AddRange (type.GetInterfaces ());
			foreach (var t in types)
				foreach (var m in t.GetMethods (all)) {
					var reg = m.GetCustomAttribute<RegisterAttribute> ();
					if (reg == null || reg.Name != name || reg.Signature != signature || string.IsNullOrEmpty (reg.Connector))
						continue;
					var parts = reg.Connector.Split (new [] { ':' }, 2);
					var owner = parts.Length > 1 ? FindType (parts [1]) : t;
					var h = owner?.GetMethod (parts [0], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
					if (h != null)
						return h;
				}
			return null;
		}

		static Type FindType (string assemblyQualifiedName)
		{
			var t = Type.GetType (assemblyQualifiedName, false);
			if (t != null)
				return t;
			string fullName = assemblyQualifiedName.Split (',') [0].Trim ();
			return AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (fullName, false)).FirstOrDefault (x => x != null);
		}

		// ---- Java class names and managed types ----

		static Dictionary<string, List<Type>> registered;
		static int scannedAssemblies;

		/// <summary>The managed types registered under a Java class name (bound classes, interfaces and their invokers).</summary>
		static List<Type> TypesOf (string className)
		{
			lock (gate) {
				var asms = AppDomain.CurrentDomain.GetAssemblies ();
				if (registered == null || asms.Length != scannedAssemblies) {
					var map = new Dictionary<string, List<Type>> ();
					var host = typeof (RegisterAttribute).Assembly;
					foreach (var a in asms.Where (a => a == host || a.GetReferencedAssemblies ().Any (r => r.Name == host.GetName ().Name))) {
						Type [] ts;
						try { ts = a.GetTypes (); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where (x => x != null).ToArray (); }
						foreach (var t in ts) {
							var reg = t.GetCustomAttribute<RegisterAttribute> (false);
							if (reg == null) continue;
							if (!map.TryGetValue (reg.Name, out var l)) map [reg.Name] = l = new List<Type> ();
							l.Add (t);
						}
					}
					registered = map;
					scannedAssemblies = asms.Length;
				}
				return className != null && registered.TryGetValue (className, out var list) ? list : new List<Type> ();
			}
		}

		/// <summary>The Java class name of a managed type: its Register name, else one made from its namespace and name.</summary>
		public static string JavaNameOf (Type type)
		{
			var reg = type.GetCustomAttribute<RegisterAttribute> (false);
			return reg?.Name ?? (type.Namespace ?? "").ToLowerInvariant ().Replace ('.', '/') + "/" + type.Name.Replace ('+', '_');
		}

		static bool Wraps (Type t, Type wanted) => !t.IsAbstract && !t.IsInterface && wanted.IsAssignableFrom (t)
			&& t.GetConstructor (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null) != null;

		/// <summary>The managed peer of a handle as type wanted: the registered peer, else a new wrapper (an invoker for an interface or abstract class).</summary>
		public static object GetObject (IntPtr handle, JniHandleOwnership transfer, Type wanted)
		{
			if (handle == IntPtr.Zero)
				return null;
			var peer = PeerOf (handle);
			if (peer != null && wanted.IsInstanceOfType (peer))
				return peer;
			var wrapper = TypesOf (ClassOf (handle)).FirstOrDefault (t => Wraps (t, wanted))
				?? (Wraps (wanted, wanted) ? wanted : null)
				?? TypesOf (JavaNameOf (wanted)).FirstOrDefault (t => Wraps (t, wanted))
				?? wanted.Assembly.GetType ((wanted.DeclaringType != null ? wanted.DeclaringType.FullName + "+" : wanted.Namespace + ".") + wanted.Name + "Invoker", false)
				?? throw new InvalidCastException ("no wrapper for " + wanted);
			return Activator.CreateInstance (wrapper, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object [] { handle, transfer }, null);
		}

		/// <summary>instanceof, as far as the managed types registered for both classes tell; unknown classes count as matching.</summary>
		public static bool IsInstanceOf (IntPtr handle, IntPtr classHandle)
		{
			string cls = ClassOf (handle), wanted = ClassNameOfClass (classHandle);
			if (cls == null || wanted == null || cls == wanted || wanted == "java/lang/Object")
				return true;
			var have = PeerOf (handle)?.GetType () ?? TypesOf (cls).FirstOrDefault ();
			var want = TypesOf (wanted);
			return have == null || want.Count == 0 || want.Any (w => w.IsAssignableFrom (have));
		}
	}
}
