/*
 * Builds the data template for one square feed entry in a list: a header row with a logo or letter
 * badge, the source name, a date with a globe icon, and reminder and "more" icons; below it the
 * square image with a © overlay, then the title, subtitle, an optional organizer block and an
 * action row with category, bookmark and share; a separator line closes the entry. Every binding
 * resolves against the item that the list assigns as binding context, and each tap gesture binds
 * its CommandParameter to "." so the handler receives that whole item. The whole grid sits inside
 * a shimmer driven by IsBusy, wrapped in a padded stack whose tap raises OnTapped. When
 * App.KioskGnr is not 0, the reminder, bookmark and share controls are never placed in the layout.
 */
using DevExpress.Maui.CollectionView;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using Newtonsoft.Json;
using Syncfusion.Maui.ProgressBar;
using Syncfusion.Maui.Shimmer;
using System;

namespace QuaroRix.Templates
{
    public partial class TorreviaTemplates
    {


        /// <summary>
        /// Both flags are read once, when the template is created, so every item built from one
        /// template shares them: useBorderOnImage gives the image frame a 1-unit themed stroke, and
        /// isNewsadoo appends the block from AddNewsadooOrganizer under the subtitle.
        /// </summary>
        public Microsoft.Maui.Controls.DataTemplate SquareTemplateFeed(  bool useBorderOnImage = false, bool isNewsadoo = false)
        {
            // The factory runs for each view the list creates, so each item gets its own controls,
            // and handlers such as the shimmer's PropertyChanged capture that call's locals.
            return new Microsoft.Maui.Controls.DataTemplate(() =>
            {


                // Row 0 holds the header, row 1 the image, row 2 the text and actions, and row 3
                // the separator; all rows are Auto, so each takes only its content's height.
                Grid grid = new Grid
                {
                    RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                    ColumnSpacing = 0.0
                };
                // The color comes from a ThemeColor binding instead of a fixed value; the shimmer
                // and badges below use the same pattern.
                grid.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                grid.ColumnDefinitions = new ColumnDefinitionCollection
                {
                new ColumnDefinition
                {
                    Width = GridLength.Star
                }
                };
                grid.RowDefinitions = new RowDefinitionCollection
                {
                new RowDefinition
                {
                    Height = GridLength.Auto
                },
                new RowDefinition
                {
                    Height = GridLength.Auto
                },
                new RowDefinition
                {
                    Height = GridLength.Auto
                },
                new RowDefinition
                {
                    Height = GridLength.Auto
                }
                };
                // Header columns: 0 is the logo or letter badge, 1 the name and date stack (Star,
                // so it takes the leftover width), 2 the reminder bell and 3 the "more" icon.
                Grid headerGridBase = new Grid
                {
                    RowSpacing = 0.0,
                    ColumnSpacing = 0.0
                };
                headerGridBase.ColumnDefinitions = new ColumnDefinitionCollection
                {
                new ColumnDefinition
                {
                    Width = GridLength.Auto
                },
                new ColumnDefinition
                {
                    Width = GridLength.Star
                },
                new ColumnDefinition
                {
                    Width = GridLength.Auto
                },
                new ColumnDefinition
                {
                    Width = GridLength.Auto
                }
                };
                headerGridBase.RowDefinitions = new RowDefinitionCollection
                {
                new RowDefinition
                {
                    Height = GridLength.Auto
                }
                };
                // headerGrid and headerGridBase refer to the same Grid instance.
                Grid headerGrid = headerGridBase;
                // Width and height both come from PreferedWidth, so the logo is square.
                CachedImageFF logoImage = new CachedImageFF
                {
                    Aspect = Aspect.AspectFill,
                    WidthRequest = imageSrcConverterFeedLogo.PreferedWidth,
                    HeightRequest = (double)imageSrcConverterFeedLogo.PreferedWidth
                };
                // Wraps the logo so it is drawn with 4 × reduzeFaktor rounded corners.
                RoundRectangleCachedImage roundLogoImage = new RoundRectangleCachedImage(logoImage, new CornerRadius(4.0 * LayoutDimensions.Instance.reduzeFaktor), false, null, 0, false, null);
                // The PLogo value goes through imageSrcConverterFeedLogo before it reaches the
                // image's cache URL.
                logoImage.SetBinding(CachedImageFF.CacheUrlSource, "PLogo", BindingMode.OneWay, imageSrcConverterFeedLogo);
                roundLogoImage.Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0.0);         
                roundLogoImage.SetBinding(VisualElement.IsVisibleProperty, "HasPLogo", BindingMode.OneWay);


                TextLabel feedKategorieTextLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
                feedKategorieTextLabel.VerticalTextAlignment = TextAlignment.Center;
                feedKategorieTextLabel.HorizontalTextAlignment = TextAlignment.Center;
                feedKategorieTextLabel.SetBinding(Label.TextProperty, "PLetter", BindingMode.OneWay);

                // Letter badge that stands in for the logo; it shares cell (0,0) with the logo
                // because Children.Add without a row or column places it there, and which one
                // shows depends on HasPLetter and HasPLogo.
                SelveRo selveRo = new SelveRo
                {
                    Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0.0),
                    Radius = (CornerRadius)(4.0 * LayoutDimensions.Instance.reduzeFaktor)
                };
                selveRo.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));
                // The badge is one unit larger than the logo on each side: with PreferedWidth 40
                // the logo is 40×40 and the badge 41×41.
                selveRo.WidthRequest = imageSrcConverterFeedLogo.PreferedWidth + 1;
                selveRo.HeightRequest = (double)logoImage.WidthRequest + 1.0;
                selveRo.Content = feedKategorieTextLabel;
                selveRo.SetBinding(VisualElement.IsVisibleProperty, "HasPLetter", BindingMode.OneWay);

