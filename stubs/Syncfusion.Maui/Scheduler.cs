// Stand-in of Syncfusion.Maui.Scheduler: a month view (MAUI grid of day cells) that marks days with appointments and reports the tapped day.
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;

namespace Syncfusion.Maui.Scheduler
{
    public enum SchedulerView { Day, Month }
    public enum SchedulerMonthAppointmentDisplayMode { Indicator, Appointment }

    /// <summary>Names the item properties that hold subject, start, end and background of an appointment.</summary>
    public class SchedulerAppointmentMapping
    {
        public string Subject { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string Background { get; set; }
    }

    public class SchedulerTextStyle : BindableObject
    {
        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SchedulerTextStyle), null);
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SchedulerTextStyle), Colors.Black);
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SchedulerTextStyle), 14d);

        public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public bool FontAutoScalingEnabled { get; set; } = true;

        internal void ApplyTo(Label label)
        {
            label.SetBinding(Label.FontFamilyProperty, new Binding(nameof(FontFamily), source: this));
            label.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
            label.FontSize = FontSize;
            label.FontAutoScalingEnabled = FontAutoScalingEnabled;
        }
    }

    public class SchedulerMonthCellStyle
    {
        public SchedulerTextStyle TextStyle { get; set; }
    }

    public class SchedulerViewHeaderSettings
    {
        public string DayFormat { get; set; } = "ddd";
        public SchedulerTextStyle DayTextStyle { get; set; }
    }

    public class SchedulerMonthView
    {
        /// <summary>
        /// Stored only: every day with an appointment gets a dot, even when this is Appointment,
        /// the mode in which the Syncfusion month view lists the appointments inside the cell.
        /// </summary>
        public SchedulerMonthAppointmentDisplayMode AppointmentDisplayMode { get; set; } = SchedulerMonthAppointmentDisplayMode.Appointment;
        public SchedulerViewHeaderSettings ViewHeaderSettings { get; } = new SchedulerViewHeaderSettings();
        public SchedulerMonthCellStyle CellStyle { get; set; }
        public bool ShowLeadingAndTrailingDates { get; set; } = true;
    }

    public class SchedulerHeaderView
    {
        public double Height { get; set; } = 50;
    }

    public class SchedulerCellSelectionView
    {
        public Color Stroke { get; set; } = Colors.SteelBlue;
    }

    public class SchedulerSelectionChangedEventArgs : EventArgs
    {
        public SchedulerSelectionChangedEventArgs(DateTime? oldValue, DateTime? newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }
        public DateTime? OldValue { get; }
        public DateTime? NewValue { get; }
    }

    /// <summary>Raised when another month is shown; the scheduler's DisplayDate tells which.</summary>
    public class SchedulerViewChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Month view: a header row of weekday names and six rows of day cells for the month of DisplayDate;
    /// days that have an appointment in AppointmentsSource get an indicator; a tap selects the day.
    /// </summary>
    public class SfScheduler : ContentView
    {
        public static readonly BindableProperty TodayHighlightBrushProperty =
            BindableProperty.Create(nameof(TodayHighlightBrush), typeof(Color), typeof(SfScheduler), Colors.SteelBlue, propertyChanged: Rebuild);
        public static readonly BindableProperty DisplayDateProperty =
            BindableProperty.Create(nameof(DisplayDate), typeof(DateTime), typeof(SfScheduler), DateTime.Today, propertyChanged: OnDisplayDateChanged);
        public static readonly BindableProperty SelectedDateProperty =
            BindableProperty.Create(nameof(SelectedDate), typeof(DateTime?), typeof(SfScheduler), null, BindingMode.TwoWay, propertyChanged: OnSelectedDateChanged);
        public static readonly BindableProperty AppointmentsSourceProperty =
            BindableProperty.Create(nameof(AppointmentsSource), typeof(object), typeof(SfScheduler), null, propertyChanged: OnAppointmentsSourceChanged);

        readonly Grid grid = new Grid();

        public SfScheduler()
        {
            for (int c = 0; c < 7; c++) grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
            for (int r = 0; r < 7; r++) grid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
            base.Content = grid;
            Build();
        }

        public event EventHandler<SchedulerSelectionChangedEventArgs> SelectionChanged;
        public event EventHandler<SchedulerViewChangedEventArgs> ViewChanged;

        public SchedulerAppointmentMapping AppointmentMapping { get; set; } = new SchedulerAppointmentMapping();
        /// <summary>
        /// TimeZone is never applied here, so start times are used exactly as the items hold them,
        /// while the Syncfusion scheduler converts appointment times into this zone.
        /// </summary>
        public TimeZoneInfo TimeZone { get; set; } = TimeZoneInfo.Local;
        /// <summary>
        /// Stored only: the stub always draws the month grid, while the Syncfusion scheduler shows
        /// a day timeline when this is Day.
        /// </summary>
        public SchedulerView View { get; set; } = SchedulerView.Day;
        public SchedulerMonthView MonthView { get; } = new SchedulerMonthView();
        /// <summary>
        /// No header row naming the month is drawn here, so Height has no effect, while the
        /// Syncfusion scheduler shows the visible month in a header of this height.
        /// </summary>
        public SchedulerHeaderView HeaderView { get; } = new SchedulerHeaderView();
        public SchedulerCellSelectionView CellSelectionView { get; } = new SchedulerCellSelectionView();
        public DayOfWeek FirstDayOfWeek { get; set; } = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
        public Color CellBorderBrush { get; set; }
        public SchedulerTextStyle TodayTextStyle { get; set; }
        public SchedulerTextStyle DisabledDateTextStyle { get; set; }
        public Func<DateTime, bool> SelectableDayPredicate { get; set; }
        public bool AllowViewNavigation { get; set; } = true;
        public DateTime MinimumDateTime { get; set; } = DateTime.MinValue;
        public DateTime MaximumDateTime { get; set; } = DateTime.MaxValue;

        public Color TodayHighlightBrush { get => (Color)GetValue(TodayHighlightBrushProperty); set => SetValue(TodayHighlightBrushProperty, value); }
        public DateTime DisplayDate { get => (DateTime)GetValue(DisplayDateProperty); set => SetValue(DisplayDateProperty, value); }
        public DateTime? SelectedDate { get => (DateTime?)GetValue(SelectedDateProperty); set => SetValue(SelectedDateProperty, value); }
        public object AppointmentsSource { get => GetValue(AppointmentsSourceProperty); set => SetValue(AppointmentsSourceProperty, value); }

        /// <summary>The first day shown in the grid: the FirstDayOfWeek on or before the 1st of the month.</summary>
        DateTime FirstVisibleDate
        {
            get
            {
                var first = new DateTime(DisplayDate.Year, DisplayDate.Month, 1);
                return first.AddDays(-(((int)first.DayOfWeek - (int)FirstDayOfWeek + 7) % 7));
            }
        }

        /// <summary>The days (date part) on which an appointment of AppointmentsSource starts.</summary>
        ISet<DateTime> GetAppointmentDays()
        {
            var days = new HashSet<DateTime>();
            // Only the StartTime mapping is read, so an appointment spanning several days marks
            // only its first day, and Subject, EndTime and Background go unused. The Syncfusion
            // month view shows an appointment on each day it covers.
            if (AppointmentsSource is not IEnumerable items || string.IsNullOrEmpty(AppointmentMapping?.StartTime)) return days;
            foreach (var item in items)
                if (item?.GetType().GetProperty(AppointmentMapping.StartTime)?.GetValue(item) is DateTime start) days.Add(start.Date);
            return days;
        }

        /// <summary>Whether the day lies within Minimum/MaximumDateTime and the predicate allows it.</summary>
        bool IsSelectable(DateTime day) =>
            day >= MinimumDateTime.Date && day <= MaximumDateTime && (SelectableDayPredicate?.Invoke(day) ?? true);

        /// <summary>A tap on a day cell (as the touch screen delivers it).</summary>
        public void TapDate(DateTime day)
        {
            if (!IsSelectable(day.Date)) return;
            if (!MonthView.ShowLeadingAndTrailingDates && day.Month != DisplayDate.Month) return;
            SelectedDate = day.Date;
        }

        static void Rebuild(BindableObject b, object o, object n) => ((SfScheduler)b).Build();

        static void OnDisplayDateChanged(BindableObject b, object o, object n)
        {
            var s = (SfScheduler)b;
            s.Build();
            // These args carry nothing, so a handler here must read DisplayDate, while
            // Syncfusion's args list the old and new visible dates.
            s.ViewChanged?.Invoke(s, new SchedulerViewChangedEventArgs());
        }

        static void OnSelectedDateChanged(BindableObject b, object o, object n)
        {
            var s = (SfScheduler)b;
            s.Build();
            s.SelectionChanged?.Invoke(s, new SchedulerSelectionChangedEventArgs((DateTime?)o, (DateTime?)n));
        }

        static void OnAppointmentsSourceChanged(BindableObject b, object o, object n)
        {
            var s = (SfScheduler)b;
            if (o is INotifyCollectionChanged oldList) oldList.CollectionChanged -= s.AppointmentsChanged;
            if (n is INotifyCollectionChanged newList) newList.CollectionChanged += s.AppointmentsChanged;
            s.Build();
        }

        void AppointmentsChanged(object sender, NotifyCollectionChangedEventArgs e) => Build();

        void Build()
        {
            if (grid == null) return;
            grid.Children.Clear();
            var culture = CultureInfo.CurrentCulture;
            var first = FirstVisibleDate;
            for (int c = 0; c < 7; c++)
            {
                var header = new Label { Text = first.AddDays(c).ToString(MonthView.ViewHeaderSettings.DayFormat ?? "ddd", culture), HorizontalTextAlignment = TextAlignment.Center };
                MonthView.ViewHeaderSettings.DayTextStyle?.ApplyTo(header);
                grid.Add(header, c, 0);
            }
            var marked = GetAppointmentDays();
            for (int i = 0; i < 42; i++)
            {
                var day = first.AddDays(i);
                bool inMonth = day.Month == DisplayDate.Month;
                var cell = new VerticalStackLayout { Padding = 2 };
                var number = new Label { Text = day.Day.ToString(culture), HorizontalTextAlignment = TextAlignment.Center, IsVisible = inMonth || MonthView.ShowLeadingAndTrailingDates };
                var style = day == DateTime.Today ? TodayTextStyle : !IsSelectable(day) ? DisabledDateTextStyle : MonthView.CellStyle?.TextStyle;
                style?.ApplyTo(number);
                if (day == DateTime.Today) cell.BackgroundColor = TodayHighlightBrush;
                if (SelectedDate?.Date == day) cell.Add(new BoxView { HeightRequest = 2, Color = CellSelectionView.Stroke });
                cell.Add(number);
                if (marked.Contains(day) && number.IsVisible)
                    cell.Add(new Microsoft.Maui.Controls.Shapes.Ellipse { WidthRequest = 6, HeightRequest = 6, Fill = TodayHighlightBrush, HorizontalOptions = LayoutOptions.Center });
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) => TapDate(day);
                cell.GestureRecognizers.Add(tap);
                grid.Add(cell, i % 7, 1 + i / 7);
            }
        }
    }
}
