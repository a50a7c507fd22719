/*
 * Checks both directions of the charts bindings against StandInVm. A listener handed to a Java
 * series-data object is called back through the handle Java received. A C# series called from Java
 * with a Java array fills that array, and the values are there after the call.
 */
using Android.Runtime;
using DevExpress.Android.Charts;
using Xunit;

namespace Gem2Go.Tests;

public class ChartsBindingsTests
{
    sealed class Listener : Java.Lang.Object, ISeriesDataChangedListener
    {
        public readonly List<string> Seen = new();
        public void OnItemAdded() => Seen.Add("added");
        public void OnItemChanged(int p0) => Seen.Add($"changed {p0}");
        public void OnItemInserted(int p0) => Seen.Add($"inserted {p0}");
        public void OnItemRemoved(int p0) => Seen.Add($"removed {p0}");
        public void OnItemsAdded(int p0) => Seen.Add($"added {p0}");
        public void OnItemsChanged(int p0, int p1) => Seen.Add($"changed {p0} {p1}");
        public void OnItemsInserted(int p0, int p1) => Seen.Add($"inserted {p0} {p1}");
        public void OnItemsRemoved(int p0, int p1) => Seen.Add($"removed {p0} {p1}");
        public void OnReloaded() => Seen.Add("reloaded");
    }

    sealed class Visits : Java.Lang.Object, IBatchDateTimeAsNumericSeriesData
    {
        readonly double[] values = { 10, 20, 30 };
        public int DataCount => values.Length;
        public double GetArgument(int p0) => p0;
        public double GetValue(int p0) => values[p0];
        public int FillArguments(double[] p0, int p1, int p2) => 0;
        /// <summary>
        /// Copies p2 values, starting at index p1, to the start of p0 and returns how many were
        /// copied.
        /// </summary>
        public int FillValues(double[] p0, int p1, int p2)
        {
            Array.Copy(values, p1, p0, 0, p2);
            return p2;
        }
    }

    [Fact]
    public void JavaCallsBackTheListenerItWasHandedThroughTheInvoker()
    {
        var data = Java.Lang.Object.GetObject<IChangeableSeriesData>(
            StandInVm.NewObject("com/devexpress/dxcharts/ChangeableSeriesData"), JniHandleOwnership.TransferLocalRef);
        var listener = new Listener();
        data.AddChangedListener(listener);

        // The argument recorded for addChangedListener is the object Java got, and its Handle is
        // what a callback from Java targets.
        var handed = (IJavaObject)StandInVm.Calls.Last(c => c.Member == "addChangedListener" && c.Args[0] == listener).Args[0];
        // "(II)V" carries two ints, so OnItemsInserted(1, 3) records "inserted 1 3".
        StandInVm.CallIn(handed.Handle, "onItemsInserted", "(II)V", 1, 3);
        StandInVm.CallIn(handed.Handle, "onReloaded", "()V");

        Assert.Equal(new[] { "inserted 1 3", "reloaded" }, listener.Seen);
    }

    [Fact]
    public void AJavaArrayFilledByACSharpSeriesHoldsItsValuesAfterTheCall()
    {
        var series = new Visits();
        var array = JNIEnv.NewArray(new double[3]);

        // Start 1 and count 2 copy values[1] and values[2] (20 and 30) into array slots 0 and 1.
        // Slot 2 keeps its 0.
        var filled = StandInVm.CallIn(series.Handle, "fillValues", "([DII)I", array, 1, 2);

        Assert.Equal(2, filled);
        // Reading the Java array after the call shows the managed copy was written back into it.
        Assert.Equal(new double[] { 20, 30, 0 }, (double[])JNIEnv.GetArray(array, JniHandleOwnership.DoNotTransfer, typeof(double)));
    }
}
