using Syncfusion.Maui.Picker;

namespace QuaroRix.BelraZo
{
    /// <summary>
    /// The app's date picker; everything it does comes from SfDatePicker.
    /// </summary>
    public class TorreviaDatePicker : SfDatePicker
    {
    }
}
