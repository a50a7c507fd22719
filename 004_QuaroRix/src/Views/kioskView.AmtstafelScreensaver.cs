/*
 * Builds one page of a kiosk line as a grid of portrait thumbnails. It starts at a given item and
 * takes up to one page's worth of items. It then reshapes the grid to the number of items actually
 * taken and sizes each cell to a 1:1.414 portrait box that fits the available area. Tapping an
 * item that has a PDF file raises OnFotoClicked with its file data. A semi-transparent "page n/m"
 * footer is overlaid only when the line spans more than one page.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using FFImageLoading.Maui;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Views;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using static QuaroRix.Views.kioskView;

namespace QuaroRix.Views
{
    public partial class kioskView : ViewContainer
    {
        /// <summary>
        /// Handler signature for thumbnail taps; the tap code below passes a KioskLoadEventArgs,
        /// which may be null, as the EventArgs.
        /// </summary>
        public delegate void FotoClicked(object sender, EventArgs e);

        /// <summary>
        /// Content-load arguments that also carry the kiosk playlist in effect.
        /// </summary>
        public class LoadContentKioskEventArgs : LoadContentEventArgs
        {
            public jsonKioskPlaylist CurrentPlayList { get; set; }
        }

        /// <summary>
        /// The returned layout fills its parent proportionally; al is read only for its current
        /// size and padding.
        /// </summary>
        private AbsoluteLayout GetAmtstafelMultiScreensaver(KioskLine line, kioskItem itemToShow, AbsoluteLayout al)
        {
            AbsoluteLayout alTemplate = new AbsoluteLayout();
            int nrOfItemsPerLine = line.currentTimelineItem.nrOfItemsPerLine;
            int nrOfLines = line.currentTimelineItem.nrOfLines;
            // One page starting at itemToShow, e.g. 3 per line × 2 lines gives up to 6 items; if
            // itemToShow is absent, IndexOf returns -1 and Skip treats it as 0.
            var ItemsToShow = line.KioskItems.Skip(line.KioskItems.IndexOf(itemToShow)).Take(nrOfItemsPerLine * nrOfLines);
            if (ItemsToShow != null)
            {
                // Page count comes from the whole list, e.g. 14 items at 6 per page gives
                // ceil(2.33) = 3.
                int nrOfPages = (int)Math.Ceiling((double)line.KioskItems.Count / (nrOfItemsPerLine * nrOfLines));
                int page = line.currentPage == 0 ? 1 : line.currentPage;
                AbsoluteLayout.SetLayoutBounds(alTemplate, new Microsoft.Maui.Graphics.Rect(0, 0, 1, 1));
                AbsoluteLayout.SetLayoutFlags(alTemplate, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);
                StackLayout slContainer = new StackLayout()
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 0
                };
                AbsoluteLayout.SetLayoutBounds(slContainer, new Microsoft.Maui.Graphics.Rect(0, 0, 1, 1));
                AbsoluteLayout.SetLayoutFlags(slContainer, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);
                Grid grdItems = new Grid()
                {
                    RowSpacing = 1,
                    ColumnSpacing = 1
                };
                // Reshape the grid to the items actually taken so a short last page is not padded,
                // e.g. 4 items over 2 lines gives 2 per line and 2 lines, and 1 item gives 1 per
                // line and 1 line.
                nrOfItemsPerLine = (int)Math.Ceiling((double)ItemsToShow.Count() / nrOfLines);
                nrOfLines = (int)Math.Ceiling((double)ItemsToShow.Count() / nrOfItemsPerLine);

                for (int x = 0; x < nrOfItemsPerLine; x++)
                {
                    // Equal star widths split the grid width evenly across the columns.
                    grdItems.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1.0 / nrOfItemsPerLine, GridUnitType.Star) });
                }
                for (int y = 0; y < nrOfLines; y++)
                {
                    // Auto rows take the height of the fixed-size images placed in them.
                    grdItems.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto, });
                }

                int actX = 0; int actY = 0;
                // Falls back to the app width while al has not been measured, and subtracts one
                // column gap per cell when there are several columns.
                double boxWidth = (al.Width > 0 ? al.Width : LayoutDimensions.Instance.appContainerWidthFromOrientation) / nrOfItemsPerLine - (nrOfItemsPerLine > 1 ? grdItems.ColumnSpacing : 0);
                // Top and bottom padding are spread evenly across the rows, together with one row
                // gap when there are several rows.
                double boxHeight = (al.Height > 0 ? al.Height : LayoutDimensions.Instance.appContainerHeightCurrent) / nrOfLines - (nrOfLines > 1 ? grdItems.RowSpacing : 0) - (al.Padding.Top > 0 ? al.Padding.Top / nrOfLines : 0) - (al.Padding.Bottom > 0 ? al.Padding.Bottom / nrOfLines : 0);
                // Fit a 1:1.414 portrait box into the cell, e.g. 300×500 gives height 424, while
                // 400×500 gives width 500/1.414 ≈ 354.
                if (boxWidth * 1.414 < boxHeight)
                {
                    boxHeight = boxWidth * 1.414;
                }
                else boxWidth = boxHeight / 1.414;
              
                grdItems.VerticalOptions = LayoutOptions.CenterAndExpand;
                grdItems.HorizontalOptions = LayoutOptions.FillAndExpand;
                foreach (kioskItem item in ItemsToShow)
                {
                    CachedImageFF backgroundImage = new CachedImageFF()
                    {
                        WidthRequest = (int)boxWidth,
                        HeightRequest = (int)boxHeight,
                        Aspect = Aspect.AspectFit
                    };
                    // The image is requested at physical pixels (width × display density), with
                    // the height kept in the same portrait ratio.
                    int reqWidth = (int)(backgroundImage.WidthRequest * LayoutDimensions.Instance.appDisplayDensity);
                    backgroundImage.UrlSource = item.getResizedImageUrl(item.Foto, reqWidth, (int)(reqWidth * 1.414));
                    backgroundImage.AltText = item.Bezeichnung;

                    TapGestureRecognizer tgr = new TapGestureRecognizer();
                    // Only items with a file whose extension ends in ".pdf" (in any case) get a
                    // file action; all other items tap with a null parameter.
                    if (!String.IsNullOrEmpty(item.Datei) && !String.IsNullOrEmpty(item.DateiExtension) && item.DateiExtension.EndsWith(".pdf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        tgr.CommandParameter = new KioskLoadEventArgs()
                        {
                            TypeOfAction = ActionType.File,
                            ActionValue = new FileData() { FileBez = item.Bezeichnung, FileUrl = item.Datei, FileSize = "unknown", FileExtension = item.DateiExtension, Item = item }
                        };
                    }
                    else
                    {
                        tgr.CommandParameter = null;
                    }
                    tgr.Tapped += (s, e) =>
                    {
                        // The parameter is read at tap time, and casting a null parameter passes
                        // null to the handler.
                        if (OnFotoClicked != null) OnFotoClicked(this, (KioskLoadEventArgs)tgr.CommandParameter);
                    };
                    backgroundImage.GestureRecognizers.Add(tgr);

                    // Items fill the grid row by row, wrapping to the next row after
                    // nrOfItemsPerLine columns.
                    grdItems.Add(backgroundImage, actX, actY);
                    actX++;
                    if (actX == nrOfItemsPerLine)
                    {
                        actX = 0;
                        actY++;
                    }
                    // Stops once every row is filled, so the grid never gets more rows than it
                    // defines.
                    if (actY >= nrOfLines) break;
                }

                //create the footer
                AbsoluteLayout alFooter = new AbsoluteLayout();
                // Half-transparent black backing keeps the page label readable over the
                // thumbnails.
                BoxView bxFooter = new BoxView() { Color = Colors.Black, Opacity = 0.5 };
                AbsoluteLayout.SetLayoutBounds(bxFooter, new Microsoft.Maui.Graphics.Rect(0, 0, 1, 1));
                AbsoluteLayout.SetLayoutFlags(bxFooter, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.SizeProportional);
                alFooter.Children.Add(bxFooter);

                TextLabel lblPage = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHighlightHeaderSubTitle);
                lblPage.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 2, 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) / 2, 0);
                lblPage.LineBreakMode = LineBreakMode.WordWrap;
                lblPage.HorizontalTextAlignment = TextAlignment.Center;
                lblPage.VerticalTextAlignment = TextAlignment.Center;
                // The shown page is clamped to the page count, so an overshooting currentPage
                // reads as the last page.
                lblPage.Text = AppResourceTexts.lblSeite + " " + (page >= nrOfPages ? nrOfPages : page).ToString() + "/" + nrOfPages.ToString();
                AbsoluteLayout.SetLayoutBounds(lblPage, new Microsoft.Maui.Graphics.Rect(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                AbsoluteLayout.SetLayoutFlags(lblPage, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.PositionProportional);
                // The footer is twice the label's font size high.
                alFooter.HeightRequest = lblPage.FontSize * 2;
                alFooter.Children.Add(lblPage);

                slContainer.Children.Add(grdItems);
                alTemplate.Children.Add(slContainer);
                // The footer is anchored at the bottom-right corner of the template.
                AbsoluteLayout.SetLayoutBounds(alFooter, new Microsoft.Maui.Graphics.Rect(1, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
                AbsoluteLayout.SetLayoutFlags(alFooter, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.PositionProportional);
                if (nrOfPages > 1)
                {
                    alTemplate.Children.Add(alFooter);
                }
            }
            return alTemplate;
        }
    }
}
