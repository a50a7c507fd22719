/*
 * Builds a list-cell template that shows one feed item in portrait form as a single-column,
 * four-row grid. The rows are a header (logo or letter badge, source name, date, reminder bell,
 * more menu), a rounded image that can carry a calendar date box over it, the title and preview
 * text with an optional category/bookmark/share row, and a divider line. Every control gets its
 * content by binding to properties of the bound item by name. The boolean arguments decide which
 * parts are built. Taps hand the bound item itself to helper methods of this class.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using FFImageLoading.Maui;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using HtmlAgilityPack;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Platform;
using Newtonsoft.Json;
using Syncfusion.Maui.Picker;
using Syncfusion.Maui.ProgressBar;

namespace QuaroRix.Templates;

public partial class TorreviaTemplates
{
    #region DataTemplates

    /// <summary>
    /// Each call returns a new DataTemplate, and the flags are captured by the factory closure
    /// below, so they apply to every cell that template creates. When App.KioskGnr is non-zero, the
    /// bell, bookmark and share controls are built but never added to the layout.
    /// </summary>
    public DataTemplate PortraitTemplate(bool useBorderOnImage = false, bool canTapped = false, bool showKategories = false, bool showDate = false, bool showMerken = true, bool showTeilen = true, bool canFilterByFilterObj = false)
    {
        // The factory runs once for each cell view the list creates, so every control and gesture
        // recognizer below is created fresh for each cell and never shared.
        return new DataTemplate(() =>
        {
            // Row 0 holds the header, row 1 the image, row 2 the text block and row 3 the divider.
            // All rows are Auto, so the cell height is the sum of its visible content.
            Grid Grd = new()
            {
                RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing),
                ColumnSpacing = 0,
                ColumnDefinitions =
                {
                    new() { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new() { Height = GridLength.Auto },
                    new() { Height = GridLength.Auto },
                    new() { Height = GridLength.Auto },
                    new() { Height = GridLength.Auto }
                },
                Padding = new(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing))

            };
            // Binding to the theme instance rather than assigning a color lets the background
            // follow theme changes at runtime.
            Grd.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

            // Header columns are, in order: logo (Auto), source texts (Star, takes the remaining
            // width), bell (Auto) and more-actions (Auto).
            Grid Logo1 = new()
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                ColumnDefinitions =
                {
                    new() { Width = GridLength.Auto },
                    new() { Width = GridLength.Star },
                    new() { Width = GridLength.Auto },
                    new() { Width = GridLength.Auto }
                },
                RowDefinitions =
                {
                    new() { Height = GridLength.Auto }
                }
            };
            // Width and height both use the converter's preferred width, so the logo is always
            // square.
            CachedImageFF CfSmall1 = new()
            {
                Aspect = Aspect.AspectFill,
                WidthRequest = imageSrcConverterFeedLogo.PreferedWidth,
                HeightRequest = imageSrcConverterFeedLogo.PreferedWidth
            };
            // The corner radius scales with reduzeFaktor; for example, a factor of 0.5 gives a
            // radius of 2.
            RoundRectangleCachedImage MyRoundRectangle = new(CfSmall1, 4 * LayoutDimensions.Instance.reduzeFaktor);
            // OneTime means the source is read when the binding context is applied, not on later
            // PLogo change notifications. The converter shapes the URL for the logo size.
            CfSmall1.SetBinding(CachedImageFF.CacheUrlSource, "PLogo", BindingMode.OneTime, imageSrcConverterFeedLogo);
            MyRoundRectangle.Margin = new(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
            MyRoundRectangle.SetBinding(RoundRectangleCachedImage.IsVisibleProperty, "HasPLogo", BindingMode.OneTime);

            // A text badge used in place of the logo image; its visibility is driven by HasPLetter
            // rather than HasPLogo.
            TextLabel MyLetterLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
            MyLetterLabel.VerticalTextAlignment = TextAlignment.Center;
            MyLetterLabel.HorizontalTextAlignment = TextAlignment.Center;
            MyLetterLabel.SetBinding(Label.TextProperty, "PLetter", BindingMode.OneWay);

            // The badge is one unit larger than the logo in each direction; with a preferred width
            // of 40 it is 41 by 41. Its right margin matches the image's margin, so the text
            // column starts at the same place whichever one shows.
            var MyLogoBorder = new SelveRo
            {
                Margin = new(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0),
                Radius = 4 * LayoutDimensions.Instance.reduzeFaktor,
                WidthRequest = imageSrcConverterFeedLogo.PreferedWidth + 1,
                HeightRequest = CfSmall1.WidthRequest + 1,
                Content = MyLetterLabel
            };
            MyLogoBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorGrays200"));
            MyLogoBorder.SetBinding(Border.IsVisibleProperty, "HasPLetter", BindingMode.OneWay);

            // Badge and image share cell (0,0). Because the image is added second, it is drawn on
            // top when both happen to be visible.
            Logo1.Add(MyLogoBorder, 0, 0);
            Logo1.Add(MyRoundRectangle, 0, 0);

// The stack is centered vertically so the name and date line up with the middle of the logo.
var Vsl = new VerticalStackLayout() { VerticalOptions = LayoutOptions.Center };
            TextLabel PLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs);
// Long source names are cut to one line ending in an ellipsis, which keeps the header height
// fixed.
PLabel.LineBreakMode = LineBreakMode.TailTruncation;
PLabel.MaxLines = 1;
PLabel.SetBinding(Label.TextProperty, "P", BindingMode.OneTime);
PLabel.SetBinding(Label.IsVisibleProperty, "HasP", BindingMode.OneTime);

Vsl.Children.Add(PLabel);

            // A small two-column row with the date text on the left and a globe icon on the right,
            // spaced apart.
            Grid TempGridDate = new Grid()
            {
                RowSpacing = 0,
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4),
                ColumnDefinitions =
                {
                    new() { Width = GridLength.Auto },
                    new() { Width = GridLength.Auto }
                },
                RowDefinitions =
                {
                    new() { Height = GridLength.Auto }
                },
                VerticalOptions = LayoutOptions.Center,
            };
            TextLabel dateLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsDate);
            dateLabel.MaxLines = 1;
            dateLabel.VerticalOptions = LayoutOptions.Center;
            dateLabel.VerticalTextAlignment = TextAlignment.Center;
dateLabel.SetBinding(Label.TextProperty, "FormattedDate", BindingMode.OneWay);
            TempGridDate.Add(dateLabel, 0, 0);

            FontAwesomeIconTextLabel iconFaPaperPlane = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.FeedGlobe);
            iconFaPaperPlane.Text = FontAwesome.FAGlobeEurope;
            // The icon font is derived from the date label's font; a 15-point date gives a
            // 12-point icon.
            iconFaPaperPlane.FontSize = dateLabel.FontSize * 0.8;
            iconFaPaperPlane.VerticalOptions = LayoutOptions.Center;
            iconFaPaperPlane.VerticalTextAlignment = TextAlignment.Center;
            TempGridDate.Add(iconFaPaperPlane, 1, 0);

            // The whole date row, icon included, is hidden when the item has no formatted date.
            TempGridDate.SetBinding(Grid.IsVisibleProperty, "HasFormattedDate", BindingMode.OneWay);
            Vsl.Children.Add(TempGridDate);
            // Placed in column 1 of the header; the row defaults to 0.
            Logo1.Add(Vsl, 1);

            FontAwesomeIconTextLabel iconFaBell = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
            iconFaBell.Text = FontAwesome.FABell;
            iconFaBell.VerticalTextAlignment = TextAlignment.Center;
            iconFaBell.HorizontalTextAlignment = TextAlignment.Center;
            iconFaBell.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
            // This uses the default binding mode, unlike the OneTime bindings above, so the bell
            // can appear or disappear when HasReminder changes.
            iconFaBell.SetBinding(FontAwesomeIconTextLabel.IsVisibleProperty, "HasReminder");
            SemanticProperties.SetDescription(iconFaBell, AppResourceTexts.lblReminder + AppResourceTexts.lblSchaltfläche);

            // The bell is put into the header only outside kiosk mode. Otherwise it is never
            // added, so its tap handler can't fire.
            if (App.KioskGnr == 0)
            {
                Logo1.Add(iconFaBell, 2, 0);
            }

            TapGestureRecognizer FaBellTap = new();
            // Binding the parameter to "." makes the tap deliver the bound item itself, not a
            // property of it.
            FaBellTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
            FaBellTap.Tapped += (s, e) =>
            {
                // The item is passed untyped, with null as the second argument.
                GetFeedReminderBottomSheet(e.Parameter, null);
            };
            iconFaBell.GestureRecognizers.Add(FaBellTap);

            // The more-actions icon is added in every mode, including kiosk.
            FontAwesomeIconTextLabel iconFaBar = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightMoreAction);
            iconFaBar.Text = FontAwesome.FAEllipsisV;
            iconFaBar.VerticalTextAlignment = TextAlignment.Center;
            iconFaBar.HorizontalTextAlignment = TextAlignment.Center;
            iconFaBar.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
            SemanticProperties.SetDescription(iconFaBar, AppResourceTexts.lblMehr + AppResourceTexts.lblSchaltfläche);
            Logo1.Add(iconFaBar, 3, 0);

            TapGestureRecognizer FaBarTap = new();
            FaBarTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
            FaBarTap.Tapped += (s, e) =>
            {
                // The cast requires the bound item to be an itemBase.
                GetListBottomSheet((itemBase)e.Parameter);
            };
            iconFaBar.GestureRecognizers.Add(FaBarTap);

            Grd.Add(Logo1, 0, 0);

            TextLabel MyLabelN = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
            MyLabelN.LineBreakMode = LineBreakMode.TailTruncation;
            MyLabelN.MaxLines = 2;
            // LineHeight is a multiplier of the font size. The two-line title and the preview use
            // 1.24 and 1.3 respectively.
            MyLabelN.LineHeight = 1.24;

            // A grid with one implicit cell, so the image and the optional date box can be stacked
            // in the same spot.
            Grid tempDataGrid = new()
            {
                Padding = 0,
                Margin = 0,
            };


            // The size comes from the portrait converter's preferred width and height, so the
            // layout matches the image dimensions that converter requests.
            var TempPimage = new CachedImageFF()
            {
                Aspect = Aspect.AspectFill,
                WidthRequest = imageSrcConverterFullPortrait.PreferedWidth,
                HeightRequest = imageSrcConverterFullPortrait.PreferedHeight,
            };

            // The radius is 14 scaled by reduzeFaktor. useBorderOnImage picks between the Img and
            // None border styles, and the class's connection field is handed through.
            RoundRectangleCachedImage TempPimageBorder = new(TempPimage, 14 * LayoutDimensions.Instance.reduzeFaktor, useBorder: true, connection: connection, imgBorder: useBorderOnImage ? borderImg.Img : borderImg.None);
            // The image view also receives the whole item through ItemProperty, alongside the
            // converted URL binding below.
            TempPimage.SetBinding(CachedImageFF.ItemProperty, ".");
            TempPimage.SetBinding(CachedImageFF.CacheUrlSource, "Image", BindingMode.OneTime, imageSrcConverterFullPortrait);
            TempPimageBorder.SetBinding(RoundRectangleCachedImage.IsVisibleProperty, "HasImage");
            tempDataGrid.Add(TempPimageBorder, 0, 0);

            // The date overlay is only constructed when showDate is set; otherwise the image
            // stands alone.
            if (showDate == true)
            {


                AbsoluteLayout absoluteLayoutDateBox = new AbsoluteLayout();
                // A square box with side feedDateHeight that holds the month and the day.
                var backbox = new SelveRo
                {
                    Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                    WidthRequest = feedDateHeight,
                    HeightRequest = feedDateHeight
                };
                backbox.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                Grid dategrid = new()
                {
                    RowDefinitions =
                {
                    new() { Height = GridLength.Auto },
                    new() { Height = GridLength.Auto }
                },
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Fill
                };

                TextLabel labelMonth = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedMonth);
                labelMonth.SetBinding(Label.TextProperty, "StartMonth", BindingMode.OneWay);
                dategrid.Add(labelMonth, 0, 0);
                TextLabel labelDay = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedDay);
                labelDay.SetBinding(Label.TextProperty, "StartDay", BindingMode.OneWay);
                dategrid.Add(labelDay, 0, 1);
                // Font sizes are fractions of the box height. If feedDateHeight is 60, the month
                // is 15 and the day is 21, so the text scales with the box.
                labelMonth.FontSize = backbox.HeightRequest * .25;
                labelDay.FontSize = backbox.HeightRequest * .35;

                backbox.Content = dategrid;
                // With PositionProportional, the position (0,0) places the box at the top-left of
                // the absolute layout, and AutoSize lets it keep its requested size.
                AbsoluteLayout.SetLayoutBounds(backbox, new Microsoft.Maui.Graphics.Rect(0, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                AbsoluteLayout.SetLayoutFlags(backbox, AbsoluteLayoutFlags.PositionProportional);
                // The box is removed from the accessibility tree, so screen readers skip the month
                // and day texts.
                AutomationProperties.SetIsInAccessibleTree(backbox, false);
                absoluteLayoutDateBox.Children.Add(backbox);
                // The margin insets the box from the image's top-left corner by the 12-spacing on
                // both axes.
                absoluteLayoutDateBox.Margin = new(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0, 0);
                absoluteLayoutDateBox.SetBinding(AbsoluteLayout.IsVisibleProperty, "HasDate");
                // It is added after the image to the same cell, so it is drawn over the image. It
                // shows only when HasDate is true.
                tempDataGrid.Add(absoluteLayoutDateBox, 0, 0);
            }

            Grd.Add(tempDataGrid, 0, 1);

            MyLabelN.SetBinding(Label.TextProperty, "Title", BindingMode.OneTime);
            // Marks the title as a level-3 heading so screen readers can move between cards by
            // heading.
            MyLabelN.SemanticHeader = SemanticHeadingLevel.Level3;
            var tempVslDesc = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing) };
            tempVslDesc.Add(MyLabelN);

            // The preview text is limited to two lines and is hidden when the item has none.
            TextLabel MyLabelS = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem);
            MyLabelS.MaxLines = 2;
            MyLabelS.LineHeight = 1.3;
            MyLabelS.LineBreakMode = LineBreakMode.TailTruncation;
            MyLabelS.SetBinding(Label.TextProperty, "VorschauText", BindingMode.OneTime);
            MyLabelS.SetBinding(Label.IsVisibleProperty, "HasVorschauText", BindingMode.OneTime);
            tempVslDesc.Add(MyLabelS);


            // The optional footer row holds the category (Star) and then the bookmark and share
            // buttons (Auto).
            if (showKategories == true)
            {
                Grid GridCategory = new Grid()
                {
                    RowSpacing = 0,
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12),
                    ColumnDefinitions =
                {
                    new() { Width = GridLength.Star },
                    new() { Width = GridLength.Auto },
                    new() { Width = GridLength.Auto }
                },
                    RowDefinitions =
                {
                    new() { Height = GridLength.Auto }
                },
                };
                // The label is created even when the filter element is used instead, because its
                // FontSize also sizes both button labels below.
                TextLabel catLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelFeedKategorie);
                // canFilterByFilterObj swaps the plain category text for the element built by
                // GetKategorieNameFilter.
                if (canFilterByFilterObj)
                    GridCategory.Add(GetKategorieNameFilter(), 0, 0);
                else
                {
                    catLabel.SetBinding(Label.TextProperty, "KategorieText", BindingMode.OneWay);
                    GridCategory.Add(catLabel, 0, 0);
                }

                // showMerken only sets IsVisible; in kiosk mode the button is still never added to
                // the grid.
                TorreviaIconButton butBookmark = new(AppResourceTexts.spraddfavorit, FontAwesome.FABookmark, "ColorWhite", "ColorSecondary")
                {
                    IsVisible = showMerken,
                };
                SemanticProperties.SetDescription(butBookmark, AppResourceTexts.spraddfavorit);
                butBookmark.buttonLabel.FontSize = catLabel.FontSize;
                // Binding the icon's font family to BookmarkedFont lets the same glyph show the
                // bookmarked and unbookmarked states.
                butBookmark.img.SetBinding(Label.FontFamilyProperty, "BookmarkedFont");
                butBookmark.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                // Only itemBase parameters are handled. The item is first mapped through
                // GetActionItem, and the result is then passed to BookmarkItem together with the
                // original item.
                butBookmark.Tapped += (s, e) =>
                {
                    var p = e.Parameter;
                    if (p != null && p is itemBase iB)
                    {
                        feedItem actionItem = GetActionItem(iB);
                        BookmarkItem(actionItem, iB);
                    }
                };
                // The screen-reader hint is bound per item, so it can describe the current
                // bookmark state.
                butBookmark.Content.SetBinding(SemanticProperties.HintProperty, "BookmarkHint");

                if (App.KioskGnr == 0)
                {
                    GridCategory.Add(butBookmark, 1, 0);
                }

                TorreviaIconButton butShare = new(AppResourceTexts.lblTeilen, FontAwesome.FAArrowUpFromSquare, "ColorWhite", "ColorSecondary")
                {
                    IsVisible = showTeilen
                };
                SemanticProperties.SetDescription(butShare, AppResourceTexts.lblTeilen + AppResourceTexts.lblSchaltfläche);
                butShare.buttonLabel.FontSize = catLabel.FontSize;
                butShare.tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".", BindingMode.OneWay);
                // The exact-type check means only items whose runtime type is feedItem itself are
                // shared; subclasses and null parameters do nothing.
                butShare.Tapped += (s, e) =>
                {
                    var p = e.Parameter;
                    if (p != null)
                    {
                        if (p.GetType() == typeof(feedItem))
                        {
                            feedItem iB = (feedItem)p;
                            ShareUrl(iB);
                        }
                    }
                };

                if (App.KioskGnr == 0)
                {
                    GridCategory.Add(butShare, 2, 0);
                }

                tempVslDesc.Add(GridCategory);
            }

            Grd.Add(tempVslDesc, 0, 2);

            // A gray rule under the text block, pushed down by one feed spacing, separates this
            // card from the next.
            var bView = LayoutSettings.getLayoutLineColorGrays();
            bView.Margin = new(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0, 0);

            Grd.Add(bView, 0, 3);

            // A whole-card tap is attached only when canTapped is set.
            if (canTapped == true)
            {
                var tgr = new TapGestureRecognizer();
                tgr.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                tgr.Tapped += (s, e) =>
                {
                    // The tapped item is wrapped in ItemTappedEventArgs, with both the group and
                    // the item set to the bound item and the index set to 0, and then passed to
                    // OnTapped.
                    Microsoft.Maui.Controls.ItemTappedEventArgs eb = new Microsoft.Maui.Controls.ItemTappedEventArgs(e.Parameter, e.Parameter, 0);
                    OnTapped(s, eb);
                };
                Grd.GestureRecognizers.Add(tgr);
            }

            return Grd;
        });
    }
    #endregion
}
