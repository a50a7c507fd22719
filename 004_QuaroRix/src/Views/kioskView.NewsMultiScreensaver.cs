/*
 * Builds one page of a kiosk screensaver that shows news or event items as a grid of rounded image
 * tiles. Each tile has a title strip, a translucent preview-text panel and, for event lists, a
 * date badge. The page starts at the given item in the line's item list and takes at most
 * items-per-line times lines entries, then shrinks the grid's columns and rows to fit the items
 * actually taken. Tile sizes come from the parent layout's measured size, or the app container's
 * dimensions before measurement, and fonts shrink for narrow columns. Tapping a tile raises
 * OnFotoClicked with a detail-page request for its item, and a page counter is overlaid when the
 * list spans several pages.
 */
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Views;
using DevExpress.Maui.CollectionView;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace QuaroRix.Views
{
    public partial class kioskView : ViewContainer
    {
        /// <summary>
        /// Returns a new full-size layout for the page beginning at kItem; al is used only for its
        /// size and padding, and the caller is expected to place the result.
        /// </summary>
        private AbsoluteLayout GetVANewsMultiScreensaver(KioskLine line, kioskItem kItem, AbsoluteLayout al)
        {
            AbsoluteLayout nl = new AbsoluteLayout();

            //Settings
            int numberOfItemsPerLine = line.currentTimelineItem.nrOfItemsPerLine;
            // These configured values set the page size; they are overwritten further down once
            // the real item count for this page is known.
            int numberOfLines = line.currentTimelineItem.nrOfLines;

            //Daten
            var items = line.KioskItems.Skip(line.KioskItems.IndexOf(kItem)).Take((numberOfItemsPerLine * numberOfLines));

            if (items != null)
            {
                // Pages are counted over the whole item list, e.g. 14 items with 3 per line and 2
                // lines give 6 per page and Math.Ceiling(14 / 6.0) = 3 pages.
                var totalPages = (int)Math.Ceiling((double)line.KioskItems.Count() / (numberOfItemsPerLine * numberOfLines));
                // A stored page of 0 is shown as page 1.
                var currentPage = line.currentPage == 0 ? 1 : line.currentPage;

                nl.SetLayoutBounds(nl, new Rect(0, 0, 1, 1));
                nl.SetLayoutFlags(nl, AbsoluteLayoutFlags.All);
                StackLayout sl = new StackLayout() { Spacing = 0 };

                sl.VerticalOptions = LayoutOptions.FillAndExpand;
                sl.HorizontalOptions = LayoutOptions.FillAndExpand;
                AbsoluteLayout.SetLayoutBounds(sl, new Rect(0, 0, 1, 1));
                AbsoluteLayout.SetLayoutFlags(sl, AbsoluteLayoutFlags.All);


                Grid gr = new Grid();
                gr.ColumnSpacing = 10;
                gr.RowSpacing = 10;
                // Reshapes the grid to the items actually taken so a short last page is not spread
                // over empty cells, e.g. 4 items with 2 configured lines give Math.Ceiling(4 /
                // 2.0) = 2 columns and then 2 rows; 1 item gives 1 column and 1 row.
                numberOfItemsPerLine = (int)Math.Ceiling(((double)items.Count() / (double)numberOfLines));
                numberOfLines = (int)Math.Ceiling(((double)items.Count() / (double)numberOfItemsPerLine));

                for (int i = 0; i < numberOfItemsPerLine; i++)
                {
                    // All columns get the same star weight, so they share the width equally.
                    gr.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1 / (double)numberOfItemsPerLine, GridUnitType.Star) });
                }

                for (int i = 0; i < numberOfLines; i++)
                {
                    gr.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                }

                int x = 0;
                int y = 0;

                // A zero or negative width means the parent has not been measured yet, so the app
                // container width stands in; one column spacing is removed when there are several
                // columns, e.g. 1000 / 3 - 10 = 323.33.
                double columnWidth = ((al.Width > 0 ? al.Width : LayoutDimensions.Instance.appContainerWidthFromOrientation) / numberOfItemsPerLine) - (numberOfItemsPerLine > 1 ? gr.ColumnSpacing : 0);
                // Height is split the same way and each row also gives up its share of the
                // parent's top and bottom padding, e.g. 800 / 2 - 10 - 20 / 2 - 20 / 2 = 370.
                double rowHeight =
                    ((al.Height > 0 ? al.Height : LayoutDimensions.Instance.appContainerHeightCurrent) / numberOfLines) - (numberOfLines > 1 ? gr.RowSpacing : 0) - (al.Padding.Top > 0 ? al.Padding.Top / numberOfLines : 0) - (al.Padding.Bottom > 0 ? al.Padding.Bottom / numberOfLines : 0);

                gr.VerticalOptions = LayoutOptions.CenterAndExpand;
                gr.HorizontalOptions = LayoutOptions.FillAndExpand;

                foreach (var item in items)
                {
                    var img = new CachedImageFF(false)
                    {
                        Aspect = Aspect.AspectFill,
                    };

                    // Every tile takes its size from the image request; al0 and the text panels
                    // below copy these values.
                    img.WidthRequest = (int)columnWidth;
                    img.HeightRequest = (int)rowHeight;


                    StackLayout semSl = new StackLayout() { Spacing = 0 };
                    semSl.VerticalOptions = LayoutOptions.EndAndExpand;
                    semSl.HorizontalOptions = LayoutOptions.FillAndExpand;

                    // sem is the date label placed in the top-right badge; its padding is 2.5
                    // percent of the tile's shorter side, e.g. 0.025 * 323.33 = 8.08.
                    var sem = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelKioskVeranstaltungHeader, null, true);
                    sem.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
                    sem.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorAction)));
                    sem.LineBreakMode = LineBreakMode.TailTruncation;
                    var frameIncr = ((rowHeight < columnWidth ? rowHeight : columnWidth) * 0.025);
                    sem.Padding = new Thickness(frameIncr);
                    sem.Text = item.StrippedDateString;

                    // semT is the single-line title that sits centred on the top edge of the
                    // preview panel.
                    var semT = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelKioskScreensaverVeranstaltungHeader, null, true);
                    semT.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorAction)));
                    semT.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
                    semT.LineBreakMode = LineBreakMode.TailTruncation;
                    semT.MaxLines = 1;
                    semT.Padding = new Thickness(5);

                    semT.Text = item.Bezeichnung;
                    semT.VerticalOptions = LayoutOptions.FillAndExpand;
                    semT.HorizontalOptions = LayoutOptions.Center;
                    semT.VerticalTextAlignment = TextAlignment.Start;
                    semT.HorizontalTextAlignment = TextAlignment.Center;


                    var vsd = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelKioskVeranstaltungHeader, null, true);
                    vsd.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));
                    vsd.LineBreakMode = LineBreakMode.TailTruncation;
                    vsd.MaxLines = 2;

                    // HTML tags are stripped by a simple pattern and entities are decoded
                    // afterwards, so encoded angle brackets in the text survive as plain
                    // characters.
                    var textFormatted = item.VorschauText != null ? Regex.Replace(item.VorschauText, "<[^>]+>", "") : "";

                    vsd.Text = WebUtility.HtmlDecode(textFormatted);
                    vsd.VerticalOptions = LayoutOptions.CenterAndExpand;
                    vsd.HorizontalOptions = LayoutOptions.Center;
                    vsd.VerticalTextAlignment = TextAlignment.Center;
                    vsd.HorizontalTextAlignment = TextAlignment.Start;

                    StackLayout datumSl = new StackLayout();
                    datumSl.Children.Add(sem);
                    // Anchored proportionally at the right edge and 10 percent down, sized by its
                    // content.
                    AbsoluteLayout.SetLayoutBounds(datumSl, new Rect(1, 0.1d, -1, -1));
                    AbsoluteLayout.SetLayoutFlags(datumSl, AbsoluteLayoutFlags.PositionProportional);

                    StackLayout titleSl = new StackLayout();
                    titleSl.Opacity = 1;
                    titleSl.MaximumWidthRequest = img.WidthRequest;
                    titleSl.Children.Add(semT);
                    AbsoluteLayout.SetLayoutBounds(titleSl, new Rect(0.5, 0, -1, -1));
                    AbsoluteLayout.SetLayoutFlags(titleSl, AbsoluteLayoutFlags.PositionProportional);
                    // Lifting the title by half its font size plus 5 lets it straddle the top
                    // border of the translucent panel.
                    titleSl.TranslationY = -(semT.FontSize * 0.5) - 5;

                    StackLayout vsdSl = new StackLayout() { VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand };
                    // The extra top padding of half the title font size minus 5 keeps the preview
                    // text below the overlapping title.
                    vsdSl.Padding = new Thickness(columnWidth * 0.025d, columnWidth * 0.025d + ((semT.FontSize * 0.5) - 5), columnWidth * 0.025d, columnWidth * 0.025d);
                    vsdSl.MaximumWidthRequest = img.WidthRequest;
                    vsdSl.Children.Add(vsd);

                    var vsdBg = new BoxView();
                    vsdBg.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
                    vsdBg.Opacity = 0.75;
                    AbsoluteLayout.SetLayoutBounds(vsdBg, new Rect(0, 0, 1, 1));
                    AbsoluteLayout.SetLayoutFlags(vsdBg, AbsoluteLayoutFlags.SizeProportional);
                    AbsoluteLayout.SetLayoutBounds(vsdSl, new Rect(0, 0, 1, 1));
                    AbsoluteLayout.SetLayoutFlags(vsdSl, AbsoluteLayoutFlags.SizeProportional);

                    // ratio is the share of the container width one column takes, used only to
                    // decide on font scaling.
                    var ratio = columnWidth / (al.Width > 0 ? al.Width : LayoutDimensions.Instance.appContainerWidthFromOrientation);

                    // Only columns narrower than half the container shrink their text, e.g. 3
                    // columns give ratio 0.323, scale 0.823 and fonts at 82.3 percent; a single
                    // column keeps full size.
                    if ((ratio) < 0.50)
                    {
                        var scale = ratio + 0.50;
                        if (scale < 1)
                        {
                            semT.FontSize = semT.FontSize * scale;
                            sem.FontSize = sem.FontSize * scale;
                            vsd.FontSize = vsd.FontSize * scale;
                        }
                    }

                    var middleAl = new AbsoluteLayout
                    {
                        Children = { vsdBg, titleSl, vsdSl },
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };

                    // Runs after the font scaling so the panel height follows the scaled preview
                    // font: three font heights plus the vertical padding.
                    middleAl.MinimumHeightRequest = middleAl.HeightRequest = (vsd.FontSize * 3) + vsdSl.Padding.VerticalThickness;
                    middleAl.SetLayoutBounds(middleAl, new Rect(0, 0, 1, 1));
                    middleAl.SetLayoutFlags(middleAl, AbsoluteLayoutFlags.All);

                    // News lists set the title's own offset, which adds to the offset already on
                    // titleSl.
                    if (line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.newslist || line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.newslistfromkat)
                    {
                        semT.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorAction)));
                        semT.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
                        semT.TranslationY = -2.5 - (semT.FontSize * 0.5);
                    }


                    semSl.Children.Add(middleAl);
                    // The image fills the whole tile, and the panel container below is pinned to
                    // the bottom at full width with its natural height.
                    AbsoluteLayout.SetLayoutBounds(img, new Rect(0, 0, 1, 1));
                    AbsoluteLayout.SetLayoutFlags(img, AbsoluteLayoutFlags.All);

                    AbsoluteLayout.SetLayoutFlags(semSl, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);
                    AbsoluteLayout.SetLayoutBounds(semSl, new Rect(0, 1, 1, -1));

                    SelveRo b = new SelveRo() { Radius = 5 };

                    AbsoluteLayout al0 = new AbsoluteLayout()
                    {
                        Children = { img, semSl }
                    };

                    // Without an image the tile's content is replaced by a title filling the top
                    // quarter and preview text filling the remaining three quarters, both sized
                    // from the image request.
                    if (!(item.ShowImage))
                    {
                        al0.Children.Clear();

                        var title = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelKioskScreensaverVeranstaltungHeader, null, true);
                        title.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorAction)));
                        title.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
                        title.LineBreakMode = LineBreakMode.TailTruncation;
                        title.MaxLines = 1;
                        title.Padding = new Thickness(5);

                        title.Text = item.Bezeichnung;
                        title.VerticalTextAlignment = TextAlignment.Center;
                        title.HorizontalTextAlignment = TextAlignment.Center;
                        title.HeightRequest = img.HeightRequest * 0.25;
                        title.WidthRequest = img.WidthRequest;


                        var lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelKioskVeranstaltungHeader, null, true);
                        lbl.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
                        lbl.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBlack)));
                        lbl.LineBreakMode = LineBreakMode.TailTruncation;
                        lbl.MaxLines = 5;
                        lbl.HeightRequest = img.HeightRequest * 0.75;
                        lbl.WidthRequest = img.WidthRequest;

                        // Horizontal padding uses the shared feed spacing value; vertical padding
                        // is none so the centred text uses the full height.
                        lbl.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12), 0);

                        var text = item.VorschauText != null ? Regex.Replace(item.VorschauText, "<[^>]+>", "") : "";

                        lbl.Text = System.Net.WebUtility.HtmlDecode(text);
                        lbl.VerticalTextAlignment = TextAlignment.Center;
                        lbl.HorizontalTextAlignment = TextAlignment.Center;

                        al0.Children.Add(title);
                        AbsoluteLayout.SetLayoutBounds(title, new Rect(0, 0, -1, -1));
                        AbsoluteLayout.SetLayoutFlags(title, AbsoluteLayoutFlags.PositionProportional);
                        al0.Children.Add(lbl);
                        AbsoluteLayout.SetLayoutBounds(lbl, new Rect(0, 1, -1, -1));
                        AbsoluteLayout.SetLayoutFlags(lbl, AbsoluteLayoutFlags.PositionProportional);

                    }

                    // Pins the tile height so rows keep the computed height even though their
                    // RowDefinitions are Auto.
                    al0.HeightRequest = img.HeightRequest;
                    al0.SetLayoutBounds(al0, new Rect(0, 0, 1, 1));
                    al0.SetLayoutFlags(al0, AbsoluteLayoutFlags.All);

                    // Event lists get the date badge, added last so it draws above the image or
                    // the text-only content.
                    if (line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglist || line.funktion == Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglistfromkat)
                    {
                        al0.Children.Add(datumSl);
                        semT.TranslationY = -2.5 - (semT.FontSize * 0.5);
                    }


                    b.Content = al0;
                    // Places the tile at the current column x and row y.
                    gr.Add(b, x, y);

                    // The image is requested in physical pixels, e.g. 323.33 units at density 2
                    // give 646 pixels wide.
                    var width = (int)(columnWidth * LayoutDimensions.Instance.appDisplayDensity);
                    var height = (int)(rowHeight * LayoutDimensions.Instance.appDisplayDensity);

                    img.UrlSource = item.getResizedImageUrl(item.Foto, width, height, true, false);
                    img.AltText = item.Bezeichnung;

                    TapGestureRecognizer tgr = new TapGestureRecognizer();

                    // The handler reads CommandParameter when the tap happens, so the value
                    // assigned just below is what gets sent.
                    tgr.Tapped += (s, e) =>
                    {
                        OnFotoClicked?.Invoke(this, (KioskLoadEventArgs)tgr.CommandParameter);
                    };

                    // Each tap recognizer carries its own item, so tiles do not share state
                    // through the loop variable.
                    tgr.CommandParameter = new KioskLoadEventArgs() { TypeOfAction = ActionType.DetailPage, ActionValue = item };
                    b.GestureRecognizers.Add(tgr);

                    // Fills the grid row by row; when a row is full, x wraps to 0 and y moves down
                    // one row.
                    x++;
                    if (x == numberOfItemsPerLine)
                    {
                        x = 0;
                        y++;
                    }
                    // Stops placing tiles once every row is filled.
                    if (y >= numberOfLines)
                        break;
                }

                AbsoluteLayout al1 = new AbsoluteLayout();

                // Half-transparent black backdrop behind the page counter text.
                var overlay = new BoxView();
                overlay.Color = Colors.Black;
                overlay.Opacity = 0.5;
                AbsoluteLayout.SetLayoutBounds(overlay, new Rect(0, 0, 1, 1));
                AbsoluteLayout.SetLayoutFlags(overlay, AbsoluteLayoutFlags.SizeProportional);

                al1.Children.Add(overlay);

                var headerSubTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHighlightHeaderSubTitle, null, true);
                AbsoluteLayout.SetLayoutBounds(headerSubTitle, new Rect(0.5, 0.5, 1, 1));
                AbsoluteLayout.SetLayoutFlags(headerSubTitle, AbsoluteLayoutFlags.SizeProportional);
                headerSubTitle.Padding = new Thickness((LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft)) / 2, 0, (LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight)) / 2, 0);
                headerSubTitle.LineBreakMode = LineBreakMode.WordWrap;
                headerSubTitle.HorizontalTextAlignment = TextAlignment.Center;


                headerSubTitle.VerticalTextAlignment = TextAlignment.Center;

                // The shown page is capped at the total, e.g. a stored page 5 of 3 reads as 3/3.
                headerSubTitle.Text = AppResourceTexts.lblSeite + " " + ((currentPage >= totalPages) ? totalPages : currentPage) + "/" + totalPages;
                // Sizes the counter strip to two lines of its label's font.
                al1.HeightRequest = headerSubTitle.FontSize * 2;

                //page number

                al1.Children.Add(headerSubTitle);

                // The grid is added to the full-size stack before the counter, so the counter is
                // drawn on top.
                sl.Children.Add(gr);
                nl.Children.Add(sl);

                // Anchors the counter in the bottom-right corner at its natural size.
                al1.SetLayoutBounds(al1, new Rect(1, 1, -1, -1));
                al1.SetLayoutFlags(al1, AbsoluteLayoutFlags.PositionProportional);

                // With one page or fewer the counter is left out.
                if (totalPages > 1)
                {
                    nl.Children.Add(al1);
                }
            }

            // Returns the built page.
            return nl;
        }
    }
}
