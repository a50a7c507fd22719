using QuaroRix.Events;
using QuaroRix.Texts;

namespace QuaroRix.BelraZo
{
    /// <summary>
    /// The sort sheet of a list: one row per order that fits the list (distance only with
    /// coordinates, date only with dates). Tapping a row selects it alone and raises Tapped with it.
    /// </summary>
    public class TorreviaSortFilter : ContentView
    {
        public delegate void SortTapped(object sender, TorreviaSortFilterGrid item);
        public event SortTapped Tapped;

        public TorreviaSortFilter(FilterSortType current, bool hasLocation, bool hasDate, bool hasRecommended)
        {
            var layout = new VerticalStackLayout();
            var rows = new List<TorreviaSortFilterGrid>();
            if (hasRecommended)
                rows.Add(new TorreviaSortFilterGrid(FilterSortType.Empfohlen, "Empfohlen"));
            rows.Add(new TorreviaSortFilterGrid(FilterSortType.Alphabeth, "A - Z"));
            rows.Add(new TorreviaSortFilterGrid(FilterSortType.ReverseAlphabeth, "Z - A"));
            if (hasLocation)
                rows.Add(new TorreviaSortFilterGrid(FilterSortType.Distance, "Entfernung"));
            if (hasDate)
                rows.Add(new TorreviaSortFilterGrid(FilterSortType.Datum, AppResourceTexts.lblDatum));

            foreach (var row in rows)
            {
                row.SetSelected(current);
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) =>
                {
                    foreach (var r in rows)
                        r.SetSelected(row.TypeOfAction);
                    Tapped?.Invoke(this, row);
                };
                row.GestureRecognizers.Add(tap);
                layout.Children.Add(row);
            }
            Content = layout;
        }
    }

    /// <summary>
    /// One row of the sort sheet; the check mark shows the selected order.
    /// </summary>
    public class TorreviaSortFilterGrid : Grid
    {
        public FilterSortType TypeOfAction { get; }
        private readonly FontAwesomeIconTextLabel faIcon;

        public TorreviaSortFilterGrid(FilterSortType typeOfAction, string text)
        {
            TypeOfAction = typeOfAction;
            faIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomInfoFilter);
            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition { Width = faIcon.FontSize },
                new ColumnDefinition { Width = GridLength.Star }
            };
            ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);
            Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);
            faIcon.Text = FontAwesome.FACheck;
            faIcon.VerticalTextAlignment = TextAlignment.Center;
            faIcon.IsVisible = false;
            this.Add(faIcon, 0, 0);
            var label = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBottomSheetFullscreen);
            label.Text = text;
            label.VerticalTextAlignment = TextAlignment.Center;
            this.Add(label, 1, 0);
        }

        /// <summary>
        /// Selects the row when it holds the given order and clears it otherwise; true only when
        /// the row went from unselected to selected.
        /// </summary>
        public bool SetSelected(FilterSortType selected)
        {
            bool newChange = !faIcon.IsVisible && TypeOfAction == selected;
            faIcon.IsVisible = TypeOfAction == selected;
            return newChange;
        }
    }
}
