/*
 * Builds the two lists of the bottom sheets: the user's municipalities and the waste-calendar
 * addresses of a municipality. Each entry becomes a row through TorreviaListRow.Create, which
 * receives closures that raise the list's own events with that entry, so subscribers get the data
 * object rather than the row. The rows are built once, in the constructor, from the data present
 * at that moment; a changed list needs a new instance.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Sql;

namespace QuaroRix.BelraZo
{
    /// <summary>
    /// The list of the user's municipalities in the municipality sheet: coat of arms, name, a
    /// check mark at the current one and a bin to remove it. Tapping a row raises SelectedItem,
    /// the bin DeleteItem, both with the gemeindeFavorite as SelectedObject.
    /// </summary>
    public class TorreviaFavoritList : ContentView
    {
        public delegate void ItemEvent(object sender, ObjectEventArgs e);
        public event ItemEvent SelectedItem;
        public event ItemEvent DeleteItem;

        public TorreviaFavoritList()
        {
            var layout = new VerticalStackLayout();
            // Shows the most recently used municipality first; a null currentFavs gives an empty
            // list instead of an exception.
            foreach (var fav in (Tools.currentFavs ?? new List<gemeindeFavorite>()).OrderByDescending(f => f.LastUsed))
            {
                // The current municipality is matched by Gnr rather than by reference, so the mark
                // still appears when currentFav is a different object for the same municipality;
                // with no currentFav no row is marked.
                var current = Tools.currentFav != null && fav.Gnr == Tools.currentFav.Gnr;
                // The coat of arms is scaled by reduzeFaktor, e.g. a factor of 0.75 gives a 24 by
                // 24 image.
                var image = new CachedImageFF { UrlSource = fav.FavImage, WidthRequest = 32 * LayoutDimensions.Instance.reduzeFaktor, HeightRequest = 32 * LayoutDimensions.Instance.reduzeFaktor, Aspect = Aspect.AspectFit };
                // Without an extra icon, column 3 stays empty and the null extra action is never
                // reached.
                var row = TorreviaListRow.Create(image, fav.Name, current ? FontAwesome.FACheck : null, FontAwesome.FATrashCan, null,
                    () => SelectedItem?.Invoke(this, new ObjectEventArgs { SelectedObject = fav }),
                    () => DeleteItem?.Invoke(this, new ObjectEventArgs { SelectedObject = fav }), null);
                layout.Children.Add(row);
            }
            Content = layout;
        }
    }

    /// <summary>
    /// The waste-calendar addresses of the municipality: street and number, a bell for the
    /// reminders and a bin. Tapping a row raises SelectedItem, the bell ReminderItem, the bin
    /// DeleteItem, each with the userMuellSettings as SelectedObject.
    /// </summary>
    public class TorreviaMuellstrassenList : ContentView
    {
        public delegate void ItemEvent(object sender, ObjectEventArgs e);
        public event ItemEvent SelectedItem;
        public event ItemEvent DeleteItem;
        public event ItemEvent ReminderItem;

        public TorreviaMuellstrassenList(List<userMuellSettings> streets)
        {
            var layout = new VerticalStackLayout();
            foreach (var street in streets ?? new List<userMuellSettings>())
            {
                // C# concatenation treats a null part as empty, so a missing house number leaves
                // the street name followed by a trailing blank.
                var row = TorreviaListRow.Create(null, street.StrassenName + " " + street.Hausnummer, null, FontAwesome.FATrashCan, FontAwesome.FABell,
                    () => SelectedItem?.Invoke(this, new ObjectEventArgs { SelectedObject = street }),
                    () => DeleteItem?.Invoke(this, new ObjectEventArgs { SelectedObject = street }),
                    () => ReminderItem?.Invoke(this, new ObjectEventArgs { SelectedObject = street }));
                layout.Children.Add(row);
            }
            Content = layout;
        }
    }

    /// <summary>One row of the sheet lists: optional image, text, optional mark and up to two icon buttons.</summary>
    internal static class TorreviaListRow
    {
        public static View Create(View image, string text, string markIcon, string deleteIcon, string extraIcon, Action selected, Action delete, Action extra)
        {
            // The columns hold the image, the text, the mark, the extra icon and the delete icon.
            // Only the text column is Star, so it takes all width the auto-sized columns leave.
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)
            };
            if (image != null)
                grid.Add(image, 0, 0);

            var label = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBottomSheetFullscreen);
            label.Text = text;
            label.VerticalTextAlignment = TextAlignment.Center;
            grid.Add(label, 1, 0);

            // The mark gets no action, so Icon attaches no tap recognizer of its own to it.
            if (!string.IsNullOrEmpty(markIcon))
                grid.Add(Icon(markIcon, null), 2, 0);
            if (!string.IsNullOrEmpty(extraIcon))
                grid.Add(Icon(extraIcon, extra), 3, 0);
            if (!string.IsNullOrEmpty(deleteIcon))
                grid.Add(Icon(deleteIcon, delete), 4, 0);

            // selected is invoked without a null check; both callers always pass a non-null
            // action.
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => selected();
            grid.GestureRecognizers.Add(tap);
            // Gives screen readers the row text as the description of the whole row.
            SemanticProperties.SetDescription(grid, text);
            return grid;
        }

        private static View Icon(string glyph, Action tapped)
        {
            var icon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomInfoFilter);
            icon.Text = glyph;
            icon.VerticalTextAlignment = TextAlignment.Center;
            // A null action adds no recognizer, which leaves the glyph for display only.
            if (tapped != null)
            {
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) => tapped();
                icon.GestureRecognizers.Add(tap);
            }
            return icon;
        }
    }
}
