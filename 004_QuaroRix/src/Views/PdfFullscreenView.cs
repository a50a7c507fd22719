/*
 * Shows one downloaded PDF full screen, with a round close button laid over it near the top right
 * corner. The constructor builds the layouts and the button, and LoadDetailData later downloads
 * the file on a background task. It then creates the SfPdfViewer on the main thread and loads the
 * stream once the viewer has been laid out. Tapping the button, or pressing back, calls UnloadPdf
 * before the view is left. OnContentLoaded(null) is called whether the download and load succeed
 * or fail, but not when the data is null or of the wrong type.
 */
#pragma warning disable CA1416

using Microsoft.Maui.Layouts;
using Syncfusion.Maui.PdfViewer;

namespace QuaroRix.Views
{
    public class PdfFullscreenView : ViewContainer
    {
        private Data.Gem2GoHttpConnection instanceHttpConnection;
        public Sql.dateiItem itemData;
        private SfPdfViewer pdfView;
        private AbsoluteLayout alImgView;
        private TapGestureRecognizer tgr;
        private TapGestureRecognizer tgrShare;

        private Sql.fotogalerieItem CurrentItem { get; set; }
        private double curWidth;
        private double curHeight;

        public event PdfClicked OnPdfClicked;
        public delegate void PdfClicked(object sender, EventArgs e);

