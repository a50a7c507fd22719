/*
 * Builds a reusable list-cell template for a bonus item card and wires its taps to the bottom
 * sheets, bookmarking, sharing and the template's OnTapped handler. Each generated cell is an
 * outer padded stack holding an SfShimmer, which wraps a one-column grid. The grid's rows, in
 * order, are a header (logo or letter tile, publisher and date, bell, ellipsis), the preview image
 * with a date badge, the text block with the bookmark/share line, and a divider. Every control
 * binds to properties of the item in the binding context, and every tap recognizer binds its
 * parameter to "." so handlers receive that item. The method's flags and App.KioskGnr decide which
 * optional pieces are added at all.
 */
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Newtonsoft.Json;
using Plugin.NFC;
using Syncfusion.Maui.Picker;
using Syncfusion.Maui.Shimmer;
using System.ComponentModel;
using System;
using Microsoft.Maui.Layouts;

namespace QuaroRix.Templates
{
    public partial class TorreviaTemplates
    {
        
        /// <summary>
        /// eImgAspect picks the preview converter and size (Square, Portrait, anything else
        /// Landscape); ShowMerken and showMore gate the bookmark and ellipsis buttons, ShowDate the
        /// date row, isNewsadoo the organizer block, showKategorieLine the whole bookmark/share
        /// line.
        /// </summary>
        public DataTemplate BonusTemplate(ImgApect eImgAspect, bool ShowMerken = true, bool ShowDate = true, bool isNewsadoo = false, bool showKategorieLine = true, bool showMore = true)
        {
            // The factory runs once per realized cell, so every cell gets its own controls,
            // recognizers and handler closures, and the handlers below only ever touch that cell's
            // controls.
            return new DataTemplate(() =>
            {
                Grid main = new Grid()
                {
                    RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                    ColumnSpacing = 0
                };
                // Binding to the ThemeColor singleton rather than assigning a color lets the card
                // follow later theme switches.
                main.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
                
                main.ColumnDefinitions = new ColumnDefinitionCollection()
                {
                     new ColumnDefinition()
                     {
                         Width = GridLength.Star
                     }
                };

                // Controls are placed as HeadRow in row 0, previewGrid in row 1, itemsStackLayout
                // in row 2 and dateLine in row 3; all rows are Auto, so hidden parts collapse to
                // zero height.
                main.RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition() { Height = GridLength.Auto }, //Vorschaubild + Logo
                    new RowDefinition() { Height = GridLength.Auto }, //Überschrift
                    new RowDefinition() { Height = GridLength.Auto }, //Subitems
                    new RowDefinition() { Height = GridLength.Auto }, //Wannunten
                };



                // Four columns: Auto for the logo/letter tile, Star for publisher and date so they
                // take the leftover width, then Auto for the bell and Auto for the ellipsis.
                Grid HeadRow = new Grid()
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };

                HeadRow.ColumnDefinitions = new ColumnDefinitionCollection()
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

                HeadRow.RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition() { Height = GridLength.Auto }
                };

                

                CachedImageFF img = new CachedImageFF()
                {
                    Aspect = Aspect.AspectFill
                };
                img.WidthRequest = imageSrcConverterFeedLogo.PreferedWidth; ;
                // Height copies the width so the logo is square at the converter's preferred
                // width.
                img.HeightRequest = img.WidthRequest;

                // Corner radius 4 is scaled by reduzeFaktor; with a factor of 0.5 the radius
                // becomes 2.
                RoundRectangleCachedImage imgClip = new RoundRectangleCachedImage(img, 4 * LayoutDimensions.Instance.reduzeFaktor);

