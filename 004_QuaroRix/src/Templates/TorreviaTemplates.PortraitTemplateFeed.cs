using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Syncfusion.Maui.Shimmer;

namespace QuaroRix.Templates
{
    public partial class TorreviaTemplates
    {
        /// <summary>
        /// Returns a template whose factory builds one card; useBorderOnImage gives the image frame
        /// a one-unit stroke in the outline theme colour, and isNewsadoo appends the control from
        /// AddNewsadooOrganizer under the subtitle. Both flags are fixed when the template is
        /// created, so every item rendered by it shares them.
        /// </summary>
        public DataTemplate PortraitTemplateFeed(
            bool useBorderOnImage = false,
            bool isNewsadoo = false)
        {
            // The factory runs each time the template is instantiated, so every control, gesture
            // recognizer and lambda below belongs to a single card and is not shared across items.
            return new DataTemplate(() =>
            {
                // Rows are, in order: 0 header, 1 image, 2 title block with actions, 3 divider
                // line, separated by FeedSpacing.
                var mainGrid = new Grid
                {
                    RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                    ColumnSpacing = 0,
                    ColumnDefinitions =
                    [
                        new ColumnDefinition { Width = GridLength.Star }
                    ],
                    RowDefinitions =
                    [
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                    ],
                };
                // Bound through ThemeColor rather than set once, so a theme switch repaints cards
                // that already exist.
                mainGrid.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));

                // Column 0 holds the logo, column 1 takes all remaining width for publisher and
                // date, columns 2 and 3 size to the bell and the more icon.
                var headerGrid = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    ColumnDefinitions =
                    [
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto }
                    ],
                    RowDefinitions =
                    [
                        new RowDefinition { Height = GridLength.Auto }
                    ],

                };


                // Width and height both use PreferedWidth, so the logo is always square.
                var logoCachedImage = new CachedImageFF()
                {
                    Aspect = Aspect.AspectFill,
                    WidthRequest = imageSrcConverterFeedLogo.PreferedWidth,
                    HeightRequest = imageSrcConverterFeedLogo.PreferedWidth
                };

                // The 4-unit corner radius is scaled by reduzeFaktor, the same factor used for
                // every radius in this card.
                var logoImage = new RoundRectangleCachedImage(logoCachedImage, 4 * LayoutDimensions.Instance.reduzeFaktor, false, null, 0, false);
                // The PLogo value goes through imageSrcConverterFeedLogo before it becomes the
                // cache URL source.
                logoCachedImage.SetBinding(CachedImageFF.CacheUrlSource, "PLogo", BindingMode.OneWay, imageSrcConverterFeedLogo);
                logoImage.Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                logoImage.SetBinding(VisualElement.IsVisibleProperty, "HasPLogo", BindingMode.OneWay);

                // Letter badge shown in place of a logo image; the text is centred both ways
                // inside its rounded frame.
                var logoLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
                logoLabel.VerticalTextAlignment = TextAlignment.Center;
                logoLabel.HorizontalTextAlignment = TextAlignment.Center;
                logoLabel.SetBinding(Label.TextProperty, "PLetter", BindingMode.OneWay);

