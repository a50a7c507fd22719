/*
 * Exposes two Java classes from org.koin.ext to .NET as sealed wrappers that call the Java side
 * through JNI. Each class resolves its class handle and members through one static peer-member
 * table keyed by its JNI class name. Only StringExtKt has a callable member, ClearQuotes, which
 * turns a .NET string into a Java string, calls the static Java method and converts the result
 * back.
 */
#pragma warning disable 1591

using Android.Runtime;
using Java.Interop;

namespace Org.Koin.Ext {
	/// <summary>
	/// DoNotGenerateAcw=true means no Java callable wrapper is produced for this type; it only
	/// binds the existing Java class named in the attribute.
	/// </summary>
	[global::Android.Runtime.Register ("org/koin/ext/InjectPropertyKt", DoNotGenerateAcw=true)]
	public sealed class InjectPropertyKt : global::Java.Lang.Object {
		/// <summary>
		/// The class name string must match the Java class exactly, or resolution fails the first
		/// time a member uses this table.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("org/koin/ext/InjectPropertyKt", typeof (InjectPropertyKt));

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

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java object handle; transfer says
		/// whether this wrapper takes over that JNI reference.
		/// </summary>
		internal InjectPropertyKt (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[global::Android.Runtime.Register ("org/koin/ext/StringExtKt", DoNotGenerateAcw=true)]
	public sealed class StringExtKt : global::Java.Lang.Object {
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("org/koin/ext/StringExtKt", typeof (StringExtKt));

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

		internal StringExtKt (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register ("clearQuotes", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string? ClearQuotes (string? obj)
		{
			// Creates a JNI local reference to a new Java string; the finally block deletes it
			// even if the call throws, so repeated calls do not fill the local reference table.
			var native_obj = global::Android.Runtime.JNIEnv.NewString (obj);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_obj);
				// Method name and JNI signature joined by a dot; it must match the Java method
				// exactly: one String in, one String out.
				var __id = "clearQuotes.(Ljava/lang/String;)Ljava/lang/String;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef hands the returned local reference to GetString, which releases
				// it after copying the text into a .NET string.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_obj);
			}
		}
	}
}
