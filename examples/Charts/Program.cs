// Example of the chart bindings (002): C# registers a listener with a Java series data through its invoker,
// and Java calls the listener back through the connectors of ISeriesDataChangedListener, as the library does.
using System;
using System.Linq;
using Android.Runtime;
using DevExpress.Android.Charts;

namespace ChartsExample
{
	/// <summary>Keeps the point count of a chart in step with the changes its series data reports.</summary>
	sealed class PointCounter : Java.Lang.Object, ISeriesDataChangedListener
	{
		public int Count { get; private set; }
		public int Changed { get; private set; }

		public PointCounter (int count) { Count = count; }

		public void OnItemAdded () => Count++;
		public void OnItemsAdded (int count) => Count += count;
		public void OnItemInserted (int index) => Count++;
		public void OnItemsInserted (int index, int count) => Count += count;
		public void OnItemRemoved (int index) => Count--;
		public void OnItemsRemoved (int index, int count) => Count -= count;
		public void OnItemChanged (int index) => Changed++;
		public void OnItemsChanged (int index, int count) => Changed += count;
		public void OnReloaded () => Changed = 0;
	}

	static class Program
	{
		static void Main ()
		{
			// A series data object of the Java library; C# reaches it through IChangeableSeriesDataInvoker.
			var handle = StandInVm.NewObject ("com/devexpress/dxcharts/ChangeableSeriesData");
			var data = Java.Lang.Object.GetObject<IChangeableSeriesData> (handle, JniHandleOwnership.TransferLocalRef);
			Console.WriteLine ($"Java series data {handle:x} wrapped as {data.GetType ().Name}");

			var counter = new PointCounter (4);
			data.AddChangedListener (counter);
			var added = StandInVm.Calls.Last (c => c.Member == "addChangedListener");
			Console.WriteLine ($"Java got {added.Member}{added.Signature} with {added.Args [0]}");

			// Java tells the listener it was handed of its changes: 3 points inserted at 1, one removed, two changed.
			var listener = ((Java.Lang.Object) added.Args [0]).Handle;
			StandInVm.CallIn (listener, "onItemsInserted", "(II)V", 1, 3);
			StandInVm.CallIn (listener, "onItemRemoved", "(I)V", 0);
			StandInVm.CallIn (listener, "onItemsChanged", "(II)V", 2, 2);
			Console.WriteLine ($"after Java's calls the chart has {counter.Count} points, {counter.Changed} changed");

			data.RemoveChangedListener (counter);
			Console.WriteLine ("Java calls: " + string.Join (", ", StandInVm.Calls.Select (c => c.Kind + " " + c.Member + c.Signature + "(" + string.Join (", ", c.Args) + ")")));
		}
	}
}