                var logoBorder = new SelveRo()
                {
                    Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0),
                    Radius = 4 * LayoutDimensions.Instance.reduzeFaktor,
                    Content = logoLabel
                };
                // Badge background bound to the Grays200 theme colour, the same colour the shimmer
                // uses as its fill.
                logoBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));

                // The badge is one unit larger than the logo in both directions; the height reads
                // logoCachedImage.WidthRequest, which holds the same PreferedWidth, so with
                // PreferedWidth 40 the badge is 41 by 41.
                logoBorder.WidthRequest = imageSrcConverterFeedLogo.PreferedWidth + 1;
                logoBorder.HeightRequest = logoCachedImage.WidthRequest + 1;
                logoBorder.SetBinding(VisualElement.IsVisibleProperty, "HasPLetter", BindingMode.OneWay);

                // Badge and logo image share cell 0,0; the image is added second and draws on top,
                // while HasPLetter and HasPLogo decide which of them is visible.
                headerGrid.Add(logoBorder, 0, 0);
                headerGrid.Add(logoImage, 0, 0);

                var middleSection = new VerticalStackLayout();

                // Publisher line, cut to one line with a trailing ellipsis and hidden when HasP is
                // false.
                var headerTextOption = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs);

                headerTextOption.LineBreakMode = LineBreakMode.TailTruncation;
                headerTextOption.MaxLines = 1;
                headerTextOption.SetBinding(Label.TextProperty, "P", BindingMode.OneWay);
                headerTextOption.SetBinding(VisualElement.IsVisibleProperty, "HasP", BindingMode.OneWay);
                middleSection.Children.Add(headerTextOption);

                // Date text and globe icon sit side by side in two auto columns, Spacing4 apart,
                // centred vertically.
                var newsDateGrid = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
                    VerticalOptions = LayoutOptions.Center,
                    ColumnDefinitions =
                    [
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto }
                    ],
                    RowDefinitions =
                    [
                        new RowDefinition { Height = GridLength.Auto }
                    ],
                };

                var headerDateOption = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsDate);
                headerDateOption.MaxLines = 1;
                headerDateOption.VerticalOptions = LayoutOptions.Center;
                headerDateOption.VerticalTextAlignment = TextAlignment.Center;
                headerDateOption.SetBinding(Label.TextProperty, "FormattedDate", BindingMode.OneWay);

                newsDateGrid.Add(headerDateOption, 0, 0);

                var globeLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.FeedGlobe);
                globeLabel.Text = FontAwesome.FAGlobeEurope;
                // The globe icon is 80 percent of the date font size, so a date size of 15 gives
                // an icon size of 12.
                globeLabel.FontSize = headerDateOption.FontSize * 0.8;
                globeLabel.VerticalOptions = LayoutOptions.Center;
                globeLabel.VerticalTextAlignment = TextAlignment.Center;

                newsDateGrid.Add(globeLabel, 1, 0);

                // The whole date row, globe included, hides when HasFormattedDate is false.
                newsDateGrid.SetBinding(VisualElement.IsVisibleProperty, "HasFormattedDate", BindingMode.OneWay);

                middleSection.Children.Add(newsDateGrid);

                headerGrid.Add(middleSection, 1, 0);

                var reminderLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
                reminderLabel.Text = FontAwesome.FABell;
                reminderLabel.VerticalTextAlignment = TextAlignment.Center;
                reminderLabel.HorizontalTextAlignment = TextAlignment.Center;
                reminderLabel.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                reminderLabel.SetBinding(VisualElement.IsVisibleProperty, "HasReminder");
                // Screen-reader description joins the reminder text and the button text resource.
                reminderLabel.SetSemanticDescription(AppResourceTexts.lblReminder + AppResourceTexts.lblSchaltfläche);
                // Outside kiosk mode only; in kiosk mode the bell and its recognizer are still
                // built but never enter the visual tree.
                if(App.KioskGnr == 0)
                {
                    headerGrid.Add(reminderLabel, 2, 0);
                }

                var tgrrem = new TapGestureRecognizer();
                // Binding the parameter to "." makes e.Parameter in Tapped the card's own item.
                tgrrem.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                tgrrem.Tapped += (s, e) => { GetFeedReminderBottomSheet(e.Parameter); };
                reminderLabel.GestureRecognizers.Add(tgrrem);

                var moreActionlabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
                moreActionlabel.Text = FontAwesome.FAEllipsisV;
                moreActionlabel.VerticalTextAlignment = TextAlignment.Center;
                moreActionlabel.HorizontalTextAlignment = TextAlignment.Center;
                moreActionlabel.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                // The more menu is added in every mode, but shows only when HasActionBar is true.
                moreActionlabel.SetBinding(VisualElement.IsVisibleProperty, "HasActionBar");
                moreActionlabel.SetSemanticDescription(AppResourceTexts.lblMehr + AppResourceTexts.lblSchaltfläche);

                headerGrid.Add(moreActionlabel, 3, 0);

                var tgr = new TapGestureRecognizer();
                tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                // Passes the tapped item to GetFeedBottomSheet.
                tgr.Tapped += (s, e) => { GetFeedBottomSheet(e.Parameter); };
                moreActionlabel.GestureRecognizers.Add(tgr);

                mainGrid.Add(headerGrid, 0, 0);


                // Title is truncated after two lines; LineHeight 1.24 is a multiple of the font's
                // default line height.
                var headerTextTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);

                headerTextTitle.LineBreakMode = LineBreakMode.TailTruncation;
                headerTextTitle.MaxLines = 2;
                headerTextTitle.LineHeight = 1.24;

                // The image is sized from imageSrcConverterFullPortrait's preferred width and
                // height; AspectFill crops the picture to fill that box.
                var titleImage = new CachedImageFF()
                {
                    WidthRequest = imageSrcConverterFullPortrait.PreferedWidth,
                    HeightRequest = imageSrcConverterFullPortrait.PreferedHeight,
                    Aspect = Aspect.AspectFill
                };

                // Stroke thickness is 1 only when useBorderOnImage is set; the 14-unit radius is
                // scaled by reduzeFaktor.
                var titleImageBorder = new SelveRo()
                {
                    Padding = 0,
                    Thickness = useBorderOnImage == true ? 1 : 0,
                    Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                } ;
                // The stroke colour binding is only needed when a stroke is drawn.
                if (useBorderOnImage)
                {
                    titleImageBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorOutlineStroke)));
                }

                var titelImageGrid = new Grid
                {
                    Padding = 0,
                    Margin = 0
                };

                titelImageGrid.Children.Add(titleImage);


                // The overlay layout fills the image cell; its right and bottom margins of
                // FeedSpacing8 keep the badge off the rounded corner.
                var copyRightAbsolutLayout = new AbsoluteLayout()
                {
                    Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8))
                };
                var copyRightLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelCopyrightOverlay);
                // Spaces on both sides pad the symbol inside its badge.
                copyRightLabel.Text = " © ";

                var copyRightBorder = new SelveRo()
                {
                    Content = copyRightLabel,
                    Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3),
                    Radius = 8 * LayoutDimensions.Instance.reduzeFaktor
                };
                copyRightBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorPrimary300)));

                // With PositionProportional, x and y of 1.0 are fractions of the layout, placing
                // the auto-sized badge in the bottom-right corner.
                AbsoluteLayout.SetLayoutBounds(copyRightBorder, new Rect(1.0, 1.0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                AbsoluteLayout.SetLayoutFlags(copyRightBorder, AbsoluteLayoutFlags.PositionProportional);
                AutomationProperties.SetIsInAccessibleTree(copyRightBorder, false);


                copyRightAbsolutLayout.Children.Add(copyRightBorder);

                // The overlay appears only for items whose HasImageCR is true.
                copyRightAbsolutLayout.SetBinding(VisualElement.IsVisibleProperty, "HasImageCR");

                titelImageGrid.Children.Add(copyRightAbsolutLayout);


                titleImageBorder.Content = titelImageGrid;
                // The frame is given the same preferred size as the image it clips.
                titleImageBorder.WidthRequest = imageSrcConverterFullPortrait.PreferedWidth;
                titleImageBorder.HeightRequest = imageSrcConverterFullPortrait.PreferedHeight;
                // The image control receives the whole item as well as its URL and alt text.
                titleImage.SetBinding(CachedImageFF.ItemProperty, ".");
                // The Image value goes through imageSrcConverterFullPortrait before it becomes the
                // cache URL source.
                titleImage.SetBinding(CachedImageFF.CacheUrlSource, "Image", BindingMode.OneWay, imageSrcConverterFullPortrait);
                titleImage.SetBinding(CachedImageFF.AltTextProperty, "ImgAlt", BindingMode.OneWay);



                // Frame, image and overlay all hide together when HasImage is false.
                titleImageBorder.SetBinding(VisualElement.IsVisibleProperty, "HasImage");



                mainGrid.Add(titleImageBorder, 0, 1);

                headerTextTitle.SetBinding(Label.TextProperty, "Title", BindingMode.OneWay);

                // Holds title, subtitle, optional organizer and the action row, FeedSpacing apart.
                var titleGrid = new VerticalStackLayout
                {
                    Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing)
                };
                titleGrid.Children.Add(headerTextTitle);

                var infoText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
                infoText.MaxLines = 2;
                infoText.LineHeight = 1.3;
                infoText.LineBreakMode = LineBreakMode.TailTruncation;
                infoText.SetBinding(Label.TextProperty, "SubTitle", BindingMode.OneWay);
                // Subtitle visibility follows SubTitleVisible and is independent of whether it has
                // text.
                infoText.SetBinding(VisualElement.IsVisibleProperty, "SubTitleVisible", BindingMode.OneWay);

                titleGrid.Children.Add(infoText);

                // Flag set at template creation, so either every card from this template gets the
                // organizer or none does.
                if (isNewsadoo)
                {
                    titleGrid.Children.Add(AddNewsadooOrganizer());

                }

                // The category takes the stretching column, pushing the bookmark and share buttons
                // to the right edge.
                var optionGrid = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                    ColumnDefinitions =
                    [
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto }

                    ],
                    RowDefinitions =
                    [
                        new RowDefinition { Height = GridLength.Auto },
                    ],
                };

                var labelKategorie = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
                labelKategorie.SetBinding(Label.TextProperty, "KategorieText", BindingMode.OneWay);

                optionGrid.Add(labelKategorie, 0, 0);


                var favIcon = new TorreviaIconButton(AppResourceTexts.spraddfavorit, FontAwesome.FABookmark, nameof(ThemeColor.ColorWhite), nameof(ThemeColor.ColorSecondary));
                favIcon.SetBinding(VisualElement.IsVisibleProperty, "HasActionBar");
                // Button label size follows the category label so the row reads at one size.
                favIcon.buttonLabel.FontSize = labelKategorie.FontSize;
                // Icon font family is bound to BookmarkedFont, so the item picks the glyph style
                // that marks it as saved or not.
                favIcon.img.SetBinding(Label.FontFamilyProperty, "BookmarkedFont");
                favIcon.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                favIcon.Tapped += (s, e) =>
                {

                    var test = e.Parameter;
                    // Exact type match: null and any other type, subclasses of feedItem included,
                    // are ignored without feedback.
                    if (test != null && test.GetType() == typeof(feedItem))
                    {
                        var item = (feedItem)test;
                        // LightDummy items are not bookmarked; OnTapped is raised with the
                        // notavailable target instead.
                        if (item.LightDummy)
                        {
                            OnTapped(this, new LoadContentEventArgs() { TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.notavailable });
                        }
                        else
                        {
                            BookmarkItem(item);
                        }
                    }

                };

                // Bookmark is only placed outside kiosk mode.
                if (App.KioskGnr == 0)
                {
                    optionGrid.Add(favIcon, 1, 0);
                }

                var teilenIcon = new TorreviaIconButton(AppResourceTexts.lblTeilen, FontAwesome.FAArrowUpFromSquare, nameof(ThemeColor.ColorWhite), nameof(ThemeColor.ColorSecondary));
                teilenIcon.SetBinding(VisualElement.IsVisibleProperty, "HasActionBar");
                teilenIcon.buttonLabel.FontSize = labelKategorie.FontSize;
                teilenIcon.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                teilenIcon.Tapped += (s, e) =>
                {
                    var test = e.Parameter;
                    // Same exact-type check as the bookmark handler, but with no LightDummy
                    // branch, so any feedItem goes to ShareUrl.
                    if (test != null && test.GetType() == typeof(feedItem))
                    {
                        var item = (feedItem)test;
                        ShareUrl(item);
                    }

                };
                // Share is only placed outside kiosk mode.
                if (App.KioskGnr == 0)
                {
                    optionGrid.Add(teilenIcon, 2, 0);
                }

                titleGrid.Children.Add(optionGrid);

                mainGrid.Add(titleGrid, 0, 2);

                // Divider in row 3, pushed down by FeedSpacing from the title block.
                var lineStack2 = LayoutSettings.getLayoutLineStackColorGrays();
                lineStack2.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, 0);
                mainGrid.Add(lineStack2, 0, 3);


                var shimmer = new SfShimmer
                {
                    VerticalOptions = LayoutOptions.Fill,

                };

                // Reacts only to IsActive changes: while active the placeholder is held at least
                // as tall as the portrait image, and when inactive -1 clears the minimum so the
                // card sizes to its content.
                shimmer.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == SfShimmer.IsActiveProperty.PropertyName)
                    {
                        if (shimmer.IsActive)
                        {
                            shimmer.MinimumHeightRequest = imageSrcConverterFullPortrait.PreferedHeight;
                        }
                        else
                        {
                            shimmer.MinimumHeightRequest = -1;
                        }
                    }

                };
                // Set before the binding because the handler only runs on changes, so the first
                // layout already has placeholder height.
                shimmer.MinimumHeightRequest = imageSrcConverterFullPortrait.PreferedHeight;
                // The item's IsBusy drives the shimmer on and off.
                shimmer.SetBinding(SfShimmer.IsActiveProperty, "IsBusy", BindingMode.OneWay);

                shimmer.SetBinding(SfShimmer.FillProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));
                shimmer.SetBinding(SfShimmer.WaveColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
                shimmer.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
                // Feed is one of the shimmer's built-in placeholder shapes.
                shimmer.Type = ShimmerType.Feed;
                shimmer.Content = mainGrid;


                // The outermost element carries the content side spacing and FeedSpacing above and
                // below, and receives the card-wide tap.
                var gesturGrid = new VerticalStackLayout()
                {
                    Padding = new Thickness(
                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing)
                    ),
                };
                AddSizeRefresher(gesturGrid, titleImage);
                var tgr2 = new TapGestureRecognizer();
                tgr2.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                tgr2.Tapped += (s, e) =>
                {
                    // Wraps the item as both group and item with index 0 so OnTapped receives the
                    // same event type as a list item tap.
                    ItemTappedEventArgs p = new ItemTappedEventArgs(e.Parameter, e.Parameter, 0);

                    OnTapped(this, p);

                };
                gesturGrid.GestureRecognizers.Add(tgr2);
                // The shimmer, which holds the whole card grid, is the single child of the
                // tappable stack.
                gesturGrid.Children.Add(shimmer);

                // This stack is the root view of each card.
                return gesturGrid;

            });

        }
    }
}
