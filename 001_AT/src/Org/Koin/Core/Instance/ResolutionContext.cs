/*
 * Wraps the Java class org/koin/core/instance/ResolutionContext so managed code can create one and
 * read its fields. A single static peer-members object holds the JNI class reference and looks up
 * its constructor and methods. The public constructor passes the five arguments' Java handles to
 * the Java constructor and binds the new object to this wrapper. Each property getter calls the
 * matching Java getter and turns the returned local reference into a managed object or string.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Koin.Core.Instance
{
	[global::Android.Runtime.Register ("org/koin/core/instance/ResolutionContext", DoNotGenerateAcw=true)]
	public sealed class ResolutionContext : global::Java.Lang.Object {
		/// <summary>
		/// Gives other code in this assembly the raw JNI class handle, taken from the same static
		/// peer members that every call here uses.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared static peer members, so the base class resolves method IDs against
		/// the Java class named in _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Members of the base JniPeerMembers type are always preserved from trimming. While this method is annotated, it is only called from a constructor which has been annotated in the same way.")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Points the base class at the Java class for this wrapper, again taken from _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Members of the base JniPeerMembers type are always preserved from trimming. While this method is annotated, it is only called from a constructor which has been annotated in the same way.")]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Gives the managed type paired with the Java class, so the runtime maps Java instances of
		/// it to ResolutionContext.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Members of the base JniPeerMembers type are always preserved from trimming. While this method is annotated, it is only called from a constructor which has been annotated in the same way.")]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this object takes over the
		/// reference or leaves it with the caller.
		/// </summary>
		internal ResolutionContext (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Created once per type and used by the constructor and every getter to find the class and
		/// cache method lookups by their JNI signature.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/core/instance/ResolutionContext", typeof (ResolutionContext));

		/// <summary>
		/// Creates a new Java ResolutionContext; any argument may be null and is then passed to
		/// Java as a null reference.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Members of the base JniPeerMembers type are always preserved from trimming. While this method is annotated, it is only called from a constructor which has been annotated in the same way.")]
		[global::Android.Runtime.Register (".ctor", "(Lorg/koin/core/logger/Logger;Lorg/koin/core/scope/Scope;Lkotlin/reflect/KClass;Lorg/koin/core/qualifier/Qualifier;Lorg/koin/core/parameter/ParametersHolder;)V", "")]
		public unsafe ResolutionContext (global::Org.Koin.Core.Logger.Logger? logger, global::Org.Koin.Core.Scope.Scope? scope, global::Kotlin.Reflect.IKClass? clazz, global::Org.Koin.Core.Qualifier.IQualifier? qualifier, global::Org.Koin.Core.Parameter.ParametersHolder? parameters) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor was given no handle, so Handle is normally zero here; if a
			// handle is already set, the Java object exists and a second one must not be made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Five slots, one per constructor parameter, in the order of the JNI signature;
				// they live only for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// Each argument is cast to Java.Lang.Object to read its JNI handle, and a null
				// argument becomes IntPtr.Zero; for example a call with only scope and clazz set
				// sends zero in slots 0, 3 and 4.
				__args [0] = new JniArgumentValue ((logger == null) ? IntPtr.Zero : ((global::Java.Lang.Object) logger).Handle);
				__args [1] = new JniArgumentValue ((scope == null) ? IntPtr.Zero : ((global::Java.Lang.Object) scope).Handle);
				__args [2] = new JniArgumentValue ((clazz == null) ? IntPtr.Zero : ((global::Java.Lang.Object) clazz).Handle);
				__args [3] = new JniArgumentValue ((qualifier == null) ? IntPtr.Zero : ((global::Java.Lang.Object) qualifier).Handle);
				__args [4] = new JniArgumentValue ((parameters == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parameters).Handle);
				// Passes the runtime type of this object, so the runtime can tell how the Java
				// instance should be created for it.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lorg/koin/core/logger/Logger;Lorg/koin/core/scope/Scope;Lkotlin/reflect/KClass;Lorg/koin/core/qualifier/Qualifier;Lorg/koin/core/parameter/ParametersHolder;)V", ((object) this).GetType (), __args);
				// Binds the returned local reference to this wrapper and takes it over, so the
				// wrapper manages its lifetime from here on.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Finishes creation with the same signature and arguments, after the handle is
				// attached so the Java side can reach this wrapper.
				_members.InstanceMethods.FinishCreateInstance ("(Lorg/koin/core/logger/Logger;Lorg/koin/core/scope/Scope;Lkotlin/reflect/KClass;Lorg/koin/core/qualifier/Qualifier;Lorg/koin/core/parameter/ParametersHolder;)V", this, __args);
			} finally {
				// The raw handles in __args do not keep their wrappers alive, so each argument is
				// held until the JNI calls are done; otherwise a collected wrapper could free a
				// handle that Java is still reading.
				global::System.GC.KeepAlive (logger);
				global::System.GC.KeepAlive (scope);
				global::System.GC.KeepAlive (clazz);
				global::System.GC.KeepAlive (qualifier);
				global::System.GC.KeepAlive (parameters);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Members of the base JniPeerMembers type are always preserved from trimming. While this method is annotated, it is only called from a constructor which has been annotated in the same way.")]
		public unsafe global::Kotlin.Reflect.IKClass? Clazz {
			[global::Android.Runtime.Register ("getClazz", "()Lkotlin/reflect/KClass;", "")]
			get {
				// The lookup key joins the Java method name and its JNI signature; it must match
				// the Java getter exactly or the lookup fails at run time.
				const string __id = "getClazz.()Lkotlin/reflect/KClass;";
					// A nonvirtual call is enough because the class is sealed and maps to this one
					// Java class.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// The result is a local reference that GetObject takes over, returning the
					// managed wrapper for the KClass.
					return global::Java.Lang.Object.GetObject<global::Kotlin.Reflect.IKClass> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Members of the base JniPeerMembers type are always preserved from trimming. While this method is annotated, it is only called from a constructor which has been annotated in the same way.")]
		public unsafe string? DebugTag {
			[global::Android.Runtime.Register ("getDebugTag", "()Ljava/lang/String;", "")]
			get {
				// Same pattern as Clazz, but the Java getter returns a java.lang.String.
				const string __id = "getDebugTag.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Converts the Java string to a managed string and takes over the local
					// reference.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Members of the base JniPeerMembers type are always preserved from trimming. While this method is annotated, it is only called from a constructor which has been annotated in the same way.")]
		public unsafe global::Org.Koin.Core.Logger.Logger? Logger {
			[global::Android.Runtime.Register ("getLogger", "()Lorg/koin/core/logger/Logger;", "")]
			get {
				// Reads the logger stored in the Java object, the first value given to the
				// constructor.
				const string __id = "getLogger.()Lorg/koin/core/logger/Logger;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Logger.Logger> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Members of the base JniPeerMembers type are always preserved from trimming. While this method is annotated, it is only called from a constructor which has been annotated in the same way.")]
		public unsafe global::Org.Koin.Core.Parameter.ParametersHolder? Parameters {
			[global::Android.Runtime.Register ("getParameters", "()Lorg/koin/core/parameter/ParametersHolder;", "")]
			get {
				// Reads the parameters holder, the fifth constructor argument, through the same
				// nonvirtual call and reference takeover.
				const string __id = "getParameters.()Lorg/koin/core/parameter/ParametersHolder;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Parameter.ParametersHolder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Members of the base JniPeerMembers type are always preserved from trimming. While this method is annotated, it is only called from a constructor which has been annotated in the same way.")]
		public unsafe global::Org.Koin.Core.Qualifier.IQualifier? Qualifier {
			[global::Android.Runtime.Register ("getQualifier", "()Lorg/koin/core/qualifier/Qualifier;", "")]
			get {
				// The Java getter returns a Qualifier, which is wrapped as the IQualifier
				// interface given to the constructor.
				const string __id = "getQualifier.()Lorg/koin/core/qualifier/Qualifier;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Qualifier.IQualifier> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Members of the base JniPeerMembers type are always preserved from trimming. While this method is annotated, it is only called from a constructor which has been annotated in the same way.")]
		public unsafe global::Org.Koin.Core.Scope.Scope? Scope {
			[global::Android.Runtime.Register ("getScope", "()Lorg/koin/core/scope/Scope;", "")]
			get {
				// Reads the scope, the second constructor argument; the reference is taken over as
				// in the other getters.
				const string __id = "getScope.()Lorg/koin/core/scope/Scope;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Scope.Scope> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
