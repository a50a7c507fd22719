// The Java interfaces of the charts library that the invokers and implementors of this folder implement.
using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Android.Charts {

	/// <summary>
	/// Base of the XY series data interfaces; it declares no methods of its own.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/XYSeriesData", DoNotGenerateAcw=true)]
	public partial interface IXYSeriesData : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
	}

	/// <summary>
	/// Point data read row by row or filled in batches into arrays the caller hands in.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/BatchNumericSeriesData", "", "DevExpress.Android.Charts.IBatchNumericSeriesDataInvoker")]
	public partial interface IBatchNumericSeriesData : global::DevExpress.Android.Charts.INumericSeriesData, global::DevExpress.Android.Charts.IXYSeriesData, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Bound to Java fillArguments with the JNI signature ([DII)I, which means a Java double[]
		/// and two ints in and a Java int out. The array crosses JNI as a reference, so the
		/// callback behind GetFillArguments_arrayDIIHandler has the shape of _JniMarshal_PPLII_I.
		/// </summary>
		[global::Android.Runtime.Register ("fillArguments", "([DII)I", "GetFillArguments_arrayDIIHandler:DevExpress.Android.Charts.IBatchNumericSeriesDataInvoker, DevExpress.Android.Charts")]
		int FillArguments (double[]? p0, int p1, int p2);

		[global::Android.Runtime.Register ("fillValues", "([DII)I", "GetFillValues_arrayDIIHandler:DevExpress.Android.Charts.IBatchNumericSeriesDataInvoker, DevExpress.Android.Charts")]
		int FillValues (double[]? p0, int p1, int p2);
	}

	/// <summary>
	/// Date arguments handed over as numbers, read row by row or in batches.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/BatchDateTimeAsNumericSeriesData", "", "DevExpress.Android.Charts.IBatchDateTimeAsNumericSeriesDataInvoker")]
	public partial interface IBatchDateTimeAsNumericSeriesData : global::DevExpress.Android.Charts.IXYSeriesData, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// There is no setter, so the count is read-only from both the managed side and the Java
		/// side.
		/// </summary>
		int DataCount {
			// The Register attribute sits on the getter because Java sees this property as the
			// method getDataCount, with signature ()I. Its callback has the shape of
			// _JniMarshal_PP_I.
			[global::Android.Runtime.Register ("getDataCount", "()I", "GetGetDataCountHandler:DevExpress.Android.Charts.IBatchDateTimeAsNumericSeriesDataInvoker, DevExpress.Android.Charts")] get;
		}

		[global::Android.Runtime.Register ("fillArguments", "([DII)I", "GetFillArguments_arrayDIIHandler:DevExpress.Android.Charts.IBatchDateTimeAsNumericSeriesDataInvoker, DevExpress.Android.Charts")]
		int FillArguments (double[]? p0, int p1, int p2);

		[global::Android.Runtime.Register ("fillValues", "([DII)I", "GetFillValues_arrayDIIHandler:DevExpress.Android.Charts.IBatchDateTimeAsNumericSeriesDataInvoker, DevExpress.Android.Charts")]
		int FillValues (double[]? p0, int p1, int p2);

		/// <summary>
		/// The (I)D signature takes an int and returns a Java double. Here the argument comes back
		/// as a number, not as the java.util.Date that IDateTimeSeriesData.GetArgument returns. Its
		/// callback shape is _JniMarshal_PPI_D.
		/// </summary>
		[global::Android.Runtime.Register ("getArgument", "(I)D", "GetGetArgument_IHandler:DevExpress.Android.Charts.IBatchDateTimeAsNumericSeriesDataInvoker, DevExpress.Android.Charts")]
		double GetArgument (int p0);

		/// <summary>
		/// Bound to getValue with (I)D, one double per index. Together with GetArgument it covers
		/// row-by-row reading, next to the two Fill methods.
		/// </summary>
		[global::Android.Runtime.Register ("getValue", "(I)D", "GetGetValue_IHandler:DevExpress.Android.Charts.IBatchDateTimeAsNumericSeriesDataInvoker, DevExpress.Android.Charts")]
		double GetValue (int p0);
	}

	/// <summary>
	/// Point data with a java.util.Date argument per point.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/braroria/DateTimeSeriesData", "", "DevExpress.Android.Charts.IDateTimeSeriesDataInvoker")]
	public partial interface IDateTimeSeriesData : global::DevExpress.Android.Charts.IXYSeriesData, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// This is the same read-only getDataCount as in IBatchDateTimeAsNumericSeriesData. Only
		/// the connector differs: it names IDateTimeSeriesDataInvoker.
		/// </summary>
		int DataCount {
			[global::Android.Runtime.Register ("getDataCount", "()I", "GetGetDataCountHandler:DevExpress.Android.Charts.IDateTimeSeriesDataInvoker, DevExpress.Android.Charts")] get;
		}

		/// <summary>
		/// The (I)Ljava/util/Date; signature returns an object reference, so the callback shape is
		/// _JniMarshal_PPI_L. The managed Java.Util.Date goes back to Java as a handle. The result
		/// is not declared nullable.
		/// </summary>
		[global::Android.Runtime.Register ("getArgument", "(I)Ljava/util/Date;", "GetGetArgument_IHandler:DevExpress.Android.Charts.IDateTimeSeriesDataInvoker, DevExpress.Android.Charts")]
		global::Java.Util.Date GetArgument (int p0);

		/// <summary>
		/// Bound to getValue with (I)D, the same shape as the date-as-number variant
		/// (_JniMarshal_PPI_D).
		/// </summary>
		[global::Android.Runtime.Register ("getValue", "(I)D", "GetGetValue_IHandler:DevExpress.Android.Charts.IDateTimeSeriesDataInvoker, DevExpress.Android.Charts")]
		double GetValue (int p0);
	}

	/// <summary>
	/// Open, high, low and close values per date.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/FinancialSeriesData", "", "DevExpress.Android.Charts.IFinancialSeriesDataInvoker")]
	public partial interface IFinancialSeriesData : global::DevExpress.Android.Charts.IXYSeriesData, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// A read-only count backed by the Java getDataCount. The index-based getters below are
		/// called with point indexes.
		/// </summary>
		int DataCount {
			[global::Android.Runtime.Register ("getDataCount", "()I", "GetGetDataCountHandler:DevExpress.Android.Charts.IFinancialSeriesDataInvoker, DevExpress.Android.Charts")] get;
		}

		/// <summary>
		/// Returns one java.util.Date per index, signature (I)Ljava/util/Date;. This date is shared
		/// by the four value getters that follow.
		/// </summary>
		[global::Android.Runtime.Register ("getArgument", "(I)Ljava/util/Date;", "GetGetArgument_IHandler:DevExpress.Android.Charts.IFinancialSeriesDataInvoker, DevExpress.Android.Charts")]
		global::Java.Util.Date GetArgument (int p0);

		/// <summary>
		/// Bound to getCloseValue with (I)D. The four price getters are separate Java methods, so
		/// reading all four for one point takes four calls across JNI.
		/// </summary>
		[global::Android.Runtime.Register ("getCloseValue", "(I)D", "GetGetCloseValue_IHandler:DevExpress.Android.Charts.IFinancialSeriesDataInvoker, DevExpress.Android.Charts")]
		double GetCloseValue (int p0);

		/// <summary>
		/// Bound to getHighValue with (I)D, the same _JniMarshal_PPI_D shape as the other price
		/// getters.
		/// </summary>
		[global::Android.Runtime.Register ("getHighValue", "(I)D", "GetGetHighValue_IHandler:DevExpress.Android.Charts.IFinancialSeriesDataInvoker, DevExpress.Android.Charts")]
		double GetHighValue (int p0);

		/// <summary>
		/// Bound to getLowValue with (I)D, again one int in and one double out.
		/// </summary>
		[global::Android.Runtime.Register ("getLowValue", "(I)D", "GetGetLowValue_IHandler:DevExpress.Android.Charts.IFinancialSeriesDataInvoker, DevExpress.Android.Charts")]
		double GetLowValue (int p0);

		/// <summary>
		/// Bound to getOpenValue with (I)D, the last of the four per-point price getters.
		/// </summary>
		[global::Android.Runtime.Register ("getOpenValue", "(I)D", "GetGetOpenValue_IHandler:DevExpress.Android.Charts.IFinancialSeriesDataInvoker, DevExpress.Android.Charts")]
		double GetOpenValue (int p0);
	}

	/// <summary>
	/// Series data computed from another series, its source.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/CalculatedSeriesData", "", "DevExpress.Android.Charts.ICalculatedSeriesDataInvoker")]
	public partial interface ICalculatedSeriesData : global::DevExpress.Android.Charts.IXYSeriesData, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// A read-only property that returns the managed Series class, not an interface. It is not
		/// declared nullable.
		/// </summary>
		global::DevExpress.Android.Charts.Series Source {
			// The ()Lcom/devexpress/dxcharts/Series; signature returns an object reference, so the
			// callback shape is _JniMarshal_PP_L.
			[global::Android.Runtime.Register ("getSource", "()Lcom/devexpress/dxcharts/Series;", "GetGetSourceHandler:DevExpress.Android.Charts.ICalculatedSeriesDataInvoker, DevExpress.Android.Charts")] get;
		}
	}

	/// <summary>
	/// Series data that tells its listeners when its points change.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/ChangeableSeriesData", "", "DevExpress.Android.Charts.IChangeableSeriesDataInvoker")]
	public partial interface IChangeableSeriesData : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The (Lcom/devexpress/dxcharts/SeriesDataChangedListener;)V signature takes the listener
		/// as an object reference and returns nothing. A managed listener reaches Java through its
		/// Java peer. The callback shape is _JniMarshal_PPL_V, and the parameter is nullable.
		/// </summary>
		[global::Android.Runtime.Register ("addChangedListener", "(Lcom/devexpress/dxcharts/SeriesDataChangedListener;)V", "GetAddChangedListener_Lcom_devexpress_dxcharts_SeriesDataChangedListener_Handler:DevExpress.Android.Charts.IChangeableSeriesDataInvoker, DevExpress.Android.Charts")]
		void AddChangedListener (global::DevExpress.Android.Charts.ISeriesDataChangedListener? p0);

		/// <summary>
		/// Has the same signature, nullable parameter and _JniMarshal_PPL_V callback shape as
		/// AddChangedListener.
		/// </summary>
		[global::Android.Runtime.Register ("removeChangedListener", "(Lcom/devexpress/dxcharts/SeriesDataChangedListener;)V", "GetRemoveChangedListener_Lcom_devexpress_dxcharts_SeriesDataChangedListener_Handler:DevExpress.Android.Charts.IChangeableSeriesDataInvoker, DevExpress.Android.Charts")]
		void RemoveChangedListener (global::DevExpress.Android.Charts.ISeriesDataChangedListener? p0);
	}

	/// <summary>
	/// Told which points of a series data were added, changed, inserted or removed.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/braroria/SeriesDataChangedListener", "", "DevExpress.Android.Charts.ISeriesDataChangedListenerInvoker")]
	public partial interface ISeriesDataChangedListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The ()V signature carries no count, unlike OnItemsAdded(int). The callback shape is
		/// _JniMarshal_PP_V.
		/// </summary>
		[global::Android.Runtime.Register ("onItemAdded", "()V", "GetOnItemAddedHandler:DevExpress.Android.Charts.ISeriesDataChangedListenerInvoker, DevExpress.Android.Charts")]
		void OnItemAdded ();

		/// <summary>
		/// The (I)V signature takes one Java int. OnItemInserted and OnItemRemoved share the
		/// _JniMarshal_PPI_V shape.
		/// </summary>
		[global::Android.Runtime.Register ("onItemChanged", "(I)V", "GetOnItemChanged_IHandler:DevExpress.Android.Charts.ISeriesDataChangedListenerInvoker, DevExpress.Android.Charts")]
		void OnItemChanged (int p0);

		/// <summary>
		/// (I)V, with one int crossing JNI, the same shape as OnItemChanged.
		/// </summary>
		[global::Android.Runtime.Register ("onItemInserted", "(I)V", "GetOnItemInserted_IHandler:DevExpress.Android.Charts.ISeriesDataChangedListenerInvoker, DevExpress.Android.Charts")]
		void OnItemInserted (int p0);

		/// <summary>
		/// (I)V, the last of the three single-item events that take one int.
		/// </summary>
		[global::Android.Runtime.Register ("onItemRemoved", "(I)V", "GetOnItemRemoved_IHandler:DevExpress.Android.Charts.ISeriesDataChangedListenerInvoker, DevExpress.Android.Charts")]
		void OnItemRemoved (int p0);

		/// <summary>
		/// The only plural event with one int, signature (I)V. OnItemsChanged, OnItemsInserted and
		/// OnItemsRemoved take two.
		/// </summary>
		[global::Android.Runtime.Register ("onItemsAdded", "(I)V", "GetOnItemsAdded_IHandler:DevExpress.Android.Charts.ISeriesDataChangedListenerInvoker, DevExpress.Android.Charts")]
		void OnItemsAdded (int p0);

		/// <summary>
		/// The (II)V signature takes two Java ints, which gives the callback shape
		/// _JniMarshal_PPII_V.
		/// </summary>
		[global::Android.Runtime.Register ("onItemsChanged", "(II)V", "GetOnItemsChanged_IIHandler:DevExpress.Android.Charts.ISeriesDataChangedListenerInvoker, DevExpress.Android.Charts")]
		void OnItemsChanged (int p0, int p1);

		/// <summary>
		/// (II)V, the same two-int shape as OnItemsChanged.
		/// </summary>
		[global::Android.Runtime.Register ("onItemsInserted", "(II)V", "GetOnItemsInserted_IIHandler:DevExpress.Android.Charts.ISeriesDataChangedListenerInvoker, DevExpress.Android.Charts")]
		void OnItemsInserted (int p0, int p1);

		/// <summary>
		/// (II)V, the same _JniMarshal_PPII_V shape as the other two-int events.
		/// </summary>
		[global::Android.Runtime.Register ("onItemsRemoved", "(II)V", "GetOnItemsRemoved_IIHandler:DevExpress.Android.Charts.ISeriesDataChangedListenerInvoker, DevExpress.Android.Charts")]
		void OnItemsRemoved (int p0, int p1);

		/// <summary>
		/// The ()V signature passes no index or count, the same shape as OnItemAdded.
		/// </summary>
		[global::Android.Runtime.Register ("onReloaded", "()V", "GetOnReloadedHandler:DevExpress.Android.Charts.ISeriesDataChangedListenerInvoker, DevExpress.Android.Charts")]
		void OnReloaded ();
	}

	/// <summary>
	/// Gives the text of a series label from the label's values.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/braroria/SeriesLabelTextProvider", "", "DevExpress.Android.Charts.ISeriesLabelTextProviderInvoker")]
	public partial interface ISeriesLabelTextProvider : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Takes a SeriesLabelValuesBase reference and returns a java.lang.String, so the callback
		/// shape is _JniMarshal_PPL_L. Both the argument and the result are declared nullable.
		/// </summary>
		[global::Android.Runtime.Register ("getText", "(Lcom/devexpress/braroria/SeriesLabelValuesBase;)Ljava/lang/String;", "GetGetText_Lcom_devexpress_braroria_SeriesLabelValuesBase_Handler:DevExpress.Android.Charts.ISeriesLabelTextProviderInvoker, DevExpress.Android.Charts")]
		string? GetText (global::DevExpress.Android.Charts.SeriesLabelValuesBase? p0);
	}

	/// <summary>
	/// Gives the number a colorizer maps to a colour for the point at an index.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/braroria/CustomColorizerNumericValueProvider", "", "DevExpress.Android.Charts.ICustomColorizerNumericValueProviderInvoker")]
	public partial interface ICustomColorizerNumericValueProvider : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The (I)D signature takes a point index and returns a double, so the callback shape is
		/// _JniMarshal_PPI_D.
		/// </summary>
		[global::Android.Runtime.Register ("getValueForColorizer", "(I)D", "GetGetValueForColorizer_IHandler:DevExpress.Android.Charts.ICustomColorizerNumericValueProviderInvoker, DevExpress.Android.Charts")]
		double GetValueForColorizer (int p0);
	}

	/// <summary>
	/// Base of the range point colorizers; it declares no methods of its own.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/RangePointColorizer", DoNotGenerateAcw=true)]
	public partial interface IRangePointColorizer : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
	}

	/// <summary>
	/// Colours each point from its point info and lists the legend items for the colours.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/braroria/CustomPointColorizer", "", "DevExpress.Android.Charts.ICustomPointColorizerInvoker")]
	public partial interface ICustomPointColorizer : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Read-only, and not declared nullable here, unlike the same property on
		/// IStackedCustomPointColorizer.
		/// </summary>
		global::DevExpress.Android.Charts.ILegendItemProvider LegendItemProvider {
			// The getter's ()L…LegendItemProvider; signature returns an object reference, so the
			// callback shape is _JniMarshal_PP_L.
			[global::Android.Runtime.Register ("getLegendItemProvider", "()Lcom/devexpress/braroria/LegendItemProvider;", "GetGetLegendItemProviderHandler:DevExpress.Android.Charts.ICustomPointColorizerInvoker, DevExpress.Android.Charts")] get;
		}

		/// <summary>
		/// Takes a ColoredPointInfo reference and returns the colour as a Java int, so the callback
		/// shape is _JniMarshal_PPL_I. The argument is not declared nullable.
		/// </summary>
		[global::Android.Runtime.Register ("getColor", "(Lcom/devexpress/braroria/ColoredPointInfo;)I", "GetGetColor_Lcom_devexpress_braroria_ColoredPointInfo_Handler:DevExpress.Android.Charts.ICustomPointColorizerInvoker, DevExpress.Android.Charts")]
		int GetColor (global::DevExpress.Android.Charts.ColoredPointInfo p0);
	}

	/// <summary>
	/// Colours each point by its index and lists the legend items for the colours.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/IndexBasedCustomPointColorizer", "", "DevExpress.Android.Charts.IIndexBasedCustomPointColorizerInvoker")]
	public partial interface IIndexBasedCustomPointColorizer : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Read-only, and not declared nullable, like the one on ICustomPointColorizer.
		/// </summary>
		global::DevExpress.Android.Charts.ILegendItemProvider LegendItemProvider {
			// The getter returns a reference with ()L…LegendItemProvider;, so the callback shape
			// is _JniMarshal_PP_L.
			[global::Android.Runtime.Register ("getLegendItemProvider", "()Lcom/devexpress/dxcharts/LegendItemProvider;", "GetGetLegendItemProviderHandler:DevExpress.Android.Charts.IIndexBasedCustomPointColorizerInvoker, DevExpress.Android.Charts")] get;
		}

		[global::Android.Runtime.Register ("getColor", "(I)I", "GetGetColor_IHandler:DevExpress.Android.Charts.IIndexBasedCustomPointColorizerInvoker, DevExpress.Android.Charts")]
		int GetColor (int p0);
	}

	/// <summary>
	/// Colours each point of a stacked series and lists the legend items for the colours.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/braroria/StackedCustomPointColorizer", "", "DevExpress.Android.Charts.IStackedCustomPointColorizerInvoker")]
	public partial interface IStackedCustomPointColorizer : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Declared nullable, so an implementation may return no legend item provider.
		/// </summary>
		global::DevExpress.Android.Charts.ILegendItemProvider? LegendItemProvider {
			// The getter returns a reference with ()L…LegendItemProvider;, so the callback shape
			// is _JniMarshal_PP_L.
			[global::Android.Runtime.Register ("getLegendItemProvider", "()Lcom/devexpress/braroria/LegendItemProvider;", "GetGetLegendItemProviderHandler:DevExpress.Android.Charts.IStackedCustomPointColorizerInvoker, DevExpress.Android.Charts")] get;
		}

		/// <summary>
		/// Takes a ColoredStackedPointInfo reference, declared nullable, and returns an int colour.
		/// The callback shape is _JniMarshal_PPL_I.
		/// </summary>
		[global::Android.Runtime.Register ("getColor", "(Lcom/devexpress/braroria/ColoredStackedPointInfo;)I", "GetGetColor_Lcom_devexpress_braroria_ColoredStackedPointInfo_Handler:DevExpress.Android.Charts.IStackedCustomPointColorizerInvoker, DevExpress.Android.Charts")]
		int GetColor (global::DevExpress.Android.Charts.ColoredStackedPointInfo? p0);
	}

	/// <summary>
	/// A colorizer of the area fill; it declares no methods of its own.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/braroria/FillColorizer", "", "DevExpress.Android.Charts.IFillColorizerInvoker")]
	public partial interface IFillColorizer : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
	}

	/// <summary>
	/// Gives the custom items of a legend: their count and each item by index.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/LegendItemProvider", "", "DevExpress.Android.Charts.ILegendItemProviderInvoker")]
	public partial interface ILegendItemProvider : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// A read-only count of the custom legend items.
		/// </summary>
		int LegendItemCount {
			[global::Android.Runtime.Register ("getLegendItemCount", "()I", "GetGetLegendItemCountHandler:DevExpress.Android.Charts.ILegendItemProviderInvoker, DevExpress.Android.Charts")] get;
		}

		/// <summary>
		/// The (I)Lcom/devexpress/dxcharts/CustomLegendItem; signature takes an int and returns an
		/// object reference, so the callback shape is _JniMarshal_PPI_L. The result is not declared
		/// nullable.
		/// </summary>
		[global::Android.Runtime.Register ("getLegendItem", "(I)Lcom/devexpress/dxcharts/CustomLegendItem;", "GetGetLegendItem_IHandler:DevExpress.Android.Charts.ILegendItemProviderInvoker, DevExpress.Android.Charts")]
		global::DevExpress.Android.Charts.CustomLegendItem GetLegendItem (int p0);
	}

	/// <summary>
	/// Loads many points at once: arguments into the first buffer, values into the second.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/braroria/FastXYData", "", "DevExpress.Android.Charts.IFastXYDataInvoker")]
	public partial interface IFastXYData : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Takes two java.nio.ByteBuffer references and an int, and returns nothing, so the
		/// callback shape is _JniMarshal_PPLLI_V. Neither buffer is declared nullable.
		/// </summary>
		[global::Android.Runtime.Register ("load", "(Ljava/nio/ByteBuffer;Ljava/nio/ByteBuffer;I)V", "GetLoad_Ljava_nio_ByteBuffer_Ljava_nio_ByteBuffer_IHandler:DevExpress.Android.Charts.IFastXYDataInvoker, DevExpress.Android.Charts")]
		void Load (global::Java.Nio.ByteBuffer p0, global::Java.Nio.ByteBuffer p1, int p2);
	}

	/// <summary>
	/// Draws itself onto an Android canvas.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/braroria/Drawable", "", "DevExpress.Android.Charts.IDrawableInvoker")]
	public partial interface IDrawable : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The (Landroid/graphics/Canvas;)V signature passes the canvas as a reference, so the
		/// callback shape is _JniMarshal_PPL_V. The canvas is not declared nullable.
		/// </summary>
		[global::Android.Runtime.Register ("onDraw", "(Landroid/graphics/Canvas;)V", "GetOnDraw_Landroid_graphics_Canvas_Handler:DevExpress.Android.Charts.IDrawableInvoker, DevExpress.Android.Charts")]
		void OnDraw (global::Android.Graphics.Canvas p0);
	}

	/// <summary>
	/// Told when the chart starts and finishes drawing.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/braroria/DrawingListener", "", "DevExpress.Android.Charts.IDrawingListenerInvoker")]
	public partial interface IDrawingListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The ()V signature has no arguments and no result, so the callback shape is
		/// _JniMarshal_PP_V.
		/// </summary>
		[global::Android.Runtime.Register ("onDrawingFinished", "()V", "GetOnDrawingFinishedHandler:DevExpress.Android.Charts.IDrawingListenerInvoker, DevExpress.Android.Charts")]
		void OnDrawingFinished ();

		/// <summary>
		/// The ()V signature matches OnDrawingFinished, with the same _JniMarshal_PP_V shape.
		/// </summary>
		[global::Android.Runtime.Register ("onDrawingStarted", "()V", "GetOnDrawingStartedHandler:DevExpress.Android.Charts.IDrawingListenerInvoker, DevExpress.Android.Charts")]
		void OnDrawingStarted ();
	}

	/// <summary>
	/// Told when the chart shows a hint (with its hint info) and when it hides it.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/dxcharts/HintListener", "", "DevExpress.Android.Charts.IHintListenerInvoker")]
	public partial interface IHintListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// The ()V signature passes no hint info, unlike OnShow.
		/// </summary>
		[global::Android.Runtime.Register ("onHide", "()V", "GetOnHideHandler:DevExpress.Android.Charts.IHintListenerInvoker, DevExpress.Android.Charts")]
		void OnHide ();

		/// <summary>
		/// Takes a HintInfo reference, declared nullable, and returns nothing, so the callback
		/// shape is _JniMarshal_PPL_V.
		/// </summary>
		[global::Android.Runtime.Register ("onShow", "(Lcom/devexpress/dxcharts/HintInfo;)V", "GetOnShow_Lcom_devexpress_dxcharts_HintInfo_Handler:DevExpress.Android.Charts.IHintListenerInvoker, DevExpress.Android.Charts")]
		void OnShow (global::DevExpress.Android.Charts.HintInfo? p0);
	}
}
