using System;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Application = Microsoft.Maui.Controls.Application;
using SelveRo = QuaroRix.BelraZo.SelveRo;
using ScrollView = Microsoft.Maui.Controls.ScrollView;
using Syncfusion.Maui.Shimmer;

namespace QuaroRix.Templates
{
    #region TorreviaTemplate
    public partial class TorreviaTemplates
    {


        /// <summary>
        /// Returns a template whose views differ only by useBorderOnImage: when true the image
        /// border gets thickness 1 and a theme-bound stroke color, and when false the thickness is
        /// 0 and no stroke binding is set.
        /// </summary>
        public DataTemplate LandscapeTemplateFeedWithDate(bool useBorderOnImage = false)
        {
            // The factory runs once for each view the list creates, so every control and handler
            // below is new per view. Only the class-level converters such as
            // imageSrcConverterFeedLogo and imageSrcConverterFullLandscape are shared between all
            // views.
            return new DataTemplate(() =>
            {
                // Four auto-height rows hold, in order, the header (0), the image block (1), the
                // title block (2) and the separator (3). FeedSpacing separates them.
                Grid content = new Grid()
                {
                    RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                    ColumnSpacing = 0
                };

                // The background is bound through ThemeColor.Instance rather than set once, so it
                // follows changes on that theme object.
                content.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
                content.ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition(){Width = GridLength.Star}
                };
                content.RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition(){Height = GridLength.Auto},
                    new RowDefinition(){Height = GridLength.Auto},
                    new RowDefinition(){Height = GridLength.Auto},
                    new RowDefinition(){Height = GridLength.Auto}
                };

                #region Trennlinien

                // Header columns: 0 holds the logo or letter tile, 1 the star-sized text that
                // takes the remaining width, 2 the reminder bell and 3 the more icon.
                Grid lineGrid = new Grid()
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };
                lineGrid.ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition(){Width = GridLength.Auto},
                    new ColumnDefinition(){Width = GridLength.Star},
                    new ColumnDefinition(){Width = GridLength.Auto},
                    new ColumnDefinition(){Width = GridLength.Auto}
                };
                lineGrid.RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition(){Height = GridLength.Auto}
                };

                #region Bild und Signet
                // Width and height both use the logo converter's PreferedWidth, so the logo is
                // square.
                CachedImageFF imageCopy = new CachedImageFF()
                {
                    Aspect = Aspect.AspectFill,
                    WidthRequest = imageSrcConverterFeedLogo.PreferedWidth,
                    HeightRequest = imageSrcConverterFeedLogo.PreferedWidth
                };
                // Clips the logo to corners of radius 4 scaled by
                // LayoutDimensions.Instance.reduzeFaktor, the same radius the letter tile uses
                // below.
                RoundRectangleCachedImage imageRoundRectangle = new RoundRectangleCachedImage(imageCopy, 4 * LayoutDimensions.Instance.reduzeFaktor);
                // The image URL comes from the item's PLogo, passed through
                // imageSrcConverterFeedLogo.
                imageCopy.SetBinding(CachedImageFF.CacheUrlSource, "PLogo", BindingMode.OneWay, imageSrcConverterFeedLogo);
                imageRoundRectangle.Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                imageRoundRectangle.SetBinding(VisualElement.IsVisibleProperty, "HasPLogo", BindingMode.OneWay);

                TextLabel letter = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
                letter.VerticalTextAlignment = TextAlignment.Center;
                letter.HorizontalTextAlignment = TextAlignment.Center;
                letter.SetBinding(Label.TextProperty, "PLetter", BindingMode.OneWay);

                // Letter tile used beside or instead of the logo, shown by HasPLetter and filled
                // from PLetter.
                SelveRo letterBorder = new SelveRo();
                letterBorder.Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                letterBorder.Radius = 4 * LayoutDimensions.Instance.reduzeFaktor;
                letterBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorGrays200)));
                // Both sides come out as PreferedWidth + 1, because imageCopy.WidthRequest was set
                // to PreferedWidth. With a PreferedWidth of 40, for example, the tile is 41 by 41
                // while the logo is 40 by 40.
                letterBorder.WidthRequest = imageSrcConverterFeedLogo.PreferedWidth + 1;
                letterBorder.HeightRequest = imageCopy.WidthRequest + 1;
                letterBorder.Content = letter;
                letterBorder.SetBinding(VisualElement.IsVisibleProperty, "HasPLetter", BindingMode.OneWay);


                // Tile and logo share cell (0,0). The logo is added second, so when both are
                // visible it is drawn over the tile.
                lineGrid.Add(letterBorder, 0, 0);
                lineGrid.Add(imageRoundRectangle, 0, 0);
                #endregion

                VerticalStackLayout subTitleLayout = new VerticalStackLayout()
                {
                    VerticalOptions = LayoutOptions.Center
                };
                // One line at most, cut at the end, and hidden when HasP is false.
                TextLabel p = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs);
                p.LineBreakMode = LineBreakMode.TailTruncation;
                p.MaxLines = 1;
                p.VerticalTextAlignment = TextAlignment.Center;
                p.SetBinding(Label.TextProperty, "P", BindingMode.OneWay);
                p.SetBinding(VisualElement.IsVisibleProperty, "HasP", BindingMode.OneWay);
                subTitleLayout.Children.Add(p);
                lineGrid.Add(subTitleLayout, 1, 0);

                FontAwesomeIconTextLabel reminder = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
                reminder.Text = FontAwesome.FABell;
                reminder.VerticalTextAlignment = TextAlignment.Center;
                reminder.HorizontalTextAlignment = TextAlignment.Center;
                reminder.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                reminder.SetBinding(VisualElement.IsVisibleProperty, "HasReminder");
                reminder.SetValue(SemanticProperties.DescriptionProperty, AppResourceTexts.lblReminder + AppResourceTexts.lblSchaltfläche);
                // The bell joins the header only when App.KioskGnr is 0. Otherwise it is built and
                // gets its tap handler but is never placed in the layout.
                if (App.KioskGnr == 0)
                    lineGrid.Add(reminder, 2, 0);

                TapGestureRecognizer reminderTGR = new TapGestureRecognizer();
                // Binding CommandParameter to "." passes the item itself, so e.Parameter in the
                // handler is the entry's binding context.
                reminderTGR.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                reminderTGR.Tapped += (s, e) => GetFeedReminderBottomSheet(e.Parameter);
                reminder.GestureRecognizers.Add(reminderTGR);

                // Unlike the bell, the more icon is always placed in column 3. Its visibility
                // depends only on HasActionBar.
                FontAwesomeIconTextLabel action = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
                action.Text = FontAwesome.FAEllipsisV;
                action.VerticalTextAlignment = TextAlignment.Center;
                action.HorizontalTextAlignment = TextAlignment.Center;
                action.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                action.SetBinding(VisualElement.IsVisibleProperty, "HasActionBar");
                action.SetValue(SemanticProperties.DescriptionProperty, AppResourceTexts.lblMehr + AppResourceTexts.lblSchaltfläche);
                lineGrid.Add(action, 3, 0);
                TapGestureRecognizer actionTGR = new TapGestureRecognizer();
                actionTGR.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                actionTGR.Tapped += (s, e) => GetFeedBottomSheet(e.Parameter);
                action.GestureRecognizers.Add(actionTGR);
                #endregion

                content.Add(lineGrid, 0, 0);

                #region Titel
                // Title allows two lines. Its Text binding is set further down, after its
                // PropertyChanged handler is attached.
                TextLabel title = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
                title.LineBreakMode = LineBreakMode.TailTruncation;
                title.MaxLines = 2;
                title.LineHeight = 1.24;
                #endregion

                #region Image
                // Landscape image sized from the full-landscape converter's PreferedWidth and
                // PreferedHeight. The border and the shimmer below reuse the same values.
                CachedImageFF img = new CachedImageFF()
                {
                    Aspect = Aspect.AspectFill,
                    WidthRequest = imageSrcConverterFullLandscape.PreferedWidth,
                    HeightRequest = imageSrcConverterFullLandscape.PreferedHeight
                };
                // Padding 0 keeps the image flush with the rounded border.
                SelveRo border = new SelveRo()
                {
                    Padding = 0,
                    Thickness = useBorderOnImage == true ? 1 : 0
                };

                if (useBorderOnImage == true)
                    border.SetBinding(SelveRo.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorOutlineStroke)));
                border.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;

                Grid backgroundImageGrid = new Grid()
                {
                    Padding = 0,
                    Margin = 0
                };
                backgroundImageGrid.Children.Add(img);
                AbsoluteLayout absoluteLayoutDate = new AbsoluteLayout()
                {
                    Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8))
                };

                TextLabel lblCopy = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelCopyrightOverlay);
                lblCopy.Text = " © ";

                SelveRo lblBorder = new SelveRo()
                {
                    Content = lblCopy,
                    Padding = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing3),
                    Radius = 8 * LayoutDimensions.Instance.reduzeFaktor
                };

                lblBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorPrimary300)));

                // With PositionProportional, x and y of 1 place the badge at the bottom-right
                // corner. Width and height of -1 equal AbsoluteLayout.AutoSize, so the badge sizes
                // to its text.
                AbsoluteLayout.SetLayoutBounds(lblBorder, new Rect(1, 1, -1, -1));
                AbsoluteLayout.SetLayoutFlags(lblBorder, AbsoluteLayoutFlags.PositionProportional);
                // The badge is kept out of the accessibility tree, so screen readers skip the
                // decorative "©".
                AutomationProperties.SetIsInAccessibleTree(lblBorder, false);

                absoluteLayoutDate.Children.Add(lblBorder);

                // The whole badge layer is visible only when the item's HasImageCR is true.
                absoluteLayoutDate.SetBinding(VisualElement.IsVisibleProperty, "HasImageCR");

                // Date tile layer shown over the top-left part of the image.
                AbsoluteLayout dummyDateLayout = new AbsoluteLayout();
                SelveRo dummyDateBorder = new SelveRo();
                dummyDateBorder.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
                dummyDateBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
                // Square tile with both sides equal to feedDateHeight.
                dummyDateBorder.WidthRequest = dummyDateBorder.HeightRequest = feedDateHeight;

                Grid dummyDateGrid = new Grid()
                {
                    RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition(){Height = GridLength.Auto},
                    new RowDefinition(){Height = GridLength.Auto}
                },
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Fill
                };

                TextLabel lblMonth = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedMonth);
                lblMonth.SetBinding(Label.TextProperty, "StartMonth", BindingMode.OneWay);
                dummyDateGrid.Add(lblMonth, 0, 0);
                TextLabel lblDay = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedDay);
                lblDay.SetBinding(Label.TextProperty, "StartDay", BindingMode.OneWay);
                dummyDateGrid.Add(lblDay, 0, 1);

                // Font sizes follow the tile height, which is why these lines must come after
                // HeightRequest is assigned above. With a feedDateHeight of 48, for example, the
                // month gets 12 and the day 16.8.
                lblMonth.FontSize = dummyDateBorder.HeightRequest * 0.25;
                lblDay.FontSize = dummyDateBorder.HeightRequest * 0.35;

                dummyDateBorder.Content = dummyDateGrid;

                // Position (0,0) proportional puts the tile in the top-left corner, sized to its
                // content. The FeedSpacing12 margin set below moves it inward from the edge.
                AbsoluteLayout.SetLayoutBounds(dummyDateBorder, new Rect(0, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                AbsoluteLayout.SetLayoutFlags(dummyDateBorder, AbsoluteLayoutFlags.PositionProportional);
                AutomationProperties.SetIsInAccessibleTree(dummyDateBorder, false);

                dummyDateLayout.Children.Add(dummyDateBorder);
                dummyDateLayout.Margin = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0, 0);

                // The date tile shows only when the item's HasDate is true.
                dummyDateLayout.SetBinding(VisualElement.IsVisibleProperty, "HasDate");

                backgroundImageGrid.Children.Add(dummyDateLayout);
                backgroundImageGrid.Children.Add(absoluteLayoutDate);
                
                border.Content = backgroundImageGrid;
                // The border gets the same size request as the image, so the image fills the
                // rounded frame.
                border.WidthRequest = imageSrcConverterFullLandscape.PreferedWidth;
                border.HeightRequest = imageSrcConverterFullLandscape.PreferedHeight;

                // The image receives the whole item through ItemProperty, while its URL comes from
                // "Image" through the landscape converter.
                img.SetBinding(CachedImageFF.ItemProperty, ".");
                img.SetBinding(CachedImageFF.CacheUrlSource, "Image", BindingMode.OneWay, imageSrcConverterFullLandscape);
                img.SetBinding(CachedImageFF.AltTextProperty, "ImgAlt", BindingMode.OneWay);

                border.SetBinding(VisualElement.IsVisibleProperty, "HasImage");

                content.Add(border, 0, 1);

                // Each time the title text changes, for example when the view is bound to another
                // item, the image border joins the accessibility tree and takes img.AltText, read
                // at that moment, as its description. The handler is attached before the binding
                // on the next line, so the first title value also triggers it.
                title.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == Label.TextProperty.PropertyName)
                    {
                        AutomationProperties.SetIsInAccessibleTree(border, true);
                        SemanticProperties.SetDescription(border, img.AltText);
                    }
                };
                title.SetBinding(Label.TextProperty, "Title", BindingMode.OneWay);

                #endregion

                #region subTitleLayout

                // Vertical stack holding the title, the subtitle and the action bar, with
                // FeedSpacing between them.
                VerticalStackLayout titleSubTitleLayout = new VerticalStackLayout()
                {
                    Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing)
                };
                titleSubTitleLayout.Children.Add(title);
                TextLabel subTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
                subTitle.MaxLines = 2;
                subTitle.LineHeight = 1.3;
                subTitle.LineBreakMode = LineBreakMode.TailTruncation;
                subTitle.SetBinding(Label.TextProperty, "SubTitle", BindingMode.OneWay);
                subTitle.SetBinding(VisualElement.IsVisibleProperty, "SubTitleVisible", BindingMode.OneWay);

                titleSubTitleLayout.Children.Add(subTitle);

                // Action bar columns: the category text fills the star column, and the bookmark
                // and share buttons take auto width at the right.
                Grid actionBarGrid = new Grid()
                {
                    RowSpacing = 0,
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                };
                actionBarGrid.ColumnDefinitions = new ColumnDefinitionCollection()
                {
                    new ColumnDefinition() {Width=GridLength.Star },
                    new ColumnDefinition() {Width=GridLength.Auto },
                    new ColumnDefinition() {Width=GridLength.Auto }
                };
                actionBarGrid.RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition() {Height=GridLength.Auto },
                };

                TextLabel genre = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
                genre.SetBinding(Label.TextProperty, "KategorieText", BindingMode.OneWay);
                actionBarGrid.Add(genre, 0, 0);
                // The bookmark icon's font family is bound to BookmarkedFont, and its label uses
                // the category's font size so both line up.
                TorreviaIconButton bookmark = new TorreviaIconButton(AppResourceTexts.spraddfavorit, FontAwesome.FABookmark, "ColorWhite", "ColorSecondary");
                bookmark.buttonLabel.FontSize = genre.FontSize;
                bookmark.img.SetBinding(Label.FontFamilyProperty, "BookmarkedFont");
                bookmark.SetBinding(VisualElement.IsVisibleProperty, "HasActionBar");
                bookmark.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                bookmark.SetValue(SemanticProperties.DescriptionProperty, AppResourceTexts.spraddfavorit);
                // Acts only when the parameter is exactly a feedItem, because the GetType
                // comparison skips subclasses and null. A feedItem with LightDummy set raises
                // OnTapped with the notavailable target instead of being bookmarked.
                bookmark.Tapped += (s, e) =>
                {
                    object item = e.Parameter;
                    if (item != null && item.GetType() == typeof(feedItem))
                    {
                        feedItem fitem = (feedItem)item;
                        if (fitem.LightDummy == true)
                            OnTapped(this, new LoadContentEventArgs() { TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.notavailable });
                        else BookmarkItem(fitem);
                    }
                };
                // The accessibility hint is bound to BookmarkHint on the button's inner content,
                // while the description stays fixed.
                bookmark.Content.SetBinding(SemanticProperties.HintProperty, "BookmarkHint");
                // Like the bell, the bookmark is placed only when App.KioskGnr is 0.
                if (App.KioskGnr == 0)
                    actionBarGrid.Add(bookmark, 1, 0);
                TorreviaIconButton share = new TorreviaIconButton(AppResourceTexts.lblTeilen, FontAwesome.FAArrowUpFromSquare, "ColorWhite", "ColorSecondary");
                share.SetBinding(VisualElement.IsVisibleProperty, "HasActionBar");
                share.buttonLabel.FontSize = genre.FontSize;
                share.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                share.SetValue(SemanticProperties.DescriptionProperty, AppResourceTexts.lblTeilen + AppResourceTexts.lblSchaltfläche);
                // Shares any parameter that is exactly a feedItem. Unlike the bookmark handler,
                // there is no LightDummy check here.
                share.Tapped += (s, e) =>
                {
                    object item = e.Parameter;
                    if (item != null && item.GetType() == typeof(feedItem))
                    {
                        feedItem fitem = (feedItem)item;
                        ShareUrl(fitem);
                    }
                };
                // Share is placed only when App.KioskGnr is 0, so in that case the category column
                // keeps the whole bar.
                if (App.KioskGnr == 0)
                    actionBarGrid.Add(share, 2, 0);
                titleSubTitleLayout.Children.Add(actionBarGrid);


                content.Add(titleSubTitleLayout, 0, 2);
                #endregion

                // Separator line in the last row, with a FeedSpacing gap above it.
                StackLayout lineStack = LayoutSettings.getLayoutLineStackColorGrays();
                lineStack.Margin = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, 0);
                content.Add(lineStack, 0, 3);

                // The shimmer wraps the entire content grid and shows its placeholder while the
                // item's IsBusy is true.
                Syncfusion.Maui.Shimmer.SfShimmer shimmer = new Syncfusion.Maui.Shimmer.SfShimmer() { VerticalOptions = LayoutOptions.Fill };

                //shimmer einschalten
                shimmer.PropertyChanged += (s, e) =>
                {
                    // While the shimmer is active, its minimum height is set to the image's
                    // PreferedHeight so the placeholder keeps room. When it stops, -1 clears the
                    // minimum so the real content sets the height.
                    if (e.PropertyName == SfShimmer.IsActiveProperty.PropertyName)
                    {
                        if (shimmer.IsActive == true)
                        {
                            shimmer.MinimumHeightRequest = imageSrcConverterFullLandscape.PreferedHeight;
                        }
                        else
                            shimmer.MinimumHeightRequest = -1;

                    }
                };
                // The handler above runs only on changes, so the minimum height is set here as
                // well to reserve space from the first layout.
                shimmer.MinimumHeightRequest = imageSrcConverterFullLandscape.PreferedHeight;
                shimmer.SetBinding(SfShimmer.IsActiveProperty, "IsBusy", BindingMode.OneWay);
                shimmer.SetBinding(SfShimmer.FillProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorGrays200)));
                shimmer.SetBinding(SfShimmer.WaveColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
                shimmer.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
                // Feed type selects the shimmer's feed-shaped placeholder. The Fill, WaveColor and
                // background colors above are bound to theme colors.
                shimmer.Type = ShimmerType.Feed;
                shimmer.Content = content;

                //Layout zusammenstellen

                VerticalStackLayout vsl = new VerticalStackLayout();
                // Horizontal padding comes from the content spacing widths, and vertical padding
                // uses FeedSpacing at top and bottom.
                vsl.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                    LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                    LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                    LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing));

                // Passes the outer stack and the landscape image to AddSizeRefresher.
                AddSizeRefresher(vsl, img);

                // A tap anywhere on the entry that no inner recognizer takes wraps the item in
                // ItemTappedEventArgs, with the item as both group and item and index 0, and
                // raises OnTapped with it.
                TapGestureRecognizer tgr = new TapGestureRecognizer();
                tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                tgr.Tapped += (s, e) =>
                {
                    ItemTappedEventArgs args = new ItemTappedEventArgs(e.Parameter, e.Parameter, 0);
                    OnTapped(this, args);
                };
                vsl.GestureRecognizers.Add(tgr);

                vsl.Children.Add(shimmer);

                // The padded stack is the root view the template produces for each item.
                return vsl;
            });
        }


    }
    #endregion
}
