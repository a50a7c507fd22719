using System;
using Android.Runtime;
using Java.Interop;

namespace DevExpress.Android.Charts {
	/// <summary>
	/// Maps this interface to the Java type com/devexpress/braroria/WeightedQualitativeSeriesData;
	/// the invoker class named here wraps Java objects implementing it.
	/// </summary>
	[global::Android.Runtime.Register ("com/devexpress/braroria/WeightedQualitativeSeriesData", "", "DevExpress.Android.Charts.IWeightedQualitativeSeriesDataInvoker")]
	public interface IWeightedQualitativeSeriesData : global::DevExpress.Android.Charts.IQualitativeSeriesData, global::DevExpress.Android.Charts.IXYSeriesData, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <summary>
		/// Binds the Java method getWeight with JNI signature (I)D: takes an int index, returns a
		/// double. The handler string names the invoker type and assembly resolving calls.
		/// </summary>
		[global::Android.Runtime.Register ("getWeight", "(I)D", "GetGetWeight_IHandler:DevExpress.Android.Charts.IWeightedQualitativeSeriesDataInvoker, BraroRia.a")]
		double GetWeight (int p0);

	}
}
