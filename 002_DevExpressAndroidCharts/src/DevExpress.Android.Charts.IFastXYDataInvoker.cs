/*
 * Bridges the Java fast XY data interface, whose single load method takes two NIO byte buffers and
 * an int. Managed callers use Load to pass both buffer handles and the int to the Java
 * implementation behind the wrapped reference. Java callers reach a managed implementation through
 * n_Load_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_I, which wraps the references and forwards all
 * three arguments. The inbound delegate is created once and cached in a static field. Because the
 * buffers travel as references, both sides work on the same Java buffer objects.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Android.Charts {
	[global::Android.Runtime.RegisterAttribute ("com/devexpress/braroria/FastXYData", DoNotGenerateAcw=true)]
	internal class IFastXYDataInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.IFastXYData {
		/// <summary>
		/// Shared table caching the JNI IDs for this interface, looked up by the signature string
		/// in Load.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_braroria_FastXYData = new XAPeerMembers ("com/devexpress/braroria/FastXYData", typeof (IFastXYDataInvoker));

		static IntPtr java_class_ref {
			get { return _members_com_devexpress_braroria_FastXYData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_braroria_FastXYData; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_braroria_FastXYData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_braroria_FastXYData.ManagedPeerType; }
		}

		public IFastXYDataInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{}

		static Delegate cb_load_Load_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_I_V;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds and caches the inbound delegate; the never-used warning is silenced
		/// because only the registered delegate reaches these members.
		/// </summary>
		static Delegate GetLoad_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_IHandler ()
		{
			if (cb_load_Load_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_I_V == null)
				cb_load_Load_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_I_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLI_V) n_Load_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_I);
			return cb_load_Load_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_I_V;
		}

		static void n_Load_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, int p2)
		{
			global::DevExpress.Android.Charts.IFastXYData __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IFastXYData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Both buffers are wrapped without taking ownership, because Java keeps its references
			// for the length of the call.
			global::Java.Nio.ByteBuffer p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.ByteBuffer p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.ByteBuffer> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Load (p0, p1, p2);
		}
#pragma warning restore 0169

		public unsafe void Load (global::Java.Nio.ByteBuffer p0, global::Java.Nio.ByteBuffer p1, int p2)
		{
			const string __id = "load.(Ljava/nio/ByteBuffer;Ljava/nio/ByteBuffer;I)V";
			try {
				// Three stack slots, one for each parameter in the descriptor (ByteBuffer,
				// ByteBuffer, int), filled in that same order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null buffer is sent as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (p2);
				_members_com_devexpress_braroria_FastXYData.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Both buffer wrappers stay reachable until the Java call returns, so neither
				// handle can be released by finalization in the middle of the call.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

	}
}
