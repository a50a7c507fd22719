/*
 * Binds the Java class org.koin.java.KoinJavaComponent so .NET code can call its static lookup
 * methods over JNI. Every call goes through one shared peer-member table: a method packs its
 * arguments into a stack-allocated JNI argument array, turning null wrappers into Java null, then
 * invokes the static Java method by its name-and-signature string and wraps the returned local
 * reference as a managed object. Get, GetOrNull, Inject and InjectOrNull each come in one-, two-
 * and three-argument forms, adding a qualifier and then a parameters function. Each argument's
 * managed wrapper is kept alive until its call has returned.
 */
#pragma warning disable 1591

using Android.Runtime;
using Java.Interop;

namespace Org.Koin.Java {
	[global::Android.Runtime.Register ("org/koin/java/KoinJavaComponent", DoNotGenerateAcw=true)]
	public sealed class KoinJavaComponent : global::Java.Lang.Object {
		/// <summary>
		/// Declared above _members without harm, because the getter reads the static field only
		/// when called, and the type's static initialisation has run by then.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Keyed by the Java class name, so StaticMethods and StaticFields below look up members of
		/// this Java class only.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("org/koin/java/KoinJavaComponent", typeof (KoinJavaComponent));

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
		/// The runtime uses this constructor when it wraps an existing Java object handle; transfer
		/// says whether the wrapper takes over that reference.
		/// </summary>
		internal KoinJavaComponent (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("INSTANCE")]
		public static global::Org.Koin.Java.KoinJavaComponent Instance {
			// Reads the static INSTANCE field, keyed as field name plus type descriptor;
			// TransferLocalRef lets GetObject take over and release the local reference it wraps.
			get {
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Java.KoinJavaComponent> (_members.StaticFields.GetObjectValue ("INSTANCE.Lorg/koin/java/KoinJavaComponent;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		public static unsafe global::Org.Koin.Core.Koin Koin {
			[global::Android.Runtime.Register ("getKoin", "()Lorg/koin/core/Koin;", "")]
			get {
				const string __id = "getKoin.()Lorg/koin/core/Koin;";
				// getKoin takes no arguments, so null is passed in place of an argument array.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Koin> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// T is the Java generic parameter; after erasure the Java method takes a Class and returns
		/// Object, so the result arrives as Java.Lang.Object and the caller converts it to the
		/// expected type.
		/// </summary>
		[global::Android.Runtime.Register ("get", "(Ljava/lang/Class;)Ljava/lang/Object;", "")]
		[global::Java.Interop.JavaTypeParameters (new [] { "T", })]
		public static unsafe global::Java.Lang.Object Get (global::Java.Lang.Class? clazz)
		{
			try {
				// stackalloc keeps the one-slot argument array on the stack, so no heap allocation
				// is made per call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null clazz becomes IntPtr.Zero, which Java sees as null; otherwise the
				// wrapper's JNI handle is passed.
				__args [0] = new JniArgumentValue ((clazz == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				var __id = "get.(Ljava/lang/Class;)Ljava/lang/Object;";
				// The id string chooses which Java overload runs; here it is the one-argument get.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetObject takes ownership of the returned local reference; for IntPtr.Zero it
				// returns null, even though the declared return type is not nullable.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the clazz wrapper reachable until the Java call has returned, so its
				// handle is not released while Java is still using it.
				global::System.GC.KeepAlive (clazz);
			}
		}

		/// <summary>
		/// Adds a Qualifier as the second Java argument; the longer signature string below selects
		/// this overload on the Java side.
		/// </summary>
		[global::Android.Runtime.Register ("get", "(Ljava/lang/Class;Lorg/koin/core/qualifier/Qualifier;)Ljava/lang/Object;", "")]
		[global::Java.Interop.JavaTypeParameters (new [] { "T", })]
		public static unsafe global::Java.Lang.Object Get (global::Java.Lang.Class? clazz, global::Org.Koin.Core.Qualifier.IQualifier? qualifier)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((clazz == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				// The qualifier is cast through Java.Lang.Object to reach its handle; null becomes
				// IntPtr.Zero, a Java null.
				__args [1] = new JniArgumentValue ((qualifier == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				var __id = "get.(Ljava/lang/Class;Lorg/koin/core/qualifier/Qualifier;)Ljava/lang/Object;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (clazz);
				// Each argument object gets its own KeepAlive, for the same reason as in the
				// one-argument form.
				global::System.GC.KeepAlive (qualifier);
			}
		}

		/// <summary>
		/// Adds a kotlin Function0 as a third argument, passed to the Java method as parameters;
		/// all three arguments may be null.
		/// </summary>
		[global::Android.Runtime.Register ("get", "(Ljava/lang/Class;Lorg/koin/core/qualifier/Qualifier;Lkotlin/jvm/functions/Function0;)Ljava/lang/Object;", "")]
		[global::Java.Interop.JavaTypeParameters (new [] { "T", })]
		public static unsafe global::Java.Lang.Object Get (global::Java.Lang.Class? clazz, global::Org.Koin.Core.Qualifier.IQualifier? qualifier, global::Kotlin.Jvm.Functions.IFunction0? parameters)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((clazz == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				__args [1] = new JniArgumentValue ((qualifier == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				// Three slots are filled in the order of the signature: class, qualifier,
				// parameters. Reordering them would pass values to the wrong Java parameters.
				__args [2] = new JniArgumentValue ((parameters == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) parameters).Handle);
				var __id = "get.(Ljava/lang/Class;Lorg/koin/core/qualifier/Qualifier;Lkotlin/jvm/functions/Function0;)Ljava/lang/Object;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Result wrapped exactly as in the shorter forms.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (clazz);
				global::System.GC.KeepAlive (qualifier);
				global::System.GC.KeepAlive (parameters);
			}
		}

		/// <summary>
		/// Same call shape as Get but binds getOrNull; the return is declared nullable, and a zero
		/// handle from Java yields null here.
		/// </summary>
		[global::Android.Runtime.Register ("getOrNull", "(Ljava/lang/Class;)Ljava/lang/Object;", "")]
		[global::Java.Interop.JavaTypeParameters (new [] { "T", })]
		public static unsafe global::Java.Lang.Object? GetOrNull (global::Java.Lang.Class? clazz)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((clazz == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				var __id = "getOrNull.(Ljava/lang/Class;)Ljava/lang/Object;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetObject on a zero handle returns null instead of a wrapper.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (clazz);
			}
		}

		/// <summary>
		/// Two-argument getOrNull: class plus qualifier, each null-mapped as in the other
		/// overloads.
		/// </summary>
		[global::Android.Runtime.Register ("getOrNull", "(Ljava/lang/Class;Lorg/koin/core/qualifier/Qualifier;)Ljava/lang/Object;", "")]
		[global::Java.Interop.JavaTypeParameters (new [] { "T", })]
		public static unsafe global::Java.Lang.Object? GetOrNull (global::Java.Lang.Class? clazz, global::Org.Koin.Core.Qualifier.IQualifier? qualifier)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((clazz == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				__args [1] = new JniArgumentValue ((qualifier == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				var __id = "getOrNull.(Ljava/lang/Class;Lorg/koin/core/qualifier/Qualifier;)Ljava/lang/Object;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (clazz);
				global::System.GC.KeepAlive (qualifier);
			}
		}

		/// <summary>
		/// Three-argument getOrNull; the signature string must list the Function0 type or the
		/// method lookup fails.
		/// </summary>
		[global::Android.Runtime.Register ("getOrNull", "(Ljava/lang/Class;Lorg/koin/core/qualifier/Qualifier;Lkotlin/jvm/functions/Function0;)Ljava/lang/Object;", "")]
		[global::Java.Interop.JavaTypeParameters (new [] { "T", })]
		public static unsafe global::Java.Lang.Object? GetOrNull (global::Java.Lang.Class? clazz, global::Org.Koin.Core.Qualifier.IQualifier? qualifier, global::Kotlin.Jvm.Functions.IFunction0? parameters)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((clazz == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				__args [1] = new JniArgumentValue ((qualifier == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				__args [2] = new JniArgumentValue ((parameters == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) parameters).Handle);
				var __id = "getOrNull.(Ljava/lang/Class;Lorg/koin/core/qualifier/Qualifier;Lkotlin/jvm/functions/Function0;)Ljava/lang/Object;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (clazz);
				global::System.GC.KeepAlive (qualifier);
				global::System.GC.KeepAlive (parameters);
			}
		}

		/// <summary>
		/// Binds inject, whose Java return type is kotlin.Lazy instead of the requested object, so
		/// the result is wrapped as ILazy.
		/// </summary>
		[global::Android.Runtime.Register ("inject", "(Ljava/lang/Class;)Lkotlin/Lazy;", "")]
		[global::Java.Interop.JavaTypeParameters (new [] { "T", })]
		public static unsafe global::Kotlin.ILazy Inject (global::Java.Lang.Class? clazz)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((clazz == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				var __id = "inject.(Ljava/lang/Class;)Lkotlin/Lazy;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// GetObject<ILazy> wraps the returned handle through the interface type and takes
				// over the local reference.
				return global::Java.Lang.Object.GetObject<global::Kotlin.ILazy> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (clazz);
			}
		}

		/// <summary>
		/// Two-argument inject; it differs from the one-argument form only in the qualifier slot
		/// and the signature string.
		/// </summary>
		[global::Android.Runtime.Register ("inject", "(Ljava/lang/Class;Lorg/koin/core/qualifier/Qualifier;)Lkotlin/Lazy;", "")]
		[global::Java.Interop.JavaTypeParameters (new [] { "T", })]
		public static unsafe global::Kotlin.ILazy Inject (global::Java.Lang.Class? clazz, global::Org.Koin.Core.Qualifier.IQualifier? qualifier)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((clazz == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				__args [1] = new JniArgumentValue ((qualifier == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				var __id = "inject.(Ljava/lang/Class;Lorg/koin/core/qualifier/Qualifier;)Lkotlin/Lazy;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Kotlin.ILazy> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (clazz);
				global::System.GC.KeepAlive (qualifier);
			}
		}

		/// <summary>
		/// Three-argument inject, with the parameters function added as the last JNI argument.
		/// </summary>
		[global::Android.Runtime.Register ("inject", "(Ljava/lang/Class;Lorg/koin/core/qualifier/Qualifier;Lkotlin/jvm/functions/Function0;)Lkotlin/Lazy;", "")]
		[global::Java.Interop.JavaTypeParameters (new [] { "T", })]
		public static unsafe global::Kotlin.ILazy Inject (global::Java.Lang.Class? clazz, global::Org.Koin.Core.Qualifier.IQualifier? qualifier, global::Kotlin.Jvm.Functions.IFunction0? parameters)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((clazz == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				__args [1] = new JniArgumentValue ((qualifier == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				__args [2] = new JniArgumentValue ((parameters == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) parameters).Handle);
				var __id = "inject.(Ljava/lang/Class;Lorg/koin/core/qualifier/Qualifier;Lkotlin/jvm/functions/Function0;)Lkotlin/Lazy;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Kotlin.ILazy> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (clazz);
				global::System.GC.KeepAlive (qualifier);
				// All three wrappers stay reachable until invocation finishes, whether it returns
				// or throws.
				global::System.GC.KeepAlive (parameters);
			}
		}

		/// <summary>
		/// Binds injectOrNull; like Inject it returns an ILazy wrapper, and the same one-, two- and
		/// three-argument sequence follows.
		/// </summary>
		[global::Android.Runtime.Register ("injectOrNull", "(Ljava/lang/Class;)Lkotlin/Lazy;", "")]
		[global::Java.Interop.JavaTypeParameters (new [] { "T", })]
		public static unsafe global::Kotlin.ILazy InjectOrNull (global::Java.Lang.Class? clazz)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((clazz == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				var __id = "injectOrNull.(Ljava/lang/Class;)Lkotlin/Lazy;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef lets GetObject release the returned local reference once the
				// wrapper exists.
				return global::Java.Lang.Object.GetObject<global::Kotlin.ILazy> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (clazz);
			}
		}

		/// <summary>
		/// Two-argument injectOrNull, adding the qualifier; null maps to IntPtr.Zero as elsewhere.
		/// </summary>
		[global::Android.Runtime.Register ("injectOrNull", "(Ljava/lang/Class;Lorg/koin/core/qualifier/Qualifier;)Lkotlin/Lazy;", "")]
		[global::Java.Interop.JavaTypeParameters (new [] { "T", })]
		public static unsafe global::Kotlin.ILazy InjectOrNull (global::Java.Lang.Class? clazz, global::Org.Koin.Core.Qualifier.IQualifier? qualifier)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((clazz == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				__args [1] = new JniArgumentValue ((qualifier == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				var __id = "injectOrNull.(Ljava/lang/Class;Lorg/koin/core/qualifier/Qualifier;)Lkotlin/Lazy;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Kotlin.ILazy> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (clazz);
				global::System.GC.KeepAlive (qualifier);
			}
		}

		/// <summary>
		/// Three-argument injectOrNull; its id string ends in Lkotlin/Lazy;, the return descriptor
		/// shared by every inject form.
		/// </summary>
		[global::Android.Runtime.Register ("injectOrNull", "(Ljava/lang/Class;Lorg/koin/core/qualifier/Qualifier;Lkotlin/jvm/functions/Function0;)Lkotlin/Lazy;", "")]
		[global::Java.Interop.JavaTypeParameters (new [] { "T", })]
		public static unsafe global::Kotlin.ILazy InjectOrNull (global::Java.Lang.Class? clazz, global::Org.Koin.Core.Qualifier.IQualifier? qualifier, global::Kotlin.Jvm.Functions.IFunction0? parameters)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((clazz == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				__args [1] = new JniArgumentValue ((qualifier == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				__args [2] = new JniArgumentValue ((parameters == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) parameters).Handle);
				var __id = "injectOrNull.(Ljava/lang/Class;Lorg/koin/core/qualifier/Qualifier;Lkotlin/jvm/functions/Function0;)Lkotlin/Lazy;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the result the same way as the other inject forms.
				return global::Java.Lang.Object.GetObject<global::Kotlin.ILazy> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive for each argument, matching the other three-argument methods.
				global::System.GC.KeepAlive (clazz);
				global::System.GC.KeepAlive (qualifier);
				global::System.GC.KeepAlive (parameters);
			}
		}

	}
}
