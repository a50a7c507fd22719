/*
 * Lets managed code call a Java object that implements the Java HintListener interface, and lets
 * Java call into a managed implementation of it. Managed OnHide and OnShow invoke the Java methods
 * through the HintListener peer members, naming each by method and JNI signature. The static n_
 * callbacks receive calls from Java, resolve the managed peer from the raw handle and forward to
 * it. Each Get...Handler creates its callback delegate once and caches it in a static field.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace DevExpress.Android.Charts {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='HintListener']"
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/HintListener", DoNotGenerateAcw=true)]
	internal class IHintListenerInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.IHintListener {
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_HintListener = new XAPeerMembers ("com/devexpress/dxcharts/HintListener", typeof (IHintListenerInvoker));
		static IntPtr java_class_ref {
			get { return _members_com_devexpress_dxcharts_HintListener.JniPeerType.PeerReference.Handle;}
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_HintListener;}
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_HintListener.JniPeerType.PeerReference.Handle; }
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_HintListener.ManagedPeerType; }
		}
		public IHintListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
		/// <summary>
		/// Cached delegate for onHide, built on first request by GetOnHideHandler.
		/// </summary>
		static Delegate? cb_onHide_OnHide_V;
#pragma warning disable 0169
		static Delegate GetOnHideHandler ()
		{
			if (cb_onHide_OnHide_V == null)
				cb_onHide_OnHide_V = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_OnHide));
			return cb_onHide_OnHide_V;
		}

		/// <summary>
		/// Java enters here with its object handle; the managed peer is looked up without taking
		/// ownership of that reference, then its OnHide runs.
		/// </summary>
		static void n_OnHide (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.Android.Charts.IHintListener __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IHintListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnHide ();
		}
#pragma warning restore 0169

		public unsafe void OnHide ()
		{
			// "()V" means no parameters and no return value, so null is passed for the argument
			// pointer below.
			const string __id = "onHide.()V";
			_members_com_devexpress_dxcharts_HintListener.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		static Delegate? cb_onShow_OnShow_Lcom_devexpress_dxcharts_HintInfo__V;
#pragma warning disable 0169
		static Delegate GetOnShow_Lcom_devexpress_dxcharts_HintInfo_Handler ()
		{
			if (cb_onShow_OnShow_Lcom_devexpress_dxcharts_HintInfo__V == null)
				cb_onShow_OnShow_Lcom_devexpress_dxcharts_HintInfo__V = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_OnShow_Lcom_devexpress_dxcharts_HintInfo_));
			return cb_onShow_OnShow_Lcom_devexpress_dxcharts_HintInfo__V;
		}

		static void n_OnShow_Lcom_devexpress_dxcharts_HintInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::DevExpress.Android.Charts.IHintListener __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.IHintListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The HintInfo reference stays owned by Java, so it is wrapped with DoNotTransfer; a
			// null Java reference yields a null p0.
			global::DevExpress.Android.Charts.HintInfo? p0 = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.HintInfo> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnShow (p0);
		}
#pragma warning restore 0169

		public unsafe void OnShow (global::DevExpress.Android.Charts.HintInfo? p0)
		{
			// "(L...;)V" means one HintInfo object parameter and no return value.
			const string __id = "onShow.(Lcom/devexpress/dxcharts/HintInfo;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null HintInfo becomes a zero reference, which Java receives as null; otherwise
				// the existing peer's handle is passed.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members_com_devexpress_dxcharts_HintListener.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps p0 reachable until the call returns, so the handle read above stays valid
				// while Java uses it.
				global::System.GC.KeepAlive (p0);
			}
		}
	}
}