                headerGrid.Children.Add(selveRo);
                // Added after the badge, so the logo is drawn on top if both flags are true.
                headerGrid.Add(roundLogoImage, 0, 0);
                VerticalStackLayout headerTextStack = new VerticalStackLayout();

                // The source name is limited to one line and cut with an ellipsis at the end, so a
                // long name cannot push the date down.
                TextLabel listNewsGsTextLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs);
                listNewsGsTextLabel.LineBreakMode = LineBreakMode.TailTruncation;
                listNewsGsTextLabel.MaxLines = 1;
                listNewsGsTextLabel.SetBinding(Label.TextProperty, "P", BindingMode.OneWay);
                listNewsGsTextLabel.SetBinding(VisualElement.IsVisibleProperty, "HasP", BindingMode.OneWay);
                headerTextStack.Children.Add(listNewsGsTextLabel);


                // Two Auto columns keep the date text and the globe icon side by side at their
                // natural widths, separated by Spacing4.
                Grid dateGridBase = new Grid
                {
                    RowSpacing = 0.0,
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4)
                };
                dateGridBase.ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition
                    {
                        Width = GridLength.Auto
                    },
                    new ColumnDefinition
                    {
                        Width = GridLength.Auto
                    }
                };
                dateGridBase.RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition
                    {
                        Height = GridLength.Auto
                    }
                };
                dateGridBase.VerticalOptions = LayoutOptions.Center;
                Grid dateGrid = dateGridBase;

                TextLabel listNewsDateTextLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsDate);
                listNewsDateTextLabel.MaxLines = 1;
                listNewsDateTextLabel.VerticalOptions = LayoutOptions.Center;
                listNewsDateTextLabel.VerticalTextAlignment = TextAlignment.Center;
                listNewsDateTextLabel.SetBinding(Label.TextProperty, "FormattedDate", BindingMode.OneWay);
                dateGrid.Add(listNewsDateTextLabel, 0, 0);
                FontAwesomeIconTextLabel globeIconLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.FeedGlobe);
                globeIconLabel.Text = FontAwesome.FAGlobeEurope;
                // The globe is scaled to 80% of the date font, e.g. a 15-point date gives a
                // 12-point icon.
                globeIconLabel.FontSize = listNewsDateTextLabel.FontSize * 0.8;
                globeIconLabel.VerticalOptions = LayoutOptions.Center;
                globeIconLabel.VerticalTextAlignment = TextAlignment.Center;
                dateGrid.Add(globeIconLabel, 1, 0);
                // Visibility is bound on the whole row, so the globe icon disappears together with
                // the date when HasFormattedDate is false.
                dateGrid.SetBinding(VisualElement.IsVisibleProperty, "HasFormattedDate");
                headerTextStack.Children.Add(dateGrid);
                headerGrid.Add(headerTextStack, 1, 0);


                // Bell icon, shown only when HasReminder is true; a tap opens
                // GetFeedReminderBottomSheet for the bound item.
                FontAwesomeIconTextLabel reminderIconLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
                reminderIconLabel.Text = FontAwesome.FABell;
                reminderIconLabel.VerticalTextAlignment = TextAlignment.Center;
                reminderIconLabel.HorizontalTextAlignment = TextAlignment.Center;
                reminderIconLabel.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0.0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0.0);
                reminderIconLabel.SetBinding(VisualElement.IsVisibleProperty, "HasReminder");
                SemanticProperties.SetDescription(reminderIconLabel, AppResourceTexts.lblReminder + AppResourceTexts.lblSchaltfläche);
                // In kiosk mode the bell is still built and gets its gesture, but it is never
                // added to the tree, so it cannot be seen or tapped, and the Auto column 2 stays
                // empty with zero width.
                if (App.KioskGnr == 0) {
                    headerGrid.Add(reminderIconLabel, 2, 0);
                }

                TapGestureRecognizer reminderTapGesture = new TapGestureRecognizer();
                // Binding the parameter to "." makes e.Parameter the item itself when the handler
                // runs.
                reminderTapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                reminderTapGesture.Tapped += delegate (object s, TappedEventArgs e)
                {
                    GetFeedReminderBottomSheet(e.Parameter, null);
                };
                reminderIconLabel.GestureRecognizers.Add(reminderTapGesture);
                // The "more" icon is added in every mode, but it shows only when HasActionBar is
                // true; a tap opens GetFeedBottomSheet for the item.
                FontAwesomeIconTextLabel moreIconLabel = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
                moreIconLabel.Text = FontAwesome.FAEllipsisV;
                moreIconLabel.VerticalTextAlignment = TextAlignment.Center;
                moreIconLabel.HorizontalTextAlignment = TextAlignment.Center;
                moreIconLabel.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0.0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0.0);
                moreIconLabel.SetBinding(VisualElement.IsVisibleProperty, "HasActionBar");
                SemanticProperties.SetDescription(moreIconLabel, AppResourceTexts.lblMehr + AppResourceTexts.lblSchaltfläche);
                headerGrid.Add(moreIconLabel, 3, 0);
                TapGestureRecognizer moreTapGesture = new TapGestureRecognizer();
                moreTapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                moreTapGesture.Tapped += delegate (object s, TappedEventArgs e)
                {
                    GetFeedBottomSheet(e.Parameter, null);
                };
                moreIconLabel.GestureRecognizers.Add(moreTapGesture);

                // Children.Add without a position places the header in row 0, column 0 of the
                // outer grid.
                grid.Children.Add(headerGrid);
                TextLabel listItemNewsTextLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
                listItemNewsTextLabel.LineBreakMode = LineBreakMode.TailTruncation;
                listItemNewsTextLabel.MaxLines = 2;
                // LineHeight is a multiplier of the font size, so two title lines are spaced at
                // 1.24 times the font height.
                listItemNewsTextLabel.LineHeight = 1.24;
                // The image is sized from imageSrcConverterFullSquare, the same converter that
                // later turns the Image value into its URL.
                CachedImageFF feedImage = new CachedImageFF
                {
                    Aspect = Aspect.AspectFill,
                    WidthRequest = imageSrcConverterFullSquare.PreferedWidth,
                    HeightRequest = (double)imageSrcConverterFullSquare.PreferedHeight
                };
                SelveRo imageBorder = new SelveRo()
                {
                    Padding = 0.0
                };

                // With the border on, the frame gets a 1-unit stroke in the ColorOutlineStroke
                // theme color; otherwise thickness 0 draws no outline.
                if (useBorderOnImage == true)
                {
                    imageBorder.Thickness = 1;
                    imageBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorOutlineStroke"));
                }
                else
                {
                    imageBorder.Thickness = 0;

                }
                // Corners are rounded at 14 × reduzeFaktor, which is larger than the 4-unit logo
                // corners.
                imageBorder.Radius = (CornerRadius)(14.0 * LayoutDimensions.Instance.reduzeFaktor);
                // Both the image and the overlay go into one cell of this grid; the overlay is
                // added later and so is drawn over the image.
                Grid imageGrid = new Grid
                {
                    Padding = 0.0,
                    Margin = 0.0
                };
                imageGrid.Children.Add(feedImage);

                // The right and bottom margins of FeedSpacing8 keep the © badge inset from the
                // image's lower right corner.
                AbsoluteLayout absoluteLayout = new AbsoluteLayout()
                {
                    Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8))
                };
                TextLabel copyrightLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelCopyrightOverlay);
                copyrightLabel.Text = " © ";

                SelveRo copyrightBorder = new SelveRo()
                {
                    Content = copyrightLabel,
                    Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3),
                    Radius = (CornerRadius)(8.0 * LayoutDimensions.Instance.reduzeFaktor)
                };
                copyrightBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary300"));
                // With PositionProportional, an x and y of 1 pin the badge to the right and bottom
                // edges, and a width and height of -1 are the AbsoluteLayout auto-size value, so
                // the badge takes its content's size.
                AbsoluteLayout.SetLayoutBounds(copyrightBorder, new Rect(1, 1, -1, -1));
                AbsoluteLayout.SetLayoutFlags(copyrightBorder, AbsoluteLayoutFlags.PositionProportional);
                // Screen readers skip the © badge.
                AutomationProperties.SetIsInAccessibleTree(copyrightBorder, false);

                absoluteLayout.Children.Add(copyrightBorder);
                // The whole overlay is hidden unless the item reports HasImageCR.
                absoluteLayout.SetBinding(VisualElement.IsVisibleProperty, "HasImageCR", BindingMode.OneWay);

                imageGrid.Children.Add(absoluteLayout);
                imageBorder.Content = imageGrid;
                // The frame is given the same requested size as the image inside it.
                imageBorder.WidthRequest = imageSrcConverterFullSquare.PreferedWidth;
                imageBorder.HeightRequest = imageSrcConverterFullSquare.PreferedHeight;
                // The image receives the whole item as well as its URL and alt text.
                feedImage.SetBinding(CachedImageFF.ItemProperty, ".");
                feedImage.SetBinding(CachedImageFF.CacheUrlSource, "Image", BindingMode.OneWay, imageSrcConverterFullSquare);
                feedImage.SetBinding(CachedImageFF.AltTextProperty, "ImgAlt", BindingMode.OneWay);
                // When HasImage is false the image row hides and the Auto row collapses, so the
                // text moves up under the header.
                imageBorder.SetBinding(VisualElement.IsVisibleProperty, "HasImage");
                grid.Add(imageBorder, 0, 1);
                listItemNewsTextLabel.SetBinding(Label.TextProperty, "Title", BindingMode.OneWay);
                // Title, subtitle, optional organizer and action row are stacked in that order
                // with FeedSpacing between them.
                VerticalStackLayout contentStackBase = new VerticalStackLayout();
                contentStackBase.Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing);
                VerticalStackLayout contentStack = contentStackBase;
                contentStack.Children.Add(listItemNewsTextLabel);
                // The subtitle allows two lines at 1.3 line height and is hidden when
                // SubTitleVisible is false.
                TextLabel listSubItemTextLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
                listSubItemTextLabel.MaxLines = 2;
                listSubItemTextLabel.LineHeight = 1.3;
                listSubItemTextLabel.LineBreakMode = LineBreakMode.TailTruncation;
                listSubItemTextLabel.SetBinding(Label.TextProperty, "SubTitle", BindingMode.OneWay);
                listSubItemTextLabel.SetBinding(VisualElement.IsVisibleProperty, "SubTitleVisible", BindingMode.OneWay);
                contentStack.Children.Add(listSubItemTextLabel);

                // This test runs once per created view, and the flag comes from the template call,
                // not from the item.
                if (isNewsadoo)
                {
                    contentStack.Children.Add(AddNewsadooOrganizer());
                }



                // Action columns: the category text takes the leftover width, and the bookmark and
                // share buttons keep their natural widths, FeedSpacing12 apart.
                Grid actionGridBase = new Grid
                {
                    RowSpacing = 0.0,
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                };
                actionGridBase.ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition
                    {
                        Width = GridLength.Star
                    },
                    new ColumnDefinition
                    {
                        Width = GridLength.Auto
                    },
                    new ColumnDefinition
                    {
                        Width = GridLength.Auto
                    }
                };
                actionGridBase.RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition
                    {
                        Height = GridLength.Auto
                    }
                };
                Grid actionGrid = actionGridBase;

                TextLabel feedKategorieTextLabel2 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
                feedKategorieTextLabel2.SetBinding(Label.TextProperty, "KategorieText", BindingMode.OneWay);
                actionGrid.Add(feedKategorieTextLabel2, 0, 0);


                // The button label is set to the category label's font size so the action row uses
                // one text size; the icon's font family is bound to BookmarkedFont on the item.
                TorreviaIconButton bookmarkButton = new TorreviaIconButton(AppResourceTexts.spraddfavorit, FontAwesome.FABookmark, "ColorWhite", "ColorSecondary");

                bookmarkButton.SetBinding(VisualElement.IsVisibleProperty, "HasActionBar");
                bookmarkButton.buttonLabel.FontSize = feedKategorieTextLabel2.FontSize;
                bookmarkButton.img.SetBinding(FontAwesomeIconTextLabel.FontFamilyProperty, "BookmarkedFont", BindingMode.OneWay);
                bookmarkButton.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                // Only an object whose runtime type is exactly feedItem is handled, because
                // GetType() equality rejects subclasses; a LightDummy item raises OnTapped with
                // the notavailable target and stops there, and any other item is passed to
                // BookmarkItem.
                bookmarkButton.Tapped += delegate (object s, TappedEventArgs e)
                {
                     object obj = e.Parameter;
                     
                     if (obj != null && obj.GetType() == typeof(feedItem))
                     {
                         feedItem ci = ((feedItem)obj);
                         if(ci.LightDummy == true)
                         {
                                OnTapped(this, new LoadContentEventArgs { TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.notavailable });
                                return;
                         }
                         else
                         {
                            BookmarkItem(ci);
                         }
                     }
                 };
                // In kiosk mode bookmarking is not offered, since the button is never placed in
                // the grid.
                if (App.KioskGnr == 0) {
                    actionGrid.Add(bookmarkButton, 1, 0);
                }
                TorreviaIconButton shareButton = new TorreviaIconButton(AppResourceTexts.lblTeilen, FontAwesome.FAArrowUpFromSquare, "ColorWhite", "ColorSecondary");
                shareButton.SetBinding(VisualElement.IsVisibleProperty, "HasActionBar");
                shareButton.buttonLabel.FontSize = feedKategorieTextLabel2.FontSize;
                shareButton.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                // The same exact-type check applies here; a matching item is passed to ShareUrl,
                // and anything else is ignored.
                shareButton.Tapped += delegate (object s, TappedEventArgs e)
                {
                    object obj = e.Parameter;
                    if (obj != null && obj.GetType() == typeof(feedItem))
                    {
                        this.ShareUrl((feedItem)obj);
                    }
                };
                // In kiosk mode the share button is left out of the grid, like the bell and
                // bookmark.
                if (App.KioskGnr == 0) {
                    actionGrid.Add(shareButton, 2, 0);
                }
                contentStack.Children.Add(actionGrid);
                grid.Add(contentStack, 0, 2);

                // The separator in row 3 gets a top margin of FeedSpacing to keep it apart from
                // the action row.
                StackLayout separatorLine = LayoutSettings.getLayoutLineStackColorGrays();
                separatorLine.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0.0, 0.0);
                grid.Add(separatorLine, 0, 3);
                // The shimmer wraps the finished grid and, while active, shows a feed-type
                // placeholder in the theme's gray and white instead.
                var mShimmer = new SfShimmer
                {
                    VerticalOptions = LayoutOptions.Fill,

                };
                // While the placeholder is active its minimum height is the square image height,
                // so the entry keeps its space; when it turns inactive, -1 clears the minimum and
                // the real content decides the height.
                mShimmer.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == SfShimmer.IsActiveProperty.PropertyName)
                    {
                        if (mShimmer.IsActive)
                        {
                            mShimmer.MinimumHeightRequest = imageSrcConverterFullSquare.PreferedHeight;
                        }
                        else
                        {
                            mShimmer.MinimumHeightRequest = -1;
                        }

                    }
                };
                // The start value matches the active state, because the handler above only runs
                // when IsActive changes.
                mShimmer.MinimumHeightRequest = imageSrcConverterFullSquare.PreferedHeight;

                // IsActive follows the item's IsBusy, so the placeholder shows while the item is
                // busy.
                mShimmer.SetBinding(SfShimmer.IsActiveProperty, "IsBusy");
                mShimmer.Type = ShimmerType.Feed;
                mShimmer.SetBinding(SfShimmer.FillProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));
                mShimmer.SetBinding(SfShimmer.WaveColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                mShimmer.SetBinding(SfShimmer.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                mShimmer.Content = grid;

                VerticalStackLayout itemLayout = new VerticalStackLayout();
                // Left and right padding use the content margins, and top and bottom padding use
                // FeedSpacing, around each entry.
                itemLayout.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing));
                AddSizeRefresher(itemLayout, feedImage);
                TapGestureRecognizer itemTapGesture = new TapGestureRecognizer();
                itemTapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                // A tap on the entry raises OnTapped with ItemTappedEventArgs that carry the item
                // as both of its first two arguments and 0 as the third.
                itemTapGesture.Tapped += delegate (object s, TappedEventArgs e)
                {
                    ItemTappedEventArgs i = new ItemTappedEventArgs(e.Parameter,e.Parameter,0);
                    OnTapped(this, i);
                };
                itemLayout.GestureRecognizers.Add(itemTapGesture);
                itemLayout.Children.Add(mShimmer);
                // The padded stack, not the shimmer or the grid, is the root view that the list
                // receives for each item.
                return itemLayout;
            });
        }
    }
}
