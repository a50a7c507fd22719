/*
 * Exposes the Java classes KoinPlatformTools, KoinPlatformToolsKt and ThreadLocalKt from the Koin
 * library to .NET code over JNI. Each wrapper class keeps one static JniPeerMembers table that
 * finds the Java class and caches method and field IDs by name and signature. A public method
 * packs its arguments into a stack-allocated JniArgumentValue array, invokes the Java method
 * through that table, and turns the returned local reference into a managed wrapper or string.
 * Code starts from KoinPlatformTools.Instance, because the instance methods need a Java object to
 * run on, while the Kt helpers are static and take that instance as an argument.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Koin.MP {
	/// <summary>
	/// DoNotGenerateAcw marks this as a wrapper over an existing Java class, so no Java-side
	/// subclass is created for it; the class is sealed and has no public constructor, so instances
	/// come only from handles that Java returns.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("org/koin/mp/KoinPlatformTools", DoNotGenerateAcw=true)]
	public sealed class KoinPlatformTools : global::Java.Lang.Object {

		[global::Android.Runtime.RegisterAttribute ("INSTANCE")]
		public static global::Org.Koin.MP.KoinPlatformTools Instance {
			get {
				// Reads the Java static field INSTANCE on every access, using a "name.signature"
				// key, and wraps the returned local reference; TransferLocalRef hands that
				// reference to the wrapper, which releases it instead of leaking one JNI local
				// reference per call.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.MP.KoinPlatformTools> (_members.StaticFields.GetObjectValue ("INSTANCE.Lorg/koin/mp/KoinPlatformTools;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Gives the JNI handle of the Java class; `new` hides the base member of the same name so
		/// callers get this class's handle and not java.lang.Object's.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the Java.Lang.Object base reach this class's cached Java class and method IDs; the
		/// attributes only hide it from the debugger and from IntelliSense.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the base which Java class and managed type this
		/// wrapper is bound to, so members resolve against org/koin/mp/KoinPlatformTools.
		/// </summary>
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
		/// Used when a Java handle must be wrapped; transfer says whether the wrapper takes over
		/// the handle, copies it or leaves it alone.
		/// </summary>
		internal KoinPlatformTools (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.RegisterAttribute ("defaultContext", "()Lorg/koin/core/context/KoinContext;", "")]
		public unsafe global::Org.Koin.Core.Context.IKoinContext DefaultContext ()
		{
			const string __id = "defaultContext.()Lorg/koin/core/context/KoinContext;";
			// Non-virtual invocation calls the Java class's own implementation directly; because
			// the class is sealed, no managed subclass override has to be reached; null means the
			// method takes no arguments.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// The Java KoinContext reference is wrapped as the IKoinContext interface and takes
			// over the returned local reference.
			return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Context.IKoinContext> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.RegisterAttribute ("defaultLazyMode", "()Lkotlin/LazyThreadSafetyMode;", "")]
		public unsafe global::Kotlin.LazyThreadSafetyMode DefaultLazyMode ()
		{
			const string __id = "defaultLazyMode.()Lkotlin/LazyThreadSafetyMode;";
			// The result is a Kotlin enum constant, wrapped like any other Java object.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Kotlin.LazyThreadSafetyMode> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.RegisterAttribute ("defaultLogger", "(Lorg/koin/core/logger/Level;)Lorg/koin/core/logger/Logger;", "")]
		public unsafe global::Org.Koin.Core.Logger.Logger DefaultLogger (global::Org.Koin.Core.Logger.Level? level)
		{
			const string __id = "defaultLogger.(Lorg/koin/core/logger/Level;)Lorg/koin/core/logger/Logger;";
			// The try/finally exists only so the KeepAlive call below runs even if the Java call
			// throws.
			try {
				var __a = stackalloc JniArgumentValue [1];
				// A null managed level is passed as a zero handle, which Java receives as null;
				// otherwise the raw JNI handle of the wrapper is passed.
				__a [0] = new JniArgumentValue ((level == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) level).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __a);
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Logger.Logger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the level wrapper reachable until the Java call returns, so the .NET GC
				// cannot collect it and free its handle while Java is still using it.
				global::System.GC.KeepAlive (level);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("getClassFullNameOrNull", "(Lkotlin/reflect/KClass;)Ljava/lang/String;", "")]
		public unsafe string? GetClassFullNameOrNull (global::Kotlin.Reflect.IKClass? kClass)
		{
			const string __id = "getClassFullNameOrNull.(Lkotlin/reflect/KClass;)Ljava/lang/String;";
			try {
				var __a = stackalloc JniArgumentValue [1];
				__a [0] = new JniArgumentValue ((kClass == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) kClass).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __a);
				// Converts the returned java.lang.String into a .NET string and frees the local
				// reference; a zero handle comes back as null, which matches the nullable return
				// type.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (kClass);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("getClassName", "(Lkotlin/reflect/KClass;)Ljava/lang/String;", "")]
		public unsafe string? GetClassName (global::Kotlin.Reflect.IKClass? kClass)
		{
			const string __id = "getClassName.(Lkotlin/reflect/KClass;)Ljava/lang/String;";
			try {
				var __a = stackalloc JniArgumentValue [1];
				// Same argument marshalling as GetClassFullNameOrNull; only the Java method named
				// in the ID differs.
				__a [0] = new JniArgumentValue ((kClass == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) kClass).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __a);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (kClass);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("getStackTrace", "(Ljava/lang/Exception;)Ljava/lang/String;", "")]
		public unsafe string GetStackTrace (global::Java.Lang.Exception? e)
		{
			const string __id = "getStackTrace.(Ljava/lang/Exception;)Ljava/lang/String;";
			try {
				var __a = stackalloc JniArgumentValue [1];
				// The exception is passed by its Throwable handle; Java builds the stack-trace
				// text, and this wrapper only converts that text into a .NET string.
				__a [0] = new JniArgumentValue ((e == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Throwable) e).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __a);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (e);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("safeHashMap", "()Ljava/util/Map;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"K","V"})]
		public unsafe global::System.Collections.IDictionary SafeHashMap ()
		{
			const string __id = "safeHashMap.()Ljava/util/Map;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// Java generics are erased, so the map comes back as a non-generic IDictionary whose
			// operations go to the Java map through JNI rather than to a .NET copy.
			return global::Android.Runtime.JavaDictionary.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.RegisterAttribute ("safeSet", "()Ljava/util/Set;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"K"})]
		public unsafe global::System.Collections.ICollection SafeSet ()
		{
			const string __id = "safeSet.()Ljava/util/Set;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			// The Java set is exposed as a non-generic ICollection; as with SafeHashMap, this
			// method does not add any thread safety of its own.
			return global::Android.Runtime.JavaSet.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.RegisterAttribute ("synchronized", "(Ljava/lang/Object;Lkotlin/jvm/functions/Function0;)Ljava/lang/Object;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"R"})]
		public unsafe global::Java.Lang.Object? Synchronized (global::Java.Lang.Object @lock, global::Kotlin.Jvm.Functions.IFunction0 block)
		{
			const string __id = "synchronized.(Ljava/lang/Object;Lkotlin/jvm/functions/Function0;)Ljava/lang/Object;";
			try {
				var __a = stackalloc JniArgumentValue [2];
				// @lock is declared non-nullable but is still null-checked, so a null reaches Java
				// as a null reference instead of failing here.
				__a [0] = new JniArgumentValue (@lock == null ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) @lock).Handle);
				// block must be a Java-backed Kotlin Function0; Java calls it while holding the
				// lock on @lock, and its result becomes this method's return value.
				__a [1] = new JniArgumentValue ((block == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) block).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __a);
				// The generic R is erased to Java.Lang.Object; callers cast the result themselves,
				// and a null Java result yields a null wrapper.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both arguments stay reachable until Java has finished running the block under
				// the lock.
				global::System.GC.KeepAlive (@lock);
				global::System.GC.KeepAlive (block);
			}
		}

		/// <summary>
		/// One table per class, built in the static initializer; it looks up and caches the Java
		/// class and member IDs that every wrapper above uses.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("org/koin/mp/KoinPlatformTools", typeof (global::Org.Koin.MP.KoinPlatformTools));
	}

	/// <summary>
	/// Kotlin puts top-level functions on a ...Kt class, and their extension receivers become the
	/// first parameter of a static method; here that receiver is the KoinPlatformTools object.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("org/koin/mp/KoinPlatformToolsKt", DoNotGenerateAcw=true)]
	public sealed class KoinPlatformToolsKt : global::Java.Lang.Object {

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

		internal KoinPlatformToolsKt (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.RegisterAttribute ("generateId", "(Lorg/koin/mp/KoinPlatformTools;)Ljava/lang/String;", "")]
		public static unsafe string GenerateId (global::Org.Koin.MP.KoinPlatformTools? obj)
		{
			const string __id = "generateId.(Lorg/koin/mp/KoinPlatformTools;)Ljava/lang/String;";
			try {
				var __a = stackalloc JniArgumentValue [1];
				__a [0] = new JniArgumentValue ((obj == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				// The call is static, so no instance is given; obj is passed as an ordinary
				// argument and may be the Instance singleton.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __a);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (obj);
			}
		}

		[global::Android.Runtime.RegisterAttribute ("getKClassDefaultName", "(Lorg/koin/mp/KoinPlatformTools;Lkotlin/reflect/KClass;)Ljava/lang/String;", "")]
		public static unsafe string GetKClassDefaultName (global::Org.Koin.MP.KoinPlatformTools? obj, global::Kotlin.Reflect.IKClass? kClass)
		{
			const string __id = "getKClassDefaultName.(Lorg/koin/mp/KoinPlatformTools;Lkotlin/reflect/KClass;)Ljava/lang/String;";
			try {
				var __a = stackalloc JniArgumentValue [2];
				// Arguments go in the Java signature's order: receiver first, then the KClass;
				// swapping them would make the call fail at runtime.
				__a [0] = new JniArgumentValue ((obj == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__a [1] = new JniArgumentValue ((kClass == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) kClass).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __a);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (obj);
				global::System.GC.KeepAlive (kClass);
			}
		}

		/// <summary>
		/// Bound to the separate Java class KoinPlatformToolsKt, so its static method IDs are
		/// looked up there and not on KoinPlatformTools.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("org/koin/mp/KoinPlatformToolsKt", typeof (global::Org.Koin.MP.KoinPlatformToolsKt));
	}

	/// <summary>
	/// Wraps the Java class ThreadLocalKt with only the JNI plumbing and no callable members, so
	/// managed code can refer to the class but call nothing on it.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("org/koin/mp/ThreadLocalKt", DoNotGenerateAcw=true)]
	public sealed class ThreadLocalKt : global::Java.Lang.Object {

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

		internal ThreadLocalKt (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Used only by the plumbing members above; it still looks up the Java class, so
		/// JniPeerType fails at runtime if that class is missing from the app.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("org/koin/mp/ThreadLocalKt", typeof (global::Org.Koin.MP.ThreadLocalKt));
	}
}