                img.SetBinding(CachedImageFF.CacheUrlSource, "PLogo", converter: imageSrcConverterFeedLogo);
                imgClip.Margin = new Thickness(0,0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                // HasPLogo and HasPLetter decide which of the two tiles sharing column 0 is shown.
                imgClip.SetBinding(VisualElement.IsVisibleProperty, "HasPLogo");


                TextLabel lblLetter = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
                lblLetter.VerticalTextAlignment = TextAlignment.Center;
                lblLetter.HorizontalTextAlignment = TextAlignment.Center;
                lblLetter.SetBinding(TextLabel.TextProperty, "PLetter");

                // Fallback tile showing PLetter on a gray rounded background when there is no
                // logo.
                SelveRo imgLetter = new SelveRo()
                {
                    Content = lblLetter
                };

                imgLetter.Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                imgLetter.Radius = 4 * LayoutDimensions.Instance.reduzeFaktor;
                imgLetter.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));
                // The tile is one unit larger than the logo in both directions; a preferred width
                // of 40 gives a 41 by 41 tile.
                imgLetter.WidthRequest = imageSrcConverterFeedLogo.PreferedWidth + 1;
                imgLetter.HeightRequest = img.WidthRequest + 1;
                imgLetter.SetBinding(VisualElement.IsVisibleProperty, "HasPLetter");

                HeadRow.Add(imgLetter, 0 ,0);
                // Both tiles sit in the same cell; the logo is added second, so it draws above the
                // letter tile when both are visible.
                HeadRow.Add(imgClip, 0, 0);

                VerticalStackLayout headRightCol = new VerticalStackLayout()
                {
                    VerticalOptions = LayoutOptions.Center,
                };

