/*
 * Builds the row template for a list and a tappable category chip, using .NET MAUI layouts and
 * bindings. Each row is a two-row Grid: a content grid holding an icon tile, a title stack and a
 * chevron, then a gray separator line. The title stack gets an explicit width, worked out from the
 * app container width minus the row padding, the two fixed columns and both column spacings. A
 * handler on the icon tile recomputes that width whenever the tile is shown or hidden. The chip
 * helper binds to the item's KategorieFilterItem, flips its selection on tap and passes it on
 * through OnTapped.
 */
using QuaroRix.Converters;
using QuaroRix.BelraZo;

namespace QuaroRix.Templates;

public partial class TorreviaTemplates
{
        public DataTemplate JalravoListTemplate()
    {
        // The factory lambda runs once for each realized row, so every row gets its own controls
        // and its own closure state for the visibility handler below.
        return new DataTemplate(() =>
        {
            // GRID for each item row of main list
            var result = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Padding = 0,
            };
            result.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition {Width = GridLength.Star}
            };

            result.RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition {Height = GridLength.Auto}, //Image
                new RowDefinition {Height = GridLength.Auto} //seperator
            };

            // The chevron label is created early because its font size sets the width of column 2,
            // which the title width calculation depends on.
            var iconTextLabelInfo =
                LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);

            var itemRowContent = new Grid
            {
                RowSpacing = 0,
            };
            itemRowContent.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

            itemRowContent.Padding = new Thickness(
                LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)
            ); 

            itemRowContent.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition {Width = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage)}, //Image
                new ColumnDefinition {Width = GridLength.Star}, // middle
                new ColumnDefinition {Width = (int)iconTextLabelInfo.FontSize * 1.1}, // icon
            };
            itemRowContent.RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition {Height = GridLength.Auto},
            };
            itemRowContent.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);

            var outer = new SelveRo();
            var inner = new RoundRectangleCachedImage(new CachedImageFF(false,true) , 0.0);

            var lblTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderBaseTemplate);
            Grid? gTitle = null;
            
            FontAwesomeIconTextLabel? imgInfo = null;

            var titleStack = new VerticalStackLayout
            {
                Spacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing),
                VerticalOptions = LayoutOptions.Center
            };
            // For example, a container width of 400 with 16 px padding on each side, a 60 px image
            // column, a 22 px chevron column and a spacing of 12 gives 400 - 32 - 60 - 22 - 12 -
            // 12 = 262.
            titleStack.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor -
                                      itemRowContent.Padding.HorizontalThickness -
                                      itemRowContent.ColumnDefinitions[0].Width.Value -
                                      itemRowContent.ColumnDefinitions[2].Width.Value -
                                      itemRowContent.ColumnSpacing -
                                      itemRowContent.ColumnSpacing;


            FontAwesomeIconTextLabel? iconTextLabel = null;

            // Reacts only to IsVisible changes on the icon tile. Those changes come from its
            // HasFontAwesomeIcon binding, so the title width follows the data of each row.
            outer.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == VisualElement.IsVisibleProperty.PropertyName)
                {
                    if (!outer.IsVisible)
                    {
                        // Collapsing column 0 hands the image width and one spacing to the title.
                        // The negative left margin set below pulls the stack over the spacing gap
                        // that remains beside the empty column.
                        itemRowContent.ColumnDefinitions[0].Width = 0;
                        titleStack.WidthRequest = titleStack.WidthRequest + (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage) + itemRowContent.ColumnSpacing;
                            
                        if (gTitle != null)
                        {
                            // Narrows the title label so that it leaves room for the info icon and
                            // the grid spacing inside the title grid.
                            lblTitle.MaximumWidthRequest = titleStack.WidthRequest - imgInfo.FontSize * 1.1 - gTitle.ColumnSpacing;
                        }

                        titleStack.Margin = new Thickness(-(itemRowContent.ColumnSpacing),0,0,0);
                    }
                    else
                    {
                        // Restores the image column first because the width formula below reads
                        // ColumnDefinitions[0]. Doing it afterwards would keep the widened value.
                        itemRowContent.ColumnDefinitions[0].Width = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage);
                        titleStack.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor -
                                                  itemRowContent.Padding.HorizontalThickness -
                                                  itemRowContent.ColumnDefinitions[0].Width.Value -
                                                  itemRowContent.ColumnDefinitions[2].Width.Value -
                                                  itemRowContent.ColumnSpacing -
                                                  itemRowContent.ColumnSpacing;

                        if (gTitle != null)
                        {
                            lblTitle.MaximumWidthRequest = titleStack.WidthRequest - imgInfo.FontSize * 1.1 - gTitle.ColumnSpacing;
                        }

                        // Undoes the negative margin that is applied while the tile is hidden.
                        titleStack.Margin = new Thickness(0);
                    }
                }
            };
            
            // Image
            var iconOuterStack = new AbsoluteLayout
            {
                WidthRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth,
                HeightRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth,
            };

            iconTextLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidListIcon);
            iconTextLabel.WidthRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth;
            iconTextLabel.HeightRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth;
            iconTextLabel.VerticalOptions = LayoutOptions.Center;
            iconTextLabel.HorizontalOptions = LayoutOptions.Center;
            iconTextLabel.HorizontalTextAlignment = TextAlignment.Center;
            iconTextLabel.VerticalTextAlignment = TextAlignment.Center;
            // The glyph is sized at 40% of the tile width, truncated to an integer. For example, a
            // width of 50 gives a font size of 20.
            iconTextLabel.FontSize = (int)(imageSrcConverterBasicFotoNoCenter.PreferedWidth * 0.4);
            iconTextLabel.SetBinding(Label.TextColorProperty, "FontColor");
            // With PositionProportional, 0.5/0.5 centers the label in the AbsoluteLayout. The -1
            // width and height let it size itself.
            AbsoluteLayout.SetLayoutBounds(iconTextLabel, new Rect(0.5, 0.5, -1, -1));
            AbsoluteLayout.SetLayoutFlags(iconTextLabel, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.PositionProportional);

            iconTextLabel.SetBinding(Label.TextProperty, "FontChar",
                    BindingMode.OneWay
                );
                // The glyph and its tile both bind to HasFontAwesomeIcon, so they appear and
                // disappear together.
                iconTextLabel.SetBinding(VisualElement.IsVisibleProperty, "HasFontAwesomeIcon",
                    BindingMode.OneWay);
                iconOuterStack.Children.Add(iconTextLabel);
            
            // Radius and padding scale with reduzeFaktor. For example, a factor of 0.5 gives a
            // radius of 4.
            outer.Radius = 8 * LayoutDimensions.Instance.reduzeFaktor;
            outer.Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8);
            outer.Content = iconOuterStack;
            outer.WidthRequest = outer.HeightRequest = imageSrcConverterBasicFotoNoCenter.PreferedWidth;
            outer.VerticalOptions = LayoutOptions.FillAndExpand;
            outer.HorizontalOptions = LayoutOptions.FillAndExpand;
            // This binding drives the PropertyChanged handler above, which resizes the title
            // column.
            outer.SetBinding(VisualElement.IsVisibleProperty, "HasFontAwesomeIcon");
            
            itemRowContent.Add(outer, 0, 0);
            
            lblTitle.LineBreakMode = LineBreakMode.WordWrap;
            lblTitle.SetBinding(Label.TextProperty, "Title");
            titleStack.Children.Add(lblTitle);

            var boundConverter = new JalravoListResultConverter();
            var zeroSizeContainer = new ContentView
            {
                HorizontalOptions = LayoutOptions.Start,
            };
                
            // Binding to "." hands the whole item to the converter, and the converter's return
            // value becomes this view's content.
            zeroSizeContainer.SetBinding(ContentView.ContentProperty, ".", BindingMode.OneWay, boundConverter);
            titleStack.Children.Add(zeroSizeContainer);
                
            itemRowContent.Add(titleStack, 1, 0);

            iconTextLabelInfo.Text = FontAwesome.FAChevronRight;
            iconTextLabelInfo.VerticalOptions = LayoutOptions.Center;
            iconTextLabelInfo.HorizontalOptions = LayoutOptions.End;
            iconTextLabelInfo.VerticalTextAlignment = TextAlignment.Center;
            iconTextLabelInfo.HorizontalTextAlignment = TextAlignment.End;
            // The chevron is hidden from screen readers, so only the title and the converted
            // content are announced.
            AutomationProperties.SetIsInAccessibleTree(iconTextLabelInfo, false);
            itemRowContent.Add(iconTextLabelInfo, 2, 0);
            
            result.Add(itemRowContent, 0, 0);
            
            var topBorder = LayoutSettings.getLayoutLineColorGrays();
            // The separator sits in the second auto-height row, below the item content.
            result.Add(topBorder, 0, 1);

            return result;
        });
    }
    
    
    /// <summary>
    /// A negative maxHeight means the height is left free. Zero or more fixes the chip height and
    /// scales the text from it.
    /// </summary>
    private SelveRo GetKategorieNameFilter(double maxHeight = -1)
    {
        var pinLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout
            .IconTextLabelFontAwesomeListFilter);
        pinLabel.Text = FontAwesome.FAFilter;
        // The filter icon shows only while the bound filter item is selected, and its color
        // follows the item's text color.
        pinLabel.SetBinding(Label.TextColorProperty, "KategorieFilterItem.TextColor", BindingMode.OneWay);
        pinLabel.SetBinding(VisualElement.IsVisibleProperty, "KategorieFilterItem.IsSelected", BindingMode.OneWay);

        pinLabel.VerticalTextAlignment = TextAlignment.Center;
        pinLabel.HorizontalTextAlignment = TextAlignment.Center;
        pinLabel.Padding = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacing),0);
        
        var kategorieTextLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
        kategorieTextLabel.SetBinding(Label.TextProperty, "KategorieText", BindingMode.OneWay);
        kategorieTextLabel.SetBinding(Label.TextColorProperty, "KategorieFilterItem.TextColor", BindingMode.OneWay);

        var kategorieAccount = new SelveRo();
        kategorieAccount.Padding = new Thickness(8 * LayoutDimensions.Instance.reduzeFaktor, 0, 8 * LayoutDimensions.Instance.reduzeFaktor, 0);
        // Stroke, stroke thickness and background all come from the filter item, so the chip's
        // look follows the selection state it reports.
        kategorieAccount.SetBinding(Border.StrokeThicknessProperty, "KategorieFilterItem.Thickness");
        kategorieAccount.SetBinding(VisualElement.BackgroundColorProperty, "KategorieFilterItem.Background");
        kategorieAccount.SetBinding(Border.StrokeProperty, "KategorieFilterItem.Stroke");

        if (maxHeight >= 0)
        {
            kategorieAccount.HeightRequest = maxHeight;
            // The font size is 60% of the fixed height. For example, a height of 30 gives 18.
            kategorieTextLabel.FontSize = kategorieAccount.HeightRequest * 0.6;
            kategorieAccount.Radius = 8 * LayoutDimensions.Instance.reduzeFaktor;
        }
        else
        {
            kategorieAccount.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
        }
        
        // This has to run after the maxHeight branch so that the icon matches a font size that may
        // have been derived from the height.
        pinLabel.FontSize = kategorieTextLabel.FontSize;
        kategorieAccount.HorizontalOptions = LayoutOptions.Start;
        // A fixed-height chip allows one line, a free one two. Any extra text is cut off at the
        // tail.
        kategorieTextLabel.MaxLines = maxHeight >= 0 ? 1 : 2;
        kategorieTextLabel.LineBreakMode = LineBreakMode.TailTruncation;
        kategorieTextLabel.VerticalTextAlignment = TextAlignment.Center;

        var content = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = GridLength.Auto },
                new ColumnDefinition { Width = GridLength.Star },
            },
            RowDefinitions =
            {
                new RowDefinition { Height = GridLength.Star },
            },

            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.Center,
            ColumnSpacing = 0
        };
        
        content.Add(pinLabel,0,0);
        content.Add(kategorieTextLabel,1,0);
        
        kategorieAccount.Content = content;
        // The whole chip is hidden when the item has no category text.
        kategorieAccount.SetBinding(VisualElement.IsVisibleProperty, "HasKategorieText");

        var tapGesture = new TapGestureRecognizer();
        // The filter item is supplied as CommandParameter, and MAUI delivers it in
        // TappedEventArgs.Parameter.
        tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, "KategorieFilterItem", BindingMode.OneWay);

        tapGesture.Tapped += (s, e) =>
        {
            var item = e.Parameter;
            // Taps whose parameter is not a TorreviaFilterObjTemplate, including null, are
            // ignored.
            if (item is Helpers.TorreviaFilterObjTemplate selectedKategorieFilter)
            {
                // The selection is toggled before OnTapped is raised, so handlers see the new
                // state. The event args carry the filter item as both item and group, with index
                // 0.
                selectedKategorieFilter.IsSelected = !selectedKategorieFilter.IsSelected;

                ItemTappedEventArgs? eventArgs = new ItemTappedEventArgs(selectedKategorieFilter, selectedKategorieFilter, 0);
                OnTapped(this, eventArgs);
            }
        };
        kategorieAccount.GestureRecognizers.Add(tapGesture);
        return kategorieAccount;
    }
    
}
