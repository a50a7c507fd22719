/*
 * Builds a MAUI DataTemplate for a landscape cell, where the factory lambda creates a fresh set of
 * views for each item and binds them to the item's properties by path. The showOverlay flag picks
 * one of two layouts. In the first, a subtitle, a title and a chevron are drawn on top of a
 * rounded image with a gradient. In the second, the rounded image (optionally with a date tile
 * pinned to it) is followed by a side stack of title, subtitle and an optional badge. Sizes come
 * from the preferred size of imageSrcConverterLandscapeWithInsets and the shared reduzeFaktor
 * scale, and in both layouts a tap on the cell passes the bound item to OnTapped.
 */
namespace QuaroRix.Templates;

using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.BelraZo;

public partial class TorreviaTemplates
{

    /// <summary>
    /// height caps the whole cell and, in the non-overlay layout, sets what is left for the text
    /// stack; useBorderOnImage, showDate, showInteresseBadge and isFeedItem each switch one
    /// optional detail on or off.
    /// </summary>
    public DataTemplate GSDetailLandscapeTemplate(int height, bool useBorderOnImage = false, bool showDate = false, bool showOverlay = false, bool showInteresseBadge = false, bool isFeedItem = false)
    {
        // The lambda runs once per realised cell, so every cell gets its own views and tap
        // recognizer, while the method arguments are captured and shared by all of them.
        return new DataTemplate(() =>
        {
            var content = new VerticalStackLayout()
            {
                Spacing = (LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4)),
                MaximumHeightRequest = height,
            };
            content.SetBinding(VerticalStackLayout.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
            // Left padding uses the content spacing setting, and the right padding is one unit
            // scaled by reduzeFaktor, so it grows and shrinks with the layout scale.
            content.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, 1 * LayoutDimensions.Instance.reduzeFaktor, 0);

            var image = new CachedImageFF
            {
                Aspect = Microsoft.Maui.Aspect.AspectFill,
                WidthRequest = imageSrcConverterLandscapeWithInsets.PreferedWidth,
                HeightRequest = imageSrcConverterLandscapeWithInsets.PreferedHeight,
            };
            // Binding Item to "." hands the whole item to the image control, and the next binding
            // feeds the item's Image value through the landscape converter to produce the cached
            // URL.
            image.SetBinding(CachedImageFF.ItemProperty, ".");
            image.SetBinding(CachedImageFF.CacheUrlSource, path: "Image", mode: Microsoft.Maui.Controls.BindingMode.OneWay, converter: imageSrcConverterLandscapeWithInsets);
            // Declared here but assigned only after both branches, so the same tap handling
            // applies to either layout.
            TapGestureRecognizer tapRecognizer;
            if (showOverlay)
            {
                // The star row takes all the free height, which keeps the chevron at the top while
                // the two auto rows stack the subtitle and title at the bottom of the image.
                var grid = new Grid()
                {
                    RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
                    ColumnSpacing = 0,
                    Padding = (LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)),
                    ColumnDefinitions = [
                            new ColumnDefinition() {Width = GridLength.Star},
                        ],
                    RowDefinitions = [
                            new RowDefinition() {Height = GridLength.Star},
                            new RowDefinition() {Height = GridLength.Auto},
                            new RowDefinition() {Height = GridLength.Auto},
                        ],
                };

                var iconButton = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeIconButton);
                iconButton.Text = FontAwesome.FAChevronRight;
                iconButton.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.White)));
                // Overlay text scales with the image's preferred height: 10% for the chevron and
                // subtitle and 15% for the title, so a 200-unit image gives 20 and 30.
                iconButton.FontSize = imageSrcConverterLandscapeWithInsets.PreferedHeight * 0.1;
                iconButton.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.End;
                iconButton.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Start;
                grid.Add(iconButton, column: 0, row: 0);

                var headerTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
                headerTitle.FontSize = imageSrcConverterLandscapeWithInsets.PreferedHeight * 0.1;

                headerTitle.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.White)));
                headerTitle.MaxLines = 2;
                headerTitle.LineBreakMode = LineBreakMode.TailTruncation;
                // Feed items show their change-date text and its visibility flag in place of the
                // regular subtitle, and the side-stack subtitle below does the same.
                if (isFeedItem)
                {
                    headerTitle.SetBinding(Label.TextProperty, path: "AnderungsdatumText");
                    headerTitle.SetBinding(Label.IsVisibleProperty, path: "HasAnderungsdatumText");
                }
                else
                {
                    headerTitle.SetBinding(Label.TextProperty, path: "SubTitle");

                    headerTitle.SetBinding(Label.IsVisibleProperty, path: "SubTitleVisible");
                }
                grid.Add(headerTitle, column: 0, row: 1);

                var overlayTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);

                overlayTitle.FontSize = imageSrcConverterLandscapeWithInsets.PreferedHeight * 0.15;

                overlayTitle.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.White)));
                overlayTitle.LineBreakMode = LineBreakMode.TailTruncation;
                overlayTitle.MaxLines = 1;
                overlayTitle.SetBinding(Label.TextProperty, "Title");
                grid.Add(overlayTitle, column: 0, row: 2);

                // The grid is passed as the overlay content with the gradient on, the corner
                // radius is 14 scaled units, and the border width is 1 only when useBorderOnImage
                // is set.
                var imageRct = new RoundRectangleCachedImage(image, 14 * LayoutDimensions.Instance.reduzeFaktor, withOverlay: true, this.connection, useBorderOnImage ? 1 : 0, withOverlayGradient: true, grid);
                content.Children.Add(imageRct);
            }
            else
            {
                // This stays null when showDate is false, so the image is then built with no date
                // layer.
                AbsoluteLayout? feedDate = null;
                if (showDate)
                {
                    feedDate = new AbsoluteLayout();
                    // A square tile whose side is feedDateHeightSmall.
                    var feedDateBorder = new BelraZo.SelveRo
                    {
                        Radius = 8 * LayoutDimensions.Instance.reduzeFaktor,
                        WidthRequest = feedDateHeightSmall,
                        HeightRequest = feedDateHeightSmall,
                    };
                    feedDateBorder.SetBinding(Border.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
                    var feedDateGrid = new Grid()
                    {
                        RowDefinitions = [
                            new RowDefinition() {Height = GridLength.Auto},
                            new RowDefinition() {Height = GridLength.Auto},
                        ],
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.Fill,
                        RowSpacing = 0,
                    };

                    var feedDateLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedMonth, null);
                    feedDateLabel.SetBinding(Label.TextProperty, "StartMonth");
                    feedDateGrid.Add(feedDateLabel, 0, 0);
                    var feedDateLabelMonth = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedDay, null);
                    feedDateLabelMonth.SetBinding(Label.TextProperty, "StartDay");
                    feedDateGrid.Add(feedDateLabelMonth, 0, 1);
                    // Both font sizes are derived from the tile height: the StartMonth label uses
                    // 25% and the StartDay label uses 35%, so a 40-unit tile gives 10 and 14.
                    feedDateLabel.FontSize = feedDateBorder.HeightRequest * 0.25;
                    feedDateLabelMonth.FontSize = feedDateBorder.HeightRequest * 0.35;

                    feedDateBorder.Content = feedDateGrid;
                    // A position of (0,0) with proportional positioning pins the tile to the
                    // top-left corner at its natural size, and the margin set below then insets it
                    // by the feed spacing.
                    AbsoluteLayout.SetLayoutBounds(feedDateBorder, new Microsoft.Maui.Graphics.Rect(0, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                    AbsoluteLayout.SetLayoutFlags(feedDateBorder, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.PositionProportional);
                    // The tile is kept out of the accessibility tree, so screen readers skip the
                    // date box.
                    AutomationProperties.SetIsInAccessibleTree(feedDateBorder, false);
                    feedDate.Children.Add(feedDateBorder);
                    feedDate.Margin = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0, 0);
                    // The whole date layer is hidden for items whose HasDate is false.
                    feedDate.SetBinding(AbsoluteLayout.IsVisibleProperty, "HasDate");
                }


                var imageRct = new QuaroRix.BelraZo.RoundRectangleCachedImage(image, 14 * LayoutDimensions.Instance.reduzeFaktor, withOverlay: true, this.connection, useBorderOnImage ? 1 : 0, false, feedDate);
                // The image block collapses for items without an image, and the side stack then
                // sits at the top of the cell.
                imageRct.SetBinding(VerticalStackLayout.IsVisibleProperty, path: "HasImage");

                var sidecar = new VerticalStackLayout()
                {
                    Spacing = (LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4)),
                    VerticalOptions = LayoutOptions.Start,
                };
                sidecar.WidthRequest = imageSrcConverterLandscapeWithInsets.PreferedWidth;

                var headerTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
                headerTitle.CustomFont = TextLabel.FontStyle.PoppinsRegular;

                headerTitle.LineBreakMode = LineBreakMode.TailTruncation;
                headerTitle.MaxLines = 2;
                headerTitle.VerticalTextAlignment = Microsoft.Maui.TextAlignment.Start;
                headerTitle.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Start;
                // OneTime reads Title only once, when the binding context is set, so later changes
                // to it on the item do not update this label.
                headerTitle.SetBinding(Label.TextProperty, path: "Title", Microsoft.Maui.Controls.BindingMode.OneTime);
                headerTitle.SemanticHeader = SemanticHeadingLevel.Level3;

                sidecar.Children.Add(headerTitle);

                var subTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
                subTitle.MaxLines = 1;
                subTitle.LineBreakMode = LineBreakMode.TailTruncation;
                if (isFeedItem)
                {
                    subTitle.SetBinding(Label.TextProperty, path: "AnderungsdatumText");
                    subTitle.SetBinding(Label.IsVisibleProperty, path: "HasAnderungsdatumText");
                }
                else
                {
                    subTitle.SetBinding(Label.TextProperty, path: "SubTitle");

                    subTitle.SetBinding(Label.IsVisibleProperty, path: "SubTitleVisible");
                }
                sidecar.Children.Add(subTitle);


                if (showInteresseBadge)
                {
                    // The badge size is 1.5 times the title font size, so it follows whatever size
                    // the LabelListItemNews style gives.
                    sidecar.Children.Add(GetKategorieNameFilter(headerTitle.FontSize * 1.5));
                }

                // The text stack gets the cell height left after the image and one spacing gap, so
                // with height 300, spacing 4 and an image height of 180 it may grow to 116.
                sidecar.MaximumHeightRequest = height - content.Spacing - image.HeightRequest;
                content.Children.Add(imageRct);

                content.Children.Add(sidecar);
            }




            // The recognizer is attached to the outer stack, so a tap anywhere in either layout
            // triggers it.
            tapRecognizer = new TapGestureRecognizer();
            // Binding the parameter to "." makes e.Parameter the tapped item itself.
            tapRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

            tapRecognizer.Tapped += (s, e) =>
            {
                // The item is passed as both the group and the item, with a fixed index of 0, so
                // handlers cannot learn the item's position from these arguments.
                ItemTappedEventArgs eventArgs = new(e.Parameter, e.Parameter, 0);
                OnTapped(this, eventArgs);
            };

            content.GestureRecognizers.Add(tapRecognizer);

            return content;
        });
    }

}
