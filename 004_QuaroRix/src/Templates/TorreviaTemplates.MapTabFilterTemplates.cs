/*
 * Builds three code-defined MAUI item templates on the shared TorreviaTemplates class: an address
 * row with an optional image and a map-launch icon, a tab header with a coloured underline, and a
 * selectable filter row. Each template's factory builds a fresh control tree per item and binds
 * its controls to named properties of the bound item. The address row works out its text column
 * width from the container width, and when the image's visibility changes it recomputes that width
 * through a PropertyChanged handler. The address and tab rows can pass taps to OnTapped as
 * ItemTappedEventArgs that carry the item.
 */
using DevExpress.Maui.Core;
using QuaroRix.Converters;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using CachedImageFF = QuaroRix.BelraZo.CachedImageFF;
using StackLayout = Microsoft.Maui.Controls.StackLayout;
namespace QuaroRix.Templates
{
    public partial class TorreviaTemplates
    {
        /// <summary>
        /// canTapped adds a tap recognizer to the whole row that calls OnTapped. The icon's map
        /// launch is wired separately and does not depend on this flag.
        /// </summary>
        public DataTemplate ListMapTemplate(bool canTapped = false, bool usePadding = true)
        {
            // The factory runs once per item the list creates, so roundImg, titleStack and
            // itemRowContent in the closures below belong to that one row.
            return new DataTemplate(() =>
            {
                var itemRowContent = new Grid() { RowSpacing = 0 };
                itemRowContent.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
                itemRowContent.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));

                // Three columns hold the image, the text and the location icon. The icon column is
                // half the image width, using integer division after the cast: a ListImage width
                // of 81 gives columns of 81, star and 40.
                itemRowContent.ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition()
                    {
                        Width = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage),
                    },
                    new ColumnDefinition()
                    {
                        Width = GridLength.Star,
                    },
                    new ColumnDefinition()
                    {
                        Width = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage)/2,
                    },
                };
                // One auto row, so the row height follows the taller of the image and the text
                // stack.
                itemRowContent.RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition
                    {
                        Height = GridLength.Auto,
                    }
                };

                itemRowContent.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);

                CachedImageFF img = new CachedImageFF();
                RoundRectangleCachedImage roundImg = new RoundRectangleCachedImage(img, 0);

                VerticalStackLayout titleStack = new VerticalStackLayout()
                {
                    Spacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing),
                    VerticalOptions = LayoutOptions.Center
                };


                // The text stack is given an explicit width: the container width minus the
                // horizontal padding, both fixed columns and the two column gaps between three
                // columns. For example, 400 - (16+16) - 80 - 40 - 12 - 12 = 224. It reads
                // Width.Value, which relies on columns 0 and 2 being absolute widths.
                titleStack.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - itemRowContent.Padding.HorizontalThickness - (double)itemRowContent.ColumnDefinitions[0].Width.Value - (double)itemRowContent.ColumnDefinitions[2].Width.Value - itemRowContent.ColumnSpacing - itemRowContent.ColumnSpacing;
                

                // The handler keeps the text width in step with the image. When HasImage turns the
                // image off, column 0 collapses to 0, but its column gap stays in the grid.
                roundImg.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == RoundRectangleCachedImage.IsVisibleProperty.PropertyName)
                    {
                        if (!roundImg.IsVisible)
                        {
                            // Hiding the image widens the text by the image width plus one gap
                            // (224 + 80 + 12 = 316). The negative left margin then pulls the text
                            // over the leftover gap so it starts at the padding edge.
                            itemRowContent.ColumnDefinitions[0].Width = 0;

                            titleStack.WidthRequest = titleStack.WidthRequest + (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage) + (double)itemRowContent.ColumnSpacing;

                            titleStack.Margin = new Thickness(-itemRowContent.ColumnSpacing, 0, 0, 0);
                        }
                        else
                        {
                            // Showing the image again restores column 0 and recomputes the width
                            // from scratch with the same formula as the initial setup, rather than
                            // subtracting the earlier increase.
                            itemRowContent.ColumnDefinitions[0].Width = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage);

                            titleStack.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - itemRowContent.Padding.HorizontalThickness - (double)itemRowContent.ColumnDefinitions[0].Width.Value - (double)itemRowContent.ColumnDefinitions[2].Width.Value - itemRowContent.ColumnSpacing - itemRowContent.ColumnSpacing;
                            
                            titleStack.Margin = 0;
                        }
                    }
                };

                // The requested size is taken from the converter's preferred dimensions, so the
                // control asks for the same size the converter produces the source for.
                img.Aspect = Aspect.AspectFit;
                img.WidthRequest = (double)imageSrcConverterBasicFotoNoCenter.PreferedWidth;
                img.HeightRequest = (double)imageSrcConverterBasicFotoNoCenter.PreferedHeight;

                // The item's Image value goes through the converter into the cache source. The
                // binding is one-way, so the control never writes back to the item.
                img.SetBinding(CachedImageFF.CacheUrlSource, "Image", BindingMode.OneWay, imageSrcConverterBasicFotoNoCenter);
                // This binding is what raises the IsVisible change that the handler above reacts
                // to.
                roundImg.SetBinding(RoundRectangleCachedImage.IsVisibleProperty, "HasImage");
                roundImg.VerticalOptions = LayoutOptions.Center;
                roundImg.HorizontalOptions = LayoutOptions.Center;
                // The image is kept out of the accessibility tree, so screen readers only meet the
                // text and the icon.
                roundImg.SetValue(AutomationProperties.IsInAccessibleTreeProperty, false);
                itemRowContent.Add(roundImg, 0);


                // The address is held to one line and cut off at the end, and it is shown only
                // when AddressAvailable is true.
                TextLabel lblTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderBaseTemplate);
                lblTitle.LineBreakMode = LineBreakMode.TailTruncation;
                lblTitle.MaxLines = 1;
                lblTitle.SetBinding(Label.TextProperty, "Address");
                lblTitle.SetBinding(Label.IsVisibleProperty, "AddressAvailable");
                titleStack.Add(lblTitle);

                // The status uses formatted text so it can mix styles in spans, and it may wrap to
                // three lines before truncating.
                TextLabel lblSubtitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate);
                lblSubtitle.MaxLines = 3;
                lblSubtitle.VerticalTextAlignment = TextAlignment.Center;
                lblSubtitle.VerticalOptions = LayoutOptions.Center;
                lblSubtitle.LineBreakMode = LineBreakMode.TailTruncation;
                lblSubtitle.SetBinding(Label.FormattedTextProperty, "FormattedStatus");
                lblSubtitle.SetBinding(Label.IsVisibleProperty, "FormattedStatusVisible");
                titleStack.Add(lblSubtitle);

                TextLabel lblSubTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItemItalic);
                lblSubTitle.SetBinding(Label.FormattedTextProperty, "GemeindeName");
                lblSubTitle.SetBinding(Label.IsVisibleProperty, "GemeindeNameVisible");
                titleStack.Add(lblSubTitle);

                itemRowContent.Add(titleStack, 1);



                // CommandParameter is bound to ".", so the tap parameter is the row's item itself.
                // An item whose type is not itemBase fails at the cast in the handler.
                var gestureRecognizer = new TapGestureRecognizer();
                gestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                gestureRecognizer.Tapped += (s, e) =>
                {
                    itemBase vm = (itemBase)e.Parameter;

                    // The returned task is discarded, so the tap handler returns at once and the
                    // external map app opens at the item's coordinates with its Title as the
                    // label.
                    _ = Map.Default.OpenAsync(new Microsoft.Maui.Devices.Sensors.Location(vm.Latitude, vm.Longitude), new MapLaunchOptions { Name = vm.Title });
                };

                FontAwesomeIconTextLabel icon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightLocation);
                icon.Text = FontAwesome.FALocationArrow;
                icon.VerticalOptions = LayoutOptions.Center;
                icon.HorizontalOptions = LayoutOptions.End;
                icon.VerticalTextAlignment = TextAlignment.Center;
                icon.HorizontalTextAlignment = TextAlignment.End;
                icon.GestureRecognizers.Add(gestureRecognizer);
                icon.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
                // The map icon is added only when App.KioskGnr is 0. Otherwise column 2 stays
                // empty, but its width is still subtracted from the text width.
                if (App.KioskGnr == 0) {
                    itemRowContent.Add(icon, 2, 0);
                }
                if (canTapped)
                {
                    var gesture = new TapGestureRecognizer();
                    gesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                    gesture.Tapped += (s, e) =>
                    {
                        // The item is passed as both group and item, and the index is always 0, so
                        // OnTapped handlers cannot rely on the index.
                        ItemTappedEventArgs eItem = new ItemTappedEventArgs(e.Parameter, e.Parameter, 0);
                        OnTapped(s, eItem);
                    };
                    itemRowContent.GestureRecognizers.Add(gesture);
                } 


                return itemRowContent;
            });
        }
        /// <summary>
        /// Builds a tab header in a single auto-width column, so each tab is as wide as its padded
        /// name. When useTapEvent is set, taps are passed to OnTapped.
        /// </summary>
        public DataTemplate TabTemplate(bool useTapEvent = false)
        {
            return new DataTemplate(() =>
            {
                var lstContent = new Grid()
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                };
                lstContent.Padding = new Thickness(0, 0, 0, 0);

                // Row 0 holds the name and row 1 the underline bar, with FeedSpacing12 as the gap
                // set below.
                lstContent.RowDefinitions = new RowDefinitionCollection
                 {
                     new RowDefinition
                     {
                        Height = GridLength.Auto,
                     },
                    new RowDefinition
                     {
                        Height = GridLength.Auto,
                     }
                 };
                lstContent.ColumnDefinitions = new ColumnDefinitionCollection
                 {
                     new ColumnDefinition
                     {
                        Width = GridLength.Auto,
                     }
                 };
                lstContent.ColumnSpacing = 0;
                lstContent.RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);

                TextLabel tab1header = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTabViewHeader);
                tab1header.HorizontalTextAlignment = TextAlignment.Center;
                // Horizontal padding of FeedSpacing12 on each side widens the auto column and,
                // with it, the underline.
                tab1header.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0);

                tab1header.SetBinding(Label.FontFamilyProperty, ThemeFont.Instance.GetBinding<ThemeFont>(nameof(ThemeFont.Regular)));
                // Both the colour and the text come from the item, so the active or inactive
                // styling is decided by the bound object.
                tab1header.SetBinding(Label.TextColorProperty, "TextColor");
                tab1header.SetBinding(Label.TextProperty, "Name");
                SemanticProperties.SetHint(tab1header, AppResourceTexts.lblSchaltfläche);

                lstContent.Add(tab1header, 0, 0);

                // The bar is 2 units scaled by reduzeFaktor, so a factor of 1.5 gives a height of
                // 3. Its colour comes from EnableColor, and it is visible only while IsOn is true.
                var colorGrid = new StackLayout() {
                    VerticalOptions = LayoutOptions.Center,
                    HeightRequest = 2 * LayoutDimensions.Instance.reduzeFaktor
                }; 

                colorGrid.SetBinding(VisualElement.BackgroundColorProperty, "EnableColor");
                colorGrid.SetBinding(VisualElement.IsVisibleProperty, "IsOn");

                lstContent.Add(colorGrid, 0, 1);
                // The bar fills the column horizontally, so it matches the width the label gives
                // the auto column.
                colorGrid.HorizontalOptions = LayoutOptions.FillAndExpand;

                if (useTapEvent)
                {
                    var gesture = new TapGestureRecognizer();
                    gesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                    gesture.Tapped += (s, e) =>
                    {
                        // As in the address row, the item is passed as both group and item with
                        // index 0.
                        ItemTappedEventArgs eItem = new ItemTappedEventArgs(e.Parameter, e.Parameter, 0);
                        OnTapped(s, eItem);
                    };
                    lstContent.GestureRecognizers.Add(gesture);
                }
                return lstContent;
            });
        }


        /// <summary>
        /// Builds a filter option row: a check mark column, the option text with an optional hint
        /// beneath it, and a separator line below the row.
        /// </summary>
        public DataTemplate FilterTemplate()
        {
            return new DataTemplate(() =>
            {
                var vStack = new VerticalStackLayout();
                var lstContent = new Grid()
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                };
                FontAwesomeIconTextLabel icon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightBottomInfoFilter);
                lstContent.ColumnDefinitions = new ColumnDefinitionCollection
                 {
                     new ColumnDefinition
                     {
                        // The check column is as wide as the icon's font size, so the glyph fits.
                        // Because it is an absolute width, the column keeps its space when the
                        // check is hidden, and the text stays aligned across selected and
                        // unselected rows.
                        Width = icon.FontSize,
                     },
                     new ColumnDefinition
                     {
                        Width = GridLength.Star,
                     }
                 };
                lstContent.RowDefinitions = new RowDefinitionCollection
                 {
                     new RowDefinition
                     {
                        Height = GridLength.Auto,
                     }
                 };
                lstContent.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);
                // A single value gives uniform FeedSpacing16 padding on all four sides.
                lstContent.Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);
                icon.Text = FontAwesome.FACheck;
                icon.VerticalTextAlignment = TextAlignment.Center;
                // The check mark is shown only for items whose IsSelected is true.
                icon.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
                lstContent.Add(icon, 0, 0);
                var stack = new VerticalStackLayout() { VerticalOptions = LayoutOptions.FillAndExpand };
                TextLabel label = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelBottomSheetFullscreen);
                label.SetBinding(Label.TextProperty, "Text");
                label.VerticalTextAlignment = TextAlignment.Center;
                stack.Add(label);

                TextLabel hintLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFilterHint);
                hintLabel.SetBinding(Label.TextProperty, "Hint");
                // The hint line is shown only when HasHint is true. Otherwise the stack holds just
                // the option text.
                hintLabel.SetBinding(Label.IsVisibleProperty, "HasHint");
                hintLabel.VerticalTextAlignment = TextAlignment.Center;
                stack.Add(hintLabel);

                lstContent.Add(stack, 1, 0);
                vStack.Add(lstContent);
                // The separator is added after the grid inside the outer stack, so it spans the
                // full row width below the padding.
                vStack.Add(LayoutSettings.getLayoutLineColorGrays());
                vStack.SetValue(AutomationProperties.IsInAccessibleTreeProperty, true);
                vStack.SetValue(SemanticProperties.DescriptionProperty, hintLabel.Text);

                return vStack;
            });
        }

    }
}
