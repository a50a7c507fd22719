using QuaroRix.Converters;
using QuaroRix.BelraZo;
using Syncfusion.Maui.Shimmer;
using QuaroRix.Texts;
using QuaroRix.Events;
using QuaroRix.Data;

namespace QuaroRix.Templates
{
    public partial class TorreviaTemplates
    {
        /// <summary>
        /// Returns a template rather than a view. useBorderOnImage gives the image frame a 1-unit
        /// stroke in ColorOutlineStroke. isNewsadoo appends the AddNewsadooOrganizer block under
        /// the subtitle.
        /// </summary>
        public DataTemplate LandscapeTemplateFeed(bool useBorderOnImage=false,bool isNewsadoo=false)
        {
            // The factory runs once for every view the template creates, so each card gets its own
            // controls, bindings and event handlers. The lambdas below capture these per-card
            // locals, such as border, img and shimmer.
            return new DataTemplate(() =>
            {
                // OuterGrid
                var OuterGrid = new Grid
                {
                    RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                    ColumnSpacing = 0
                };
                OuterGrid.SetBinding(Grid.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

                // A single star column, so every row spans the full card width.
                OuterGrid.ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                    new ColumnDefinition()
                        {
                        Width = GridLength.Star
                        }
                    };
                // Four auto rows, each only as tall as its content, filled top to bottom: the
                // header in row 0, the image frame in row 1, the text stack in row 2 and the
                // divider line in row 3.
                OuterGrid.RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition()
                            {
                            Height = GridLength.Auto
                            },
                            new RowDefinition()
                            {
                            Height = GridLength.Auto
                            },
                            new RowDefinition()
                            {
                            Height = GridLength.Auto
                            },
                        new RowDefinition()
                            {
                            Height = GridLength.Auto
                            }
                    };
                // Header
                var header = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };
                // Header columns: logo at 0, name and date in the star column 1, bell at 2 and
                // ellipsis at 3. The two icons stay at the right edge while the text takes the
                // remaining width.
                header.ColumnDefinitions = new ColumnDefinitionCollection()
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
                        },
                        new ColumnDefinition()
                        {
                        Width = GridLength.Auto
                        }
                    };
                header.RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition()
                            {
                            Height = GridLength.Auto
                            }
                    };
                // The logo is square, with PreferedWidth of imageSrcConverterFeedLogo used for
                // both width and height.
                var CachedImg =new CachedImageFF()
                    {
                        Aspect = Aspect.AspectFill,
                        WidthRequest = imageSrcConverterFeedLogo.PreferedWidth,
                        HeightRequest= imageSrcConverterFeedLogo.PreferedWidth
                    };
                // Rounds the logo's corners with a radius of 4 times reduzeFaktor; for example, a
                // factor of 1.5 gives a radius of 6.
                var PLogo = new RoundRectangleCachedImage(
                    CachedImg,
                    4 * LayoutDimensions.Instance.reduzeFaktor,false)
                    {
                    };
                // The PLogo value passes through imageSrcConverterFeedLogo before it reaches
                // CacheUrlSource. OneWay means the image never writes back to the item.
                CachedImg.SetBinding(QuaroRix.BelraZo.CachedImageFF.CacheUrlSource, "PLogo",
                        mode: BindingMode.OneWay,
                        converter: imageSrcConverterFeedLogo);
                // The right margin of FeedSpacing separates the logo from the name column.
                PLogo.Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                PLogo.SetBinding(RoundRectangleCachedImage.IsVisibleProperty, "HasPLogo");

                var lblKategorie = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
                lblKategorie.VerticalTextAlignment= TextAlignment.Center;
                lblKategorie.HorizontalTextAlignment= TextAlignment.Center;
                lblKategorie.SetBinding(Label.TextProperty, "PLetter");

                // Fallback letter tile. Both sides are one unit larger than the logo, so a
                // PreferedWidth of 40 gives a 41 by 41 tile. It uses the same corner radius
                // formula and margin as the logo.
                var LogoPlaceholder = new SelveRo()
                {
                    Content = lblKategorie,
                    WidthRequest = imageSrcConverterFeedLogo.PreferedWidth+1,
                    HeightRequest= CachedImg.WidthRequest+1,
                    Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0),
                    Radius = 4 * LayoutDimensions.Instance.reduzeFaktor
                };
                LogoPlaceholder.SetBinding(Grid.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));
                // RoundRectangleCachedImage.IsVisibleProperty is the inherited VisualElement
                // field, so the binding also applies to this SelveRo tile. The Grid and Label
                // property fields used on other control types below work the same way.
                LogoPlaceholder.SetBinding(RoundRectangleCachedImage.IsVisibleProperty, "HasPLetter");
                
                header.Add(LogoPlaceholder, 0, 0);
                // Shares cell (0,0) with the placeholder and is added after it, so if HasPLogo and
                // HasPLetter are both true, the logo is drawn over the letter tile.
                header.Add(PLogo, 0, 0);

                
                // Label
                var TextStack = new VerticalStackLayout(){};
                var lblName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs);
                lblName.SetBinding(Label.TextProperty, "P");
                // Keeps the name to a single line and cuts off overflow at the end. The label is
                // hidden when HasP is false.
                lblName.LineBreakMode = LineBreakMode.TailTruncation;
                lblName.MaxLines = 1;
                lblName.SetBinding(Label.IsVisibleProperty, "HasP");
                TextStack.Children.Add(lblName);
                // Date row: the date text sits in column 0 and a globe icon follows in column 1.
                // Both columns are auto width and are separated by Spacing4.
                var DataLabelStack = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4)
                };
                DataLabelStack.ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                    new ColumnDefinition()
                        {
                        Width = GridLength.Auto
                        },
                    new ColumnDefinition()
                        {
                        Width = GridLength.Auto
                        }
                    };
                DataLabelStack.RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition()
                            {
                            Height = GridLength.Auto
                            }
                    };
                DataLabelStack.VerticalOptions = LayoutOptions.Center;
                var lblDatetime = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsDate);
                lblDatetime.MaxLines = 1;
                lblDatetime.VerticalOptions = LayoutOptions.Center;
                lblDatetime.VerticalTextAlignment= TextAlignment.Center;
                lblDatetime.SetBinding(Label.TextProperty, "FormattedDate");
                DataLabelStack.Add(lblDatetime,0,0);
                FontAwesomeIconTextLabel lblDatetimeIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.FeedGlobe);
                lblDatetimeIcon.Text=FontAwesome.FAGlobeEurope;
                // The icon scales with the date font; for example, a 15-point date gives a
                // 12-point globe.
                lblDatetimeIcon.FontSize = lblDatetime.FontSize*0.8;
                lblDatetimeIcon.VerticalOptions = LayoutOptions.Center;
                lblDatetimeIcon.VerticalTextAlignment= TextAlignment.Center;
                DataLabelStack.Add(lblDatetimeIcon, 1, 0);
                // Hides the date and the globe together when HasFormattedDate is false.
                DataLabelStack.SetBinding(Label.IsVisibleProperty, "HasFormattedDate");
                TextStack.Children.Add(DataLabelStack);
                header.Add(TextStack, 1, 0);

                FontAwesomeIconTextLabel Bell = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
                Bell.Text = FontAwesome.FABell;
                Bell.VerticalTextAlignment = TextAlignment.Center;
                Bell.HorizontalTextAlignment = TextAlignment.Center;
                Bell.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, 
                                            LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                // The bell shows only while the item's HasReminder is true.
                Bell.SetBinding(FontAwesomeIconTextLabel.IsVisibleProperty, "HasReminder",
                        mode: BindingMode.Default);
                SemanticProperties.SetDescription(Bell,
                        AppResourceTexts.lblReminder + AppResourceTexts.lblSchaltfläche);
                // The bell is placed in the header only when App.KioskGnr is 0. Otherwise it is
                // still built and wired but never added, and its auto column stays empty.
                if (App.KioskGnr == 0)
                {
                    header.Add(Bell, 2, 0);
                }

                var imgTappedReminder = new TapGestureRecognizer();
                // Binding the parameter to "." passes the whole bound item as e.Parameter, which
                // GetFeedReminderBottomSheet receives unchanged.
                imgTappedReminder.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                imgTappedReminder.Tapped += (s, e) =>
                {
                    GetFeedReminderBottomSheet(e.Parameter);
                };
                Bell.GestureRecognizers.Add(imgTappedReminder);

                FontAwesomeIconTextLabel Ellipse = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
                Ellipse.Text = FontAwesome.FAEllipsisV;
                Ellipse.VerticalTextAlignment = TextAlignment.Center;
                Ellipse.HorizontalTextAlignment = TextAlignment.Center;
                Ellipse.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, 
                                                LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                // Unlike the bell, the ellipsis is added whatever App.KioskGnr is. Only
                // HasActionBar controls whether it shows.
                Ellipse.SetBinding(FontAwesomeIconTextLabel.IsVisibleProperty, "HasActionBar",
                        mode: BindingMode.Default);
                SemanticProperties.SetDescription(Ellipse,
                        AppResourceTexts.lblMehr + AppResourceTexts.lblSchaltfläche);
                header.Add(Ellipse, 3, 0);

                var imgTappedExpand = new TapGestureRecognizer();
                // Same "." binding, so GetFeedBottomSheet receives the tapped card's item.
                imgTappedExpand.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                imgTappedExpand.Tapped += (s, e) =>
                {
                    GetFeedBottomSheet(e.Parameter);
                };
                Ellipse.GestureRecognizers.Add(imgTappedExpand);
                OuterGrid.Add(header, 0, 0);
                
                // Fixes Landscape
                
                // Ueberschrift
                var lblPostHeadline = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
                // The headline is limited to two lines, with overflow cut off at the end.
                lblPostHeadline.LineBreakMode = LineBreakMode.TailTruncation;
                lblPostHeadline.MaxLines = 2;
                lblPostHeadline.LineHeight = 1.24;
                
                // The image and its frame (sized further down) both take PreferedWidth and
                // PreferedHeight from imageSrcConverterFullLandscape, so the frame fits the
                // picture exactly.
                var img = new CachedImageFF()
                                {
                                        Aspect = Aspect.AspectFill,
                                        WidthRequest = imageSrcConverterFullLandscape.PreferedWidth,
                                        HeightRequest = imageSrcConverterFullLandscape.PreferedHeight,
                                    };
                var border = new SelveRo
                {
                    Padding=0,
                    Thickness = (useBorderOnImage ? 1 : 0)
                    };
                if (useBorderOnImage)
                {
                    border.SetBinding(SelveRo.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));
                    }
                // Corner radius is 14 times reduzeFaktor; a factor of 1 gives 14.
                border.Radius = 14 * QuaroRix.LayoutDimensions.Instance.reduzeFaktor;
                var grid=new Grid
                                {
                                    Padding=0,
                                    Margin=0
                                };
                grid.Children.Add(img);
                var copyrightGrid=new AbsoluteLayout(){ Margin=new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8))}; //AbsoluteLayout mit SelveRo als Inhalt, dann Mit Margins positionieren
                            
                var lblCopyright=LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelCopyrightOverlay);
                lblCopyright.Text=" © ";
                var copyrightBorder=new SelveRo{Content=lblCopyright, Padding=LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3), Radius=8 * QuaroRix.LayoutDimensions.Instance.reduzeFaktor};
                copyrightBorder.SetBinding(Grid.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary300"));
                // Proportional position (1,1) anchors the badge at the bottom-right corner. Width
                // and height of -1 let it size itself. The AbsoluteLayout's right and bottom
                // margins of FeedSpacing8 keep the badge off the image edge.
                AbsoluteLayout.SetLayoutBounds(copyrightBorder, new Rect(1,1,-1,-1));
                AbsoluteLayout.SetLayoutFlags(copyrightBorder, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.PositionProportional);
                // Screen readers skip the badge's text because it is kept out of the accessibility
                // tree.
                AutomationProperties.SetIsInAccessibleTree(copyrightBorder, false);
                copyrightGrid.Children.Add(copyrightBorder);
                copyrightGrid.SetBinding(Grid.IsVisibleProperty, "HasImageCR");
                grid.Children.Add(copyrightGrid);
                border.Content = grid;
                border.WidthRequest = imageSrcConverterFullLandscape.PreferedWidth;
                border.HeightRequest = imageSrcConverterFullLandscape.PreferedHeight;
                // The image receives the whole item through ItemProperty. Its URL comes from
                // Image, passed through the landscape converter.
                img.SetBinding(CachedImageFF.ItemProperty, ".");
                img.SetBinding(CachedImageFF.CacheUrlSource, "Image",
                    BindingMode.OneWay,
                    converter: imageSrcConverterFullLandscape);
                img.SetBinding(CachedImageFF.AltTextProperty, "ImgAlt", BindingMode.OneWay);
                // The whole image frame is hidden when HasImage is false.
                border.SetBinding(Grid.IsVisibleProperty, "HasImage",BindingMode.Default);

                OuterGrid.Add(border, 0, 1);
                // Attached before the Title binding below, so the first text set on a card already
                // triggers it. Each headline change adds the image frame to the accessibility tree
                // and copies the image's AltText, as it stands at that moment, into the frame's
                // description.
                lblPostHeadline.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == Label.TextProperty.PropertyName)
                    {
                        AutomationProperties.SetIsInAccessibleTree(border, true);
                        SemanticProperties.SetDescription(border, img.AltText);
                    }
                };

                lblPostHeadline.SetBinding(Label.TextProperty, "Title");
                // Untertitel
                var lblPostSubHeadline = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
                // The subtitle is also capped at two truncated lines, with slightly taller line
                // spacing than the headline.
                lblPostSubHeadline.MaxLines = 2;
                lblPostSubHeadline.LineHeight = 1.3;
                lblPostSubHeadline.LineBreakMode = LineBreakMode.TailTruncation;
                lblPostSubHeadline.SetBinding(Label.TextProperty, "SubTitle");
                // Visibility comes from SubTitleVisible, not from whether SubTitle is empty.
                lblPostSubHeadline.SetBinding(Label.IsVisibleProperty, "SubTitleVisible");
                
                // Text column for row 2. FeedSpacing separates the headline, the subtitle and any
                // further blocks.
                var OuterStack=new VerticalStackLayout(){
                                                            Spacing= LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                                                        };
                OuterStack.Children.Add(lblPostHeadline);
                OuterStack.Children.Add(lblPostSubHeadline);
                // The organizer block is inserted only for isNewsadoo, between the subtitle and
                // the action bar.
                if (isNewsadoo)
                {

                    OuterStack.Children.Add(AddNewsadooOrganizer());
                }
                // The category text and the bookmark and share buttons exist only when usedInList
                // is false. The headline, subtitle and organizer are added either way.
                if (usedInList == false)
                {
                    var IconStack = new Grid
                        {
                            RowSpacing = 0,
                            ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                    };
                        // The star column gives the category text all spare width and pushes the
                        // two auto button columns to the right edge.
                        IconStack.ColumnDefinitions = new ColumnDefinitionCollection()
                        {
                            new ColumnDefinition()
                            {
                            Width = GridLength.Star
                            },
                        new ColumnDefinition()
                            {
                            Width = GridLength.Auto
                            },
                            new ColumnDefinition()
                            {
                            Width = GridLength.Auto
                            }
                        };
                        IconStack.RowDefinitions = new RowDefinitionCollection
                        {
                            new RowDefinition()
                            {
                            Height = GridLength.Auto
                            }
                        };
                        var kategorietext = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
                        kategorietext.SetBinding(Label.TextProperty, nameof(Sql.feedItem.KategorieText));
                        IconStack.Add(kategorietext, 0, 0);

                        var IconButtonBookmark = new TorreviaIconButton(AppResourceTexts.spraddfavorit, FontAwesome.FABookmark);
                        SemanticProperties.SetDescription(IconButtonBookmark, AppResourceTexts.spraddfavorit);
                        IconButtonBookmark.SetBinding(VisualElement.IsVisibleProperty, "HasActionBar",
                            mode: BindingMode.Default);
                        // Button labels use the same font size as the category text, so the bar
                        // reads as one line.
                        IconButtonBookmark.buttonLabel.FontSize = kategorietext.FontSize;
                        // The bookmark glyph's font family is bound to the item's BookmarkedFont,
                        // so the icon follows the item's bookmark state.
                        IconButtonBookmark.img.SetBinding(Label.FontFamilyProperty, nameof(Sql.feedItem.BookmarkedFont), BindingMode.Default);
                        IconButtonBookmark.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                        IconButtonBookmark.Tapped += (s, e) =>
                        {
                            // The handler acts only when the parameter's type is exactly
                            // Sql.feedItem, because the GetType comparison ignores subclasses. A
                            // null value or any other type does nothing. A LightDummy item raises
                            // OnTapped with the notavailable target and returns before
                            // BookmarkItem.
                            object value = (object)e.Parameter;
                            if (value != null)
                            {
                                if (value.GetType() == typeof(Sql.feedItem))
                                {
                                    Sql.feedItem item = (Sql.feedItem)value;
                                    if (item.LightDummy)
                                    {
                                        OnTapped(this, new LoadContentEventArgs() { TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.notavailable });
                                        return;
                                    }
                                    BookmarkItem(item);
                                }
                            }

                        };
                        // The accessibility hint is set on the button's Content and comes from the
                        // item's BookmarkHint.
                        IconButtonBookmark.Content.SetBinding(SemanticProperties.HintProperty, "BookmarkHint",BindingMode.Default);
                        // As with the bell, the bookmark button is only placed when App.KioskGnr
                        // is 0.
                        if (App.KioskGnr == 0)
                        {
                            IconStack.Add(IconButtonBookmark, 1, 0);
                        }
                        var IconButtonShare = new TorreviaIconButton(AppResourceTexts.lblTeilen, FontAwesome.FAArrowUpFromSquare);
                        SemanticProperties.SetDescription(IconButtonShare, AppResourceTexts.lblTeilen + AppResourceTexts.lblSchaltfläche);
                        IconButtonShare.SetBinding(VisualElement.IsVisibleProperty, "HasActionBar",
                        mode: BindingMode.Default);
            IconButtonShare.buttonLabel.FontSize = kategorietext.FontSize;
                        IconButtonShare.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                        IconButtonShare.Tapped += (s, e) =>
                        {
                            // Uses the same exact-type filter as the bookmark handler. A matching
                            // item goes straight to ShareUrl.
                            object value = (object)e.Parameter;
                            if (value != null)
                            {
                                if (value.GetType() == typeof(Sql.feedItem))
                                {
                                    Sql.feedItem item = (Sql.feedItem)value;
                                    ShareUrl(item);
                                }
                            }

                        };
                        // The share button uses the same kiosk condition. When App.KioskGnr is not
                        // 0, only the category text remains in the bar.
                        if (App.KioskGnr == 0)
                        {
                            IconStack.Add(IconButtonShare, 2, 0);
                        }
                        OuterStack.Children.Add(IconStack);
                    }
                    // This sits outside the usedInList branch, so the text stack is placed in row
                    // 2 in every case.
                    OuterGrid.Add(OuterStack, 0, 2);

                    var BorderStack = LayoutSettings.getLayoutLineStackColorGrays();
                    // The top margin of FeedSpacing separates the divider in row 3 from the text
                    // above it.
                    BorderStack.Margin=new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, 0);
                    OuterGrid.Add(BorderStack, 0, 3);
                
                var shimmer = new SfShimmer
                { VerticalOptions = LayoutOptions.Fill};
                // While the shimmer runs, it gets the landscape image height as its minimum, so
                // the loading placeholder is at least image-tall. When it stops, -1 clears the
                // minimum and the real content decides the height.
                shimmer.PropertyChanged += (s, e) =>
                               {
                                   if (e.PropertyName == SfShimmer.IsActiveProperty.PropertyName)
                                   {
                                       if(shimmer.IsActive)
                                       {
                                           shimmer.MinimumHeightRequest=imageSrcConverterFullLandscape.PreferedHeight;
                                       } else{
                                           shimmer.MinimumHeightRequest=-1;
                                       }
                                   }
                                };
                                // Set before the IsBusy binding because the handler only runs on a
                                // change. This value stays until IsActive first changes.
                                shimmer.MinimumHeightRequest=imageSrcConverterFullLandscape.PreferedHeight;
                                // The item's IsBusy drives the loading effect, in one direction
                                // only.
                                shimmer.SetBinding(SfShimmer.IsActiveProperty, "IsBusy", BindingMode.OneWay);
                                shimmer.SetBinding(SfShimmer.FillProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));
                                shimmer.SetBinding(SfShimmer.WaveColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                                shimmer.SetBinding(Grid.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                                shimmer.Type=ShimmerType.Feed;
                                // The whole four-row grid is the shimmer's content.
                                shimmer.Content = OuterGrid;
                // Side padding comes from the content spacing widths, and top and bottom padding
                // from FeedSpacing.
                var stack = new VerticalStackLayout()
                {
                    Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 
                                            LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing))
                };

                AddSizeRefresher(stack,img);

                // A tap anywhere on the card that no inner recognizer handles goes to OnTapped
                // with the bound item.
                var tgrStack=new TapGestureRecognizer();
                tgrStack.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                tgrStack.Tapped += (s, e) =>
                     {
                             // The item is passed as both the group and the item of
                             // ItemTappedEventArgs, and the index is always 0.
                             ItemTappedEventArgs args=new ItemTappedEventArgs(e.Parameter,e.Parameter,0);
                             OnTapped(this,args);
                             };
                stack.GestureRecognizers.Add(tgrStack);
                // The shimmer is the stack's only child, so the returned stack wraps the whole
                // card.
                stack.Children.Add(shimmer);
                return stack; });
        }
    }
}
