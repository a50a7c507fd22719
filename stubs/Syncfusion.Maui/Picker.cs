// Stand-in of Syncfusion.Maui.Picker: a date picker on MAUI's DatePicker that reports its selection with old and new value.
namespace Syncfusion.Maui.Picker
{
    public class DatePickerSelectionChangedEventArgs : EventArgs
    {
        public DatePickerSelectionChangedEventArgs(DateTime? oldValue, DateTime? newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }
        public DateTime? OldValue { get; }
        public DateTime? NewValue { get; }
    }

    /// <summary>The title line above the picker's wheels.</summary>
    public class PickerHeaderView
    {
        public string Text { get; set; }
    }

    /// <summary>A DatePicker with a header, a SelectionChanged carrying old and new date, and an OK button.</summary>
    public class SfDatePicker : Microsoft.Maui.Controls.DatePicker
    {
        public SfDatePicker()
        {
            DateSelected += (s, e) => SelectionChanged?.Invoke(this, new DatePickerSelectionChangedEventArgs(e.OldDate, e.NewDate));
        }

        public event EventHandler<DatePickerSelectionChangedEventArgs> SelectionChanged;

        /// <summary>Raised when the user confirms the picked date with OK.</summary>
        public event EventHandler OkButtonClicked;

        public PickerHeaderView HeaderView { get; } = new PickerHeaderView();

        public DateTime? SelectedDate
        {
            get => Date;
            set => Date = value;
        }

        /// <summary>The OK button of the open picker (as the touch screen delivers it): confirms and closes.</summary>
        public void ConfirmSelection()
        {
            OkButtonClicked?.Invoke(this, EventArgs.Empty);
            IsOpen = false;
        }
    }
}
