/*
 * Builds the detail page for one scan as a column of bordered cards. loadDetailData keeps the
 * incoming scan item in itemData and renders from it: a title card, then quality and composition
 * cards when the measurement has an analysis, then a photo card when an image is available. The
 * composition step fills in missing display names and colors on each fraction item before the pie
 * chart reads them. Tapping the photo card switches to a fullscreen photo view for the same image.
 */
using System.Xml.Serialization;
using DevExpress.Maui.Charts;

namespace QuaroRix.Views;

/// <summary>
/// Detailansicht für smarte Scans 
/// </summary>
public class jalravoScansDetailView : MasterDetailView
{
    /// <summary>
    /// Holds the scan being shown and persists between loadDetailData calls. It is replaced only
    /// when a call brings a jalravoScanItem, so a call with null data or another item type
    /// re-renders the last scan. While it is null, nothing is rendered.
    /// </summary>
    private Sql.jalravoScanItem itemData { get; set; }


    /// <summary>
    /// Hides the back arrow and binds the background of the scroll view and the main stack to the
    /// theme color. Because these are bindings and not assigned colors, they follow later theme
    /// changes.
    /// </summary>
    public jalravoScansDetailView() : base(false, null, true, false)
    {
        // Zurück-Pfeil im oberen Bereich deaktivieren
        if (imgBack != null)
            imgBack.IsVisible = false;

        // Background-Color für den Rest der View setzen
        scrollView.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty,
                                ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBackgroundOdd)));
        slMain.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty,
                                ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorBackgroundOdd)));
    }


    /// <summary>
    /// Load Detaildaten
    /// </summary>
    /// <param name="connection"></param>
    /// <param name="data"></param>
    protected override void loadDetailData(Data.Gem2GoHttpConnection connection, DetailLoadingData? data)
    {

        // With null data, the item-type check is skipped and rendering falls through to whatever
        // itemData already holds.
        if (data != null)
        {
            #pragma warning disable MVVMTK0034
            // Only a jalravoScanItem replaces itemData. Any other source item leaves the
            // previously shown scan in place, and the page is rebuilt from that.
            if (data.SourceItem is Sql.jalravoScanItem)
            {
                this.itemData = (Sql.jalravoScanItem)data.SourceItem;

                var typList = QuaroRix.Data.Tools.LoadTypListFromKatIdAsync(connection, "JALRAVO_FRACTION").Result;
            }
        }

        // The cards are added to the Content container in the order title, quality, composition,
        // photo. Moving a block changes their order on the page.
        if (itemData != null)
        {
            //  Content Titel starten
            LoadStartElements(headerImage: null,
                            headerTitle: QuaroRix.Texts.AppResourceTexts.lblJalravoSammlungsdetails);

            //Headersaction
            addActionsGrid();

            // Content

            // Titel anzeigen
            var label9 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle);
            label9.Text = itemData.Title;
            label9.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
            label9.SemanticHeader = Microsoft.Maui.SemanticHeadingLevel.Level2;
            SemanticProperties.SetDescription(label9, label9.Text);

            // Thickness(horizontal, vertical) pads the sides by twice the left content spacing and
            // the top and bottom by it once. For example, a spacing of 8 gives 16 at the sides and
            // 8 at top and bottom. The radius of 14 scales with reduzeFaktor, so a factor of 0.5
            // gives 7.
            QuaroRix.BelraZo.SelveRo border3 = new BelraZo.SelveRo()
            {
                Thickness = 1,
                Padding = new Thickness(2 * LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft)),
                Radius = QuaroRix.LayoutDimensions.Instance.reduzeFaktor * 14 //Radius aufgrund der Verkleinerung anpassen
            };

            // Stroke and background are bound to theme properties by name, so the card recolors
            // when the theme changes. The same pair of bindings is repeated for every card below.
            border3.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorOutlineStroke)));
            border3.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));


            border3.Content = label9;

            addContainer(ContainerType.Content, border3, true);

            // The quality and composition cards need both Measurement and SmartscanAnalysis. If
            // either is null, the page goes from the title card straight to the photo card.
            if (itemData.Measurement != null && itemData.Measurement.SmartscanAnalysis != null)
            {
                VerticalStackLayout slq = new VerticalStackLayout()
                {
                    Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                };

                var headerQuality = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle);
                headerQuality.Text = QuaroRix.Texts.AppResourceTexts.lblJalravoQualitaet;
                headerQuality.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Start;
                headerQuality.SemanticHeader = Microsoft.Maui.SemanticHeadingLevel.Level2;
                SemanticProperties.SetDescription(headerQuality, headerQuality.Text);

                slq.Add(headerQuality);


                var progresscircle = new Syncfusion.Maui.ProgressBar.SfCircularProgressBar();
                // Quality is shown as the share that is allowed. PercentageNotAllowed 35 gives 65.
                // The value is floored at 0, so 130 gives −30, which becomes 0.
                int value = 100 - itemData.Measurement.SmartscanAnalysis.PercentageNotAllowed;
                if (value < 0) value = 0;
                var label = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle);
                // The circle's height is a third of the current container width.
                progresscircle.HeightRequest = QuaroRix.LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor / 3;

                //grid
                var grid = new Microsoft.Maui.Controls.Grid();
                // There are two equal rows. The percentage sits at the bottom of the top row and
                // the result text at the top of the bottom row, so the two meet at the vertical
                // middle of the circle.
                grid.RowDefinitions.Add(new RowDefinition());
                grid.RowDefinitions.Add(new RowDefinition());

                // The label and the bar's Progress use the same clamped value, so the text matches
                // the filled arc.
                label.Text = value.ToString() + "%";
                label.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.End;
                label.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
                grid.Add(label, 0, 0);

                var label1 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                label1.Text = itemData.ResultText;
                label1.VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.Start;
                label1.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Center;
                grid.Add(label1, 0, 1);

                // Hintergrundcolor je nach Benachteiligung
                progresscircle.SetBinding(Syncfusion.Maui.ProgressBar.ProgressBarBase.TrackFillProperty,
                        ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorGrays200)));
                // The fill color comes from itemData.ResultColor, passed where other bindings pass
                // a ThemeColor property name. Its value must therefore name a ThemeColor property
                // for the binding to resolve.
                progresscircle.SetBinding(Syncfusion.Maui.ProgressBar.ProgressBarBase.ProgressFillProperty,
                                                   ThemeColor.Instance.GetBinding<ThemeColor>(itemData.ResultColor));


                progresscircle.Content = grid;
                // The clamped percentage is used directly as the progress amount.
                progresscircle.Progress = value;

                slq.Children.Add(progresscircle);


                var border1 = new QuaroRix.BelraZo.SelveRo()
                {
                    Thickness = 1,
                    Padding = new Thickness(2 * LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                                                                LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft)),
                    Radius = QuaroRix.LayoutDimensions.Instance.reduzeFaktor * 14 //Radius aufgrund der Verkleinerung anpassen
                };

                border1.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorOutlineStroke)));
                border1.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));

                border1.Content = slq;


                addContainer(ContainerType.Content, border1, true);

                // Pie for Components
                VerticalStackLayout sl9 = new VerticalStackLayout()
                {
                    Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                };

                var headerSubstance = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle);
                headerSubstance.Text = QuaroRix.Texts.AppResourceTexts.lblJalravoSchadstoffzusammensetzung;
                headerSubstance.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Start;
                headerSubstance.SemanticHeader = Microsoft.Maui.SemanticHeadingLevel.Level2;
                SemanticProperties.SetDescription(headerSubstance, headerSubstance.Text);

                sl9.Add(headerSubstance);

               // The fraction type list is looked up lazily at most once per loop. It is read from
               // the shared Tools.jsonTypList cache, and only if an item still lacks LangName.
               List<Json.jsonTyp>? typList = null;
                Random r = new Random();
                foreach (Sql.jalravoFractionPixelItem item in itemData.Measurement.SmartscanAnalysis.JalravoFractionPixelItems)
                {
                    // Langname laden
                    if (string.IsNullOrEmpty(item.LangName))
                    {
                        // The lookup happens only when an item still lacks LangName and the
                        // JALRAVO_FRACTION list is cached.
                        if((typList == null) && (Tools.jsonTypList != null) && Tools.jsonTypList.ContainsKey("JALRAVO_FRACTION"))
                            Tools.jsonTypList.TryGetValue("JALRAVO_FRACTION", out typList);

                        if (typList != null)
                        {
                            // The first type whose TypExtraData is a TypExtaName with Name equal
                            // to the item's Name supplies bez as the long name. With no match, or
                            // no cached list, the item's own Name is used. Items that already have
                            // a LangName are left unchanged.
                            Json.jsonTyp? foundTyp = typList.Where(w => (w.TypExtraData != null) && (w.TypExtraData is Json.TypExtaName)).FirstOrDefault(f=>((Json.TypExtaName)f.TypExtraData).Name == item.Name);
                            if(foundTyp != null)
                                item.LangName = foundTyp.bez;
                            else
                                item.LangName = item.Name;
                        }
                        else
                            item.LangName = item.Name;
                    }

                    // farbe 
                    if (item.ItemColor == Microsoft.Maui.Graphics.Colors.Transparent)
                    {
                        // Only items whose color is still Transparent get a random color. Next(0,
                        // 121) yields 0 to 120 for each channel, so every generated color stays at
                        // or below 120 of 255 and is fairly dark. The color is written back to the
                        // item, so re-rendering the same item keeps it.
                        item.ItemColor = Color.FromRgb(r.Next(0, 121), r.Next(0, 121), r.Next(0, 121));
                    }
                }

                
                PieChartView pie = new DevExpress.Maui.Charts.PieChartView();
                // The chart height is half of the current container height.
                pie.HeightRequest = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor * 0.5;

                // setup data adapter
                PieSeriesDataAdapter dataAdapter = new DevExpress.Maui.Charts.PieSeriesDataAdapter();
                // Slices are labelled by Name and sized by Value from the same list the loop above
                // just updated.
                dataAdapter.DataSource = itemData.Measurement.SmartscanAnalysis.JalravoFractionPixelItems;
                dataAdapter.LabelDataMember = nameof(Sql.jalravoFractionPixelItem.Name);
                dataAdapter.ValueDataMember = nameof(Sql.jalravoFractionPixelItem.Value);

                // The font size is taken from a freshly created detail-text label, so chart
                // labels, hints and legend match the page's body text.
                float fontSize = (float)LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText).FontSize;
                TextStyle textStyleDark = new TextStyle() { Color = ThemeColor.Instance.ColorBlack, Size= fontSize };
                TextStyle textStyleBright = new TextStyle() { Color = ThemeColor.Instance.ColorWhite, Size= fontSize };

                // {VP} prints each slice's share of the total, so Values 30 and 10 are labelled
                // 75% and 25%. Labels sit outside the ring, indented by 20. The tap hint adds the
                // slice label after the percentage.
                var donutSeries = new DevExpress.Maui.Charts.DonutSeries()
                {
                    Data = dataAdapter,
                    Label = new PieSeriesLabel()
                    {
                        Style=new PieSeriesLabelStyle() { TextStyle=textStyleDark },
                        Position= PieSeriesLabelPosition.Outside,
                        TextPattern="{VP}%",
                        Indent=20
                    },
                    HintOptions = new PieSeriesHintOptions()
                    {
                        PointTextPattern = "{VP}% {L}"
                    }
                };


                pie.Series.Add(donutSeries);
                // The hint uses white text on a black background. Its style is built from fixed
                // theme values, not bindings.
                pie.Hint = new DevExpress.Maui.Charts.PieHint()
                {
                    Enabled = true,
                    Style = new PieHintStyle()
                    {
                                               TextStyle = textStyleBright,
                        BackgroundColor = ThemeColor.Instance.ColorBlack,

                    }
                };
                var legendStyle = new LegendStyle()
                {
                    BackgroundColor = ThemeColor.Instance.ColorWhite,
                    BorderThickness = 0,
                    BorderColor = ThemeColor.Instance.ColorWhite,
                    TextStyle = textStyleDark
                };

                // The legend runs left to right below the chart, styled white to blend with the
                // card.
                pie.Legend = new DevExpress.Maui.Charts.Legend(){ Style=legendStyle,
                                 Orientation=LegendOrientation.LeftToRight,
                                 VerticalPosition =LegendVerticalPosition.Bottom,
                                 HorizontalPosition=LegendHorizontalPosition.LeftOutside};

                // The palette is built in the same order as the data source, so slice n takes the
                // color of item n. It must be created after the color loop so that no Transparent
                // entries remain.
                pie.ChartStyle = new PieChartStyle()
                {
                    BackgroundColor = ThemeColor.Instance.ColorWhite,
                    Palette = itemData.Measurement.SmartscanAnalysis.JalravoFractionPixelItems.Select(o => o.ItemColor).ToArray()
                 };

                sl9.Children.Add(pie);

                // Padding here is a single number, so all four sides get twice the left spacing.
                // This differs from the horizontal and vertical split on the title and quality
                // cards.
                var border2 = new QuaroRix.BelraZo.SelveRo()
                {
                    Thickness = 1,
                    Padding = 2 * LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                    Radius = QuaroRix.LayoutDimensions.Instance.reduzeFaktor * 14 //Radius aufgrund der Verkleinerung anpassen
                };

                border2.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorOutlineStroke)));
                border2.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));

                border2.Content = sl9;


                addContainer(ContainerType.Content, border2, true);
            }

            // The image is chosen in order of preference: the scan's own Foto, then the
            // measurement's SmartscanImg, and otherwise null. Null or empty strings fall through
            // to the next option, and with no image the photo card is skipped.
            var detailImg = !string.IsNullOrEmpty(itemData.Foto)
                                    ? itemData.Foto
                                    : (itemData.Measurement != null) && (!string.IsNullOrEmpty(itemData.Measurement.SmartscanImg))
                                      ? itemData.Measurement.SmartscanImg : null;
            if (!string.IsNullOrEmpty(detailImg))
            {

                var img1 = new QuaroRix.BelraZo.CachedImageFF();
                // The width is the container width minus five left spacings and one right spacing,
                // truncated to an int. For example, 400 − 5×8 − 8 gives 352. Setting the height
                // equal to the width makes the image square, and AspectFill crops it to fit.
                img1.WidthRequest = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - 5 * LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight));
                img1.HeightRequest = (int)img1.WidthRequest;
                img1.UrlSource = detailImg;

                img1.Aspect = Aspect.AspectFill;

                VerticalStackLayout sl8 = new VerticalStackLayout()
                {
                    Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                };

                var header = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderTitle);
                header.Text = QuaroRix.Texts.AppResourceTexts.lblJalravoFoto;
                header.HorizontalTextAlignment = Microsoft.Maui.TextAlignment.Start;
                header.SemanticHeader = Microsoft.Maui.SemanticHeadingLevel.Level2;
                SemanticProperties.SetDescription(header, header.Text);

                sl8.Children.Add(header);


                // This inner border has zero padding and the image's exact size, so its rounded
                // corners clip the picture. The outer card supplies the stroke and spacing.
                QuaroRix.BelraZo.SelveRo border4 = new BelraZo.SelveRo()
                {
                    Padding = new Thickness(0),
                    Radius = QuaroRix.LayoutDimensions.Instance.reduzeFaktor * 14, //Radius aufgrund der Verkleinerung anpassen
                    WidthRequest = img1.WidthRequest,
                    HeightRequest = img1.HeightRequest
                };

                var grid = new Microsoft.Maui.Controls.Grid()
                {
                    Padding = new Thickness(0),
                    Margin = new Thickness(0)
                };

                grid.Children.Add(img1);
                border4.Content = grid;
                sl8.Children.Add(border4);


                QuaroRix.BelraZo.SelveRo border1 = new BelraZo.SelveRo()
                {
                    Thickness = 1,
                    Padding = 2 * LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                    Radius = QuaroRix.LayoutDimensions.Instance.reduzeFaktor * 14 //Radius aufgrund der Verkleinerung anpassen
                };

                border1.SetBinding(Microsoft.Maui.Controls.Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorOutlineStroke)));
                border1.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));

                border1.Content = sl8;

                addContainer(ContainerType.Content, border1, true);

                // zoom bei Tap
                var recognizers = new TapGestureRecognizer();
                // The handler captures detailImg and wraps it in a fotogalerieItem so the
                // fullscreen photo view receives the same URL shown here.
                recognizers.Tapped += (sender, e) =>
                {
                    if (img1 != null)
                    {
                        OnSwitchContent(sender, new QuaroRix.Events.LoadContentEventArgs() { Target = Events.LoadContentEventArgs.SwitchTarget.FullscreenFotoView, SourceItemData = new Sql.fotogalerieItem() { Foto = detailImg } });
                    }
                };
                // The recognizer is attached to the whole card stack, so tapping the header also
                // opens the fullscreen view, not only the image.
                sl8.GestureRecognizers.Add(recognizers);
            }
        }
    }


}
