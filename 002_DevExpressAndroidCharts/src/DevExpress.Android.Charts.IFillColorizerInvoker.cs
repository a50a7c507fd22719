/*
 * Wraps a Java fill colorizer reference so it can be used where the managed IFillColorizer
 * interface is expected. No methods are bound in this wrapper. It only supplies the peer-member
 * table, the class handle and managed type that the Java.Lang.Object base needs, and a constructor
 * that takes a handle and an ownership mode.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Android.Charts {
	[global::Android.Runtime.RegisterAttribute ("com/devexpress/braroria/FillColorizer", DoNotGenerateAcw=true)]
	internal class IFillColorizerInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.IFillColorizer {
		/// <summary>
		/// Peer-member table for the interface's Java class; the overrides below return its class
		/// handle and managed type.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_braroria_FillColorizer = new XAPeerMembers ("com/devexpress/braroria/FillColorizer", typeof (IFillColorizerInvoker));

		static IntPtr java_class_ref {
			get { return _members_com_devexpress_braroria_FillColorizer.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_braroria_FillColorizer; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_braroria_FillColorizer.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_braroria_FillColorizer.ManagedPeerType; }
		}

		/// <summary>
		/// transfer decides whether this wrapper takes over the given reference and releases it
		/// later, or leaves it with the caller.
		/// </summary>
		public IFillColorizerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{}
	}
}
