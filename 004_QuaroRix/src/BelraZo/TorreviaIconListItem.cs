/*
 * Lays out one list row as a three-column grid: the icon, the text taking the remaining width, and
 * a right chevron that is added only when showArrow is set. A tap anywhere on the grid is passed
 * on as Tapped with this control as the sender. The icon and text labels are public fields.
 * GridContentPadding and GetTextLabel give access to the grid padding and the current text after
 * construction.
 */
namespace QuaroRix.BelraZo
{
    /// <summary>
    /// One tappable row of an action list (bottom sheets, settings): optional icon, text and an
    /// optional arrow; colorName tints icon and text with a theme colour.
    /// </summary>
    public class TorreviaIconListItem : ContentView
    {
        /// <summary>
        /// The signature matches EventHandler&lt;TappedEventArgs&gt;, so the same handlers fit
        /// either type.
        /// </summary>
        public delegate void ItemTapped(object sender, TappedEventArgs e);
        public event ItemTapped Tapped;

        public TextLabel lbl;
        public FontAwesomeIconTextLabel img;
        private readonly Grid grid;

        public TorreviaIconListItem(string faIcon, string text, LayoutSettings.IconTextLabelLayout faLabelLayout = LayoutSettings.IconTextLabelLayout.None, bool showArrow = false, string colorName = null, bool withoutIcon = false)
        {
            grid = new Grid
            {
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Star }, new ColumnDefinition { Width = GridLength.Auto } },
                RowDefinitions = { new RowDefinition { Height = GridLength.Auto } },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12))
            };

            // Passing IconTextLabelLayout.None means the light action icon style is used.
            img = LayoutSettings.getFontAwesomeIconsLabel(faLabelLayout != LayoutSettings.IconTextLabelLayout.None ? faLabelLayout : LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightAction, null);
            img.Text = faIcon;
            img.VerticalTextAlignment = TextAlignment.Center;
            // The icon label is always placed in column 0. It is hidden when withoutIcon is set or
            // faIcon is null or empty.
            img.IsVisible = !withoutIcon && !string.IsNullOrEmpty(faIcon);
            AutomationProperties.SetIsInAccessibleTree(img, false);
            grid.Add(img, 0, 0);

            lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailIconItem, null, false);
            lbl.Text = text;
            lbl.VerticalTextAlignment = TextAlignment.Center;
            grid.Add(lbl, 1, 0);

            // colorName is a ThemeColor property name; icon and text are bound to the same one, so
            // they share that colour.
            if (!string.IsNullOrEmpty(colorName))
            {
                img.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(colorName));
                lbl.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(colorName));
            }

            // Without showArrow, column 2 stays empty.
            if (showArrow)
            {
                var arrow = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidDetailIconItemArrow, null);
                arrow.Text = FontAwesome.FAChevronRight;
                arrow.VerticalTextAlignment = TextAlignment.Center;
                AutomationProperties.SetIsInAccessibleTree(arrow, false);
                grid.Add(arrow, 2, 0);
            }

            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => Tapped?.Invoke(this, e);
            grid.GestureRecognizers.Add(tap);
            // The row is read out by its text alone, since the icon and arrow are kept out of the
            // accessibility tree.
            SemanticProperties.SetDescription(grid, text);
            Content = grid;
        }

        /// <summary>
        /// Setting this replaces the default of zero horizontal padding and FeedSpacing12 above and
        /// below.
        /// </summary>
        public Thickness GridContentPadding
        {
            get => grid.Padding;
            set => grid.Padding = value;
        }

        /// <summary>
        /// Reads the label at call time, so it reflects changes made through lbl.
        /// </summary>
        public string GetTextLabel() => lbl.Text;
    }
}
