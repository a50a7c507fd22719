using Microsoft.Maui.Layouts;
using FFImageLoading.Maui;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Newtonsoft.Json;

namespace QuaroRix.Templates
{
    public partial class TorreviaTemplates
    {
        #region Feed

        #region SquareTemplateFeedWithDate
        /// <summary>
        /// useBorderOnImage is captured by the factory lambda, so every view this template creates
        /// shares the same choice. It sets the image border's thickness to 1 or 0 and decides
        /// whether the stroke color is themed.
        /// </summary>
        public DataTemplate SquareTemplateFeedWithDate(bool useBorderOnImage = false)
        {
            // The factory runs once for each view the host creates, so every control and handler
            // below is new for that view. Closures such as those over title, img and shimmer
            // therefore always refer to that view's own instances.
            var template = new DataTemplate(() =>
            {

                // The card grid has one star column and four auto rows: 0 header, 1 image, 2 text
                // and actions, 3 divider. An auto row whose content is hidden collapses, for
                // example the image row when HasImage is false.
                var container = new Grid
                {
                    RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                    ColumnSpacing = 0,
                }.ThemeColorExtension(ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"), VisualElement.BackgroundColorProperty);
                container.ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Star },
                };
                container.RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                    };

                // Header columns are 0 logo or letter badge, 1 text, 2 bell and 3 ellipsis. Only
                // column 1 is star, so the text takes the leftover width and truncates rather than
                // pushing the icons out.
                var titleArea = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                };
                titleArea.ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto },
                };
                titleArea.RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition { Height = GridLength.Auto },
                    };

                // The logo is square: both sides use the feed logo converter's PreferedWidth.
                var logoimg = new CachedImageFF
                {
                    Aspect = Aspect.AspectFill,
                    WidthRequest = imageSrcConverterFeedLogo.PreferedWidth,
                    HeightRequest = imageSrcConverterFeedLogo.PreferedWidth,
                };

                var logo = new RoundRectangleCachedImage(logoimg, 4 * LayoutDimensions.Instance.reduzeFaktor);

                // The source comes from PLogo through imageSrcConverterFeedLogo and is bound on
                // the inner image, while visibility (HasPLogo) is bound on the wrapper so that the
                // rounded frame hides too.
                logoimg.SetBinding(CachedImageFF.CacheUrlSource, new Binding
                {
                    Path = "PLogo",
                    Mode = BindingMode.OneWay,
                    Converter = imageSrcConverterFeedLogo,
                });

                logo.Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                logo.SetBinding(VisualElement.IsVisibleProperty, new Binding { Path = "HasPLogo", Mode = BindingMode.OneWay });

                var letter = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
                letter.VerticalTextAlignment = TextAlignment.Center;
                letter.HorizontalTextAlignment = TextAlignment.Center;
                letter.SetBinding(Label.TextProperty, new Binding { Path = "PLetter", Mode = BindingMode.OneWay });

                // The badge is PreferedWidth + 1 on both sides, because HeightRequest reads
                // logoimg.WidthRequest, which already holds PreferedWidth. For example, 40 gives a
                // 41 by 41 badge. Its right margin matches the logo's, so the text column starts
                // at the same offset either way.
                var letterBorder = new SelveRo
                {
                    Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0),
                    Radius = 4 * LayoutDimensions.Instance.reduzeFaktor,
                    WidthRequest = imageSrcConverterFeedLogo.PreferedWidth + 1,
                    HeightRequest = logoimg.WidthRequest + 1,
                    Content = letter,
                }.ThemeColorExtension(ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"), VisualElement.BackgroundColorProperty);

                letterBorder.SetBinding(VisualElement.IsVisibleProperty, new Binding { Path = "HasPLetter", Mode = BindingMode.OneWay });



                // Badge and logo share cell (0,0), and the logo is added later so it draws above.
                // HasPLetter and HasPLogo decide which one shows; if both are true, the logo
                // covers most of the slightly larger badge.
                titleArea.Add(letterBorder, 0, 0);
                titleArea.Add(logo, 0, 0);

                var titleStack = new VerticalStackLayout
                {
                    VerticalOptions = LayoutOptions.Center,
                };

                // The header text is bound to P and limited to one tail-truncated line; it is
                // hidden when HasP is false.
                var text3 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs);
                text3.LineBreakMode = LineBreakMode.TailTruncation;
                text3.MaxLines = 1;
                text3.VerticalTextAlignment = TextAlignment.Center;
                text3.SetBinding(Label.TextProperty, new Binding { Path = "P", Mode = BindingMode.OneWay });
                text3.SetBinding(VisualElement.IsVisibleProperty, new Binding { Path = "HasP", Mode = BindingMode.OneWay });
                titleStack.Children.Add(text3);
                titleArea.Add(titleStack, 1, 0);

                // The bell icon shows only when the item's HasReminder is true, and its accessible
                // description joins the reminder text with the button suffix.
                var actionImageReminder = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);

                actionImageReminder.Text = FontAwesome.FABell;
                actionImageReminder.VerticalTextAlignment = TextAlignment.Center;
                actionImageReminder.HorizontalTextAlignment = TextAlignment.Center;
                actionImageReminder.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                actionImageReminder.SetBinding(VisualElement.IsVisibleProperty, "HasReminder");

                SemanticProperties.SetDescription(actionImageReminder, AppResourceTexts.lblReminder + AppResourceTexts.lblSchaltfläche);

                // In kiosk mode the bell and its gesture are still built but never added, so the
                // empty auto column 2 takes no width.
                if (App.KioskGnr == 0)
                    titleArea.Add(actionImageReminder, 2, 0);

                var gestureRecognizerReminder = new TapGestureRecognizer();
                // Binding the parameter to "." makes e.Parameter the item the view is bound to at
                // tap time, so the handler follows the view if it is rebound to another item.
                gestureRecognizerReminder.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", BindingMode.OneWay));
                gestureRecognizerReminder.Tapped += (s, e) =>
                   GetFeedReminderBottomSheet(e.Parameter);

                actionImageReminder.GestureRecognizers.Add(gestureRecognizerReminder);

                // The ellipsis icon shows when HasActionBar is true and, unlike the bell, is added
                // to column 3 whatever the kiosk setting; its tap hands the bound item to
                // GetFeedBottomSheet.
                var actionImage = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);

                actionImage.Text = FontAwesome.FAEllipsisV;
                actionImage.VerticalTextAlignment = TextAlignment.Center;
                actionImage.HorizontalTextAlignment = TextAlignment.Center;
                actionImage.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);

                actionImage.SetBinding(VisualElement.IsVisibleProperty, "HasActionBar");

                SemanticProperties.SetDescription(actionImage, AppResourceTexts.lblMehr + AppResourceTexts.lblSchaltfläche);

                titleArea.Add(actionImage, 3, 0);

                var gestureRecognizer = new TapGestureRecognizer();
                gestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", BindingMode.OneWay));
                gestureRecognizer.Tapped += (s, e) =>
                    GetFeedBottomSheet(e.Parameter);

                actionImage.GestureRecognizers.Add(gestureRecognizer);


                container.Add(titleArea, 0, 0);


                var title = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);

                title.LineBreakMode = LineBreakMode.TailTruncation;
                title.MaxLines = 2;
                title.LineHeight = 1.24;

                // The image size comes from imageSrcConverterFullSquare. borderInner later gets
                // the same width and height, so the frame matches the image area exactly.
                var img = new CachedImageFF
                {
                    Aspect = Aspect.AspectFill,
                    WidthRequest = imageSrcConverterFullSquare.PreferedWidth,
                    HeightRequest = imageSrcConverterFullSquare.PreferedHeight,
                };

                // The stroke color is themed only when the border is drawn; otherwise the
                // thickness is 0 and no stroke color is set.
                SelveRo borderInner = new SelveRo { Padding = 0, Thickness = useBorderOnImage == true ? 1 : 0 };

                if (useBorderOnImage)
                    borderInner.ThemeColorExtension(ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"), Border.StrokeProperty);

                borderInner.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;

                var content = new Grid { Padding = 0, Margin = 0 };
                content.Children.Add(img);

                var absolutecopyright = new AbsoluteLayout
                {
                    Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8))
                };

                var labelcopyright = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelCopyrightOverlay);
                // The text is fixed rather than bound; HasImageCR only decides whether the mark
                // appears.
                labelcopyright.Text = " © ";


                var borderlabelcopyright = new SelveRo
                {
                    Content = labelcopyright,
                    Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3),
                    Radius = 8 * LayoutDimensions.Instance.reduzeFaktor,
                }.ThemeColorExtension(ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary300"), VisualElement.BackgroundColorProperty);

                // With PositionProportional, x = 1 and y = 1 put the badge's right and bottom
                // edges on the layer's right and bottom edges, and AutoSize sizes it to the label.
                // The mark is kept out of the accessibility tree.
                AbsoluteLayout.SetLayoutBounds(borderlabelcopyright, new Rect(1, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                AbsoluteLayout.SetLayoutFlags(borderlabelcopyright, AbsoluteLayoutFlags.PositionProportional);
                AutomationProperties.SetIsInAccessibleTree(borderlabelcopyright, false);

                absolutecopyright.Children.Add(borderlabelcopyright);


                absolutecopyright.SetBinding(VisualElement.IsVisibleProperty, new Binding { Path = "HasImageCR" });

                var absoluteboxCaptionDate = new AbsoluteLayout();

                // The date badge is a square feedDateHeight wide and high, rounded with the same
                // radius as the image frame.
                var boxCaptionDate = new SelveRo { Radius = 14 * LayoutDimensions.Instance.reduzeFaktor, }.ThemeColorExtension(ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"), VisualElement.BackgroundColorProperty);

                boxCaptionDate.WidthRequest = boxCaptionDate.HeightRequest = feedDateHeight;

                var boxCaptionDateGrid = new Grid();

                boxCaptionDateGrid.RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                    };

                boxCaptionDateGrid.VerticalOptions = LayoutOptions.Center;
                boxCaptionDateGrid.HorizontalOptions = LayoutOptions.Fill;

                var month = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedMonth);
                month.SetBinding(Label.TextProperty, new Binding { Path = "StartMonth", Mode = BindingMode.OneWay });
                boxCaptionDateGrid.Add(month, 0, 0);

                var day = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedDay);
                day.SetBinding(Label.TextProperty, new Binding { Path = "StartDay", Mode = BindingMode.OneWay });
                boxCaptionDateGrid.Add(day, 0, 1);

                month.FontSize = boxCaptionDate.HeightRequest * 0.25;
                day.FontSize = boxCaptionDate.HeightRequest * 0.35;

                boxCaptionDate.Content = boxCaptionDateGrid;

                AbsoluteLayout.SetLayoutBounds(boxCaptionDate, new Rect(0, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                AbsoluteLayout.SetLayoutFlags(boxCaptionDate, AbsoluteLayoutFlags.PositionProportional);

                AutomationProperties.SetIsInAccessibleTree(boxCaptionDate, false);

                absoluteboxCaptionDate.Children.Add(boxCaptionDate);

                absoluteboxCaptionDate.Margin = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0, 0);
                absoluteboxCaptionDate.SetBinding(VisualElement.IsVisibleProperty, new Binding { Path = "HasDate" });

                content.Children.Add(absoluteboxCaptionDate);
                content.Children.Add(absolutecopyright);

                borderInner.Content = content;

                borderInner.WidthRequest = imageSrcConverterFullSquare.PreferedWidth;
                borderInner.HeightRequest = imageSrcConverterFullSquare.PreferedHeight;


                // The image receives the whole item through ItemProperty, its URL from Image
                // through the full-square converter, and its alt text from ImgAlt.
                img.SetBinding(CachedImageFF.ItemProperty, new Binding("."));
                img.SetBinding(CachedImageFF.CacheUrlSource, new Binding("Image", BindingMode.OneWay, imageSrcConverterFullSquare));
                img.SetBinding(CachedImageFF.AltTextProperty, new Binding("ImgAlt", BindingMode.OneWay));

                // With HasImage false the whole image block, badges included, disappears and the
                // auto row 1 collapses.
                borderInner.SetBinding(VisualElement.IsVisibleProperty, new Binding { Path = "HasImage" });

                container.Add(borderInner, 0, 1);


                // Each time the title's text changes, for example when a new item is bound, the
                // image frame joins the accessibility tree. It is described with the AltText the
                // image holds at that moment, so its label tracks whatever alt text is current
                // when the title updates.
                title.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == Label.TextProperty.PropertyName)
                    {
                        AutomationProperties.SetIsInAccessibleTree(borderInner, true);
                        SemanticProperties.SetDescription(borderInner, img.AltText);
                    }
                };


                title.SetBinding(Label.TextProperty, new Binding { Path = "Title", Mode = BindingMode.OneWay });

                // Stack of title, subtitle and action row, with FeedSpacing between them; the
                // subtitle hides when SubTitleVisible is false.
                var subcontent = new VerticalStackLayout
                {
                    Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                };
                subcontent.Children.Add(title);

                var subtitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
                subtitle.MaxLines = 2;
                subtitle.LineHeight = 1.3;
                subtitle.LineBreakMode = LineBreakMode.TailTruncation;
                subtitle.SetBinding(Label.TextProperty, new Binding { Path = "SubTitle", Mode = BindingMode.OneWay });
                subtitle.SetBinding(VisualElement.IsVisibleProperty, new Binding { Path = "SubTitleVisible", Mode = BindingMode.OneWay });
                subcontent.Children.Add(subtitle);


                // The action row gives the category a star column that takes the free width, with
                // the bookmark and share buttons in auto columns to its right, separated by
                // FeedSpacing12.
                var subsubcontent = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                };
                subsubcontent.ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto },
                };
                subsubcontent.RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition { Height = GridLength.Auto },
                    };

                var kategorie = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);

                kategorie.SetBinding(Label.TextProperty, new Binding { Path = "KategorieText", Mode = BindingMode.OneWay });

                subsubcontent.Add(kategorie, 0, 0);


                // The button label's font size is copied from the category label so the icons
                // match the text. Binding the glyph's FontFamily to BookmarkedFont lets each item
                // choose the font the bookmark glyph is drawn with.
                var bookmarkIcon = new TorreviaIconButton(AppResourceTexts.spraddfavorit, FontAwesome.FABookmark, "ColorWhite", "ColorSecondary");

                bookmarkIcon.buttonLabel.FontSize = kategorie.FontSize;
                bookmarkIcon.img.SetBinding(Label.FontFamilyProperty, new Binding { Path = "BookmarkedFont" });
                bookmarkIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding { Path = "HasActionBar" });

                // As with the header icons, the button's own gesture recognizer carries the bound
                // item as its parameter, which arrives as e.Parameter in Tapped.
                bookmarkIcon.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", BindingMode.OneWay));

                bookmarkIcon.Content.SetBinding(SemanticProperties.HintProperty, new Binding { Path = "BookmarkHint" });

                SemanticProperties.SetDescription(bookmarkIcon, AppResourceTexts.spraddfavorit);

                // The handler acts only when the parameter's runtime type is exactly feedItem;
                // null values and any other type, subclasses included, are ignored. Items with
                // LightDummy set raise OnTapped with the notavailable function instead of being
                // bookmarked.
                bookmarkIcon.Tapped += (s, e) =>
                {
                    var o = e.Parameter;
                    if (o != null)
                    {
                        if (o.GetType() == typeof(feedItem))
                        {
                            var ni = (feedItem)o;
                            if (ni.LightDummy)
                            {
                                OnTapped(this, new LoadContentEventArgs { TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.notavailable });
                            }
                            else
                            {
                                BookmarkItem(ni);
                            }
                        }
                    }
                };

                // As with the bell, kiosk mode builds the bookmark button but leaves it out, so
                // its auto column stays empty.
                if (App.KioskGnr == 0)
                    subsubcontent.Add(bookmarkIcon, 1, 0);


                var shareicon = new TorreviaIconButton(AppResourceTexts.lblTeilen, FontAwesome.FAArrowUpFromSquare, "ColorWhite", "ColorSecondary");

                shareicon.SetBinding(VisualElement.IsVisibleProperty, new Binding { Path = "HasActionBar" });

                shareicon.buttonLabel.FontSize = kategorie.FontSize;

                shareicon.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", BindingMode.OneWay));

                SemanticProperties.SetDescription(shareicon, AppResourceTexts.lblTeilen + AppResourceTexts.lblSchaltfläche);

                // The share handler uses the same exact-type check as the bookmark handler and
                // then passes the item to ShareUrl; it has no LightDummy branch.
                shareicon.Tapped += (s, e) =>
                {
                    var o = e.Parameter;
                    if (o != null)
                    {
                        if (o.GetType() == typeof(feedItem))
                        {
                            var ni = (feedItem)o;
                            ShareUrl(ni);
                        }
                    }
                };

                // Kiosk mode also omits the share button, which leaves only the category in the
                // action row.
                if (App.KioskGnr == 0)
                    subsubcontent.Add(shareicon, 2, 0);


                subcontent.Children.Add(subsubcontent);

                container.Add(subcontent, 0, 2);

                // The divider fills row 3; its top margin of FeedSpacing adds to the grid's row
                // spacing above it.
                var singleLine = LayoutSettings.getLayoutLineStackColorGrays();
                singleLine.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, 0);

                container.Add(singleLine, 0, 3);

                // The shimmer is filled with the card and is active while IsBusy is true. It also
                // keeps the card's own white background so its color matches the card.
                var shimmer = new Syncfusion.Maui.Shimmer.SfShimmer()
                {
                    VerticalOptions = LayoutOptions.Fill,
                };

                // While the shimmer is active, its minimum height equals the image height so the
                // placeholder takes space like a real card. When it turns inactive, -1 clears the
                // minimum so the card measures from its content.
                shimmer.PropertyChanged += (sender, e) =>
                {
                    if (e.PropertyName == Syncfusion.Maui.Shimmer.SfShimmer.IsActiveProperty.PropertyName)
                    {
                        if (shimmer.IsActive)
                            shimmer.MinimumHeightRequest = imageSrcConverterFullSquare.PreferedHeight;
                        else
                            shimmer.MinimumHeightRequest = -1;
                    }
                };

                // This line sets the starting minimum, because the handler above runs only when
                // IsActive changes.
                shimmer.MinimumHeightRequest = imageSrcConverterFullSquare.PreferedHeight;

                shimmer.SetBinding(Syncfusion.Maui.Shimmer.SfShimmer.IsActiveProperty, new Binding { Path = "IsBusy", Mode = BindingMode.OneWay });
                shimmer.ThemeColorExtension(ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"), Syncfusion.Maui.Shimmer.SfShimmer.FillProperty);
                shimmer.ThemeColorExtension(ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"), Syncfusion.Maui.Shimmer.SfShimmer.WaveColorProperty);
                shimmer.ThemeColorExtension(ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"), VisualElement.BackgroundColorProperty);

                shimmer.Type = Syncfusion.Maui.Shimmer.ShimmerType.Feed;

                shimmer.Content = container;

                // The root returned for each item adds ContentSpacingLeft and ContentSpacingRight
                // at the sides and FeedSpacing above and below the shimmer.
                var repeaterContainer = new VerticalStackLayout();

                repeaterContainer.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing));

                // The root and this view's image are both passed in together.
                AddSizeRefresher(repeaterContainer, img);

                // A tap on the card raises OnTapped with ItemTappedEventArgs, passing the bound
                // item as both group and item with index 0.
                var getTap = new TapGestureRecognizer();
                getTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(".", BindingMode.OneWay));

                getTap.Tapped += (s, e) =>
                {
                    ItemTappedEventArgs args = new ItemTappedEventArgs(e.Parameter, e.Parameter, 0);
                    OnTapped(this, args);
                };

                repeaterContainer.GestureRecognizers.Add(getTap);

                repeaterContainer.Add(shimmer);




                return repeaterContainer;
            });

            // Each call to this method builds a new DataTemplate; nothing here caches it.
            return template;
        }
        #endregion

        #endregion
    }
}
