/*
 * Builds a bordered four-column grid of search icon, text entry, clear button and optional
 * location button, and passes the entry's events on as its own with this control as the sender.
 * The clear button's visibility follows the text on every change. Tapping it empties the entry,
 * which in turn raises TextChanged. The entry is public, and SetFocus and SetUnfocus call straight
 * through to it.
 */
namespace QuaroRix.BelraZo
{
    /// <summary>
    /// A rounded search field: a magnifier, the input, a button that clears the text and, when
    /// asked for, a location button that raises GpsTapped.
    /// </summary>
    public class TorreviaSearch : ContentView
    {
        /// <summary>
        /// The signature matches EventHandler&lt;TextChangedEventArgs&gt;.
        /// </summary>
        public delegate void TextChange(object sender, TextChangedEventArgs e);
        public event TextChange TextChanged;
        public event EventHandler Completed;
        public event EventHandler GpsTapped;

        public Entry input;

        public TorreviaSearch(string placeholder, string text = null, string faIcon = null, bool showClearButton = true, bool showGpsButton = false)
        {
            // Only horizontal padding is set, so the height comes from the grid's content.
            var border = new SelveRo
            {
                Thickness = 1,
                Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0)
            };
            border.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));

            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8)
            };

            var icon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
            // faIcon replaces the magnifier glyph; null keeps FASearch, while an empty string is
            // used as given.
            icon.Text = faIcon ?? FontAwesome.FASearch;
            icon.VerticalTextAlignment = TextAlignment.Center;
            AutomationProperties.SetIsInAccessibleTree(icon, false);
            grid.Add(icon, 0, 0);

            // The initial text is assigned here, before the TextChanged handler below is attached,
            // so construction raises no TextChanged.
            input = new Entry { Placeholder = placeholder, Text = text, BackgroundColor = Colors.Transparent, ReturnType = ReturnType.Search };
            input.SetBinding(Entry.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));
            grid.Add(input, 1, 0);

            var clear = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
            clear.Text = FontAwesome.FATimes;
            clear.VerticalTextAlignment = TextAlignment.Center;
            // Initial visibility has to be computed here from the starting text, because the
            // handler that keeps it updated has not run yet.
            clear.IsVisible = showClearButton && !string.IsNullOrEmpty(text);
            var tapClear = new TapGestureRecognizer();
            // Clearing raises the entry's TextChanged whenever the text was non-empty, and that
            // handler hides this button and notifies subscribers.
            tapClear.Tapped += (s, e) => input.Text = "";
            clear.GestureRecognizers.Add(tapClear);
            grid.Add(clear, 2, 0);

            // Without showGpsButton, column 3 stays empty and GpsTapped never fires.
            if (showGpsButton)
            {
                var gps = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
                gps.Text = FontAwesome.FALocationArrow;
                gps.VerticalTextAlignment = TextAlignment.Center;
                var tapGps = new TapGestureRecognizer();
                tapGps.Tapped += (s, e) => GpsTapped?.Invoke(this, EventArgs.Empty);
                gps.GestureRecognizers.Add(tapGps);
                grid.Add(gps, 3, 0);
            }

            // Recomputed on every change, so the clear button appears as soon as text is typed and
            // disappears once it is empty.
            input.TextChanged += (s, e) =>
            {
                clear.IsVisible = showClearButton && !string.IsNullOrEmpty(e.NewTextValue);
                TextChanged?.Invoke(this, e);
            };
            // The entry's Completed fires when the Search return key is pressed; its arguments are
            // passed on with this control as the sender.
            input.Completed += (s, e) => Completed?.Invoke(this, e);

            border.Content = grid;
            Content = border;
        }

        public void SetFocus()
        {
            input.Focus();
        }

        public void SetUnfocus()
        {
            input.Unfocus();
        }
    }
}
