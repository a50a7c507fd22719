/*
 * Lets .NET code and Java chart interfaces from the com.devexpress.dxcharts package call each
 * other. Each Java interface has a managed interface and an invoker class that wraps a Java object
 * handle. Invoker members name the Java method by a "name.(args)return" JNI signature and call it
 * through a static peer-member table. The reverse path starts from the handler name in each
 * Register attribute: a static factory caches a delegate to an n_ method, which turns the raw
 * this-handle back into the managed object and calls its member. Strings and objects are converted
 * at every crossing.
 */
using System;
using Java.Lang;
using Java.Util;
using Android;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
namespace DevExpress.Android.Charts
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='NumericSeriesData']"
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/NumericSeriesData", DoNotGenerateAcw=true)]
	public partial interface INumericSeriesData : global::Java.Lang.IObject, global::DevExpress.Android.Charts.IXYSeriesData {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='NumericSeriesData']/method[@name='getDataCount' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getDataCount", "()I", "GetGetDataCountHandler")]
		int DataCount { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='NumericSeriesData']/method[@name='getArgument' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getArgument", "(I)D", "GetGetArgument_IHandler")]
		double GetArgument (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='NumericSeriesData']/method[@name='getValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getValue", "(I)D", "GetGetValue_IHandler")]
		double GetValue (int p0);

	}

	/// <summary>
	/// Wraps a Java object that implements NumericSeriesData so managed callers can use it through
	/// INumericSeriesData. Every member forwards to the Java method of the same name. Nothing is
	/// computed or cached on the managed side, so each DataCount, GetArgument or GetValue read is a
	/// fresh JNI call.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/NumericSeriesData", DoNotGenerateAcw=true)]
	internal class INumericSeriesDataInvoker : global::Java.Lang.Object, INumericSeriesData, IXYSeriesData {
		/// <summary>
		/// Delegate caches for the three Java-to-.NET callbacks. Each stays null until its handler
		/// factory first runs, and that one delegate is then shared by all instances of the class.
		/// </summary>
		static Delegate cb_getDataCount_GetDataCount_I;
		static Delegate cb_getArgument_GetArgument_I_D;
		static Delegate cb_getValue_GetValue_I_D;

		/// <summary>
		/// Peer-member table for the Java NumericSeriesData class. It resolves the class and looks
		/// up method IDs by the signature strings used below, and every call in this class goes
		/// through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members_com_devexpress_dxcharts_NumericSeriesData = new global::Android.Runtime.XAPeerMembers ("com/devexpress/dxcharts/NumericSeriesData", typeof (INumericSeriesDataInvoker));
		static readonly global::Java.Interop.JniPeerMembers _members_com_devexpress_dxcharts_XYSeriesData = new global::Android.Runtime.XAPeerMembers ("com/devexpress/dxcharts/XYSeriesData", typeof (INumericSeriesDataInvoker));

		/// <summary>
		/// Raw JNI handle of the Java interface class, read from the same table rather than looked
		/// up again.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members_com_devexpress_dxcharts_NumericSeriesData.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the Java.Lang.Object base the same table, so base-class members resolve against
		/// NumericSeriesData.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_NumericSeriesData; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base which Java class and managed type this
		/// wrapper binds. Both come from the one table, so they cannot disagree.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_NumericSeriesData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_NumericSeriesData.ManagedPeerType; }
		}

		/// <summary>
		/// transfer says whether this wrapper takes over the JNI reference in handle or only
		/// borrows it. The body adds nothing beyond the base constructor.
		/// </summary>
		public INumericSeriesDataInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Named in the Register attribute on DataCount. The runtime calls it to get the native
		/// callback for getDataCount when Java calls into a managed implementation. The delegate is
		/// built on first use and reused after that.
		/// </summary>
		static Delegate GetGetDataCountHandler ()
		{
			// CreateDelegate wraps n_GetDataCount for the JNI boundary. The _JniMarshal_PP_I shape
			// means two pointer arguments (env and this) and an int result.
			if (cb_getDataCount_GetDataCount_I == null)
				cb_getDataCount_GetDataCount_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetDataCount));
			return cb_getDataCount_GetDataCount_I;
		}

		/// <summary>
		/// Entry point for Java calling getDataCount on an object implemented in .NET.
		/// </summary>
		static int n_GetDataCount (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because native__this is a reference borrowed from the current JNI
			// call, and the wrapper must not delete it.
			var self = global::Java.Lang.Object.GetObject<INumericSeriesData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return self.DataCount;
		}

		/// <summary>
		/// Works in the .NET-to-Java direction and reads the count from the wrapped Java object on
		/// each access.
		/// </summary>
		public unsafe int DataCount {
			get {
				// Method name and JNI descriptor are joined by a dot. "()I" means no parameters
				// and an int result.
				const string signature = "getDataCount.()I";
				// The abstract invoke dispatches virtually on the Java object. args is null
				// because getDataCount takes no parameters.
				return _members_com_devexpress_dxcharts_NumericSeriesData.InstanceMethods.InvokeAbstractInt32Method (signature, this, null);
			}
		}

		/// <summary>
		/// Same lazy pattern as GetGetDataCountHandler. _JniMarshal_PPI_D adds one int parameter
		/// and a double result for getArgument.
		/// </summary>
		static Delegate GetGetArgument_IHandler ()
		{
			if (cb_getArgument_GetArgument_I_D == null)
				cb_getArgument_GetArgument_I_D = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_D (n_GetArgument_I));
			return cb_getArgument_GetArgument_I_D;
		}

		/// <summary>
		/// Java-to-.NET path for getArgument. p0 arrives as a plain int and goes to the managed
		/// GetArgument unchanged, and the double comes back without conversion.
		/// </summary>
		static double n_GetArgument_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var self = global::Java.Lang.Object.GetObject<INumericSeriesData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return self.GetArgument (p0);
		}

		/// <summary>
		/// "(I)D" takes an int index and returns a double argument value. The index is not
		/// range-checked here: p0 goes to Java as is, so whatever the Java implementation does with
		/// an out-of-range index is what the caller sees.
		/// </summary>
		public unsafe double GetArgument (int p0)
		{
			const string signature = "getArgument.(I)D";
			// One JNI argument slot on the stack for the single int parameter. stackalloc needs
			// the unsafe context, and the slot lives only for this call.
			global::Java.Interop.JniArgumentValue* args = stackalloc global::Java.Interop.JniArgumentValue [1];
			args [0] = new global::Java.Interop.JniArgumentValue (p0);
			return _members_com_devexpress_dxcharts_NumericSeriesData.InstanceMethods.InvokeAbstractDoubleMethod (signature, this, args);
		}

		/// <summary>
		/// Lazily builds the getValue callback delegate, with the same int-in, double-out shape as
		/// the getArgument one.
		/// </summary>
		static Delegate GetGetValue_IHandler ()
		{
			if (cb_getValue_GetValue_I_D == null)
				cb_getValue_GetValue_I_D = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_D (n_GetValue_I));
			return cb_getValue_GetValue_I_D;
		}

		/// <summary>
		/// Recovers the managed implementation from the borrowed this-handle and returns its
		/// GetValue for index p0.
		/// </summary>
		static double n_GetValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var self = global::Java.Lang.Object.GetObject<INumericSeriesData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return self.GetValue (p0);
		}

		/// <summary>
		/// Mirrors GetArgument: "(I)D" with the index in a one-slot stack array. Only the Java
		/// method name differs.
		/// </summary>
		public unsafe double GetValue (int p0)
		{
			const string signature = "getValue.(I)D";
			global::Java.Interop.JniArgumentValue* args = stackalloc global::Java.Interop.JniArgumentValue [1];
			args [0] = new global::Java.Interop.JniArgumentValue (p0);
			return _members_com_devexpress_dxcharts_NumericSeriesData.InstanceMethods.InvokeAbstractDoubleMethod (signature, this, args);
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='PieSeriesData']"
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/PieSeriesData", DoNotGenerateAcw=true)]
	internal partial interface IPieSeriesData : global::Java.Lang.IObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='PieSeriesData']/method[@name='getDataCount' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getDataCount", "()I", "GetGetDataCountHandler")]
		int DataCount { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='PieSeriesData']/method[@name='getLabel' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getLabel", "(I)Ljava/lang/String;", "GetGetLabel_IHandler")]
		string GetLabel (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='PieSeriesData']/method[@name='getValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getValue", "(I)D", "GetGetValue_IHandler")]
		double GetValue (int p0);

	}

	/// <summary>
	/// Same wrapping pattern as INumericSeriesDataInvoker, but for PieSeriesData, whose items carry
	/// a string label instead of an argument. IPieSeriesData extends only IObject, so one
	/// peer-member table is enough here.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/PieSeriesData", DoNotGenerateAcw=true)]
	internal class IPieSeriesDataInvoker : global::Java.Lang.Object, IPieSeriesData {
		/// <summary>
		/// Callback caches for getDataCount, getLabel and getValue. The getLabel one returns an
		/// object reference, so its delegate shape ends in L rather than D.
		/// </summary>
		static Delegate cb_getDataCount_GetDataCount_I;
		static Delegate cb_getLabel_GetLabel_I_Ljava_lang_String_;
		static Delegate cb_getValue_GetValue_I_D;

		/// <summary>
		/// All three calls below resolve through this PieSeriesData table.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members_com_devexpress_dxcharts_PieSeriesData = new global::Android.Runtime.XAPeerMembers ("com/devexpress/dxcharts/PieSeriesData", typeof (IPieSeriesDataInvoker));

		static IntPtr java_class_ref {
			get { return _members_com_devexpress_dxcharts_PieSeriesData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_PieSeriesData; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_PieSeriesData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_PieSeriesData.ManagedPeerType; }
		}

		public IPieSeriesDataInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		static Delegate GetGetDataCountHandler ()
		{
			if (cb_getDataCount_GetDataCount_I == null)
				cb_getDataCount_GetDataCount_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetDataCount));
			return cb_getDataCount_GetDataCount_I;
		}

		static int n_GetDataCount (IntPtr jnienv, IntPtr native__this)
		{
			var self = global::Java.Lang.Object.GetObject<IPieSeriesData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return self.DataCount;
		}

		/// <summary>
		/// Forwards to getDataCount on the wrapped Java object. With no managed caching, the count
		/// reflects the Java side at each read.
		/// </summary>
		public unsafe int DataCount {
			get {
				const string signature = "getDataCount.()I";
				return _members_com_devexpress_dxcharts_PieSeriesData.InstanceMethods.InvokeAbstractInt32Method (signature, this, null);
			}
		}

		/// <summary>
		/// _JniMarshal_PPI_L takes env, this and an int in, and gives an object reference (IntPtr)
		/// out, since getLabel returns java.lang.String.
		/// </summary>
		static Delegate GetGetLabel_IHandler ()
		{
			if (cb_getLabel_GetLabel_I_Ljava_lang_String_ == null)
				cb_getLabel_GetLabel_I_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_GetLabel_I));
			return cb_getLabel_GetLabel_I_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-.NET path for getLabel. The managed string result must become a Java string
		/// before it can be returned across JNI.
		/// </summary>
		static IntPtr n_GetLabel_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var self = global::Java.Lang.Object.GetObject<IPieSeriesData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// NewString creates a Java string from the .NET string and returns its reference as
			// the JNI result.
			return global::Android.Runtime.JNIEnv.NewString (self.GetLabel (p0));
		}

		/// <summary>
		/// "(I)Ljava/lang/String;" takes an int index and returns a Java String, which is copied
		/// into a .NET string.
		/// </summary>
		public unsafe string GetLabel (int p0)
		{
			const string signature = "getLabel.(I)Ljava/lang/String;";
			global::Java.Interop.JniArgumentValue* args = stackalloc global::Java.Interop.JniArgumentValue [1];
			args [0] = new global::Java.Interop.JniArgumentValue (p0);
			// The call yields a JNI local reference to the returned Java string.
			var result = _members_com_devexpress_dxcharts_PieSeriesData.InstanceMethods.InvokeAbstractObjectMethod (signature, this, args);
			// TransferLocalRef lets GetString release that local reference after copying the
			// characters. This way, reading labels for many indices in a row does not pile up
			// local references.
			return global::Android.Runtime.JNIEnv.GetString (result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetGetValue_IHandler ()
		{
			if (cb_getValue_GetValue_I_D == null)
				cb_getValue_GetValue_I_D = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_D (n_GetValue_I));
			return cb_getValue_GetValue_I_D;
		}

		/// <summary>
		/// Same borrowed-handle lookup as the other n_ methods, then returns the pie value for
		/// index p0 as a double.
		/// </summary>
		static double n_GetValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var self = global::Java.Lang.Object.GetObject<IPieSeriesData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return self.GetValue (p0);
		}

		/// <summary>
		/// Same descriptor as the numeric GetValue, but resolved against the PieSeriesData class
		/// through this invoker's own table.
		/// </summary>
		public unsafe double GetValue (int p0)
		{
			const string signature = "getValue.(I)D";
			global::Java.Interop.JniArgumentValue* args = stackalloc global::Java.Interop.JniArgumentValue [1];
			args [0] = new global::Java.Interop.JniArgumentValue (p0);
			return _members_com_devexpress_dxcharts_PieSeriesData.InstanceMethods.InvokeAbstractDoubleMethod (signature, this, args);
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='PointColorizer']"
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/PointColorizer", DoNotGenerateAcw=true)]
	internal partial interface IPointColorizer : global::Java.Lang.IObject {
	}

	/// <summary>
	/// Wraps a Java PointColorizer. The interface declares no methods, so the class only carries
	/// the identity plumbing: the table, the class handle, the threshold members and the handle
	/// constructor.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/PointColorizer", DoNotGenerateAcw=true)]
	internal class IPointColorizerInvoker : global::Java.Lang.Object, IPointColorizer {
		/// <summary>
		/// Peer-member table for PointColorizer. With no methods to call, it serves only the
		/// base-class overrides below.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members_com_devexpress_dxcharts_PointColorizer = new global::Android.Runtime.XAPeerMembers ("com/devexpress/dxcharts/PointColorizer", typeof (IPointColorizerInvoker));

		static IntPtr java_class_ref {
			get { return _members_com_devexpress_dxcharts_PointColorizer.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_PointColorizer; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_PointColorizer.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_PointColorizer.ManagedPeerType; }
		}

		public IPointColorizerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='PointTextProvider']"
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/PointTextProvider", DoNotGenerateAcw=true)]
	internal partial interface IPointTextProvider : global::Java.Lang.IObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='PointTextProvider']/method[@name='getText' and count(parameter)=1 and parameter[1][@type='com.devexpress.dxcharts.SeriesPointInfo']]"
		[global::Android.Runtime.Register ("getText", "(Lcom/devexpress/dxcharts/SeriesPointInfo;)Ljava/lang/String;", "GetGetText_Lcom_devexpress_dxcharts_SeriesPointInfo_Handler")]
		string GetText (global::DevExpress.Android.Charts.SeriesPointInfo p0);

	}

	/// <summary>
	/// Wraps a Java PointTextProvider, whose single method turns a SeriesPointInfo into text. Both
	/// directions pass an object in and get a string back, so each crossing converts one argument
	/// and one result.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/PointTextProvider", DoNotGenerateAcw=true)]
	internal class IPointTextProviderInvoker : global::Java.Lang.Object, IPointTextProvider {
		/// <summary>
		/// Callback cache for getText. It is null until
		/// GetGetText_Lcom_devexpress_dxcharts_SeriesPointInfo_Handler first runs.
		/// </summary>
		static Delegate cb_getText_GetText_Lcom_devexpress_dxcharts_SeriesPointInfo__Ljava_lang_String_;

		static readonly global::Java.Interop.JniPeerMembers _members_com_devexpress_dxcharts_PointTextProvider = new global::Android.Runtime.XAPeerMembers ("com/devexpress/dxcharts/PointTextProvider", typeof (IPointTextProviderInvoker));

		static IntPtr java_class_ref {
			get { return _members_com_devexpress_dxcharts_PointTextProvider.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_PointTextProvider; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_PointTextProvider.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_PointTextProvider.ManagedPeerType; }
		}

		public IPointTextProviderInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// _JniMarshal_PPL_L takes env, this and one object reference in, and gives one object
		/// reference out.
		/// </summary>
		static Delegate GetGetText_Lcom_devexpress_dxcharts_SeriesPointInfo_Handler ()
		{
			if (cb_getText_GetText_Lcom_devexpress_dxcharts_SeriesPointInfo__Ljava_lang_String_ == null)
				cb_getText_GetText_Lcom_devexpress_dxcharts_SeriesPointInfo__Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_GetText_Lcom_devexpress_dxcharts_SeriesPointInfo_));
			return cb_getText_GetText_Lcom_devexpress_dxcharts_SeriesPointInfo__Ljava_lang_String_;
		}

		/// <summary>
		/// native_p0 is the Java SeriesPointInfo passed by the caller. It is turned into a managed
		/// SeriesPointInfo before the managed GetText sees it.
		/// </summary>
		static IntPtr n_GetText_Lcom_devexpress_dxcharts_SeriesPointInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var self = global::Java.Lang.Object.GetObject<IPointTextProvider> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The point info is also borrowed from the JNI frame, hence DoNotTransfer, as for
			// native__this.
			var pointInfo = global::Java.Lang.Object.GetObject<SeriesPointInfo> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The managed text is wrapped in a new Java string, and that string's reference is the
			// callback result.
			return global::Android.Runtime.JNIEnv.NewString (self.GetText (pointInfo));
		}

		/// <summary>
		/// A null p0 is sent to Java as a null reference (IntPtr.Zero) rather than rejected here.
		/// What getText does with it is up to the Java side.
		/// </summary>
		public unsafe string GetText (SeriesPointInfo p0)
		{
			const string signature = "getText.(Lcom/devexpress/dxcharts/SeriesPointInfo;)Ljava/lang/String;";
			try {
				global::Java.Interop.JniArgumentValue* args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// Only the raw handle of p0 crosses JNI; the managed wrapper itself is not passed.
				args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				var result = _members_com_devexpress_dxcharts_PointTextProvider.InstanceMethods.InvokeAbstractObjectMethod (signature, this, args);
				// Frees the returned local reference once the text is copied into a .NET string.
				return global::Android.Runtime.JNIEnv.GetString (result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps p0 reachable until the Java call has returned. Without it, the collector
				// could finalize p0 while Java still uses its handle, because only the IntPtr is
				// used after it was read.
				global::System.GC.KeepAlive (p0);
			}
		}
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='QualitativeSeriesData']"
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/QualitativeSeriesData", DoNotGenerateAcw=true)]
	public partial interface IQualitativeSeriesData : global::Java.Lang.IObject, global::DevExpress.Android.Charts.IXYSeriesData {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='QualitativeSeriesData']/method[@name='getDataCount' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getDataCount", "()I", "GetGetDataCountHandler")]
		int DataCount { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='QualitativeSeriesData']/method[@name='getArgument' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getArgument", "(I)Ljava/lang/String;", "GetGetArgument_IHandler")]
		string GetArgument (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='QualitativeSeriesData']/method[@name='getValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getValue", "(I)D", "GetGetValue_IHandler")]
		double GetValue (int p0);

	}

	/// <summary>
	/// Wraps a Java QualitativeSeriesData. It works like the numeric series, but each point's
	/// argument is a string instead of a double, while values stay doubles.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/QualitativeSeriesData", DoNotGenerateAcw=true)]
	internal class IQualitativeSeriesDataInvoker : global::Java.Lang.Object, IQualitativeSeriesData, IXYSeriesData {
		/// <summary>
		/// Callback caches for count, argument and value. The argument delegate returns an object
		/// reference because the argument is a string.
		/// </summary>
		static Delegate cb_getDataCount_GetDataCount_I;
		static Delegate cb_getArgument_GetArgument_I_Ljava_lang_String_;
		static Delegate cb_getValue_GetValue_I_D;

		/// <summary>
		/// Every call in this class resolves through the QualitativeSeriesData table.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members_com_devexpress_dxcharts_QualitativeSeriesData = new global::Android.Runtime.XAPeerMembers ("com/devexpress/dxcharts/QualitativeSeriesData", typeof (IQualitativeSeriesDataInvoker));
		static readonly global::Java.Interop.JniPeerMembers _members_com_devexpress_dxcharts_XYSeriesData = new global::Android.Runtime.XAPeerMembers ("com/devexpress/dxcharts/XYSeriesData", typeof (IQualitativeSeriesDataInvoker));

		static IntPtr java_class_ref {
			get { return _members_com_devexpress_dxcharts_QualitativeSeriesData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_QualitativeSeriesData; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_QualitativeSeriesData.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_QualitativeSeriesData.ManagedPeerType; }
		}

		public IQualitativeSeriesDataInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		static Delegate GetGetDataCountHandler ()
		{
			if (cb_getDataCount_GetDataCount_I == null)
				cb_getDataCount_GetDataCount_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_GetDataCount));
			return cb_getDataCount_GetDataCount_I;
		}

		/// <summary>
		/// Java-to-.NET path for getDataCount. It returns the managed implementation's DataCount
		/// straight through as a JNI int.
		/// </summary>
		static int n_GetDataCount (IntPtr jnienv, IntPtr native__this)
		{
			var self = global::Java.Lang.Object.GetObject<IQualitativeSeriesData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return self.DataCount;
		}

		public unsafe int DataCount {
			get {
				const string signature = "getDataCount.()I";
				return _members_com_devexpress_dxcharts_QualitativeSeriesData.InstanceMethods.InvokeAbstractInt32Method (signature, this, null);
			}
		}

		/// <summary>
		/// Uses _JniMarshal_PPI_L rather than the numeric invoker's PPI_D, since getArgument here
		/// returns a String.
		/// </summary>
		static Delegate GetGetArgument_IHandler ()
		{
			if (cb_getArgument_GetArgument_I_Ljava_lang_String_ == null)
				cb_getArgument_GetArgument_I_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_L (n_GetArgument_I));
			return cb_getArgument_GetArgument_I_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the managed argument string into a new Java string for the JNI result.
		/// </summary>
		static IntPtr n_GetArgument_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var self = global::Java.Lang.Object.GetObject<IQualitativeSeriesData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.NewString (self.GetArgument (p0));
		}

		/// <summary>
		/// "(I)Ljava/lang/String;" uses the same method name as the numeric getArgument but a
		/// different descriptor, so the lookup matches the String-returning method.
		/// </summary>
		public unsafe string GetArgument (int p0)
		{
			const string signature = "getArgument.(I)Ljava/lang/String;";
			global::Java.Interop.JniArgumentValue* args = stackalloc global::Java.Interop.JniArgumentValue [1];
			args [0] = new global::Java.Interop.JniArgumentValue (p0);
			var result = _members_com_devexpress_dxcharts_QualitativeSeriesData.InstanceMethods.InvokeAbstractObjectMethod (signature, this, args);
			// Releases the local reference to the returned Java string after its characters are
			// copied.
			return global::Android.Runtime.JNIEnv.GetString (result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		static Delegate GetGetValue_IHandler ()
		{
			if (cb_getValue_GetValue_I_D == null)
				cb_getValue_GetValue_I_D = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPI_D (n_GetValue_I));
			return cb_getValue_GetValue_I_D;
		}

		static double n_GetValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var self = global::Java.Lang.Object.GetObject<IQualitativeSeriesData> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return self.GetValue (p0);
		}

		/// <summary>
		/// The same int-in, double-out call as the numeric and pie GetValue, resolved on
		/// QualitativeSeriesData.
		/// </summary>
		public unsafe double GetValue (int p0)
		{
			const string signature = "getValue.(I)D";
			global::Java.Interop.JniArgumentValue* args = stackalloc global::Java.Interop.JniArgumentValue [1];
			args [0] = new global::Java.Interop.JniArgumentValue (p0);
			return _members_com_devexpress_dxcharts_QualitativeSeriesData.InstanceMethods.InvokeAbstractDoubleMethod (signature, this, args);
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='RangeCustomPointColorizer']"
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/RangeCustomPointColorizer", DoNotGenerateAcw=true)]
	internal partial interface IRangeCustomPointColorizer : global::Java.Lang.IObject, global::DevExpress.Android.Charts.IRangePointColorizer {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='RangeCustomPointColorizer']/method[@name='getLegendItemProvider' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getLegendItemProvider", "()Lcom/devexpress/dxcharts/LegendItemProvider;", "GetGetLegendItemProviderHandler")]
		global::DevExpress.Android.Charts.ILegendItemProvider LegendItemProvider { get; }

		// Metadata.xml XPath method reference: path="/api/package[@name='com.devexpress.dxcharts']/interface[@name='RangeCustomPointColorizer']/method[@name='getColor' and count(parameter)=1 and parameter[1][@type='com.devexpress.dxcharts.ColoredRangePointInfo']]"
		[global::Android.Runtime.Register ("getColor", "(Lcom/devexpress/dxcharts/ColoredRangePointInfo;)I", "GetGetColor_Lcom_devexpress_dxcharts_ColoredRangePointInfo_Handler")]
		int GetColor (global::DevExpress.Android.Charts.ColoredRangePointInfo p0);

	}

	/// <summary>
	/// Wraps a Java RangeCustomPointColorizer, which picks a color for each range point and exposes
	/// a legend item provider. The interface extends RangePointColorizer, so the class implements
	/// both managed interfaces.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/RangeCustomPointColorizer", DoNotGenerateAcw=true)]
	internal class IRangeCustomPointColorizerInvoker : global::Java.Lang.Object, IRangeCustomPointColorizer, IRangePointColorizer {
		/// <summary>
		/// Callback caches for getLegendItemProvider and getColor. Both are null until their
		/// handler factories first run.
		/// </summary>
		static Delegate cb_getLegendItemProvider_GetLegendItemProvider_Lcom_devexpress_dxcharts_LegendItemProvider_;
		static Delegate cb_getColor_GetColor_Lcom_devexpress_dxcharts_ColoredRangePointInfo__I;

		/// <summary>
		/// Both members shown here resolve through this RangeCustomPointColorizer table.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members_com_devexpress_dxcharts_RangeCustomPointColorizer = new global::Android.Runtime.XAPeerMembers ("com/devexpress/dxcharts/RangeCustomPointColorizer", typeof (IRangeCustomPointColorizerInvoker));
		static readonly global::Java.Interop.JniPeerMembers _members_com_devexpress_dxcharts_RangePointColorizer = new global::Android.Runtime.XAPeerMembers ("com/devexpress/dxcharts/RangePointColorizer", typeof (IRangeCustomPointColorizerInvoker));

		static IntPtr java_class_ref {
			get { return _members_com_devexpress_dxcharts_RangeCustomPointColorizer.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_RangeCustomPointColorizer; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_RangeCustomPointColorizer.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_RangeCustomPointColorizer.ManagedPeerType; }
		}

		public IRangeCustomPointColorizerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// _JniMarshal_PP_L takes no arguments beyond env and this, and gives an object reference
		/// out for the provider.
		/// </summary>
		static Delegate GetGetLegendItemProviderHandler ()
		{
			if (cb_getLegendItemProvider_GetLegendItemProvider_Lcom_devexpress_dxcharts_LegendItemProvider_ == null)
				cb_getLegendItemProvider_GetLegendItemProvider_Lcom_devexpress_dxcharts_LegendItemProvider_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetLegendItemProvider));
			return cb_getLegendItemProvider_GetLegendItemProvider_Lcom_devexpress_dxcharts_LegendItemProvider_;
		}

		/// <summary>
		/// Java-to-.NET path for getLegendItemProvider on a managed colorizer.
		/// </summary>
		static IntPtr n_GetLegendItemProvider (IntPtr jnienv, IntPtr native__this)
		{
			var self = global::Java.Lang.Object.GetObject<IRangeCustomPointColorizer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the Java peer of the managed
			// provider, as the callback result.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (self.LegendItemProvider);
		}

		/// <summary>
		/// Each read calls getLegendItemProvider on the Java object again; no provider is stored in
		/// this class.
		/// </summary>
		public unsafe ILegendItemProvider LegendItemProvider {
			get {
				const string signature = "getLegendItemProvider.()Lcom/devexpress/dxcharts/LegendItemProvider;";
				var result = _members_com_devexpress_dxcharts_RangeCustomPointColorizer.InstanceMethods.InvokeAbstractObjectMethod (signature, this, null);
				// GetObject finds or creates the managed wrapper for the returned Java object.
				// TransferLocalRef hands it the local reference, so the reference is not leaked.
				return global::Java.Lang.Object.GetObject<ILegendItemProvider> (result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// _JniMarshal_PPL_I takes one object reference in (the point info) and gives an int out
		/// (the color).
		/// </summary>
		static Delegate GetGetColor_Lcom_devexpress_dxcharts_ColoredRangePointInfo_Handler ()
		{
			if (cb_getColor_GetColor_Lcom_devexpress_dxcharts_ColoredRangePointInfo__I == null)
				cb_getColor_GetColor_Lcom_devexpress_dxcharts_ColoredRangePointInfo__I = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_I (n_GetColor_Lcom_devexpress_dxcharts_ColoredRangePointInfo_));
			return cb_getColor_GetColor_Lcom_devexpress_dxcharts_ColoredRangePointInfo__I;
		}

		/// <summary>
		/// Recovers both the managed colorizer and the ColoredRangePointInfo from borrowed handles,
		/// then returns the managed color as a plain int.
		/// </summary>
		static int n_GetColor_Lcom_devexpress_dxcharts_ColoredRangePointInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var self = global::Java.Lang.Object.GetObject<IRangeCustomPointColorizer> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var pointInfo = global::Java.Lang.Object.GetObject<ColoredRangePointInfo> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return self.GetColor (pointInfo);
		}

		/// <summary>
		/// "(Lcom/devexpress/dxcharts/ColoredRangePointInfo;)I" takes the point info and returns
		/// the color as an int, with no conversion on the managed side.
		/// </summary>
		public unsafe int GetColor (ColoredRangePointInfo p0)
		{
			const string signature = "getColor.(Lcom/devexpress/dxcharts/ColoredRangePointInfo;)I";
			try {
				global::Java.Interop.JniArgumentValue* args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null p0 is sent as a Java null reference instead of raising here.
				args [0] = new global::Java.Interop.JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
				return _members_com_devexpress_dxcharts_RangeCustomPointColorizer.InstanceMethods.InvokeAbstractInt32Method (signature, this, args);
			} finally {
				// Holds p0 alive until getColor returns, for the same reason as in GetText: only
				// its raw handle was passed to Java.
				global::System.GC.KeepAlive (p0);
			}
		}
	}
}
