/*
 * Pairs a text label with a bordered platform time picker in a two-column grid and reports the
 * user's changes. When the picker's Time property changes, SelectedTime is updated and
 * SelectionChanged is raised with the picker's time as the selected object.
 */
using QuaroRix.Events;
using QuaroRix.Views;

namespace QuaroRix.BelraZo
{
    public class TorreviaTimePicker : ContentView
    {
        public delegate void SelectionChange(object sender, ObjectEventArgs e);
        public event SelectionChange SelectionChanged;

        /// <summary>
        /// Starts as the constructor value and then follows the picker through the PropertyChanged
        /// handler.
        /// </summary>
        public TimeSpan SelectedTime { get; set; }


        public TorreviaTimePicker(string text, TimeSpan selectedTime)
        {
            SelectedTime = selectedTime;

            var grid = new Grid
            {
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star }, new ColumnDefinition { Width = GridLength.Auto } },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
            };

            TextLabel lblText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTorreviaPushSwitch);
            lblText.Text = text;

            // The bordered box sits in the Auto-width column at the end, while the label fills the
            // remaining Star-width column.
            var border = new SelveRo();
            border.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBackgroundOdd)));
            border.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0);
            border.StrokeThickness = 1;
            // Corner radius scales with reduzeFaktor, e.g. 4 × 0.75 = 3.
            border.Radius = 4 * LayoutDimensions.Instance.reduzeFaktor;
            border.HorizontalOptions = LayoutOptions.End;

            // Time is set in the initializer, before the PropertyChanged handler is attached, so
            // the starting value raises no SelectionChanged.
            TimePicker timeChoice = new TimePicker()
            {
                Time = selectedTime,
            };
            timeChoice.SetBinding(TimePicker.FontFamilyProperty, ThemeFont.Instance.GetBinding<ThemeFont>(nameof(ThemeFont.Regular)));
            timeChoice.SetBinding(TimePicker.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorHeadingsDark)));
            timeChoice.HorizontalOptions = LayoutOptions.Center;
            timeChoice.FontSize = lblText.FontSize;
            timeChoice.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == TimePicker.TimeProperty.PropertyName)
                {
                    // A null picker time is stored as TimeSpan.Zero, while the event still carries
                    // the raw value, which may be null.
                    SelectedTime = timeChoice.Time.GetValueOrDefault();
                    OnSelectionChanged(new Events.ObjectEventArgs()
                    {
                        SelectedObject = timeChoice.Time
                    });
                }
            };

            // On iOS this replaces the padding set above with FeedSpacing8 horizontally and half
            // of FeedSpacing12 vertically.
            if (DeviceInfo.Platform == DevicePlatform.iOS) { border.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2); }

            border.Content = timeChoice;

            grid.Add(lblText, 0, 0);
            grid.Add(border, 1, 0);

            Content = grid;
        }

        private void OnSelectionChanged(ObjectEventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }
    }
}
