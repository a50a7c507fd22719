/*
 * Lets managed code read the source Series of a Java CalculatedSeriesData object, and lets Java
 * read it from a managed implementation. Each direction passes the series as a JNI reference.
 * Going out, the returned local reference is adopted by a managed Series wrapper. Coming in, a new
 * local reference to the managed Series is created for Java to receive.
 */
#nullable disable
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Android.Charts {
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/CalculatedSeriesData", DoNotGenerateAcw=true)]
	internal class ICalculatedSeriesDataInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.ICalculatedSeriesData {
		static IntPtr java_class_ref {
			get { return _members_com_devexpress_dxcharts_CalculatedSeriesData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_CalculatedSeriesData; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_CalculatedSeriesData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_CalculatedSeriesData.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference. Ownership follows the transfer mode passed to the base
		/// constructor.
		/// </summary>
		public ICalculatedSeriesDataInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		static Delegate? cb_getSource_GetSource_Lcom_devexpress_dxcharts_Series_;
#pragma warning disable 0169
		/// <summary>
		/// Creates the getSource callback delegate on the first request and returns the cached one
		/// afterwards.
		/// </summary>
		static Delegate GetGetSourceHandler ()
		{
			if (cb_getSource_GetSource_Lcom_devexpress_dxcharts_Series_ == null)
				cb_getSource_GetSource_Lcom_devexpress_dxcharts_Series_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSource);
			return cb_getSource_GetSource_Lcom_devexpress_dxcharts_Series_;
		}

		static IntPtr n_GetSource (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ICalculatedSeriesData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle produces a new local reference to the Series' Java peer, and that
			// reference is the value JNI hands back to the Java caller.
			return JNIEnv.ToLocalJniHandle (__this.Source);
		}
#pragma warning restore 0169

		public unsafe global::DevExpress.Android.Charts.Series Source {
			get {
				// The signature means no arguments and a com/devexpress/dxcharts/Series object as
				// the result.
				const string __id = "getSource.()Lcom/devexpress/dxcharts/Series;";
				var __rm = _members_com_devexpress_dxcharts_CalculatedSeriesData.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// TransferLocalRef passes ownership of the returned local reference to the managed
				// wrapper, so nothing here deletes it.
				return global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.Series> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Peer-members table for the CalculatedSeriesData Java type. Source resolves getSource
		/// through it.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_CalculatedSeriesData = new XAPeerMembers ("com/devexpress/dxcharts/CalculatedSeriesData", typeof (ICalculatedSeriesDataInvoker));
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_XYSeriesData = new XAPeerMembers ("com/devexpress/dxcharts/XYSeriesData", typeof (ICalculatedSeriesDataInvoker));
	}
}
