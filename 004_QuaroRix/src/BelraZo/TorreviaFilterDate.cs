/*
 * Builds a date filter row: a caption, a value label that shows the chosen date or the
 * placeholder, and a close icon, laid out in a three-column grid. Tapping the row opens a
 * TorreviaDatePicker. Confirming with OK stores the picked date, shows it as dd.MM.yyyy and raises
 * SelectionChanged. Tapping the close icon resets the date to null and restores the placeholder.
 * SetSelectedDate does the same from code, and each of these three paths passes the new value,
 * null included, through OnSelectionChanged.
 */
using QuaroRix.Events;
using QuaroRix.Views;

namespace QuaroRix.BelraZo;

public class TorreviaFilterDate : ViewContainer
{
    public delegate void SelectedObjChange(object sender, ObjectEventArgs e);

    private string _placeHolder;
    private TextLabel lbl;
    /// <summary>
    /// Null means no date is chosen, and the value label then shows _placeHolder.
    /// </summary>
    private DateTime? _selectedFilterDate;
    public event SelectedObjChange SelectionChanged;

    public TorreviaFilterDate(string text, string placeHolder = null)
    {
        _placeHolder = placeHolder;
        FontAwesomeIconTextLabel faRigtIcon =
            LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout
                .IconTextLabelFontAwesomeSolidArrow);

        // The third column is 1.5 times the icon font size, and the width handler below subtracts
        // that same figure.
        Grid filterGrid = new()
        {
            ColumnDefinitions = new ColumnDefinitionCollection()
            {
                new ColumnDefinition() { Width = GridLength.Auto },
                new ColumnDefinition() { Width = GridLength.Star },
                new ColumnDefinition() { Width = faRigtIcon.FontSize * 1.5 }
            },
            ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
            HorizontalOptions = LayoutOptions.Fill,
        };
        var labelSpaceObjekz = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTorreviaPushSwitch);
        labelSpaceObjekz.Text = text;
        // Sizes the middle column whenever the caption's width changes: the grid width minus two
        // column spacings, the icon column, the caption width and the horizontal padding. For
        // example, 360 − 2·12 − 24 − 100 − 0 gives 212.
        labelSpaceObjekz.PropertyChanged += (s, e) =>
        {
            if (e.PropertyName == WidthProperty.PropertyName)
            {
                var width = filterGrid.Width - 2 * filterGrid.ColumnSpacing - faRigtIcon.FontSize * 1.5 -
                            ((Label)s).Width - filterGrid.Padding.HorizontalThickness;
                filterGrid.ColumnDefinitions[1].Width = width;
            }
        };
        filterGrid.Add(labelSpaceObjekz, 0, 0);
        StackLayout labelContainer = new()
        {
            Spacing = 0
        };
        // The value label is right-aligned, shows at most two lines and is cut at the tail.
        lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTorreviaPushSwitchSub);
        lbl.LineBreakMode = LineBreakMode.TailTruncation;
        lbl.HorizontalTextAlignment = TextAlignment.End;
        lbl.MaxLines = 2;
        lbl.Text = _placeHolder;
        labelContainer.Children.Add(lbl);

        filterGrid.Add(labelContainer, 1, 0);
        var filterDatePicker = new TorreviaDatePicker();
        filterDatePicker.HeaderView.Text = text;
        // The range runs from today to 23:59 on the last day of the month eleven months after the
        // current one: the first of this month, plus 12 months, minus one minute.
        filterDatePicker.MinimumDate = DateTime.Now.Date;
        filterDatePicker.MaximumDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1)
            .AddMonths(12)
            .AddMinutes(-1);
        filterDatePicker.OkButtonClicked += (s, e) =>
        {
            // The date is read from the picker only when OK is pressed, so closing the picker
            // without OK leaves the previous value.
            _selectedFilterDate = filterDatePicker.SelectedDate;
            lbl.Text = _selectedFilterDate.Value.ToString("dd.MM.yyyy");
            OnSelectionChanged(new ObjectEventArgs() { SelectedObject = _selectedFilterDate });
        };
        labelContainer.Children.Add(filterDatePicker);
        VerticalStackLayout iconContainer = new() { HorizontalOptions = LayoutOptions.Fill, VerticalOptions = LayoutOptions.Center };
        // faRigtIcon's font size has already set the icon column width. This same variable now
        // gets the close glyph and goes into that column.
        FontAwesomeIconTextLabel faCloseIcon = faRigtIcon;
        faCloseIcon.Text = FontAwesome.FATimes;
        faCloseIcon.VerticalOptions = LayoutOptions.Center;
        faCloseIcon.HorizontalOptions = LayoutOptions.End;
        faCloseIcon.VerticalTextAlignment = TextAlignment.Center;
        faCloseIcon.HorizontalTextAlignment = TextAlignment.End;

        var tgrClose = new TapGestureRecognizer();
        tgrClose.Tapped += (s, e) =>
        {
            _selectedFilterDate = null;
            lbl.Text = _placeHolder;

            OnSelectionChanged(new ObjectEventArgs() { SelectedObject = _selectedFilterDate });
        };
        iconContainer.GestureRecognizers.Add(tgrClose);
        iconContainer.Children.Add(faCloseIcon);
        filterGrid.Add(iconContainer, 2, 0);

        var tgr = new TapGestureRecognizer();
        tgr.Tapped += (s, e) =>
        {
            // IsOpen is set through the main thread because it changes the UI.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                filterDatePicker.IsOpen = true;
            });
        };
        filterGrid.GestureRecognizers.Add(tgr);

        base.Content = filterGrid;
    }

    void OnSelectionChanged(ObjectEventArgs e)
    {
        SelectionChanged?.Invoke(this, e);
    }

    public DateTime? SelectedDate => _selectedFilterDate;

    /// <summary>
    /// Null shows the placeholder. SelectionChanged fires even when the date is unchanged.
    /// </summary>
    public void SetSelectedDate(DateTime? date)
    {
        _selectedFilterDate = date;
        lbl.Text = _selectedFilterDate.HasValue ? _selectedFilterDate.Value.ToString("dd.MM.yyyy") : _placeHolder;
        OnSelectionChanged(new ObjectEventArgs() { SelectedObject = _selectedFilterDate });
    }
}