                TextLabel lblPublisher = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs);
                lblPublisher.LineBreakMode = LineBreakMode.WordWrap;
                // MaxLines 1 keeps the publisher to one line even with WordWrap set.
                lblPublisher.MaxLines = 1;
                lblPublisher.SetBinding(TextLabel.TextProperty, "P");
                lblPublisher.SetBinding(VisualElement.IsVisibleProperty, "HasP");
                headRightCol.Children.Add(lblPublisher);
                
                // Without ShowDate the right column holds only the publisher label.
                if (ShowDate == true)
                {
                    //Formatiertes Datum
                    Grid gridDate = new()
                    {
                        VerticalOptions = LayoutOptions.Center,
                        RowSpacing = 0,
                        ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4)
                    };

                    gridDate.ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition() { Width = GridLength.Auto },
                        new ColumnDefinition() { Width = GridLength.Auto }
                    };
                    gridDate.RowDefinitions = new RowDefinitionCollection()
                    {
                        new RowDefinition() { Height = GridLength.Auto },
                    };

                    gridDate.VerticalOptions = LayoutOptions.Center;
                    TextLabel lblDate = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsDate);
                    lblDate.MaxLines = 1;
                    lblDate.VerticalOptions = LayoutOptions.Center;
                    lblDate.VerticalTextAlignment = TextAlignment.Center;
                    lblDate.SetBinding(TextLabel.TextProperty, "FormattedDate");
                    gridDate.Add(lblDate, 0, 0);

                    FontAwesomeIconTextLabel icoTime = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.FeedGlobe);
                    icoTime.Text = FontAwesome.FAGlobeEurope;
                    // The globe icon is 80 percent of the date font size, so a 15-point date gives
                    // a 12-point icon.
                    icoTime.FontSize = lblDate.FontSize * 0.8;
                    icoTime.VerticalOptions = LayoutOptions.Center;
                    icoTime.VerticalTextAlignment = TextAlignment.Center;
                    gridDate.Add(icoTime, 1, 0);

                    // Hiding the whole grid removes both the date and the globe icon when
                    // HasFormattedDate is false.
                    gridDate.SetBinding(VisualElement.IsVisibleProperty, "HasFormattedDate");
                    headRightCol.Children.Add(gridDate);
                }


                HeadRow.Add(headRightCol, 1, 0);

                FontAwesomeIconTextLabel icoReminder = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
                icoReminder.Text = FontAwesome.FABell;
                icoReminder.VerticalTextAlignment = TextAlignment.Center;
                icoReminder.HorizontalTextAlignment = TextAlignment.Center;
                icoReminder.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                icoReminder.SetBinding(VisualElement.IsVisibleProperty, "HasReminder");

                // The accessible name is the reminder text followed by the button suffix text.
                SemanticProperties.SetDescription(icoReminder, AppResourceTexts.lblReminder + AppResourceTexts.lblSchaltfläche);

                // The bell is only placed in the header when KioskGnr is 0; otherwise it is built
                // but never shown.
                if (App.KioskGnr == 0)
                {
                    HeadRow.Add(icoReminder, 2, 0);
                }

                var tapReminder = new TapGestureRecognizer();
                // "." binds the parameter to the cell's item, which is what the Tapped handler
                // passes on.
                tapReminder.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

                tapReminder.Tapped += (s, e) => {
                    // The item goes to the reminder bottom sheet as an untyped object, with null
                    // as the second argument.
                    GetFeedReminderBottomSheet(e.Parameter, null);
                };
                icoReminder.GestureRecognizers.Add(tapReminder);

                FontAwesomeIconTextLabel icoContext = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
                icoContext.Text = FontAwesome.FAEllipsisV;
                icoContext.VerticalTextAlignment = TextAlignment.Center;
                icoContext.HorizontalTextAlignment = TextAlignment.Center;
                icoContext.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                SemanticProperties.SetDescription(icoContext, AppResourceTexts.lblMehr + AppResourceTexts.lblSchaltfläche);

                if (showMore)
                {
                    // Column 3 stays empty, at zero width, when showMore is false.
                    HeadRow.Add(icoContext, 3, 0);
                }

                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

                tap.Tapped += (s, e) => {
                    // The bound item must be an itemBase; the cast throws InvalidCastException for
                    // any other type.
                    GetListBottomSheet((itemBase)e.Parameter);
                };
                icoContext.GestureRecognizers.Add(tap);

                main.Add(HeadRow ,0, 0);


                TextLabel lblTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
                lblTitle.LineBreakMode = LineBreakMode.WordWrap;
                // The title is capped at two wrapped lines, with line height 1.24.
                lblTitle.MaxLines = 2;
                lblTitle.LineHeight = 1.24;

                //Vorschaubild
                CachedImageFF imgPreview = new CachedImageFF()
                {
                    Aspect = Aspect.AspectFill,
                    WidthRequest = (eImgAspect == ImgApect.Square ? imageSrcConverterFullSquare.PreferedWidth : eImgAspect == ImgApect.Portrait ? imageSrcConverterFullPortrait.PreferedWidth : imageSrcConverterFullLandscape.PreferedWidth),
                    HeightRequest = (eImgAspect == ImgApect.Square ? imageSrcConverterFullSquare.PreferedHeight : eImgAspect == ImgApect.Portrait ? imageSrcConverterFullPortrait.PreferedHeight : imageSrcConverterFullLandscape.PreferedHeight)
                };
                // The preview clip uses a corner radius of 14 scaled by reduzeFaktor, and also
                // receives true and the template's connection.
                RoundRectangleCachedImage imgPreviewClip = new RoundRectangleCachedImage(imgPreview, 14 * LayoutDimensions.Instance.reduzeFaktor,true, connection);
                // The whole item, not just its image URL, is handed to the image control.
                imgPreview.SetBinding(CachedImageFF.ItemProperty, ".");
                // The converter follows the same three-way aspect choice as the size above, so the
                // requested image matches the control's width and height.
                imgPreview.SetBinding(CachedImageFF.CacheUrlSource, "Image", converter: (eImgAspect == ImgApect.Square ? imageSrcConverterFullSquare : eImgAspect == ImgApect.Portrait ? imageSrcConverterFullPortrait : imageSrcConverterFullLandscape));
                // Without an image the clip is hidden and the Auto row shrinks to the date badge
                // alone.
                imgPreviewClip.SetBinding(VisualElement.IsVisibleProperty, "HasImage");

                // The absolute layout lets the date badge float over the preview image instead of
                // taking its own row.
                AbsoluteLayout datePart = new AbsoluteLayout();

                SelveRo brTemplate = new SelveRo();
                brTemplate.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
                brTemplate.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
                // The badge is a square with sides of feedDateHeight.
                brTemplate.WidthRequest = brTemplate.HeightRequest = feedDateHeight;

                Grid grid = new Grid();
                grid.RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition() { Height = GridLength.Auto },
                    new RowDefinition() { Height = GridLength.Auto },
                };
                grid.VerticalOptions = LayoutOptions.Center;
                grid.HorizontalOptions = LayoutOptions.Fill;

                TextLabel startMonthLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedMonth);
                startMonthLabel.SetBinding(TextLabel.TextProperty, "StartMonth");
                grid.Add(startMonthLabel, 0, 0);

                TextLabel startDayLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedDay);
                startDayLabel.SetBinding(TextLabel.TextProperty, "StartDay");
                grid.Add(startDayLabel, 0, 1);

                //Font Height richtig anpassen
                startMonthLabel.FontSize = (brTemplate.HeightRequest * 0.25);
                // Font sizes follow the badge height: the month gets 25 percent and the day 35
                // percent, so a 60-unit badge gives 15 and 21.
                startDayLabel.FontSize = (brTemplate.HeightRequest * 0.35);

                brTemplate.Content = grid;
                AbsoluteLayout.SetLayoutBounds(brTemplate, new Rect(0, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                // Position is proportional and (0,0) puts the badge at the top-left corner, with
                // AutoSize keeping its requested square size.
                AbsoluteLayout.SetLayoutFlags(brTemplate, AbsoluteLayoutFlags.PositionProportional);
                AutomationProperties.SetIsInAccessibleTree(brTemplate, false); //das ist ok weil bei einem Datum kann ein Screenleser nicht wirklich was sagen

                datePart.Children.Add(brTemplate);
                // The left and top margins inset the badge from the image's rounded corner.
                datePart.Margin = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0, 0);
                datePart.SetBinding(VisualElement.IsVisibleProperty, "HasDate");

                Grid previewGrid = new Grid()
                {
                    Padding = 0,
                    Margin = 0
                };
                previewGrid.Children.Add(imgPreviewClip);
                // Image and badge share one grid cell; the badge is added second, so it is drawn
                // on top.
                previewGrid.Children.Add(datePart);
                main.Add(previewGrid, 0, 1);

                lblTitle.SetBinding(TextLabel.TextProperty, "Title");
                // Level 3 lets screen readers announce the title as a heading inside the list.
                lblTitle.SemanticHeader = SemanticHeadingLevel.Level3;

                // Title, preview text, optional organizer and bookmark line are stacked, separated
                // by FeedSpacing.
                VerticalStackLayout itemsStackLayout = new VerticalStackLayout();
                itemsStackLayout.Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing);
                itemsStackLayout.Children.Add(lblTitle);


                TextLabel lblPreviewText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
                lblPreviewText.MaxLines = 2;
                lblPreviewText.LineHeight = 1.3;
                lblPreviewText.LineBreakMode = LineBreakMode.WordWrap;
                lblPreviewText.SetBinding(TextLabel.TextProperty, "VorschauText");
                lblPreviewText.SetBinding(VisualElement.IsVisibleProperty, "HasVorschauText");
                
                itemsStackLayout.Children.Add(lblPreviewText);

                if (isNewsadoo)
                {
                    // The organizer block is inserted after the preview text and before the
                    // bookmark line.
                    itemsStackLayout.Children.Add(AddNewsadooOrganizer());
                }

                // Columns: Star for the category text, then Auto for bookmark and Auto for share,
                // so the buttons stay right-aligned.
                Grid Bookmarkline = new()
                {
                    RowSpacing = 0,
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                };

                Bookmarkline.ColumnDefinitions = new ColumnDefinitionCollection()
                {
                     new ColumnDefinition() { Width = GridLength.Star },
                     new ColumnDefinition() { Width = GridLength.Auto },
                     new ColumnDefinition() { Width = GridLength.Auto }
                };

                Bookmarkline.RowDefinitions = new RowDefinitionCollection()
                {
                     new RowDefinition() { Height = GridLength.Auto }
                };

                TextLabel lblPublisherLine = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
                lblPublisherLine.SetBinding(TextLabel.TextProperty, "KategorieText");
                Bookmarkline.Add(lblPublisherLine, 0, 0);

                TorreviaIconButton btnBookmarked = new TorreviaIconButton(AppResourceTexts.spraddfavorit, FontAwesome.FABookmark, nameof(ThemeColor.ColorWhite), nameof(ThemeColor.ColorSecondary));
                SemanticProperties.SetDescription(btnBookmarked, AppResourceTexts.spraddfavorit);
                // Matching the button font to the category label keeps the bottom line at one text
                // size.
                btnBookmarked.buttonLabel.FontSize = lblPublisherLine.FontSize;
                // Binding the icon's font family to BookmarkedFont lets each item switch the
                // bookmark glyph's style.
                btnBookmarked.img.SetBinding(Label.FontFamilyProperty, "BookmarkedFont");
                btnBookmarked.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                btnBookmarked.Tapped += (s, e) =>
                {
                    object dm = e.Parameter;
                    if (dm != null)
                    {
                        // This is an exact type comparison, so subclasses of bonusPraemienItem and
                        // any other item type make the tap do nothing.
                        if (dm.GetType() == typeof(bonusPraemienItem))
                        {
                            bonusPraemienItem oi = (bonusPraemienItem)dm;
                            // Copies the item's identifying fields into a new feedItem, mapping
                            // Title to Bezeichnung, and hands BookmarkItem both the copy and the
                            // original.
                            var sitem = new feedItem()
                            {
                                Kid = oi.Kid,
                                onr = oi.onr,
                                onrgnr = oi.onrgnr,
                                Gnr = oi.Gnr,
                                id = oi.id,
                                Pid = oi.Pid,
                                Pot = oi.Pot,
                                Bezeichnung = oi.Title,
                                Ot = oi.Ot,
                                IsBookmarked = oi.IsBookmarked
                            };
                            BookmarkItem(sitem, oi);
                        }
                    }
                };
                // The spoken hint comes from the item's BookmarkHint, separate from the fixed
                // description.
                btnBookmarked.Content.SetBinding(SemanticProperties.HintProperty, "BookmarkHint");

                // The bookmark button needs ShowMerken and a KioskGnr of 0.
                if (ShowMerken && App.KioskGnr == 0)
                {
                    Bookmarkline.Add(btnBookmarked, 1, 0);
                }

                TorreviaIconButton btnShared = new TorreviaIconButton(AppResourceTexts.lblTeilen, FontAwesome.FAArrowUpFromSquare, nameof(ThemeColor.ColorWhite), nameof(ThemeColor.ColorSecondary));
                SemanticProperties.SetDescription(btnShared, AppResourceTexts.lblTeilen + AppResourceTexts.lblSchaltfläche);
                btnShared.buttonLabel.FontSize = lblPublisherLine.FontSize;
                btnShared.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                btnShared.Tapped += (s, e) =>
                {
                    object dm = e.Parameter;
                    if (dm != null)
                    {
                        if (dm.GetType() == typeof(bonusPraemienItem))
                        {
                            bonusPraemienItem oi = (bonusPraemienItem)dm;
                            // An attached FeedItem is shared through ShareUrl; otherwise an app
                            // link is built from the item's own fields.
                            if (oi.FeedItem != null)
                            {
                                //Neue Aktion: Events, News etc teilen
                                ShareUrl(oi.FeedItem);
                            }
                            else
                            { 
                                Tools.piwikTracker.trackAction(null, "Aktion, Eintrag teilen", null, null, int.MinValue);
                                // The link is instanceRootDomain + "app/" + Funktion + "/" +
                                // onrAsInt + "/" + id + "/" + SprachId, where id is onrGnrAsInt
                                // when positive, else Gnr; for onrAsInt 12, onrGnrAsInt 0, Gnr 3
                                // and SprachId 1 it ends in "/12/3/1".
                                App.ShareUrl("", Tools.instanceRootDomain + "app/" + oi.Funktion.ToString() + "/" + oi.onrAsInt.ToString() + "/"
                                    + (oi.onrGnrAsInt > 0 ? oi.onrGnrAsInt : oi.Gnr).ToString() + "/" + connection.SprachId.ToString());

                            }
                        }
                    }
                };



                if (App.KioskGnr == 0)
                {
                    // Share appears only when KioskGnr is 0; it does not depend on ShowMerken.
                    Bookmarkline.Add(btnShared, 2, 0);
                }

                if (showKategorieLine)
                {
                    // When showKategorieLine is false, the category text and both buttons are left
                    // out even though they were built.
                    itemsStackLayout.Children.Add(Bookmarkline);
                }

                main.Add(itemsStackLayout, 0, 2);

                BoxView dateLine = LayoutSettings.getLayoutLineColorGrays();
                // The top margin keeps the divider one FeedSpacing below the text block.
                dateLine.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, 0);
                main.Add(dateLine, 0, 3);

                SfShimmer shimmer = new SfShimmer
                {
                    VerticalOptions = LayoutOptions.Fill
                };
                // While the shimmer is active, its minimum height is the landscape preview height,
                // so the placeholder has a card-sized area; -1 clears the minimum once loading
                // ends.
                shimmer.PropertyChanged += (object? s, PropertyChangedEventArgs e) =>
                {
                    if (e.PropertyName == SfShimmer.IsActiveProperty.PropertyName)
                    {
                        if (shimmer.IsActive)
                        {
                            shimmer.MinimumHeightRequest = imageSrcConverterFullLandscape.PreferedHeight;
                        }
                        else
                        {
                            shimmer.MinimumHeightRequest = -1;
                        }
                    }
                };
                // Set before IsActive is bound, so the placeholder height is already in place; the
                // handler above adjusts it on each later change.
                shimmer.MinimumHeightRequest = imageSrcConverterFullLandscape.PreferedHeight;

                // The item's IsBusy toggles the shimmer effect over the card.
                shimmer.SetBinding(SfShimmer.IsActiveProperty, "IsBusy");
                shimmer.SetBinding(SfShimmer.FillProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));
                shimmer.SetBinding(SfShimmer.WaveColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
                shimmer.SetBinding(SfShimmer.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));

                shimmer.Type = ShimmerType.Feed;
                // The shimmer wraps the whole card grid, so the feed placeholder replaces the card
                // while busy.
                shimmer.Content = main;

                VerticalStackLayout MainStackLayout = new VerticalStackLayout();
                // Horizontal padding uses the content left and right spacings, and vertical
                // padding uses FeedSpacing on both sides.
                MainStackLayout.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                                                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                                                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                                                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing));
                
                AddSizeRefresher(MainStackLayout, imgPreview);

                var tapMainStackLayout = new TapGestureRecognizer();
                tapMainStackLayout.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

                // Taps not consumed by the header icons or buttons open the item through this
                // template's OnTapped.
                tapMainStackLayout.Tapped += (s, e) =>
                {
                    // The item is passed as both the group and the item argument, with index 0.
                    ItemTappedEventArgs ia = new ItemTappedEventArgs(e.Parameter, e.Parameter, 0);
                    OnTapped(this, ia);
                };

                MainStackLayout.GestureRecognizers.Add(tapMainStackLayout);

                // The shimmer is the only child, so the padded stack is the root returned for each
                // cell.
                MainStackLayout.Add(shimmer);
                return MainStackLayout;
            });
        }
    }
}
