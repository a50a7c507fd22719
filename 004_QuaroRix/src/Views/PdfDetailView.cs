/*
 * Shows a single PDF file inside a master–detail screen and adds surrounding navigation and hints.
 * The base view calls loadDetailData with the selected file item. That method downloads the PDF
 * stream synchronously and then builds the viewer and optional header rows on the main thread. A
 * background task waits until the viewer has been laid out before loading the document into it.
 * The fullscreen button, link clicks and the back button all leave this view through
 * OnSwitchContent or by unloading the viewer. Most extra UI, such as headers, actions and the
 * fullscreen hint, appears only when App.KioskGnr is not positive.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.ViewModels;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.PdfViewer;

namespace QuaroRix.Views
{
    /// <summary>
    /// Renders a dateiItem as an embedded PDF. The item and the viewer are set up again on each
    /// loadDetailData call rather than in the constructor.
    /// </summary>
    internal class PdfDetailView : MasterDetailView
    {
        /// <summary>
        /// Signalled by PdfView_Navigated. It starts unsignalled and resets itself after one waiter
        /// is released.
        /// </summary>
        private AutoResetEvent arePdfLoaded;
        private busyIndicatorView busyIndicator;

        /// <summary>
        /// The file currently shown. It is null until loadDetailData receives a dateiItem, and the
        /// share link and the tap handlers read it at the moment they run.
        /// </summary>
        public dateiItem itemData;
        /// <summary>
        /// A new viewer is created for each load, so this field points at the latest instance that
        /// OnBackButtonPressed unloads.
        /// </summary>
        private SfPdfViewer pdfView;
        /// <summary>
        /// Defaults to true so the fullscreen hint stays off unless the stored setting says it was
        /// never shown. Only the non-kiosk constructor path reads that setting.
        /// </summary>
        private bool showedFullscreenInfo = true;

        #region constructor / model

        /// <summary>
        /// The busy indicator is kept only as a field here. The fullscreen button is set up only
        /// when App.KioskGnr is exactly 0.
        /// </summary>
        public PdfDetailView(busyIndicatorView busyIndicator) : base(false, null, true, false)
        {
            this.busyIndicator = busyIndicator;

            arePdfLoaded = new AutoResetEvent(false);

            if (App.KioskGnr == 0)
            {
                // Reads the persisted flag for user 0 and uses false as the default. A fresh
                // install therefore shows the fullscreen hint once.
                showedFullscreenInfo = SqlDatabase.getSetting<bool>(0, userSetting.SettingType.ShowedAmtstafelFullscreen, false);

                // This glyph is reused later as the inline icon in the fullscreen hint text, so
                // the hint and the button always look the same.
                imgTopRightAction.Text = FontAwesome.FAExpandAlt;
                SemanticProperties.SetDescription(imgTopRightAction, AppResourceTexts.lblFullscreenExplain + AppResourceTexts.sprclicktoopen);
                imgTopRightAction.IsVisible = true;
                // Removes any recognizers the base view attached, so tapping the button runs only
                // the fullscreen switch below.
                imgTopRightAction.GestureRecognizers.Clear();
                var custTapGestureFullsceen = new TapGestureRecognizer();
                custTapGestureFullsceen.Tapped += (s, e) =>
                {
                    // Hands the current itemData to the fullscreen view. If the button is tapped
                    // before loading has finished, SourceItemData is null.
                    OnSwitchContent(
                                this,
                                new LoadContentEventArgs
                                {
                                    Target = LoadContentEventArgs.SwitchTarget.PdfFullscreenView,
                                    SourceItemData = itemData
                                });
                };

                imgTopRightAction.GestureRecognizers.Add(custTapGestureFullsceen);
            }
        }

        #endregion

        #region events

        /// <summary>
        /// Sharing is always offered. When nothing is loaded, getShareLink supplies an empty link.
        /// </summary>
        public override bool CanShare()
        {
            return true;
        }

        /// <summary>
        /// The share link is the file URL from itemData.datei, which is the same URL the PDF stream
        /// is downloaded from.
        /// </summary>
        public override string getShareLink()
        {
            if (itemData != null)
            {
                return itemData.datei;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Unloads the document before the base back handling runs. Any exception from the viewer
        /// is logged and swallowed, so back navigation still goes ahead.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            if (pdfView != null)
            {
                try
                {
                    pdfView.UnloadDocument();
                }
                catch (Exception ex) { Logger.Log(string.Format("PdfDetailView: UnloadDocument: {0}", ex.Message)); }
            }

            return base.OnBackButtonPressed();
        }

        #endregion

        #region data loading

        /// <summary>
        /// Acts only when SourceItem is a dateiItem. For any other item, or a null item, the view
        /// stays empty.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            if (data.SourceItem != null && data.SourceItem is dateiItem)
            {
                itemData = data.SourceItem as dateiItem;
                object detailPageLcde = null;
                // An info header target is built only for senders with visible text. That means an
                // amtstafelItem or feedItem with non-blank Text, a kioskItem whose Funktion
                // contains "amtstafel" and which has a VorschauText, or a highlightItem whose
                // KachelFunktion text contains "amtstafel" and which has a Text.
                if (data.SenderItem != null &&
                    ((data.SenderItem is amtstafelItem && !string.IsNullOrWhiteSpace(((amtstafelItem)data.SenderItem).Text)) ||
                     (data.SenderItem is feedItem && !string.IsNullOrWhiteSpace(((feedItem)data.SenderItem).Text)) ||
                     (data.SenderItem is kioskItem && !string.IsNullOrWhiteSpace(((kioskItem)data.SenderItem).Funktion) &&
                        ((kioskItem)data.SenderItem).Funktion.Contains("amtstafel") && !string.IsNullOrWhiteSpace(((kioskItem)data.SenderItem).VorschauText)) ||
                     (data.SenderItem is highlightItem && !string.IsNullOrWhiteSpace(((highlightItem)data.SenderItem).KachelFunktion.ToString()) &&
                        (((highlightItem)data.SenderItem).KachelFunktion.ToString().Contains("amtstafel") && !string.IsNullOrWhiteSpace(((highlightItem)data.SenderItem).Text)))))
                {
                    // This points to the generic amtstafel view with the sender as its source. It
                    // is passed to AddInfoHeader later, but only outside kiosk mode.
                    detailPageLcde = new LoadContentEventArgs
                                        {
                                            Target = LoadContentEventArgs.SwitchTarget.GenericView,
                                            TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.amtstafel,
                                            SourceItemData = data.SenderItem
                                        };
                }
                // .Result blocks the calling thread until the download has finished, so the stream
                // exists before the UI work below is queued.
                Stream pdfStream = connection.getStreamFromUrl(itemData.datei).Result;
                // Rewinds the stream so the viewer reads the document from its first byte.
                pdfStream.Seek(0, SeekOrigin.Begin);
                // Every control creation and every change to slMain happens on the main thread.
                // The download above stays on the caller's thread.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // PDFViewerManager mit int = datenbankspeicherung ist extrem langsam. Deshalb eigene Instance  
                    pdfView = new SfPdfViewer();
                    pdfView.ShowToolbars = false;
                    pdfView.BackgroundColor = ThemeColor.Instance.White;
                    // In kiosk mode, links inside the PDF are not followed at all. Otherwise
                    // PdfView_HyperlinkClicked routes them.
                    if (App.KioskGnr > 0)
                    {
                        pdfView.EnableHyperlinkNavigation = false;
                    }
                    pdfView.EnableTextSelection = true;
                    pdfView.HyperlinkClicked += PdfView_HyperlinkClicked;
                    // The viewer's width is pinned to the current app container width, so it lines
                    // up with the header rows built below.
                    pdfView.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor;
                    pdfView.VerticalOptions = LayoutOptions.FillAndExpand;
                    pdfView.HorizontalOptions = LayoutOptions.FillAndExpand;

                    if (App.KioskGnr <= 0 && detailPageLcde != null)
                    {
                        AddInfoHeader(detailPageLcde);
                    }

                    if (App.KioskGnr <= 0)
                    {
                        addActionsGrid(false);
                    }

                    // A tappable source header appears only outside kiosk mode and only when the
                    // file knows its sender and a target function other than none.
                    if (App.KioskGnr <= 0 && itemData.senderItem != null && itemData.senderTargetFunktion != Gem2GoHttpConnection.Gem2GoFunktion.none)
                    {
                        //
                        // Header information for titles button
                        //
                        var slHeader = new StackLayout();
                        // The thumbnail is square. Its side is twice the font size of the list
                        // label, so a 16-point font gives 32 by 32.
                        var imgResCon = new ImageSourceValueConverter { PreferedWidth = (int)(2d * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs, null, false).FontSize), UseCentering = false };
                        imgResCon.PreferedHeight = imgResCon.PreferedWidth;

                        //
                        // sourcedata
                        //
                        Grid gHeaderf = new Grid() { RowSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), ColumnSpacing = 0d, Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16)) };
                        gHeaderf.SetBinding(Grid.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                        gHeaderf.ColumnDefinitions = new ColumnDefinitionCollection() {
                                                                new ColumnDefinition { Width = GridLength.Star }
                        };
                        gHeaderf.RowDefinitions = new RowDefinitionCollection() {
                                                                new RowDefinition { Height = GridLength.Auto }
                        };

                        //
                        // grid in grid for text and arrow right, last column has to be smaller then fontsize of icon(faktor 1.1), arrow image can grow otherwise
                        // more as text area
                        //
                        FontAwesomeIconTextLabel figt = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow, null);
                        // The inner grid has three columns: image, text and arrow. Its
                        // ColumnSpacing is subtracted again when the text width is computed.
                        Grid gHeaderft = new Grid { RowSpacing = 0d, ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) };

                        gHeaderft.ColumnDefinitions = new ColumnDefinitionCollection() {
                                                            new ColumnDefinition { Width = GridLength.Auto },
                                                            new ColumnDefinition { Width = GridLength.Star },
                                                            new ColumnDefinition { Width = ((int)figt.FontSize * 1.1) }
                        };

                        gHeaderft.RowDefinitions = new RowDefinitionCollection() {
                                                                new RowDefinition { Height = GridLength.Auto }
                        };

                        //
                        // Image
                        //
                        string imageUrl = itemData.senderItem.Image;
                        // The rounded corner radius scales with reduzeFaktor. For example, a
                        // factor of 1 gives a radius of 4.
                        RoundRectangleCachedImage pImgHeader = new RoundRectangleCachedImage(new CachedImageFF { Aspect = Microsoft.Maui.Aspect.AspectFill, WidthRequest = imgResCon.PreferedWidth, HeightRequest = imgResCon.PreferedWidth }, 4 * LayoutDimensions.Instance.reduzeFaktor);
                        (pImgHeader.Image as CachedImageFF).UrlSource = imgResCon.getResizedImageUrl(imageUrl, imgResCon.PreferedWidth, imgResCon.PreferedHeight, true, true);
                        pImgHeader.Margin = new Thickness(0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing), 0);
                        // Without an image URL, the image column collapses. The width calculation
                        // then drops the image width, its margin and one column gap.
                        pImgHeader.IsVisible = !string.IsNullOrEmpty(imageUrl);

                        gHeaderft.Add(pImgHeader, 0, 0);

                        //
                        // Event Text
                        //
                        VerticalStackLayout stlHeader = new VerticalStackLayout() { VerticalOptions = LayoutOptions.Center };
                        // Text width is the container width minus the padding, the column gaps,
                        // the visible image and its margin, and the arrow column. For example, 400
                        // − 32 − 2·12 − 32 − 8 − 22 = 282. The arrow column is (int)FontSize·1.1,
                        // so a font size of 20 gives 22.
                        stlHeader.WidthRequest = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - gHeaderf.Padding.HorizontalThickness - ((pImgHeader.IsVisible ? 2 : 1) * gHeaderft.ColumnSpacing) - (pImgHeader.IsVisible ? imgResCon.PreferedWidth : 0) - (pImgHeader.IsVisible ? LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing) : 0) - (int)figt.FontSize * 1.1);
                        TextLabel lblHeaderf = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListNewsGs, null);
                        lblHeaderf.LineBreakMode = LineBreakMode.TailTruncation;
                        lblHeaderf.MaxLines = 2;
                        lblHeaderf.VerticalTextAlignment = TextAlignment.Center;
                        // Uses the file's display name when the sender has no title, so the header
                        // never shows an empty line.
                        if (string.IsNullOrEmpty(itemData.senderItem.Title))
                        {
                            lblHeaderf.Text = itemData.dateibez;
                        }
                        else
                        {
                            lblHeaderf.Text = itemData.senderItem.Title;
                        }
                        stlHeader.Children.Add(lblHeaderf);
                        gHeaderft.Add(stlHeader, 1, 0);

                        //
                        // Icon arrow right
                        //
                        figt.Text = FontAwesome.FAChevronRight;
                        figt.VerticalOptions = LayoutOptions.Center;
                        figt.HorizontalOptions = LayoutOptions.End;
                        figt.VerticalTextAlignment = TextAlignment.Center;
                        figt.HorizontalTextAlignment = TextAlignment.End;
                        // The arrow is decoration only, so screen readers skip it.
                        AutomationProperties.SetIsInAccessibleTree(figt, false);

                        gHeaderft.Add(figt, 2, 0);

                        //
                        // finally add columns to container
                        //
                        gHeaderf.Add(gHeaderft, 0, 0);

                        //
                        // finally the tap recognizer and add to row stack
                        //
                        var custTapGestureTitles = new TapGestureRecognizer();
                        custTapGestureTitles.Tapped += (s, e) =>
                        {
                            // The exact type check excludes subclasses. Only a plain amtstafelItem
                            // sender gets a copied dateiItem, whose dateibez comes from
                            // itemData.bez.
                            if (itemData != null && itemData.senderItem != null && itemData.senderItem.GetType() == typeof(amtstafelItem))
                            {
                                dateiItem di = new dateiItem
                                {
                                    dateibez = itemData.bez,
                                    datei = itemData.datei,
                                    dateisize = itemData.dateisize,
                                    fileextenstion = itemData.fileextenstion,
                                    senderItem = itemData.senderItem,
                                    senderTargetFunktion = itemData.senderTargetFunktion
                                };

                                OnSwitchContent(
                                            s,
                                            new LoadContentEventArgs
                                            {
                                                Target = LoadContentEventArgs.SwitchTarget.GenericView,
                                                TargetFunktion = itemData.senderTargetFunktion,
                                                SourceItemData = di
                                            });
                            }
                            else
                            {
                                // Every other sender type is passed on directly to the generic
                                // view, using the file's senderTargetFunktion.
                                OnSwitchContent(
                                            s,
                                            new LoadContentEventArgs
                                            {
                                                Target = LoadContentEventArgs.SwitchTarget.GenericView,
                                                TargetFunktion = itemData.senderTargetFunktion,
                                                SourceItemData = itemData.senderItem
                                            });
                            }
                        };

                        gHeaderf.GestureRecognizers.Add(custTapGestureTitles);
                        slHeader.Children.Add(gHeaderf);
                        // A grey separator line follows the header row, and the pair is added to
                        // slMain before the viewer.
                        slHeader.Children.Add(LayoutSettings.getLayoutLineColorGrays());

                        //
                        // report
                        //
                        slMain.Children.Add(slHeader);
                    }

                    // The viewer is added last, so any headers and actions appear above it.
                    slMain.Children.Add(pdfView);

                    // Workaround for Android: wait until the view is initialized before loadíng the document
                    Task.Factory.StartNew(async () =>
                    {
                        // Polls every 25 ms until the viewer is at least half the container height
                        // tall. For example, an 800-unit container waits for a height of 400. Only
                        // then does loading start.
                        while (pdfView.Height < LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2)
                        {
                            await Task.Delay(25);
                        }

                        try
                        {
                            // After the height condition is met, a further 350 ms pause comes
                            // before the load.
                            await Task.Delay(350);
                            // The load itself is marshalled to the main thread. A load
                            // failure is only logged, so the screen stays with an empty viewer.
                            await MainThread.InvokeOnMainThreadAsync(() => pdfView.LoadDocument(pdfStream, null, FlattenOptions.All));
                        }
                        catch (Exception ex) { Logger.Log(string.Format("PdfDetailView: LoadDocumentAsync: {0}", ex.Message)); }
                    });

                    //
                    // Info message on open for fullscreen button
                    //
                    if (!showedFullscreenInfo)
                    {
                        SqlDatabase.setSetting<bool>(0, userSetting.SettingType.ShowedAmtstafelFullscreen, true);
                        var stl = new VerticalStackLayout
                        {
                            Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop)
                        };

                        TextLabel lblInfo = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                        TorreviaSpan spInfo1 = LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.SpanLabelDetailViewText);
                        // The hint is built from three spans: the opening text, the fullscreen
                        // glyph in the primary color, and the closing text. The spaces are placed
                        // around the icon span.
                        spInfo1.Text = $"{AppResourceTexts.lblExplainDocumentFullscreenFirst} ";
                        TorreviaSpan spInfo2 = LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.SpanLabelDetailViewTextFontawesome);
                        spInfo2.Text = imgTopRightAction.Text;
                        spInfo2.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorPrimary"));
                        TorreviaSpan spInfo3 = LayoutSettings.getLayoutSpan(LayoutSettings.SpanLayout.SpanLabelDetailViewText);
                        spInfo3.Text = $" {AppResourceTexts.lblExplainDocumentFullscreenSecond}";

                        FormattedString fmtInfo = new FormattedString();
                        fmtInfo.Spans.Add(spInfo1);
                        fmtInfo.Spans.Add(spInfo2);
                        fmtInfo.Spans.Add(spInfo3);

                        lblInfo.FormattedText = fmtInfo;

                        BottomInfoSheetButton bottomInfoSheetOkBtn = new BottomInfoSheetButton(AppResourceTexts.btnOk, FontAwesome.FAChevronRight, "ColorWhite", true);

                        // OK sends a bottom sheet event that carries no content.
                        bottomInfoSheetOkBtn.Tapped += (s, e) => { OnSwitchContent(this, new LoadBottomInfoSheetEventArgs()); };

                        stl.Children.Add(lblInfo);
                        stl.Children.Add(bottomInfoSheetOkBtn);

                        Task.Factory.StartNew(async () =>
                        {
                            // Waits in 25 ms steps until the view is part of the visual tree, then
                            // opens the sheet on the main thread.
                            while (!InTreeView)
                            {
                                await Task.Delay(25);
                            }
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                // The sheet does not hide on its own, and taps outside it are
                                // ignored, so it stays open until OK is tapped.
                                OnSwitchContent(this, new LoadBottomInfoSheetEventArgs { Content = stl, AutoHide = false, Meldung = AppResourceTexts.dlgTitelHinweis, IgnoreUserTapped = true });
                            });
                        });
                    }
                });
            }
        }

        #endregion

        #region private functionality

        private void PdfView_HyperlinkClicked(object sender, HyperlinkClickedEventArgs args)
        {
            // Marks the click as handled so the viewer does not open the link itself. The URI is
            // forwarded as a web action instead.
            args.Handled = true;
            OnSwitchContent(this, new ActionLoadEventArgs { TypeOfAction = ActionType.Web, ActionValue = args.Uri });
        }

        private void PdfView_Navigated(object sender, Microsoft.Maui.Controls.WebNavigatedEventArgs e)
        {
            // Releases one thread waiting on arePdfLoaded.
            arePdfLoaded.Set();
        }

        #endregion
    }
}
