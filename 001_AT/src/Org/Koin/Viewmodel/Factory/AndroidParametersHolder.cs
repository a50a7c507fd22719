/*
 * Lets managed code create Java AndroidParametersHolder objects from a supplier of initial values
 * and a CreationExtras, and also wrap existing ones. The public constructor builds the Java object
 * in two steps, StartCreateInstance and then FinishCreateInstance. Between those steps, SetHandle
 * binds this wrapper to the new reference. Everything else a holder does comes from the
 * ParametersHolder base.
 */
using System;
using Android.Runtime;

namespace Org.Koin.Viewmodel.Factory {
	// Metadata.xml XPath class reference: path="/package[@name='org.koin.viewmodel.factory']/class[@name='AndroidParametersHolder']"
	[global::Android.Runtime.Register ("org/koin/viewmodel/factory/AndroidParametersHolder", DoNotGenerateAcw=true)]
	public sealed class AndroidParametersHolder : global::Org.Koin.Core.Parameter.ParametersHolder {
		/// <summary>
		/// Peer table for the Java class; the public constructor looks up its Java constructor
		/// through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/viewmodel/factory/AndroidParametersHolder", typeof (AndroidParametersHolder));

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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java holder, for example one handed back from Java, instead of
		/// creating a new one.
		/// </summary>
		internal AndroidParametersHolder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/package[@name='org.koin.viewmodel.factory']/class[@name='AndroidParametersHolder']/constructor[@name='AndroidParametersHolder' and count(parameter)=2 and parameter[1][@type='kotlin.jvm.functions.Function0'] and parameter[2][@type='androidx.lifecycle.viewmodel.CreationExtras']]"
		[global::Android.Runtime.Register (".ctor", "(Lkotlin/jvm/functions/Function0;Landroidx/lifecycle/viewmodel/CreationExtras;)V", "")]
		public unsafe AndroidParametersHolder (global::Kotlin.Jvm.Functions.IFunction0 initialValues, global::AndroidX.Lifecycle.ViewModels.CreationExtras extras)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the base constructor already left a handle in place, the Java object exists and
			// must not be created a second time; a fresh managed construction starts at
			// IntPtr.Zero and continues below.
			if (Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((initialValues == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) initialValues).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue ((extras == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) extras).Handle);
				// Passes this.GetType(), which for this sealed class is always
				// AndroidParametersHolder, so the Java class bound in _members is the one created.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lkotlin/jvm/functions/Function0;Landroidx/lifecycle/viewmodel/CreationExtras;)V", ((object) this).GetType (), __args);
				// The wrapper takes ownership of the new local reference before
				// FinishCreateInstance runs, so that step works on a bound instance.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// The signature here must match the one given to StartCreateInstance, and the same
				// argument buffer is passed again.
				_members.InstanceMethods.FinishCreateInstance ("(Lkotlin/jvm/functions/Function0;Landroidx/lifecycle/viewmodel/CreationExtras;)V", this, __args);
			} finally {
				// Both arguments stay alive until construction completes, whether it succeeds or
				// throws.
				global::System.GC.KeepAlive (initialValues);
				global::System.GC.KeepAlive (extras);
			}
		}

	}
}
