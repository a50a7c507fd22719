/*
 * Lets managed code call a Java object that implements the numeric value provider interface, and
 * lets Java call a managed implementation of it. Outbound calls go through GetValueForColorizer,
 * which packs the int argument and invokes the Java method by its JNI name and signature, using
 * the shared static peer-member table. Inbound calls from Java arrive at n_GetValueForColorizer_I,
 * which finds the managed object behind the Java reference and forwards the int to it.
 * GetGetValueForColorizer_IHandler builds the delegate for that inbound path once and caches it in
 * a static field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Android.Charts {
	[global::Android.Runtime.RegisterAttribute ("com/devexpress/braroria/CustomColorizerNumericValueProvider", DoNotGenerateAcw=true)]
	internal class ICustomColorizerNumericValueProviderInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.ICustomColorizerNumericValueProvider {
		/// <summary>
		/// One table per Java interface, shared by every instance; it resolves and caches the JNI
		/// class and method IDs that are looked up by the signature strings below.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_braroria_CustomColorizerNumericValueProvider = new XAPeerMembers ("com/devexpress/braroria/CustomColorizerNumericValueProvider", typeof (ICustomColorizerNumericValueProviderInvoker));

		static IntPtr java_class_ref {
			get { return _members_com_devexpress_braroria_CustomColorizerNumericValueProvider.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_braroria_CustomColorizerNumericValueProvider; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this interface's Java class handle and managed
		/// type to the Java.Lang.Object base.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_braroria_CustomColorizerNumericValueProvider.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_braroria_CustomColorizerNumericValueProvider.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides whether this wrapper takes over that
		/// reference and releases it later.
		/// </summary>
		public ICustomColorizerNumericValueProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{}

		static Delegate cb_getValueForColorizer_GetValueForColorizer_I_D;
#pragma warning disable 0169
		static Delegate GetGetValueForColorizer_IHandler ()
		{
			if (cb_getValueForColorizer_GetValueForColorizer_I_D == null)
				cb_getValueForColorizer_GetValueForColorizer_I_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_D) n_GetValueForColorizer_I);
			return cb_getValueForColorizer_GetValueForColorizer_I_D;
		}

		static double n_GetValueForColorizer_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// DoNotTransfer is used because Java still owns native__this for the length of the
			// call, so the lookup must not release it.
			global::DevExpress.Android.Charts.ICustomColorizerNumericValueProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ICustomColorizerNumericValueProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.GetValueForColorizer (p0);
		}
#pragma warning restore 0169

		public unsafe double GetValueForColorizer (int p0)
		{
			// The id is the Java method name, a dot, and its JNI descriptor; (I)D means one int in
			// and a double back.
			const string __id = "getValueForColorizer.(I)D";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// An abstract invocation dispatches on the Java object's own class, so whichever Java
			// implementation is behind this handle is the one that runs.
			return _members_com_devexpress_braroria_CustomColorizerNumericValueProvider.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, __args);
		}

	}
}
