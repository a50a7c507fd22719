/*
 * Builds the list-row template for reordering quick links: a title label, an up-chevron that
 * reports taps through OnTapped under the name "MoveQuicklinkItemUp", a drag-handle glyph and a
 * separator line. The factory lambda runs for each row created, so every row gets its own controls
 * and tap recognizer, all bound to that row's item.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace QuaroRix.Templates;

public partial class TorreviaTemplates
{

    public DataTemplate QuickLinkReorderTemplate()
    {
        return new DataTemplate(() =>
        {
            var name = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBottomSheetFullscreen, null, false);
            // "Title" resolves against the row's binding context, which is the list item.
            name.SetBinding(Label.TextProperty, "Title");

            name.VerticalTextAlignment = TextAlignment.Center;

            var up = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow, null);
            up.Text = FontAwesome.FAChevronUp;
            // The glyph copies the label's font size so icon and text stay the same size.
            up.FontSize = name.FontSize;
            up.VerticalOptions = LayoutOptions.Center;
            up.HorizontalOptions = LayoutOptions.Center;
            // Both icons are left out of the accessibility tree, so only the title is read aloud.
            AutomationProperties.SetIsInAccessibleTree(up, false);

            var move = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow, null);
            move.Text = FontAwesome.FAGridDotsVertical;
            move.FontSize = name.FontSize;
            move.VerticalOptions = LayoutOptions.Center;
            move.HorizontalOptions = LayoutOptions.Center;
            AutomationProperties.SetIsInAccessibleTree(move, false);

            var TapGesture = new TapGestureRecognizer();
            // Binding "." passes the row's item itself as e.Parameter to the handler below.
            TapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            TapGesture.Tapped += (s, e) =>
            {
                // The item fills both the group and item arguments, and the index is fixed at 0
                // rather than the row's position.
                var itemTapped = new ItemTappedEventArgs(e.Parameter, e.Parameter, 0);
                OnTapped("MoveQuicklinkItemUp", itemTapped);
            };

            // Only the up icon receives the tap recognizer; the move glyph gets none here.
            up.GestureRecognizers.Add(TapGesture);

            // The star column gives the title all leftover width, while the auto columns shrink to
            // the icons.
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height  = GridLength.Auto },
                },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
            };
            grid.Add(name, 0, 0);
            grid.Add(up, 1, 0);
            grid.Add(move, 2, 0);

            var Seperator = new BoxView();
            // Separator height comes from each item's SeperatorHeight.
            Seperator.SetBinding(BoxView.HeightRequestProperty, "SeperatorHeight");
            Seperator.SetBinding(BoxView.ColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));
            Seperator.HorizontalOptions = LayoutOptions.FillAndExpand;
            Seperator.VerticalOptions = LayoutOptions.Start;

            // Zero spacing keeps the separator directly under the row grid.
            return new VerticalStackLayout
            {
                Spacing = 0,
                Padding= 0,
                Children =
                {
                    grid,
                    Seperator
                }
            };

        });
    }

}
