/*
 * Makes Koin's Java factory functions for parameter holders callable from managed code by invoking
 * them over JNI on the Java class that _members resolves. EmptyParametersHolder takes no
 * arguments. The three array factories share one sequence: convert the managed array to a Java
 * array, pass it as the only argument, wrap the returned reference as a managed ParametersHolder,
 * then copy the Java array back into the managed one and release it. The class_ref, ThresholdClass
 * and ThresholdType properties all read the same static _members, so every call depends on that
 * one binding.
 */
namespace Org.Koin.Core.Parameter {
	/// <java-name>
	/// org/koin/core/parameter/ParametersHolderKt
	/// </java-name>
	[global::Android.Runtime.Register ("org/koin/core/parameter/ParametersHolderKt", DoNotGenerateAcw=true)]
	public sealed class ParametersHolderKt : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI class handle from the peer type that _members holds, the same value
		/// ThresholdClass returns.
		/// </summary>
		internal static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an existing Java reference, and transfer decides whether this wrapper takes
		/// ownership of that handle.
		/// </summary>
		internal ParametersHolderKt (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("emptyParametersHolder", "()Lorg/koin/core/parameter/ParametersHolder;", "")]
		public static unsafe global::Org.Koin.Core.Parameter.ParametersHolder EmptyParametersHolder ()
		{
			const string __id = "emptyParametersHolder.()Lorg/koin/core/parameter/ParametersHolder;";
			// The argument pointer is null because the Java signature takes no parameters. The
			// returned local reference goes to GetObject with TransferLocalRef, so the managed
			// wrapper takes ownership of it.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Parameter.ParametersHolder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("parameterArrayOf", "([Ljava/lang/Object;)Lorg/koin/core/parameter/ParametersHolder;", "")]
		public static unsafe global::Org.Koin.Core.Parameter.ParametersHolder ParameterArrayOf (params global::Java.Lang.Object[]? parameters)
		{
			const string __id = "parameterArrayOf.([Ljava/lang/Object;)Lorg/koin/core/parameter/ParametersHolder;";
			// The managed elements are marshaled into a new Java Object[] before the call, because
			// JNI cannot pass a managed array directly.
			var native_parameters = global::Android.Runtime.JNIEnv.NewArray (parameters);
			try {
				// Allocates a one-slot argument buffer on the stack, matching the single array
				// parameter in the JNI signature.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_parameters);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Parameter.ParametersHolder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// The copy-back and release sit in finally, so they still run if the Java call
				// throws. They happen only when a managed array was given. CopyArray brings any
				// element changes made on the Java side back into the caller's array, and
				// DeleteLocalRef frees the temporary Java array.
				if (parameters != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_parameters, parameters);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_parameters);
				}
				// Keeps the managed array reachable until the Java call and the copy-back have
				// finished.
				global::System.GC.KeepAlive (parameters);
			}
		}

		[global::Android.Runtime.Register ("parameterSetOf", "([Ljava/lang/Object;)Lorg/koin/core/parameter/ParametersHolder;", "")]
		public static unsafe global::Org.Koin.Core.Parameter.ParametersHolder ParameterSetOf (params global::Java.Lang.Object[]? parameters)
		{
			const string __id = "parameterSetOf.([Ljava/lang/Object;)Lorg/koin/core/parameter/ParametersHolder;";
			// Uses the same marshaling, invocation and cleanup sequence as ParameterArrayOf. Only
			// the Java method id differs.
			var native_parameters = global::Android.Runtime.JNIEnv.NewArray (parameters);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_parameters);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Parameter.ParametersHolder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				if (parameters != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_parameters, parameters);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_parameters);
				}
				global::System.GC.KeepAlive (parameters);
			}
		}

		[global::Android.Runtime.Register ("parametersOf", "([Ljava/lang/Object;)Lorg/koin/core/parameter/ParametersHolder;", "")]
		public static unsafe global::Org.Koin.Core.Parameter.ParametersHolder ParametersOf (params global::Java.Lang.Object[]? parameters)
		{
			const string __id = "parametersOf.([Ljava/lang/Object;)Lorg/koin/core/parameter/ParametersHolder;";
			// Uses the same marshaling, invocation and cleanup sequence as ParameterArrayOf, this
			// time aimed at parametersOf.
			var native_parameters = global::Android.Runtime.JNIEnv.NewArray (parameters);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_parameters);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Parameter.ParametersHolder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				if (parameters != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_parameters, parameters);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_parameters);
				}
				global::System.GC.KeepAlive (parameters);
			}
		}

		/// <summary>
		/// Binds the Java class name to this managed type, and every static invocation and handle
		/// property above resolves through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/core/parameter/ParametersHolderKt", typeof (global::Org.Koin.Core.Parameter.ParametersHolderKt));
	}
}