        public PdfFullscreenView(Data.Gem2GoHttpConnection instanceHttpConnection) : base()
        {
            App.SetScreenOrientation(true);

            this.instanceHttpConnection = instanceHttpConnection;
            this.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

            this.tgr = new TapGestureRecognizer();
            // The tap only does something when OnPdfClicked has a subscriber; without one the PDF
            // is not unloaded either.
            this.tgr.Tapped += (s, e) =>
                {
                    if (this.OnPdfClicked != null)
                    {
                        this.UnloadPdf();
                        this.OnPdfClicked(this, e);
                    }
                };

            AbsoluteLayout alContainer = new AbsoluteLayout();
            AbsoluteLayout.SetLayoutBounds(alContainer, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(alContainer, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);

            // The viewer is added to this inner layout later, and this layout is added before the
            // close button, so the button stays drawn above the PDF.
            this.alImgView = new AbsoluteLayout();
            AbsoluteLayout.SetLayoutBounds(this.alImgView, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(this.alImgView, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);
            alContainer.Add(this.alImgView);

            alContainer.SetBinding(WidthRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>("appContainerWidthFromOrientation"));
            alContainer.SetBinding(HeightRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>("appContainerHeightCurrent"));

            base.Content = alContainer;

            // The button is 60% of the top bar height, after taking off 20% for each side: a 50
            // high bar gives a border of 10 and a width of 30.
            double width = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar);
            var borderSize = width * 0.2;
            width -= borderSize * 2;

            BelraZo.SelveRo border = new BelraZo.SelveRo();
            border.WidthRequest = width;
            border.HeightRequest = width;
            border.SetBinding(BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorSecondary"));
            border.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
            
            Grid fImg = new Grid();

            BelraZo.IconImage tb = new BelraZo.IconImage(FontAwesome.FATimes, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularBackButton, BelraZo.IconImage.TapImageType.None);
            tb.fIcon.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("White"));
            tb.VerticalOptions = LayoutOptions.Center;
            tb.HorizontalOptions = LayoutOptions.Center;
            AutomationProperties.SetIsInAccessibleTree(tb, false);
            fImg.Children.Add(tb);

            border.Content = fImg;

            fImg.GestureRecognizers.Add(this.tgr);
            AutomationProperties.SetIsInAccessibleTree(fImg, true);
            SemanticProperties.SetDescription(fImg, Texts.AppResourceTexts.sprclosefullscreen);

            // Proportional position: 95% across and 3% down the container, sized to its content.
            AbsoluteLayout.SetLayoutBounds(border, new Rect(0.95, 0.03, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(border, AbsoluteLayoutFlags.PositionProportional);
            ((AbsoluteLayout)this.Content).Children.Add(border);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Stores the new size only when it has changed and both sides are positive, so a zero
            // or negative allocation keeps the last valid size.
            if (this.curWidth != width || this.curHeight != height)
            {
                if (width > 0 && height > 0)
                {
                    this.curWidth = width;
                    this.curHeight = height;
                }
            }
        }

        public void ReloadLayout()
        {
        }

        public void LoadDetailData(Sql.itemBase data)
        {
			// Null items and items that are not a dateiItem are ignored without calling
			// OnContentLoaded.
			if (data != null && data is Sql.dateiItem)
            {
				// Started and not awaited, so the caller returns at once; the outer task ends at
				// the first await inside the async lambda.
				Task.Factory.StartNew(async () =>
                {
                    this.itemData = data as Sql.dateiItem;

                    Stream pdfStream = null;
                    try
                    {
                        pdfStream = (await this.instanceHttpConnection.getStreamFromUrl(this.itemData.datei));
                        // The stream is rewound before it is handed to the viewer; a null or
                        // non-seekable stream throws here and takes the same log-and-return path.
                        pdfStream.Seek(0, SeekOrigin.Begin);
                    }
                    catch (Exception ex)
                    {
                        Data.Logger.Log("PdfDetailView: getStreamFromUrl: " + ex.Message);
                        OnContentLoaded(null);
                        return;
                    }

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        this.pdfView = new SfPdfViewer();
                        this.pdfView.ShowToolbars = false;
                        this.pdfView.BackgroundColor = ThemeColor.Instance.White;

                        // In kiosk mode hyperlinks are turned off in the viewer, but the click
                        // handler is still attached.
                        if (App.KioskGnr > 0)
                        {
                            this.pdfView.EnableHyperlinkNavigation = false;
                        }

                        this.pdfView.EnableTextSelection = true;
                        this.pdfView.HyperlinkClicked += PdfView_HyperlinkClicked;

                        this.pdfView.SetBinding(WidthRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>("appContainerWidthFromOrientation"));
                        this.pdfView.SetBinding(HeightRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>("appContainerHeightCurrent"));
                        this.pdfView.VerticalOptions = LayoutOptions.FillAndExpand;
                        this.pdfView.HorizontalOptions = LayoutOptions.FillAndExpand;

                        this.alImgView.Children.Add(this.pdfView);

                        Task.Factory.StartNew(async () =>
                        {
                            // Polls every 25 ms, with no upper limit, until the viewer is at least
                            // half the scaled container height, so the document is not loaded into
                            // a viewer that has not been laid out.
                            while (this.pdfView.Height < LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2)
                            {
                                await Task.Delay(25);
                            }

                            try
                            {
                                await Task.Delay(350);

                                // LoadDocument must run on the main thread, so it is marshalled
                                // back there from the polling task.
                                await MainThread.InvokeOnMainThreadAsync(() => this.pdfView.LoadDocument(pdfStream, null, FlattenOptions.FormFields));
                            }
                            catch (Exception ex)
                            {
                                Data.Logger.Log("PdfDetailView: LoadDocumentAsync: " + ex.Message);
                            }
                            finally
                            {
                                // Runs after success and after a logged load error, so the base is
                                // told about completion either way.
                                OnContentLoaded(null);
                            }
                        });
                    });
                });
			}
        }

        private void PdfView_HyperlinkClicked(object sender, HyperlinkClickedEventArgs args)
        {
            // Marking the event handled keeps the viewer from following the link itself; the URI
            // is passed on as a Web action through OnSwitchContent.
            args.Handled = true;
            OnSwitchContent(this, new Events.ActionLoadEventArgs() { TypeOfAction = Events.ActionType.Web, ActionValue = args.Uri });
        }

        public override bool OnBackButtonPressed()
        {
            // Restores the fixed orientation from the user's landscape setting before unloading
            // and leaving.
            App.SetFixedScreenOrientation(LayoutDimensions.Instance.isUserLandscape);
            this.UnloadPdf();
            return base.OnBackButtonPressed();
        }

        public void UnloadPdf()
        {
            // Does nothing if the main-thread part of LoadDetailData has not created the viewer
            // yet. The field is not cleared, so a later call unloads again, and errors are only
            // logged.
            if (this.pdfView != null)
            {
                try
                {
                    this.pdfView.UnloadDocument();
                }
                catch (Exception ex)
                {
                    Data.Logger.Log("PdfDetailView: UnloadDocument: " + ex.Message);
                }
            }
        }
    }
}
