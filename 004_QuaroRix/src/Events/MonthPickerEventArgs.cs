/*
 * Carries the date chosen in a month picker.
 */
using Syncfusion.Maui.Picker;

namespace QuaroRix.Events
{
    public class MonthPickerEventArgs : EventArgs
    {
		public DateTime SelectedDate;
    }
}
