/*
 * Bridges the Java drawable interface so that an Android Canvas can be passed to its onDraw method
 * in either direction. Managed code calls OnDraw, which sends the canvas handle to whichever Java
 * implementation the wrapped reference points at. Java calls n_OnDraw_Landroid_graphics_Canvas_,
 * which wraps both references and forwards the call to the managed implementation. The inbound
 * delegate is built once and cached in a static field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Android.Charts {
	[global::Android.Runtime.RegisterAttribute ("com/devexpress/braroria/Drawable", DoNotGenerateAcw=true)]
	internal class IDrawableInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.IDrawable {
		/// <summary>
		/// Caches the JNI class and method IDs for this interface and is shared by all instances.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_braroria_Drawable = new XAPeerMembers ("com/devexpress/braroria/Drawable", typeof (IDrawableInvoker));

		static IntPtr java_class_ref {
			get { return _members_com_devexpress_braroria_Drawable.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_braroria_Drawable; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_braroria_Drawable.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_braroria_Drawable.ManagedPeerType; }
		}

		public IDrawableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{}

		static Delegate cb_onDraw_OnDraw_Landroid_graphics_Canvas__V;
#pragma warning disable 0169
		/// <summary>
		/// Builds and caches the inbound delegate; the never-used warning is silenced for these
		/// registration-only members.
		/// </summary>
		static Delegate GetOnDraw_Landroid_graphics_Canvas_Handler ()
		{
			if (cb_onDraw_OnDraw_Landroid_graphics_Canvas__V == null)
				cb_onDraw_OnDraw_Landroid_graphics_Canvas__V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnDraw_Landroid_graphics_Canvas_);
			return cb_onDraw_OnDraw_Landroid_graphics_Canvas__V;
		}

		static void n_OnDraw_Landroid_graphics_Canvas_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::DevExpress.Android.Charts.IDrawable __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IDrawable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Canvas is wrapped without taking ownership, since Java holds the reference only
			// for the length of this call.
			global::Android.Graphics.Canvas p0 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnDraw (p0);
		}
#pragma warning restore 0169

		public unsafe void OnDraw (global::Android.Graphics.Canvas p0)
		{
			const string __id = "onDraw.(Landroid/graphics/Canvas;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null canvas is sent as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members_com_devexpress_braroria_Drawable.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the canvas wrapper alive until Java returns, so its handle cannot be
				// released in the middle of the call.
				global::System.GC.KeepAlive (p0);
			}
		}

	}
}
