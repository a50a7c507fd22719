/*
 * Exposes two static Java functions that each take a KoinApplication and return a KoinApplication,
 * so managed code can call them through JNI. Both methods follow the same path. They wrap each
 * argument as a JniArgumentValue and call the static Java method by its name-and-signature id
 * through the shared _members table. They then wrap the returned reference as a managed
 * KoinApplication. In finally they release any Java string they created and keep the managed
 * arguments alive until the call has returned. The class has no public constructor, so managed
 * code uses only its static methods.
 */
using System;
using Android.Runtime;

namespace Org.Koin {
	// Metadata.xml XPath class reference: path="/package[@name='org.koin']/class[@name='KoinApplicationExtKt']"
	[global::Android.Runtime.Register ("org/koin/KoinApplicationExtKt", DoNotGenerateAcw=true)]
	public sealed class KoinApplicationExtKt : global::Java.Lang.Object {
		/// <summary>
		/// Binds this wrapper to the Java class by its JNI name; every static call and every
		/// property below resolves its members against that class through this one table.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/KoinApplicationExtKt", typeof (KoinApplicationExtKt));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from _members, for code in this assembly that
		/// needs the class reference itself.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// This override and ThresholdType tell the Java.Lang.Object base which Java class and
			// which managed type this wrapper stands for.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal KoinApplicationExtKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/package[@name='org.koin']/class[@name='KoinApplicationExtKt']/method[@name='environmentProperties' and count(parameter)=1 and parameter[1][@type='org.koin.core.KoinApplication']]"
		[global::Android.Runtime.Register ("environmentProperties", "(Lorg/koin/core/KoinApplication;)Lorg/koin/core/KoinApplication;", "")]
		public static unsafe global::Org.Koin.Core.KoinApplication EnvironmentProperties (global::Org.Koin.Core.KoinApplication obj)
		{
			// Lookup key for the static method: the Java name, a dot, then the JNI signature, here
			// one KoinApplication in and one KoinApplication out.
			const string __id = "environmentProperties.(Lorg/koin/core/KoinApplication;)Lorg/koin/core/KoinApplication;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null obj is sent as IntPtr.Zero, which Java sees as null; otherwise the
				// wrapper's handle passes a reference to the same Java object.
				__args [0] = new global::Java.Interop.JniArgumentValue ((obj == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef hands the returned local reference to GetObject, which wraps it
				// and takes over releasing it; a null Java result gives a zero handle and so a
				// null return.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.KoinApplication> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps obj reachable until the Java call is done; once its Handle has been read,
				// nothing else on the managed side has to reference it during the call.
				GC.KeepAlive (obj);
			}
		}

		// Metadata.xml XPath method reference: path="/package[@name='org.koin']/class[@name='KoinApplicationExtKt']/method[@name='fileProperties' and count(parameter)=2 and parameter[1][@type='org.koin.core.KoinApplication'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("fileProperties", "(Lorg/koin/core/KoinApplication;Ljava/lang/String;)Lorg/koin/core/KoinApplication;", "")]
		public static unsafe global::Org.Koin.Core.KoinApplication FileProperties (global::Org.Koin.Core.KoinApplication obj, string fileName)
		{
			const string __id = "fileProperties.(Lorg/koin/core/KoinApplication;Ljava/lang/String;)Lorg/koin/core/KoinApplication;";
			// Creates the Java string as a local reference before the try, so finally can always
			// delete it; a null fileName becomes a null Java string.
			IntPtr native_fileName = JNIEnv.NewString (fileName);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((obj == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) obj).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_fileName);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.KoinApplication> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the local string reference on every exit, including when the Java call
				// throws, so repeated calls do not fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_fileName);
				GC.KeepAlive (obj);
			}
		}
	}
}
