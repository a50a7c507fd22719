/*
 * Builds the row view for route items in a list, one DataTemplate per item. OnSelectTemplate
 * passes each item to Template, whose factory builds a grid with four rows: a header, a map, a
 * text and stats block, and a separator line. The two image converters are created on the first
 * factory run and then shared by all later rows. The map for an item is built once, stored in the
 * item's mv with Loaded set to true, and on later runs it is detached from its old parent and
 * re-added. Taps on the header's more icon, and the map's SwitchContent, both reach subscribers of
 * Clicked through OnTapped.
 */
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Views;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaroRix.Templates
{
    /// <summary>
    /// Subclass of the MAUI DataTemplateSelector. Its templates are built per item rather than per
    /// item type, because each DataTemplate captures the item it was created for.
    /// </summary>
    public class RoutesDataTemplateSelector
        : DataTemplateSelector
    {
        /// <summary>
        /// Sizes image loading for the full-width map area. It is null until the first factory run,
        /// and after that every row built by this selector reuses the same instance.
        /// </summary>
        public ImageSourceValueConverter imageSrcConverterFullLandscape;
        /// <summary>
        /// Sizes the square header logo. It is created in the same block as
        /// imageSrcConverterFullLandscape, so the two fields are null or set together.
        /// </summary>
        public ImageSourceValueConverter imageSrcConverterFeedLogo;
        /// <summary>
        /// Passed to every MapView and TorreviaTemplates that this selector creates.
        /// </summary>
        public Gem2GoHttpConnection connection;

        /// <summary>
        /// Only the connection is set here; the converters stay null until a template factory first
        /// runs.
        /// </summary>
        public RoutesDataTemplateSelector(Gem2GoHttpConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Casts the bound object to routeItem and returns a template built for that item. Any
        /// exception from the cast or from building the DataTemplate yields null. The factory body
        /// runs later, when the template is instantiated, so exceptions thrown there are not caught
        /// by this try.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item,
                                                         BindableObject container)
        {
            try
            {
                // A null item casts without error, so Template receives null and the failure only
                // shows when the factory reads itemData.
                return Template((routeItem)item);
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Raises Clicked with the original sender and arguments unchanged. Nothing happens when no
        /// handler is subscribed.
        /// </summary>
        void OnTapped(object sender,
                      EventArgs e)
        {
            if (Clicked != null)
                Clicked(sender,
                        e);
        }

        /// <summary>
        /// Returns a DataTemplate whose factory closes over itemData and this selector. Each run of
        /// the factory builds a fresh view tree. When the factory runs again for an item that is
        /// already Loaded, the map stored on the item is moved into the new tree instead of being
        /// rebuilt.
        /// </summary>
        public DataTemplate Template(routeItem itemData)
        {
            return new DataTemplate(() =>
            {
                // Both converters are assigned together in this block, so testing one of them is
                // enough. The layout values read here on the first run fix the image sizes for
                // every later row.
                if (imageSrcConverterFullLandscape == null)
                {
                    imageSrcConverterFullLandscape = new ImageSourceValueConverter();
                    // The usable width is the container width minus the left and right content
                    // spacing. For example, 400 - 16 - 16 gives 368.
                    imageSrcConverterFullLandscape.PreferedWidth = (int)((LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor)
                                                                         - (LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft)) - (LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight)));
                    // The height is 0.583 of the width, truncated by the int cast. For example,
                    // 368 * 0.583 = 214.544 becomes 214. MapView receives this value as its
                    // height.
                    imageSrcConverterFullLandscape.PreferedHeight = (int)(((double)imageSrcConverterFullLandscape.PreferedWidth) * .583);

                    imageSrcConverterFeedLogo = new ImageSourceValueConverter();
                    // The logo edge is twice the font size of the LabelListNewsGs label, so a 14
                    // point font gives 28.
                    imageSrcConverterFeedLogo.PreferedWidth = (int)((double)2.0 * (LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs).FontSize));
                    // Equal width and height keep the logo square.
                    imageSrcConverterFeedLogo.PreferedHeight = imageSrcConverterFeedLogo.PreferedWidth;
                    imageSrcConverterFeedLogo.UseCentering = false;
                }

                // Root of the row. Its padding uses the content spacing left and right and
                // FeedSpacing top and bottom, and its background follows the theme's ColorWhite
                // binding.
                Grid viewLayoutFullLine = new Grid()
                {
                    RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                    ColumnSpacing = 0
                }.Apply((e) => e.SetBinding(Grid.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite")))
                .Apply((e) => e.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                                                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                                                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                                                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing)))
                ;
                // There is one star column, so every row of the root spans the full padded width.
                viewLayoutFullLine.ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition()
                    {
                        Width = GridLength.Star,
                    }
                };
                // The rows are 0 for the header, 1 for the map, 2 for the title, preview and
                // stats, and 3 for the separator line.
                viewLayoutFullLine.RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition() // News Logo title, date
                    {
                        Height= GridLength.Auto
                    },
                    new RowDefinition()
                    {
                        Height= GridLength.Auto
                    },
                    new RowDefinition()
                    {
                        Height= GridLength.Auto
                    },
                    new RowDefinition()
                    {
                        Height= GridLength.Auto
                    },
                };

                // Header grid. Its columns are the logo or letter badge (auto), the two text lines
                // (star, which takes the remaining width) and the more-action icon (auto).
                var viewFeedString = new Grid()
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };
                viewFeedString.ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition()
                    {
                        Width = GridLength.Auto
                    },
                    new ColumnDefinition()
                    {
                        Width = GridLength.Star
                    },
                    new ColumnDefinition()
                    {
                        Width = GridLength.Auto
                    }
                };
                // The header has a single auto row, so its height follows the tallest of the three
                // cells.
                viewFeedString.RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition() // News Logo title, date
                    {
                        Height= GridLength.Auto
                    },
                    
                };

                // Width and height both come from the logo converter's PreferedWidth, so the logo
                // is square with AspectFill cropping.
                CachedImageFF media = new CachedImageFF()
                                        {
                                            Aspect = Microsoft.Maui.Aspect.AspectFill,
                                            WidthRequest = (double)imageSrcConverterFeedLogo.PreferedWidth,
                                            HeightRequest = (double)imageSrcConverterFeedLogo.PreferedWidth
                                        }
                                        ;
                // The corner radius scales with reduzeFaktor; a factor of 1 gives a radius of 4.
                var roundMedia = new RoundRectangleCachedImage(media,
                                                               (CornerRadius)(4d * LayoutDimensions.Instance.reduzeFaktor));
                // The PLogo binding is OneTime and goes through the shared logo converter, so the
                // image is resolved once per view instance.
                media.SetBinding(CachedImageFF.CacheUrlSource, "PLogo", BindingMode.OneTime, converter: imageSrcConverterFeedLogo);
                roundMedia.Margin = new Thickness(0, 0,
                                                  LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                // The rounded logo is shown only when HasPLogo is true, read once.
                roundMedia.SetBinding(VisualElement.IsVisibleProperty, "HasPLogo", BindingMode.OneTime);
                // Letter fallback, centered in both directions inside its badge.
                TextLabel labelText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie).Apply((e) => e.VerticalTextAlignment = TextAlignment.Center)
                                                                                                                  .Apply((e) => e.HorizontalTextAlignment = TextAlignment.Center);
                labelText.SetBinding(Label.TextProperty, "PLetter", BindingMode.OneWay);

                // The badge is one unit larger than the logo on each axis, so 28 gives 29. It has
                // the same right margin as the logo and the ColorGrays200 theme background.
                SelveRo borderText = new SelveRo()
                {
                    Margin = new Thickness(0, 0,
                                           LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0)
                }.Apply((e) => e.Radius = (CornerRadius)(4d * LayoutDimensions.Instance.reduzeFaktor))
                 .Apply((e) => e.SetBinding(Border.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200")))
                 .Apply((e) => e.WidthRequest = (double)(imageSrcConverterFeedLogo.PreferedWidth + 1))
                 .Apply((e) => e.HeightRequest = (double)media.WidthRequest + 1);
                borderText.Content = labelText;
                // Unlike the OneTime logo bindings, HasPLetter is bound OneWay, so the badge can
                // appear or disappear when the item reports changes.
                borderText.SetBinding(VisualElement.IsVisibleProperty, "HasPLetter", BindingMode.OneWay);

                // The badge and the logo share cell 0,0. The logo is added last and so draws on
                // top, which means a visible logo covers the letter badge.
                viewFeedString.Add(borderText, 0, 0);
                viewFeedString.Add(roundMedia, 0, 0);

                // Centred vertically, so the two text lines align with the badge when the badge is
                // taller than they are.
                var vLayout = new VerticalStackLayout()
                {
                    VerticalOptions = LayoutOptions.Center
                };
                // Bound to P, kept to a single line with tail truncation, and hidden when HasP is
                // false.
                var viewFeedPLetter = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs).Apply((e) => e.LineBreakMode = LineBreakMode.TailTruncation)
                                                                                                               .Apply((e) => e.MaxLines = 1)
                                                                                                               ;
                viewFeedPLetter.SetBinding(Label.TextProperty, "P", BindingMode.OneTime);
                viewFeedPLetter.SetBinding(VisualElement.IsVisibleProperty, "HasP", BindingMode.OneTime);
                vLayout.Children.Add(viewFeedPLetter);

                // Shows FormattedDate on one line and is hidden when HasFormattedDate is false.
                var viewFeedTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsDate).Apply((e) => e.MaxLines = 1)
                                    ;
                viewFeedTitle.SetBinding(Label.TextProperty, "FormattedDate", BindingMode.OneTime);
                viewFeedTitle.SetBinding(VisualElement.IsVisibleProperty, "HasFormattedDate", BindingMode.OneTime);
                vLayout.Children.Add(viewFeedTitle);
                viewFeedString.Add(vLayout, 1, 0);

                // More-action icon in the last header column. The horizontal padding of
                // FeedSpacing widens its tap area.
                FontAwesomeIconTextLabel viewFeedIconMoreAction = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction)
                                                                                .Apply((e) => e.Text = FontAwesome.FAEllipsisV)
                                                                                .Apply((e) => e.VerticalTextAlignment = TextAlignment.Center)
                                                                                .Apply((e) => e.HorizontalTextAlignment = TextAlignment.Center)
                                                                                .Apply((e) => e.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0))
                                                                                ;
                viewFeedString.Add(viewFeedIconMoreAction, 2, 0);

                // The CommandParameter is bound to "." so the tap arguments carry the row's own
                // binding context.
                var tapImgGestureRecognizer = new TapGestureRecognizer();
                tapImgGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneTime);
                // e.Parameter is cast to itemBase, so the row's binding context must be assignable
                // to that type or the handler throws.
                tapImgGestureRecognizer.Tapped += (s, e) =>
                {
                    // A fresh TorreviaTemplates is created for every tap. Its Clicked event is
                    // forwarded to this selector's Clicked event.
                    var te = new TorreviaTemplates() { connection = connection };
                    te.Clicked += (s, e) =>
                    {
                        OnTapped(s, e);
                    };
                    // Opens the bottom sheet for the tapped item.
                    te.GetListBottomSheet((itemBase)e.Parameter);
                };
                viewFeedIconMoreAction.GestureRecognizers.Add(tapImgGestureRecognizer);
                // The header goes in row 0 of the root.
                viewLayoutFullLine.Add(viewFeedString, 0, 0);




                // Route title, at most two lines with tail truncation and a line height of 1.24.
                TextLabel labelTextTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews).Apply((e) => e.LineBreakMode = LineBreakMode.TailTruncation)
                                                                                                                        .Apply((e) => e.MaxLines = 2)
                                                                                                                        .Apply((e) => e.LineHeight = 1.24)
                                                                                                                        ;
                // A new rounded border is created on every run. It is filled only when the map is
                // wrapped; the HMS branch leaves it unused.
                SelveRo borderMap = new SelveRo() { Padding = 0 }
                .Apply((e) => e.Radius = (CornerRadius)(14 * LayoutDimensions.Instance.reduzeFaktor));

                // First build for this item: a new map is created and stored on the item. Every
                // later run takes one of the reuse branches below.
                if ((itemData.Loaded == false))
                {
                    // The map height comes from the full-landscape converter, so its proportions
                    // follow the 0.583 ratio worked out above. The two flags are read from the
                    // shared configuration.
                    MapView mapGs = new MapView(connection,null,Tools.instanceConfig.HasWikitude,Tools.instanceConfig.HasBaseMap,true,false,imageSrcConverterFullLandscape.PreferedHeight)
                    {
                        Item = itemData,
                    };

                    // If the item has neither a valid coordinate pair nor a polygon, dataMap stays
                    // empty and the map is loaded with no route and no pins.
                    var dataMap = new mapViewData();
                    // The point test needs both Latitude and Longitude to be numbers. A polygon
                    // alone, even with a NaN point, is enough to enter this block.
                    if ((!Double.IsNaN(itemData.Latitude) && !Double.IsNaN(itemData.Longitude)) || itemData.polygon != null)
                    {
                        // When a polygon exists it wins over the single point, even if Latitude
                        // and Longitude are valid.
                        if (itemData.polygon != null)
                        {
                            dataMap.Route = new List<mapViewDataPin>();

                            // Points with a NaN coordinate or an empty title are dropped. For
                            // example, three points where one has no title give two route pins.
                            // All pins share the item's MapIcon and MapIconDesc.
                            dataMap.Route = itemData.polygon.Where(pi => !Double.IsNaN(pi.Latitude) && !Double.IsNaN(pi.Longitude) && !String.IsNullOrEmpty(pi.Title))
                                                            .Select(pi => new mapViewDataPin()
                                                            {
                                                                PinTitle = pi.Title,
                                                                Latitude = pi.Latitude,
                                                                Longitude = pi.Longitude,
                                                                PinIcon = itemData.MapIcon,
                                                                PinIconDesc = itemData.MapIconDesc,
                                                            }).ToList();
                        }
                        else
                        {
                            // Single-point case: one pin carrying the item's title, photo and map
                            // icon.
                            dataMap.Pins = new System.Collections.Generic.List<mapViewDataPin>();
                            dataMap.Pins.Add(new mapViewDataPin()
                            { Latitude = itemData.Latitude, Longitude = itemData.Longitude, PinTitle= itemData.Title, PinFoto= itemData.foto,PinIcon= itemData.MapIcon,PinIconDesc= itemData.MapIconDesc });
                        }
                    }

                    // Loaded is set before the map is stored in mv below. Both reuse branches read
                    // mv whenever Loaded is true.
                    itemData.Loaded = true;
                    // The first callback always returns true and the second always returns false,
                    // whatever arguments they receive.
                    mapGs.LoadDetailData(dataMap,
                    (pcSender, clickActionData) =>
                    {
                        return true;
                    }, (pcSender, ev) =>
                    {
                        return false;
                    },
                        true);

                    // Map content switches are forwarded to this selector's Clicked subscribers.
                    mapGs.SwitchContent += (s, e) =>
                    {
                        OnTapped(s, e);
                    };
                    // Keeping the map on the item lets later factory runs reuse it instead of
                    // loading it again.
                    itemData.mv = mapGs;
                    // When Huawei Mobile Services are available the map is added without the
                    // rounded border; otherwise it is wrapped in borderMap. The reuse branches
                    // below assume the same choice, because they cast the old parent to Grid or to
                    // SelveRo to match it.
                    if (Gem2GoHttpConnection.IsHuaweiMobileServicesAvailable)
                        viewLayoutFullLine.Add(mapGs, 0, 1);
                    else
                    {
                        borderMap.Content = mapGs;
                        viewLayoutFullLine.Add(borderMap, 0, 1);
                    }
                }
                else if (Gem2GoHttpConnection.IsHuaweiMobileServicesAvailable)
                {
                    // A view can belong to only one parent. The map is therefore removed from the
                    // Grid that held it before it is added to this row's root grid at row 1.
                    if (itemData.mv.Parent != null)
                    {
                        ((Grid)itemData.mv.Parent).Children.Remove((IView)itemData.mv);
                        // Clears the Parent reference explicitly after removing the map from the
                        // old grid's children.
                        itemData.mv.Parent = null;
                    }
                    viewLayoutFullLine.Add(itemData.mv, 0, 1);
                }
                else
                {
                    // In this branch the map was placed inside a SelveRo, so its parent is
                    // cleared by emptying that border's Content before it is moved into the fresh
                    // borderMap.
                    if (itemData.mv.Parent != null)
                    {
                        ((SelveRo)itemData.mv.Parent).Content = null;
                        // Clears the Parent reference explicitly after emptying the old border's
                        // Content.
                        itemData.mv.Parent = null;
                    }

                    // The map moves into this run's new borderMap, which then takes row 1 of the
                    // root.
                    borderMap.Content = itemData.mv;
                    viewLayoutFullLine.Add(borderMap, 0, 1);
                }

                // OneTime binding, so the title is read once per view instance.
                labelTextTitle.SetBinding(Label.TextProperty, "Title", BindingMode.OneTime);

                // Stacks the title, the preview text and the stats grid with FeedSpacing between
                // them.
                VerticalStackLayout viewLayoutFeedAll = new VerticalStackLayout()
                {
                    Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing)
                };
                viewLayoutFeedAll.Children.Add(labelTextTitle);




                var viewFeedSubString = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem).Apply((e) => e.MaxLines = 2)
                                                                                                                  .Apply((e) => e.LineHeight = 1.3)
                                                                                                                  .Apply((e) => e.LineBreakMode = LineBreakMode.TailTruncation)
                                                                                                                  ;
                // Shows VorschauText in up to two truncated lines with a line height of 1.3, and
                // is hidden when HasVorschauText is false.
                viewFeedSubString.SetBinding(Label.TextProperty, "VorschauText", BindingMode.OneTime);
                viewFeedSubString.SetBinding(VisualElement.IsVisibleProperty, "HasVorschauText", BindingMode.OneTime);
                viewLayoutFeedAll.Children.Add(viewFeedSubString);



                var viewFeedCat = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie).Apply((e) => e.MaxLines = 1)
                                                                                                              .Apply((e) => e.LineBreakMode = LineBreakMode.TailTruncation)
                                                                                                              ;
                viewFeedCat.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorHeadingsDark"));
                viewFeedCat.SetBinding(Label.TextProperty, "KategorieText", BindingMode.OneWay);
                viewFeedCat.SetBinding(VisualElement.IsVisibleProperty, "HasKategorieText", BindingMode.OneWay);

                // Stats grid with three columns of equal star weight, so each gets a third of the
                // width after the FeedSpacing12 gaps.
                var viewFeedStringLength = new Grid()
                {
                    RowSpacing = 0,
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                };
                viewFeedStringLength.ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition()
                    {
                        Width = new GridLength(33, GridUnitType.Star)
                    },
                    new ColumnDefinition()
                    {
                        Width = new GridLength(33, GridUnitType.Star)
                    },
                    new ColumnDefinition()
                    {
                        Width = new GridLength(33, GridUnitType.Star)
                    }
                };
                viewFeedStringLength.RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition()
                    {
                        Height= GridLength.Auto
                    },
                };


                // Difficulty column. Its header sits in row 0 and its value in row 1, it is
                // aligned to the start, and both labels are hidden by HasDifficultString.
                var viewFeedStringInfoDifficult = new Grid()
                {
                    RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
                }
                .Apply((e) => e.ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition()
                    {
                        Width = GridLength.Star
                    }
                })
                .Apply((e) => e.RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition()
                    {
                        Height= GridLength.Auto
                    },
                    new RowDefinition()
                    {
                        Height= GridLength.Auto
                    },
                })
                .Apply((e) => e.HorizontalOptions = LayoutOptions.Start);

                // Bold header whose text comes from DifficultStringHeader in the theme's dark
                // heading color.
                TextLabel viewFeedStringInfoDifficultHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie).Apply((e) => e.MaxLines = 1)
                                                                                                                                           .Apply((e) => e.LineBreakMode = LineBreakMode.TailTruncation)
                                                                                                                                           .Apply((e) => e.CustomFont = TextLabel.FontStyle.PoppinsBold)
                                                                                                                                           .Apply((e) => e.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorHeadingsDark")))
                                                                                                                                           .Apply((e) => e.HorizontalTextAlignment = TextAlignment.Start)
                                                                                                                                           .Apply((e) => e.SetBinding(Label.TextProperty, "DifficultStringHeader", BindingMode.OneWay))
                                                                                                                                           .Apply((e) => e.SetBinding(Label.IsVisibleProperty, "HasDifficultString", BindingMode.OneWay))
                                                                                                                                           ;

                viewFeedStringInfoDifficult.Add(viewFeedStringInfoDifficultHeader, 0, 0);

                // The value's text color is bound to the item's DifficultColor rather than to the
                // theme.
                TextLabel viewFeedDrivingGrade = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie).Apply((e) => e.HorizontalTextAlignment = TextAlignment.Start)
                                                                                                                             .Apply((e) => e.SetBinding(Label.TextProperty, "DifficultString", BindingMode.OneWay))
                                                                                                                             .Apply((e) => e.SetBinding(Label.TextColorProperty, "DifficultColor", BindingMode.OneWay))
                                                                                                                             .Apply((e) => e.SetBinding(Label.IsVisibleProperty, "HasDifficultString", BindingMode.OneWay))
                                                                                                                             ;
                viewFeedStringInfoDifficult.Add(viewFeedDrivingGrade, 0, 1);


                // Add without a column or row places the difficulty grid in cell 0,0.
                viewFeedStringLength.Add(viewFeedStringInfoDifficult);


                // Time column, centred within the middle third, with the same header and value
                // layout as the difficulty column.
                var viewFeedStringInfoTime = new Grid()
                {
                    RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
                }
                .Apply((e) => e.ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition()
                    {
                        Width = GridLength.Star
                    }
                })
                .Apply((e) => e.RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition()
                    {
                        Height= GridLength.Auto
                    },
                    new RowDefinition()
                    {
                        Height= GridLength.Auto
                    },
                })
                .Apply((e) => e.HorizontalOptions = LayoutOptions.Center);
                // Its header uses TimeStringHeader and is centre-aligned to match the column.
                TextLabel viewFeedStringInfoTimeHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie).Apply((e) => e.MaxLines = 1)
                                                                                                                                     .Apply((e) => e.LineBreakMode = LineBreakMode.TailTruncation)
                                                                                                                                     .Apply((e) => e.CustomFont = TextLabel.FontStyle.PoppinsBold)
                                                                                                                                     .Apply((e) => e.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorHeadingsDark")))
                                                                                                                                     .Apply((e) => e.HorizontalTextAlignment = TextAlignment.Center)
                                                                                                                                     .Apply((e) => e.SetBinding(Label.TextProperty, "TimeStringHeader", BindingMode.OneWay))
                                                                                                                                     .Apply((e) => e.SetBinding(Label.IsVisibleProperty, "HasTimeString", BindingMode.OneWay))
                                                                                                                                     ;
                viewFeedStringInfoTime.Add(viewFeedStringInfoTimeHeader, 0, 0);

                // The time value and its header are both hidden when HasTimeString is false.
                TextLabel viewFeedTime = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie).Apply((e) => e.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorHeadingsDark")))
                                                                                                                     .Apply((e) => e.HorizontalTextAlignment = TextAlignment.Center)
                                                                                                                     .Apply((e) => e.SetBinding(Label.TextProperty, "TimeString", BindingMode.OneWay))
                                                                                                                     .Apply((e) => e.SetBinding(Label.IsVisibleProperty, "HasTimeString", BindingMode.OneWay))
                                                                                                                     ;
                viewFeedStringInfoTime.Add(viewFeedTime, 0, 1);

                viewFeedStringLength.Add(viewFeedStringInfoTime, 1, 0);


                // Length column, end-aligned in the last third, so the three stats read left,
                // centre and right.
                var viewFeedStringInfoLength = new Grid()
                {
                    RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
                }
                .Apply((e) => e.ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition()
                    {
                        Width = GridLength.Star
                    }
                })
                .Apply((e) => e.RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition()
                    {
                        Height= GridLength.Auto
                    },
                    new RowDefinition()
                    {
                        Height= GridLength.Auto
                    },
                })
                .Apply((e) => e.HorizontalOptions = LayoutOptions.End);
                // Its header uses LengthStringHeader and is end-aligned.
                TextLabel viewFeedStringInfoLengthHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie).Apply((e) => e.MaxLines = 1)
                                                                                                                                     .Apply((e) => e.LineBreakMode = LineBreakMode.TailTruncation)
                                                                                                                                     .Apply((e) => e.CustomFont = TextLabel.FontStyle.PoppinsBold)
                                                                                                                                     .Apply((e) => e.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorHeadingsDark")))
                                                                                                                                     .Apply((e) => e.HorizontalTextAlignment = TextAlignment.End)
                                                                                                                                     .Apply((e) => e.SetBinding(Label.TextProperty, "LengthStringHeader", BindingMode.OneWay))
                                                                                                                                     .Apply((e) => e.SetBinding(Label.IsVisibleProperty, "HasLengthString", BindingMode.OneWay))
                                                                                                                                     ;
                viewFeedStringInfoLength.Add(viewFeedStringInfoLengthHeader, 0, 0);

                // The length value and its header are both hidden when HasLengthString is false.
                TextLabel viewFeedLength = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie).Apply((e) => e.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorHeadingsDark")))
                                                                                                                     .Apply((e) => e.HorizontalTextAlignment = TextAlignment.End)
                                                                                                                     .Apply((e) => e.SetBinding(Label.TextProperty, "LengthString", BindingMode.OneWay))
                                                                                                                     .Apply((e) => e.SetBinding(Label.IsVisibleProperty, "HasLengthString", BindingMode.OneWay))
                                                                                                                     ;
                viewFeedStringInfoLength.Add(viewFeedLength, 0, 1);

                viewFeedStringLength.Add(viewFeedStringInfoLength, 2, 0);


                // The stats grid is the last child of the stack, below the title and the preview.
                viewLayoutFeedAll.Children.Add(viewFeedStringLength);
                // The text block goes in row 2 of the root, under the map.
                viewLayoutFullLine.Add(viewLayoutFeedAll, 0, 2);



                // Grey separator line with a FeedSpacing top margin, closing each row in row 3.
                BoxView textLayoutLine = LayoutSettings.getLayoutLineColorGrays()
                                                        .Apply((e) => e.Margin = new Thickness(0,
                                                                                                   LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, 0));
                viewLayoutFullLine.Add(textLayoutLine, 0, 3);

                // A new root is returned on every factory run, while the map inside it may be
                // reused from an earlier run.
                return viewLayoutFullLine;
            });
        }
        /// <summary>
        /// Handler signature for Clicked.
        /// </summary>
        public delegate void Tapped(object sender,
                                    EventArgs e);
        /// <summary>
        /// Raised through OnTapped when the bottom sheet opened from a row reports a click, or when
        /// a row's map raises SwitchContent.
        /// </summary>
        public event Tapped Clicked;
    }
}
