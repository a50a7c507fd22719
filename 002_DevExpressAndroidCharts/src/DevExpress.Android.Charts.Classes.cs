// The Java classes of the charts library that the interfaces of this folder take or give.
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Android.Charts {
	/// <summary>
	/// The hint a hint listener is told of in OnShow.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/HintInfo", DoNotGenerateAcw=true)]
	public partial class HintInfo : global::Java.Lang.Object {
		/// <summary>
		/// Created with the class and shared by all HintInfo wrappers. Its name includes the Java
		/// class path, so it cannot clash with a member of the same name declared in another part
		/// of this partial class.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_HintInfo = new XAPeerMembers ("com/devexpress/dxcharts/HintInfo", typeof (HintInfo));

		/// <summary>
		/// The Java.Lang.Object base invokes the Java members of HintInfo through this object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_HintInfo; }
		}

		/// <summary>
		/// Read from the shared binding each time, so it is the same handle for every HintInfo.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_HintInfo.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_HintInfo.ManagedPeerType; }
		}

		/// <summary>
		/// Protected on an open class, so managed subclasses wrap an existing Java reference
		/// through it. The empty body adds nothing beyond what the base does.
		/// </summary>
		protected HintInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	/// <summary>
	/// A point of a series, whose text a point text provider gives.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/SeriesPointInfo", DoNotGenerateAcw=true)]
	public partial class SeriesPointInfo : global::Java.Lang.Object {
		/// <summary>
		/// Binds SeriesPointInfo to the Java class com/devexpress/dxcharts/SeriesPointInfo, so a
		/// Java point reaching .NET is wrapped in this type.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_SeriesPointInfo = new XAPeerMembers ("com/devexpress/dxcharts/SeriesPointInfo", typeof (SeriesPointInfo));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_SeriesPointInfo; }
		}

		/// <summary>
		/// This is the class itself, not any subclass. The base uses it when a call must reach this
		/// class's own Java method rather than an override.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_SeriesPointInfo.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Stays SeriesPointInfo for a managed subclass instance, so the base can tell the two
		/// apart by comparing it with GetType().
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_SeriesPointInfo.ManagedPeerType; }
		}

		/// <summary>
		/// The passed reference goes to the base unchanged. transfer decides whether the base takes
		/// it over.
		/// </summary>
		protected SeriesPointInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	/// <summary>
	/// The values a series label shows; handed to a series label text provider.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/braroria/SeriesLabelValuesBase", DoNotGenerateAcw=true)]
	public partial class SeriesLabelValuesBase : global::Java.Lang.Object {
		/// <summary>
		/// The Java package here is com/devexpress/braroria, not dxcharts. The string must match
		/// the Register attribute above so that lookups resolve the same class.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_braroria_SeriesLabelValuesBase = new XAPeerMembers ("com/devexpress/braroria/SeriesLabelValuesBase", typeof (SeriesLabelValuesBase));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_braroria_SeriesLabelValuesBase; }
		}

		/// <summary>
		/// Read through the static _members, so every call gives the same handle. The Koin invokers
		/// instead keep a class reference per instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_braroria_SeriesLabelValuesBase.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// For a managed subclass of this open type, GetType() differs from this value.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_braroria_SeriesLabelValuesBase.ManagedPeerType; }
		}

		/// <summary>
		/// Protected, so only derived classes call it, passing a reference they already hold.
		/// </summary>
		protected SeriesLabelValuesBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	/// <summary>
	/// A chart series; the source of calculated series data.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/Series", DoNotGenerateAcw=true)]
	public partial class Series : global::Java.Lang.Object {
		/// <summary>
		/// Binds Series to com/devexpress/dxcharts/Series. All Series wrappers share this one
		/// object and the member IDs it caches.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_Series = new XAPeerMembers ("com/devexpress/dxcharts/Series", typeof (Series));

		/// <summary>
		/// Overrides the base's peer members, so member lookups start from the Series Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_Series; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_Series.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// For example, for a managed class derived from Series, GetType() gives the derived type
		/// while this still gives Series, so the two differ.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_Series.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java series. Nothing here creates one.
		/// </summary>
		protected Series (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	/// <summary>
	/// One item of a legend, given by a legend item provider.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/CustomLegendItem", DoNotGenerateAcw=true)]
	public partial class CustomLegendItem : global::Java.Lang.Object {
		/// <summary>
		/// Binds CustomLegendItem to com/devexpress/dxcharts/CustomLegendItem. If either this
		/// string or the Register attribute changes without the other, the two sides no longer
		/// match.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_CustomLegendItem = new XAPeerMembers ("com/devexpress/dxcharts/CustomLegendItem", typeof (CustomLegendItem));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_CustomLegendItem; }
		}

		/// <summary>
		/// The same handle for every instance, taken from the shared _members binding.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_CustomLegendItem.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports CustomLegendItem even when the instance is a managed subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_CustomLegendItem.ManagedPeerType; }
		}

		/// <summary>
		/// Open to subclassing. A subclass passes its Java reference and ownership straight
		/// through.
		/// </summary>
		protected CustomLegendItem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	/// <summary>
	/// The point a custom point colorizer colours.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/braroria/ColoredPointInfo", DoNotGenerateAcw=true)]
	public partial class ColoredPointInfo : global::Java.Lang.Object {
		/// <summary>
		/// Registered under com/devexpress/braroria. The range variant below uses
		/// com/devexpress/dxcharts and the stacked one uses braroria, so each string has to be
		/// copied exactly rather than following one pattern.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_braroria_ColoredPointInfo = new XAPeerMembers ("com/devexpress/braroria/ColoredPointInfo", typeof (ColoredPointInfo));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_braroria_ColoredPointInfo; }
		}

		/// <summary>
		/// Names the ColoredPointInfo Java class. The base uses it for calls that must not dispatch
		/// to a Java override.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_braroria_ColoredPointInfo.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_braroria_ColoredPointInfo.ManagedPeerType; }
		}

		/// <summary>
		/// The empty body means all the wrapping work, including any change of reference ownership,
		/// happens in Java.Lang.Object.
		/// </summary>
		protected ColoredPointInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	/// <summary>
	/// The range point a range custom point colorizer colours.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/ColoredRangePointInfo", DoNotGenerateAcw=true)]
	public partial class ColoredRangePointInfo : global::Java.Lang.Object {
		/// <summary>
		/// Binds ColoredRangePointInfo to com/devexpress/dxcharts/ColoredRangePointInfo. The colour
		/// point wrappers do not inherit from one another; each derives directly from
		/// Java.Lang.Object.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_dxcharts_ColoredRangePointInfo = new XAPeerMembers ("com/devexpress/dxcharts/ColoredRangePointInfo", typeof (ColoredRangePointInfo));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_dxcharts_ColoredRangePointInfo; }
		}

		/// <summary>
		/// Resolved from the shared binding, so every instance reports the same Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_dxcharts_ColoredRangePointInfo.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The base compares this with GetType() to detect a managed subclass of this open type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_dxcharts_ColoredRangePointInfo.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java range point; it never creates one.
		/// </summary>
		protected ColoredRangePointInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	/// <summary>
	/// The stacked point a stacked custom point colorizer colours.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/braroria/ColoredStackedPointInfo", DoNotGenerateAcw=true)]
	public partial class ColoredStackedPointInfo : global::Java.Lang.Object {
		/// <summary>
		/// Binds ColoredStackedPointInfo to com/devexpress/braroria/ColoredStackedPointInfo and is
		/// shared by all of its wrappers.
		/// </summary>
		static readonly JniPeerMembers _members_com_devexpress_braroria_ColoredStackedPointInfo = new XAPeerMembers ("com/devexpress/braroria/ColoredStackedPointInfo", typeof (ColoredStackedPointInfo));

		/// <summary>
		/// Gives the base this type's binding instead of the one for Java.Lang.Object, so Java
		/// member calls resolve on the stacked point class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members_com_devexpress_braroria_ColoredStackedPointInfo; }
		}

		/// <summary>
		/// The Java class handle, identical for all instances.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members_com_devexpress_braroria_ColoredStackedPointInfo.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members_com_devexpress_braroria_ColoredStackedPointInfo.ManagedPeerType; }
		}

		/// <summary>
		/// Like the other point wrappers, this passes the reference and its ownership to the base
		/// unchanged.
		/// </summary>
		protected ColoredStackedPointInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
