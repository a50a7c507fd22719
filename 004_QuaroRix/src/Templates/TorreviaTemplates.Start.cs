/*
 * Builds two item templates: the cards of the start page's carousel and the rows of the
 * notifications list. Each template's factory runs once for every item shown and builds new views,
 * which take their content from bindings to the item's properties. The carousel card sends taps on
 * through OnTapped, so the view listening to Clicked receives the tapped entry. The notification
 * row handles no taps of its own, and its read state drives the unread dot and the bold title.
 */
using QuaroRix.BelraZo;
using QuaroRix.Sql;

namespace QuaroRix.Templates
{
    public partial class TorreviaTemplates
    {
        /// <summary>
        /// A card of the start page's "most important" carousel: picture (feed entries only),
        /// date, title and subtitle of at most three lines each, and an arrow. The card is as
        /// wide as the container without the carousel's horizontal padding; a tap reports the
        /// entry as ItemTappedEventArgs.
        /// </summary>
        public DataTemplate ImportantInfoFeedTemplate(bool inCarousel, double horizontalPadding, bool isFeed, bool showBorder)
        {
            // The factory captures the parameters but reads the converter fields each time it
            // runs, so cards built after ResetTemplate get the new list image size.
            return new DataTemplate(() =>
            {
                var arrow = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);
                arrow.Text = FontAwesome.FAChevronRight;
                arrow.VerticalTextAlignment = TextAlignment.Center;
                arrow.SetIsInAccessibleTree(false);

                // Without a feed entry the image column is 0 wide and the column spacing is 0, so
                // the texts start at the padding instead of after an empty gap. The arrow column
                // is 1.1 times the arrow's font size.
                var grid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = isFeed ? (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage) : 0 },
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = arrow.FontSize * 1.1 }
                    },
                    ColumnSpacing = isFeed ? LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) : 0,
                    Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)
                };
                // With a 400 wide container and a horizontal padding of 32, the card is 368 wide;
                // outside a carousel the parent decides the width.
                if (inCarousel)
                    grid.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - horizontalPadding;

                if (isFeed)
                {
                    // The requested size is the converter's preferred size, so the box matches the
                    // size of the picture that is loaded.
                    var img = new CachedImageFF
                    {
                        Aspect = Aspect.AspectFill,
                        WidthRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth,
                        HeightRequest = imageSrcConverterBasicFotoNoCenter.PreferedHeight,
                        VerticalOptions = LayoutOptions.Start
                    };
                    img.SetBinding(CachedImageFF.CacheUrlSource, nameof(itemBase.Image), BindingMode.OneWay, imageSrcConverterBasicFotoNoCenter);
                    // The picture is rounded by 4 scaled units and hidden when HasImage is false;
                    // its column keeps its fixed width even then.
                    var round = new RoundRectangleCachedImage(img, 4 * LayoutDimensions.Instance.reduzeFaktor);
                    round.SetBinding(VisualElement.IsVisibleProperty, "HasImage");
                    round.SetIsInAccessibleTree(false);
                    grid.Add(round, 0, 0);
                }

                var texts = new VerticalStackLayout { Spacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing), VerticalOptions = LayoutOptions.Center };
                // The date and the title share one label layout; the date is hidden while the
                // entry has no formatted date.
                var date = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderFeedKalender, null, false);
                date.SetBinding(Label.TextProperty, "FormattedDate");
                date.SetBinding(VisualElement.IsVisibleProperty, "HasFormattedDate");
                texts.Children.Add(date);
                var title = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderFeedKalender, null, false);
                // The title is cut after three lines and ends with an ellipsis.
                title.MaxLines = 3;
                title.LineBreakMode = LineBreakMode.TailTruncation;
                title.SetBinding(Label.TextProperty, "Title");
                texts.Children.Add(title);
                var subTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate);
                subTitle.MaxLines = 3;
                subTitle.LineBreakMode = LineBreakMode.TailTruncation;
                subTitle.SetBinding(Label.TextProperty, "SubTitle");
                subTitle.SetBinding(VisualElement.IsVisibleProperty, "SubTitleVisible");
                texts.Children.Add(subTitle);
                grid.Add(texts, 1, 0);
                grid.Add(arrow, 2, 0);

                var tap = new TapGestureRecognizer();
                // Binding the parameter to "." passes the whole bound item, so e.Parameter is the
                // entry itself.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                tap.Tapped += (s, e) =>
                {
                    // A tap that arrives before the binding context is set has a null parameter
                    // and is ignored. Otherwise the entry goes out as both group and item with
                    // index 0, and the sender is this template object, not the grid.
                    if (e.Parameter != null)
                        OnTapped(this, new ItemTappedEventArgs(e.Parameter, e.Parameter, 0));
                };
                grid.GestureRecognizers.Add(tap);

                // Without a border the grid is the root. With one, the grid becomes the content of
                // a frame with a scaled radius of 14 and a stroke bound to the theme, so the
                // stroke follows theme changes.
                if (!showBorder)
                    return grid;
                var border = new SelveRo { Radius = 14 * LayoutDimensions.Instance.reduzeFaktor, Thickness = 1, Content = grid };
                border.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorOutlineStroke)));
                return border;
            });
        }

        /// <summary>
        /// A row of the notifications list: a dot while the message is unread, title (bold while
        /// unread), the tile it came from and its date, an arrow, and a line below. Taps are
        /// handled by the list's selection.
        /// </summary>
        public DataTemplate MitteilungenTemplate()
        {
            return new DataTemplate(() =>
            {
                var dot = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidTopBar);
                dot.Text = FontAwesome.FACircle;
                // The dot is shrunk to 35 percent of the icon size, and its column is twice that:
                // 20 becomes 7, and the column is 14 wide.
                dot.FontSize *= 0.35;
                dot.VerticalTextAlignment = TextAlignment.Center;
                dot.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary)));
                // The dot is hidden only when Gelesen is true; for false, and before any value is
                // bound, it stays visible.
                dot.Triggers.Add(new DataTrigger(typeof(Label)) { Binding = new Binding("Gelesen"), Value = true, Setters = { new Setter { Property = VisualElement.IsVisibleProperty, Value = false } } });
                dot.SetIsInAccessibleTree(false);

                var arrow = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);
                arrow.Text = FontAwesome.FAChevronRight;
                arrow.VerticalTextAlignment = TextAlignment.Center;
                arrow.SetIsInAccessibleTree(false);

                var grid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = dot.FontSize * 2 },
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = arrow.FontSize * 1.1 }
                    },
                    Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16))
                };
                // The row background is bound to the theme's white, so the row keeps its colour
                // after a theme change.
                grid.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
                grid.Add(dot, 0, 0);

                var texts = new VerticalStackLayout { Spacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing) };
                var header = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate);
                header.SetBinding(Label.TextProperty, "Header");
                texts.Children.Add(header);
                var title = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderBaseTemplate);
                title.MaxLines = 3;
                title.LineBreakMode = LineBreakMode.TailTruncation;
                title.SetBinding(Label.TextProperty, "Title");
                // The title is bold only while Gelesen is false; read rows fall back to the label
                // layout's normal weight.
                title.Triggers.Add(new DataTrigger(typeof(Label)) { Binding = new Binding("Gelesen"), Value = false, Setters = { new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold } } });
                texts.Children.Add(title);
                var date = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate);
                date.SetBinding(Label.TextProperty, "DatumFormatted");
                texts.Children.Add(date);
                grid.Add(texts, 1, 0);
                grid.Add(arrow, 2, 0);

                // Zero spacing puts the grey divider line directly under each row's grid.
                var row = new VerticalStackLayout { Spacing = 0 };
                row.Children.Add(grid);
                row.Children.Add(LayoutSettings.getLayoutLineColorGrays());
                return row;
            });
        }
    }
}
