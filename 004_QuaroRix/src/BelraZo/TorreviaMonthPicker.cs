/*
 * Builds a list of month starts from the current month forward and shows one of them at a time
 * between two chevrons. currentDate is the shared state. The constructor and SetStartDate set it
 * directly and call Show, while chevron taps go through Step, which moves one position in dates,
 * refreshes the label and then raises SelectedDate. Show dims a chevron when there is no month in
 * that direction.
 */
using System.Globalization;
using QuaroRix.Events;

namespace QuaroRix.BelraZo
{
    /// <summary>
    /// Steps through a fixed range of months, from the current month on, with arrows left and
    /// right of the month's name. A step raises SelectedDate with the first day of that month.
    /// </summary>
    public class TorreviaMonthPicker : ContentView
    {
        /// <summary>
        /// Raised only from Step, after the label already shows the new month.
        /// </summary>
        public event EventHandler<MonthPickerEventArgs> SelectedDate;

        /// <summary>The first day of every month that can be picked, in order.</summary>
        public List<DateTime> dates = new List<DateTime>();
        public DateTime currentDate;

        private readonly TextLabel lblMonth;
        private readonly FontAwesomeIconTextLabel prev;
        private readonly FontAwesomeIconTextLabel next;

        public TorreviaMonthPicker(int months)
        {
            // The day is fixed to 1 with no time of day, so entries compare equal to currentDate
            // in IndexOf, which relies on exact DateTime equality.
            var first = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // For example, months = 3 gives the current month and the next two. A value of 0 or
            // less leaves the list empty.
            for (int i = 0; i < months; i++)
                dates.Add(first.AddMonths(i));
            currentDate = first;

            prev = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
            prev.Text = FontAwesome.FAChevronLeft;
            next = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
            next.Text = FontAwesome.FAChevronRight;
            lblMonth = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
            lblMonth.HorizontalTextAlignment = TextAlignment.Center;
            lblMonth.VerticalTextAlignment = TextAlignment.Center;

            var tapPrev = new TapGestureRecognizer();
            tapPrev.Tapped += (s, e) => Step(-1);
            prev.GestureRecognizers.Add(tapPrev);
            var tapNext = new TapGestureRecognizer();
            tapNext.Tapped += (s, e) => Step(1);
            next.GestureRecognizers.Add(tapNext);

            var grid = new Grid
            {
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Star }, new ColumnDefinition { Width = GridLength.Auto } }
            };
            grid.Add(prev, 0, 0);
            grid.Add(lblMonth, 1, 0);
            grid.Add(next, 2, 0);
            Content = grid;
            Show();
        }

        /// <summary>Shows the month of the given date without raising SelectedDate.</summary>
        public void SetStartDate(DateTime date)
        {
            // A date before or after the range is still shown, but IndexOf finds no match, so Show
            // dims both chevrons.
            currentDate = new DateTime(date.Year, date.Month, 1);
            Show();
        }

        private void Step(int direction)
        {
            // For example, with four months and currentDate at index 3, +1 gives 4, which is out
            // of range, so nothing changes and no event fires. If currentDate is not in dates,
            // IndexOf returns -1, so +1 lands on index 0 and -1 is ignored.
            int index = dates.IndexOf(currentDate) + direction;
            if (index < 0 || index >= dates.Count)
                return;
            currentDate = dates[index];
            Show();
            SelectedDate?.Invoke(this, new MonthPickerEventArgs { SelectedDate = currentDate });
        }

        private void Show()
        {
            // Shows the month name and four-digit year, formatted with the current culture.
            lblMonth.Text = currentDate.ToString("MMMM yyyy", CultureInfo.CurrentCulture);
            int index = dates.IndexOf(currentDate);
            // Opacity only signals the ends of the range; the chevrons stay tappable, and Step
            // does the range check.
            prev.Opacity = index > 0 ? 1 : 0.3;
            next.Opacity = index >= 0 && index < dates.Count - 1 ? 1 : 0.3;
        }
    }
}
