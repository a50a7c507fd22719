/*
 * Lets managed code and Java share objects that implement two Java chart interfaces: a listener
 * told about item adds, changes, inserts, removals and reloads, and a provider that returns label
 * text. Each invoker wraps a Java object handle, and calls from managed code go out through a
 * static JniPeerMembers table by JNI name-and-descriptor strings such as "onItemChanged.(I)V".
 * Calls from Java come in through static n_ callbacks. Each callback finds the managed object
 * behind the incoming handle and calls its interface method. Each callback is wrapped once in a
 * delegate, cached in a static field and handed out by a Get…Handler method.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace DevExpress.Android.Charts {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.devexpress.braroria']/interface[@name='SeriesDataChangedListener']"
	[global::Android.Runtime.Register ("com/devexpress/braroria/SeriesDataChangedListener", DoNotGenerateAcw=true)]
	internal class ISeriesDataChangedListenerInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.ISeriesDataChangedListener {
		/// <summary>
		/// Wraps a Java object that implements com/devexpress/braroria/SeriesDataChangedListener, so
		/// managed code can call it across JNI. This class name string must match the Java
		/// interface exactly, because every method lookup below resolves against it.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_braroria_SeriesDataChangedListener = new XAPeerMembers ("com/devexpress/braroria/SeriesDataChangedListener", typeof (ISeriesDataChangedListenerInvoker));

		/// <summary>
		/// Raw JNI handle of the listener interface's Java class, read from the shared peer table
		/// rather than looked up again.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members_com_devexpress_braroria_SeriesDataChangedListener.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Every instance returns the same static table, so method IDs looked up by one call
			// are reused by all later calls on any listener invoker.
			get { return _members_com_devexpress_braroria_SeriesDataChangedListener; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the Java class that this peer binds to, which is the listener interface
			// itself.
			get { return _members_com_devexpress_braroria_SeriesDataChangedListener.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Reports the managed type registered with the peer table, which is this invoker type.
			get { return _members_com_devexpress_braroria_SeriesDataChangedListener.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle; the transfer value tells the base class whether it
		/// now owns that reference or must make its own.
		/// </summary>
		public ISeriesDataChangedListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Holds the delegate for n_OnItemAdded once built; it stays null until
		/// GetOnItemAddedHandler is first called.
		/// </summary>
		static Delegate cb_onItemAdded_OnItemAdded_V;
#pragma warning disable 0169
		static Delegate GetOnItemAddedHandler ()
		{
			// The delegate is built on the first request and reused after that, so every request
			// gets the same delegate instance.
			if (cb_onItemAdded_OnItemAdded_V == null)
				cb_onItemAdded_OnItemAdded_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnItemAdded);
			return cb_onItemAdded_OnItemAdded_V;
		}

		/// <summary>
		/// Entry point Java reaches when onItemAdded is called on a managed implementation; jnienv
		/// and native__this are the raw JNI environment and receiver handles.
		/// </summary>
		static void n_OnItemAdded (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the receiver reference belongs to the JNI call frame, and the
			// wrapper must not release it.
			global::DevExpress.Android.Charts.ISeriesDataChangedListener __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ISeriesDataChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Dispatch is through the interface, so it reaches whatever managed class implements
			// the listener.
			__this.OnItemAdded ();
		}
#pragma warning restore 0169

		public unsafe void OnItemAdded ()
		{
			// No arguments, so null is passed instead of an argument buffer; "()V" is the JNI
			// descriptor for no parameters and a void result.
			_members_com_devexpress_braroria_SeriesDataChangedListener.InstanceMethods.InvokeAbstractVoidMethod ("onItemAdded.()V", this, null);
		}

		static Delegate cb_onItemChanged_OnItemChanged_I_V;
#pragma warning disable 0169
		static Delegate GetOnItemChanged_IHandler ()
		{
			if (cb_onItemChanged_OnItemChanged_I_V == null)
				cb_onItemChanged_OnItemChanged_I_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnItemChanged_I);
			return cb_onItemChanged_OnItemChanged_I_V;
		}

		static void n_OnItemChanged_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DevExpress.Android.Charts.ISeriesDataChangedListener __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ISeriesDataChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnItemChanged (p0);
		}
#pragma warning restore 0169

		public unsafe void OnItemChanged (int p0)
		{
			// The argument buffer lives on the stack with one slot per Java parameter and is freed
			// when the method returns, so nothing needs cleanup.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The int goes to Java as a JNI int slot unchanged, so for example OnItemChanged(5)
			// reaches onItemChanged with 5.
			__args [0] = new JniArgumentValue (p0);
			// The descriptor "(I)V" must match the Java method's one int parameter and void
			// result, or the method lookup fails at call time.
			_members_com_devexpress_braroria_SeriesDataChangedListener.InstanceMethods.InvokeAbstractVoidMethod ("onItemChanged.(I)V", this, __args);
		}

		static Delegate cb_onItemInserted_OnItemInserted_I_V;
#pragma warning disable 0169
		static Delegate GetOnItemInserted_IHandler ()
		{
			if (cb_onItemInserted_OnItemInserted_I_V == null)
				cb_onItemInserted_OnItemInserted_I_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnItemInserted_I);
			return cb_onItemInserted_OnItemInserted_I_V;
		}

		static void n_OnItemInserted_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DevExpress.Android.Charts.ISeriesDataChangedListener __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ISeriesDataChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Same pattern as the other incoming callbacks: resolve the managed object, then
			// forward the int unchanged.
			__this.OnItemInserted (p0);
		}
#pragma warning restore 0169

		public unsafe void OnItemInserted (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Apart from the method name in the descriptor string, this call is built like
			// OnItemChanged.
			_members_com_devexpress_braroria_SeriesDataChangedListener.InstanceMethods.InvokeAbstractVoidMethod ("onItemInserted.(I)V", this, __args);
		}

		static Delegate cb_onItemRemoved_OnItemRemoved_I_V;
#pragma warning disable 0169
		static Delegate GetOnItemRemoved_IHandler ()
		{
			if (cb_onItemRemoved_OnItemRemoved_I_V == null)
				cb_onItemRemoved_OnItemRemoved_I_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnItemRemoved_I);
			return cb_onItemRemoved_OnItemRemoved_I_V;
		}

		static void n_OnItemRemoved_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DevExpress.Android.Charts.ISeriesDataChangedListener __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ISeriesDataChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The index comes from Java as a plain int; it is passed on without a range check
			// here.
			__this.OnItemRemoved (p0);
		}
#pragma warning restore 0169

		public unsafe void OnItemRemoved (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Resolved by name plus "(I)V"; a listener whose Java method takes other parameter
			// types would not match.
			_members_com_devexpress_braroria_SeriesDataChangedListener.InstanceMethods.InvokeAbstractVoidMethod ("onItemRemoved.(I)V", this, __args);
		}

		static Delegate cb_onItemsAdded_OnItemsAdded_I_V;
#pragma warning disable 0169
		static Delegate GetOnItemsAdded_IHandler ()
		{
			if (cb_onItemsAdded_OnItemsAdded_I_V == null)
				cb_onItemsAdded_OnItemsAdded_I_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnItemsAdded_I);
			return cb_onItemsAdded_OnItemsAdded_I_V;
		}

		static void n_OnItemsAdded_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::DevExpress.Android.Charts.ISeriesDataChangedListener __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ISeriesDataChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnItemsAdded (p0);
		}
#pragma warning restore 0169

		public unsafe void OnItemsAdded (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The int count or index is forwarded as is; any range rule belongs to the Java side
			// or to the managed implementer.
			_members_com_devexpress_braroria_SeriesDataChangedListener.InstanceMethods.InvokeAbstractVoidMethod ("onItemsAdded.(I)V", this, __args);
		}

		static Delegate cb_onItemsChanged_OnItemsChanged_II_V;
#pragma warning disable 0169
		static Delegate GetOnItemsChanged_IIHandler ()
		{
			if (cb_onItemsChanged_OnItemsChanged_II_V == null)
				cb_onItemsChanged_OnItemsChanged_II_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_OnItemsChanged_II);
			return cb_onItemsChanged_OnItemsChanged_II_V;
		}

		/// <summary>
		/// Two-int callbacks use the _JniMarshal_PPII_V delegate shape: environment, receiver, then
		/// both ints in Java parameter order.
		/// </summary>
		static void n_OnItemsChanged_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::DevExpress.Android.Charts.ISeriesDataChangedListener __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ISeriesDataChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnItemsChanged (p0, p1);
		}
#pragma warning restore 0169

		public unsafe void OnItemsChanged (int p0, int p1)
		{
			// Two slots, filled in parameter order: OnItemsChanged(3, 2) puts 3 in slot 0 and 2 in
			// slot 1, and Java receives them as its first and second int.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			// "(II)V" is the descriptor for two ints and no result; changing the parameter list
			// here means changing this string too.
			_members_com_devexpress_braroria_SeriesDataChangedListener.InstanceMethods.InvokeAbstractVoidMethod ("onItemsChanged.(II)V", this, __args);
		}

		static Delegate cb_onItemsInserted_OnItemsInserted_II_V;
#pragma warning disable 0169
		static Delegate GetOnItemsInserted_IIHandler ()
		{
			if (cb_onItemsInserted_OnItemsInserted_II_V == null)
				cb_onItemsInserted_OnItemsInserted_II_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_OnItemsInserted_II);
			return cb_onItemsInserted_OnItemsInserted_II_V;
		}

		static void n_OnItemsInserted_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::DevExpress.Android.Charts.ISeriesDataChangedListener __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ISeriesDataChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnItemsInserted (p0, p1);
		}
#pragma warning restore 0169

		public unsafe void OnItemsInserted (int p0, int p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			// Same two-slot layout as OnItemsChanged, only the method name differs.
			_members_com_devexpress_braroria_SeriesDataChangedListener.InstanceMethods.InvokeAbstractVoidMethod ("onItemsInserted.(II)V", this, __args);
		}

		static Delegate cb_onItemsRemoved_OnItemsRemoved_II_V;
#pragma warning disable 0169
		static Delegate GetOnItemsRemoved_IIHandler ()
		{
			if (cb_onItemsRemoved_OnItemsRemoved_II_V == null)
				cb_onItemsRemoved_OnItemsRemoved_II_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_V) n_OnItemsRemoved_II);
			return cb_onItemsRemoved_OnItemsRemoved_II_V;
		}

		static void n_OnItemsRemoved_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			global::DevExpress.Android.Charts.ISeriesDataChangedListener __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ISeriesDataChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.OnItemsRemoved (p0, p1);
		}
#pragma warning restore 0169

		public unsafe void OnItemsRemoved (int p0, int p1)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			// Slot order must match the Java parameter order, because JNI passes arguments by
			// position.
			_members_com_devexpress_braroria_SeriesDataChangedListener.InstanceMethods.InvokeAbstractVoidMethod ("onItemsRemoved.(II)V", this, __args);
		}

		static Delegate cb_onReloaded_OnReloaded_V;
#pragma warning disable 0169
		static Delegate GetOnReloadedHandler ()
		{
			if (cb_onReloaded_OnReloaded_V == null)
				cb_onReloaded_OnReloaded_V = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnReloaded);
			return cb_onReloaded_OnReloaded_V;
		}

		static void n_OnReloaded (IntPtr jnienv, IntPtr native__this)
		{
			global::DevExpress.Android.Charts.ISeriesDataChangedListener __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ISeriesDataChangedListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Reload carries no arguments, so the managed listener is told only that it happened.
			__this.OnReloaded ();
		}
#pragma warning restore 0169

		public unsafe void OnReloaded ()
		{
			// Called with a null argument buffer, like OnItemAdded, since the Java method takes
			// nothing.
			_members_com_devexpress_braroria_SeriesDataChangedListener.InstanceMethods.InvokeAbstractVoidMethod ("onReloaded.()V", this, null);
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.devexpress.braroria']/interface[@name='SeriesLabelTextProvider']"
	[global::Android.Runtime.Register ("com/devexpress/braroria/SeriesLabelTextProvider", DoNotGenerateAcw=true)]
	internal class ISeriesLabelTextProviderInvoker : global::Java.Lang.Object, global::DevExpress.Android.Charts.ISeriesLabelTextProvider {
		/// <summary>
		/// Peer table for the label text provider interface; its invoker methods resolve against
		/// this name.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_braroria_SeriesLabelTextProvider = new XAPeerMembers ("com/devexpress/braroria/SeriesLabelTextProvider", typeof (ISeriesLabelTextProviderInvoker));

		static IntPtr java_class_ref {
			get { return _members_com_devexpress_braroria_SeriesLabelTextProvider.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_braroria_SeriesLabelTextProvider; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_braroria_SeriesLabelTextProvider.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_braroria_SeriesLabelTextProvider.ManagedPeerType; }
		}

		/// <summary>
		/// Adopts an existing Java handle in the same way as the listener invoker's constructor.
		/// </summary>
		public ISeriesLabelTextProviderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Cached delegate for n_GetText…, built lazily by the handler method below.
		/// </summary>
		static Delegate cb_getText_GetText_Lcom_devexpress_braroria_SeriesLabelValuesBase__Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetText_Lcom_devexpress_braroria_SeriesLabelValuesBase_Handler ()
		{
			if (cb_getText_GetText_Lcom_devexpress_braroria_SeriesLabelValuesBase__Ljava_lang_String_ == null)
				cb_getText_GetText_Lcom_devexpress_braroria_SeriesLabelValuesBase__Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetText_Lcom_devexpress_braroria_SeriesLabelValuesBase_);
			return cb_getText_GetText_Lcom_devexpress_braroria_SeriesLabelValuesBase__Ljava_lang_String_;
		}

		/// <summary>
		/// Java calls this when a managed provider is asked for label text; it returns a JNI string
		/// handle, not a managed string.
		/// </summary>
		static IntPtr n_GetText_Lcom_devexpress_braroria_SeriesLabelValuesBase_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::DevExpress.Android.Charts.ISeriesLabelTextProvider __this = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.ISeriesLabelTextProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The label values argument may be a null handle, so p0 is typed nullable and passed
			// on as is.
			global::DevExpress.Android.Charts.SeriesLabelValuesBase? p0 = global::Java.Lang.Object.GetObject<global::DevExpress.Android.Charts.SeriesLabelValuesBase> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new Java string whose handle goes back to the
			// Java caller.
			return JNIEnv.NewString (__this.GetText (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Outgoing call that asks the wrapped Java provider for label text for the given values
		/// object.
		/// </summary>
		public unsafe string? GetText (global::DevExpress.Android.Charts.SeriesLabelValuesBase? p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null p0 is sent as a zero handle, which Java sees as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The descriptor names the argument class and the java/lang/String result; both
				// must match the Java method signature.
				global::Java.Interop.JniObjectReference __rm = _members_com_devexpress_braroria_SeriesLabelTextProvider.InstanceMethods.InvokeAbstractObjectMethod ("getText.(Lcom/devexpress/braroria/SeriesLabelValuesBase;)Ljava/lang/String;", this, __args);
				// TransferLocalRef lets GetString read the returned local reference and then
				// release it, so no local reference is left behind.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps p0's wrapper alive until the Java call has finished, so its handle cannot
				// be collected while Java is still using it.
				GC.KeepAlive (p0);
			}
		}
	}
}
