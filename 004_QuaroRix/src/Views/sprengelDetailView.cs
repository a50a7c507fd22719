/*
 * Builds the detail page for one electoral ward. loadDetailData fetches the ward's election data
 * synchronously over the HTTP connection and turns the first JSON entry into a wahlItem. It then
 * lays out a turnout table and, when party results exist, a results table. Each table is split
 * into a fixed left grid (dates or party names) and a horizontally scrolling grid of numbers,
 * placed side by side in a two-column Grid, so rows on both sides must share their heights. The
 * scrolling parts are attached to their ScrollViews later through the main thread, and the results
 * part only after the party labels have reported their heights. DoSwitchContent turns a tapped
 * list item into a request to open a generic view.
 */
using System;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using QuaroRix.Texts;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using Microsoft.Maui.Layouts;
using static QuaroRix.Data.Gem2GoHttpConnection;
using Microsoft.Maui.Media;

namespace QuaroRix.Views
{
    /// <summary>
    /// Detail view for electoral wards.
    /// </summary>
    public class sprengelDetailView : MasterDetailView
    {
        /// <summary>
        /// Gets or sets the wahl item.
        /// </summary>
        /// <value>The event item data.</value>
        private wahlItem itemData { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="sprengelDetailView"/> class.
        /// </summary>
        public sprengelDetailView() : base(false, null, true, false)
        {
        }

        /// <summary>
        /// Dos the switch content.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event data.</param>
        /// <param name="fnkt">Function.</param>
        protected virtual void DoSwitchContent(object sender, EventArgs e, Gem2GoFunktion fnkt)
        {
            // Only list taps are forwarded, since the next view is built from the tapped item; any
            // other EventArgs leaves the view unchanged.
            if (e is ItemTappedEventArgs)
            {
                // The request keeps the tile position of the current loader data and uses fnkt as
                // the function the generic view loads. Tapped items must derive from itemBase,
                // because the explicit cast throws InvalidCastException otherwise.
                OnSwitchContent(sender, new LoadContentEventArgs()
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = fnkt,
                    KachelPosition = _loaderData.KachelPosition,
                    SourceItemData = (itemBase)((ItemTappedEventArgs)e).Item
                });
            }
        }

        /// <summary>
        /// Loads the detail view and its data.
        /// </summary>
        /// <param name="connection">Connection.</param>
        /// <param name="data">Data.</param>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            // Runs only for a ward item; for null data or any other kind of source item nothing is
            // fetched and nothing is added to the page.
            if (data != null && data.SourceItem is sprengelItem)
            {
                // The request sends the detail number, the election number taken from the ward
                // item and the group number as key/value pairs. .Result blocks the calling thread
                // until the list arrives.
                List<jsonWahlListItem> jsonWahlItems = null;

                //Detail-View-Daten holen:
                //Wahl-, bzw. Ergebnisdetaildaten holen
                jsonWahlItems = connection.getDataList<jsonWahlListItem>(
                    data.Funktion.ToString(),
                    new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
                    new KeyValuePair<string, string>("wahlonr", ((sprengelItem)data.SourceItem).WahlOnr.ToString()),
                    new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())
                ).Result;

                // Only the first entry of the returned list is used; a null or empty list leaves
                // the page without any content, not even a title.
                if (jsonWahlItems != null && jsonWahlItems.Count > 0)
                {
                    //Detaildaten:
                    itemData = new wahlItem();
                    // itemData is replaced on every load, and every table below reads from it: its
                    // own counts, its Refwahl list for the reference row and its Ergebniss list of
                    // party results.
                    itemData.loadFromJson(connection.Gnr, false, jsonWahlItems[0]);

                    // Containers stack in call order, so the header with the election title and
                    // the passed actions must be added before any table.
                    LoadStartElements(null, itemData.Title, null, !hasActionBarItems(), true, false);

                    //Übergebene Actions (Bookmarks etc.) hinzufügen:
                    addActionsGrid(false);

                    // The free text block is added only when the item carries text, and it goes
                    // into a full-width web view as HTML body content.
                    if (!string.IsNullOrEmpty(itemData.Text))
                    {
                        TorreviaWebView textData = new TorreviaWebView(false, false, true, null);
                        textData.HtmlBodyContent = itemData.Text;
                        addContainer(ContainerType.FullWidth, textData, true, true, false);
                    }

                    // Wahlbeteiligung Text Label
                    TextLabel lblBeteiligung = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderBlock, null, false);
                    lblBeteiligung.Text = $"Wahlbeteiligung";
                    // The alternative text is the visible heading followed by the shared resource
                    // heading word; the results heading further down uses the same pattern.
                    lblBeteiligung.AltText = $"{lblBeteiligung.Text} {AppResourceTexts.lblUeberschrift}";
                    addContainer(ContainerType.Content, lblBeteiligung, true, true, false);

                    //Wahlbeteiligung scroll-frame container:
                    var sBeteiligungView = new ScrollView();
                    // Horizontal scrolling lets the six number columns grow wider than the screen
                    // while the date column stays fixed on the left.
                    sBeteiligungView.HorizontalOptions = LayoutOptions.FillAndExpand;
                    sBeteiligungView.Orientation = ScrollOrientation.Horizontal;

                    // Outer layout: column 0 (Auto) holds the fixed date grid and column 1 (Star)
                    // the ScrollView, which takes whatever width is left.
                    var slBeteiligung = new Grid()
                    {
                        ColumnDefinitions = {
                                new ColumnDefinition { Width = GridLength.Auto },
                                new ColumnDefinition { Width = GridLength.Star } },
                        ColumnSpacing = 0
                    };

                    // slBeteiligungContent wraps the fixed date part, and slDataBeteiligung wraps
                    // the scrolled number part, which becomes the ScrollView content only later.
                    var slBeteiligungContent = new StackLayout()
                    {
                        Padding = new Thickness(0, 0, 0, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand
                    };

                    var slDataBeteiligung = new StackLayout()
                    {
                        Padding = new Thickness(0, 0, 0, 0),
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal
                    };

                    // First container for the grid label.
                    var gridContainerWrapper = new StackLayout()
                    {
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        Padding = new Thickness(0)
                    };
                    // A white wrapper sits behind the black-backed date grid, so only the grid
                    // itself shows the black background.
                    gridContainerWrapper.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

                    // Grid with the first vertical column.
                    var bgGridLabel = new Grid()
                    {
                        ColumnDefinitions = {
                            new ColumnDefinition { Width = GridLength.Auto }
                        },
                        Padding = new Thickness(1, 1, 1, 1),
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        RowDefinitions = {
                            new RowDefinition{ Height = GridLength.Auto },
                            new RowDefinition{ Height = GridLength.Auto },
                        },
                        ColumnSpacing = 1,
                        RowSpacing = 1
                    };

                    // Set the background for the grid with the first column.
                    bgGridLabel.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));

                    //Grid mit den Wahldaten(!außer Ergebnissen!).
                    var bgGrid = new Grid()
                    {
                        ColumnDefinitions = {
                            new ColumnDefinition { Width = GridLength.Auto },
                            new ColumnDefinition { Width = GridLength.Auto },
                            new ColumnDefinition { Width = GridLength.Auto },
                            new ColumnDefinition { Width = GridLength.Auto },
                            new ColumnDefinition { Width = GridLength.Auto },
                            new ColumnDefinition { Width = GridLength.Auto }
                        },
                        Padding = new Thickness(1, 1, 1, 1),
                        RowDefinitions = {
                            new RowDefinition{ Height = GridLength.Auto },
                            new RowDefinition{ Height = GridLength.Auto },
                        }
                    };

                    // A reference election adds a third row to both grids, keeping the date grid
                    // and the number grid at equal row counts: 2 rows without a reference
                    // election, 3 with one.
                    if (itemData.Refwahl != null && itemData.Refwahl.Count > 0)
                    {
                        //1x für die Kopfzeile:
                        bgGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

                        //1x Für die "vorherige Wahl" Datenzeile 
                        bgGridLabel.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    }

                    bgGrid.ColumnSpacing = 1;
                    bgGrid.RowSpacing = 1;
                    // The black background shows through the 1-unit padding and the 1-unit row and
                    // column spacing around the cells.
                    bgGrid.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));

                    // Label für die Überschifft im grid label.
                    TextLabel lblHeaderDateBold = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                    lblHeaderDateBold.Text = " Datum ";
                    // Row 0 of both grids is the header row, row 1 holds the current election and
                    // row 2, when present, the reference election.
                    bgGridLabel.Add(lblHeaderDateBold, 0, 0);

                    TextLabel lblDetailData = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                    lblDetailData.Text = " Berechtigt ";
                    // Number columns have fixed positions: 0 entitled, 1 cast, 2 valid, 3 invalid,
                    // 4 foreign voting cards, 5 voting cards.
                    bgGrid.Add(lblDetailData, 0, 0);

                    TextLabel lblDetailVorhanden = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                    lblDetailVorhanden.Text = $" Abgegeben ";
                    bgGrid.Add(lblDetailVorhanden, 1, 0);

                    TextLabel lblDetailGueltig = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                    lblDetailGueltig.Text = " Gültig ";
                    bgGrid.Add(lblDetailGueltig, 2, 0);

                    TextLabel lblDetailUnGueltig = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                    lblDetailUnGueltig.Text = " Ungültig ";
                    bgGrid.Add(lblDetailUnGueltig, 3, 0);

                    // Column 4 is filled only when ShowFremdWahlkarten is set. Otherwise it stays
                    // an empty Auto column, which takes no width beyond the spacing.
                    if (itemData.ShowFremdWahlkarten)
                    {
                        TextLabel lblDetailFremdWahlkarten = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                        lblDetailFremdWahlkarten.Text = " Fremd Wahlkarten ";
                        bgGrid.Add(lblDetailFremdWahlkarten, 4, 0);
                    }

                    TextLabel lblDetailWahlkarten = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                    lblDetailWahlkarten.Text = " Wahlkarten ";
                    bgGrid.Add(lblDetailWahlkarten, 5, 0);

                    TextLabel lblVotedDate = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);

                    // DateTime.MinValue and MaxValue both count as no date and leave the cell
                    // empty. Any other date is converted to local time and written as
                    // day.month.year, with one padding space on each side.
                    if (itemData.Datum != DateTime.MinValue && itemData.Datum != DateTime.MaxValue)
                    {
                        lblVotedDate.Text = $" {itemData.Datum.ToLocalTime().ToString("dd.MM.yyyy")} ";
                    }
                    else
                    {
                        lblVotedDate.Text = $"";
                    }

                    bgGridLabel.Add(lblVotedDate, 0, 1);

                    TextLabel lblDetailVotedBerechtigtData = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                    // int.MinValue marks a missing count here and in every number cell below, and
                    // such a cell shows a dash instead.
                    lblDetailVotedBerechtigtData.Text = itemData.Berechtigt != int.MinValue ? itemData.Berechtigt.ToString() : "-";
                    bgGrid.Add(lblDetailVotedBerechtigtData, 0, 1);

                    TextLabel lblDetailVotedData = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                    string percPresent = "-";

                    if (itemData.Abgegeben != int.MinValue)
                    {
                        try
                        {
                            // Turnout is cast divided by entitled, times 100, with two decimals in
                            // the current culture. For example, 750 cast of 1000 entitled gives
                            // 75, the text "75.00%", and the cell " 750 (75.00%) " (with a comma
                            // separator under a German culture). If the calculation throws, the
                            // percent falls back to a dash.
                            percPresent = string.Format("{0:f}", ((Convert.ToDouble(itemData.Abgegeben) / Convert.ToDouble(itemData.Berechtigt)) * 100)) + "%";
                        }
                        catch
                        {
                            percPresent = "-";
                        }
                    }

                    // A missing cast count gives " - (-) ", so the cell keeps the same
                    // count-and-percent shape as a filled one.
                    lblDetailVotedData.Text = itemData.Abgegeben != int.MinValue ? $" {itemData.Abgegeben.ToString()} ({percPresent}) " : " - (-) ";
                    bgGrid.Add(lblDetailVotedData, 1, 1);

                    TextLabel lblDetailVotedGueltigData = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                    // Valid, invalid and card counts get one padding space on each side; a missing
                    // value shows " - ".
                    lblDetailVotedGueltigData.Text = itemData.Gueltig != int.MinValue ? " " + itemData.Gueltig.ToString() + " " : " - ";
                    bgGrid.Add(lblDetailVotedGueltigData, 2, 1);

                    TextLabel lblDetailVotedUngueltigData = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                    lblDetailVotedUngueltigData.Text = itemData.Ungueltig != int.MinValue ? " " + itemData.Ungueltig.ToString() + " " : " - ";
                    bgGrid.Add(lblDetailVotedUngueltigData, 3, 1);

                    // The data row follows the same flag as the header row, so column 4 is either
                    // filled in both rows or left empty in both.
                    if (itemData.ShowFremdWahlkarten)
                    {
                        TextLabel lblDetailVotedFremdWahlkartenData = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                        lblDetailVotedFremdWahlkartenData.Text = itemData.FremdWahlkarten != int.MinValue ? " " + itemData.FremdWahlkarten.ToString() + " " : " - ";
                        bgGrid.Add(lblDetailVotedFremdWahlkartenData, 4, 1);
                    }

                    TextLabel lblDetailVotedWahlkartenData = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                    lblDetailVotedWahlkartenData.Text = itemData.Wahlkarten != int.MinValue ? " " + itemData.Wahlkarten.ToString() + " " : " - ";
                    bgGrid.Add(lblDetailVotedWahlkartenData, 5, 1);

                    //Vorherige Wahl:
                    TextLabel lblVotedDateRef = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                    // The reference row uses only the first Refwahl entry and fills row 2 with the
                    // same rules as row 1. Its date label is declared outside this block so the
                    // results table can reuse its text as a header.
                    if (itemData.Refwahl != null && itemData.Refwahl.Count > 0)
                    {
                        wahlItem refRefWahlItem = itemData.Refwahl[0];
                        if (refRefWahlItem.Datum != DateTime.MinValue && refRefWahlItem.Datum != DateTime.MaxValue)
                        {
                            lblVotedDateRef.Text = $" {refRefWahlItem.Datum.ToLocalTime().ToString("dd.MM.yyyy")} ";
                        }
                        else
                        {
                            lblVotedDateRef.Text = $"";
                        }

                        bgGridLabel.Add(lblVotedDateRef, 0, 2);

                        TextLabel lblDetailVotedBerechtigtDataRef = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                        // Unlike the current row, the reference entitled count is padded with a
                        // space on each side.
                        lblDetailVotedBerechtigtDataRef.Text = refRefWahlItem.Berechtigt != int.MinValue ? $" {refRefWahlItem.Berechtigt.ToString()} " : $" - ";
                        bgGrid.Add(lblDetailVotedBerechtigtDataRef, 0, 2);

                        TextLabel lblDetailVotedDataRef = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                        string percPresentRef = "-";

                        if (refRefWahlItem.Abgegeben != int.MinValue)
                        {
                            try
                            {
                                // Same turnout formula as above, applied to the reference
                                // election's cast and entitled counts.
                                percPresentRef = string.Format("{0:f}", ((Convert.ToDouble(refRefWahlItem.Abgegeben) / Convert.ToDouble(refRefWahlItem.Berechtigt)) * 100)) + "%";
                            }
                            catch
                            {
                                percPresentRef = "-";
                            }
                        }

                        lblDetailVotedDataRef.Text = refRefWahlItem.Abgegeben != int.MinValue ? $" {refRefWahlItem.Abgegeben.ToString()} ({percPresentRef}) " : " - (-) ";
                        bgGrid.Add(lblDetailVotedDataRef, 1, 2);

                        TextLabel lblDetailVotedGueltigDataRef = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                        lblDetailVotedGueltigDataRef.Text = refRefWahlItem.Gueltig != int.MinValue ? " " + refRefWahlItem.Gueltig.ToString() + " " : " - ";
                        bgGrid.Add(lblDetailVotedGueltigDataRef, 2, 2);

                        TextLabel lblDetailVotedUngueltigDataRef = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                        lblDetailVotedUngueltigDataRef.Text = refRefWahlItem.Ungueltig != int.MinValue ? " " + refRefWahlItem.Ungueltig.ToString() + " " : " - ";
                        bgGrid.Add(lblDetailVotedUngueltigDataRef, 3, 2);

                        // Whether the foreign-card column is shown follows the current election's
                        // flag, not the reference item's, so both data rows use the same columns.
                        if (itemData.ShowFremdWahlkarten)
                        {
                            TextLabel lblDetailVotedFremdWahlkartenDataRef = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                            lblDetailVotedFremdWahlkartenDataRef.Text = refRefWahlItem.FremdWahlkarten != int.MinValue ? " " + refRefWahlItem.FremdWahlkarten.ToString() + " " : " - ";
                            bgGrid.Add(lblDetailVotedFremdWahlkartenDataRef, 4, 2);
                        }

                        TextLabel lblDetailVotedWahlkartenDataRef = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                        lblDetailVotedWahlkartenDataRef.Text = refRefWahlItem.Wahlkarten != int.MinValue ? " " + refRefWahlItem.Wahlkarten.ToString() + " " : " - ";
                        bgGrid.Add(lblDetailVotedWahlkartenDataRef, 5, 2);
                    }

                    // Assembly order: the date grid goes into the white wrapper, and the wrapper
                    // into the fixed stack. The number grid goes into the scroll stack, which is
                    // not yet the ScrollView content when the outer grid is added to the page.
                    gridContainerWrapper.Children.Add(bgGridLabel);
                    slBeteiligungContent.Children.Add(gridContainerWrapper);
                    slDataBeteiligung.Children.Add(bgGrid);
                    slBeteiligung.Add(slBeteiligungContent, 0, 0);
                    slBeteiligung.Add(sBeteiligungView, 1, 0);
                    addContainer(ContainerType.Content, slBeteiligung, true, true, false);

                    // The scroll content is assigned by a pool task that posts to the main thread,
                    // so it happens after being queued rather than inline; MAUI requires UI
                    // changes on the main thread.
                    Task.Run(() => { MainThread.BeginInvokeOnMainThread(() => { sBeteiligungView.Content = slDataBeteiligung; }); });

                    //Wahlergebnisse:
                    bool votedLoaded = itemData.Ergebniss != null && itemData.Ergebniss.Count > 0 ? false : true;

                    // votedLoaded starts false whenever results exist and is later set by the
                    // height handlers. Without results this whole block is skipped and no results
                    // heading appears.
                    if (itemData.Ergebniss != null && itemData.Ergebniss.Count > 0)
                    {
                        // Heading for election result.
                        TextLabel lblResult = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderBlock, null, false);
                        lblResult.Text = $"Ergebnis";
                        lblResult.AltText = $"{lblResult.Text} {AppResourceTexts.lblUeberschrift}";
                        addContainer(ContainerType.Content, lblResult, true, true, false);

                        //Wahlergebniss scroll-frame container:
                        var sWahlErgView = new ScrollView();
                        sWahlErgView.HorizontalOptions = LayoutOptions.FillAndExpand;
                        sWahlErgView.Orientation = ScrollOrientation.Horizontal;

                        // Same two-column split as the turnout table, but here the fixed column
                        // holds the party names.
                        var slWahlErg = new Grid()
                        {
                            ColumnDefinitions = {
                                new ColumnDefinition { Width = GridLength.Auto },
                                new ColumnDefinition { Width = GridLength.Star } },
                            ColumnSpacing = 0
                        };

                        var slWahlErgContent = new StackLayout()
                        {
                            Padding = new Thickness(0, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.EndAndExpand
                        };

                        var slWahlErgData = new StackLayout()
                        {
                            Padding = new Thickness(0, 0, 0, 0),
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            Orientation = StackOrientation.Horizontal
                        };

                        // Grid with the first vertical column.
                        var bgGridLabelElec = new Grid()
                        {
                            ColumnDefinitions = {
                                new ColumnDefinition { Width = GridLength.Auto }
                            },
                            Padding = new Thickness(1, 1, 1, 1),
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            RowDefinitions = {
                                new RowDefinition { Height = GridLength.Auto },
                                new RowDefinition { Height = GridLength.Auto },
                            },
                            ColumnSpacing = 1,
                            RowSpacing = 1
                        };

                        // Set the background for the grid with the first column.
                        bgGridLabelElec.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));

                        //Grid mit den Ergebnisdaten.
                        var bgGridELec = new Grid()
                        {
                            ColumnDefinitions = new ColumnDefinitionCollection(),
                            Padding = new Thickness(1, 1, 1, 1),
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            RowDefinitions = {
                                new RowDefinition { Height = GridLength.Auto },
                                new RowDefinition { Height = GridLength.Auto },
                            },
                            ColumnSpacing = 1,
                            RowSpacing = 1
                        };

                        bgGridELec.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));

                        // Three switches shape the results columns. hasLastWahlData is set only
                        // when a reference election exists. Each mandate column appears only if at
                        // least one party has a value of 1 or more, so all-zero or all-missing
                        // (int.MinValue) mandates hide that column.
                        bool hasLastWahlData = false;//Spalte anzeigen oder auch nicht
                        bool hasLastWahlRefMandateData = itemData.Ergebniss.All(a => a.RefMandate < 1) ? false : true;//Spalte anzeigen oder auch nicht
                        bool hasWahlRefMandateData = itemData.Ergebniss.All(a => a.Mandate < 1) ? false : true;//Spalte anzeigen oder auch nicht

                        // With a reference election there are 3 base columns (votes, reference
                        // votes, difference) plus one per mandate switch, so 3 to 5. With both
                        // switches on the order is 0 votes, 1 mandates, 2 reference votes, 3
                        // reference mandates, 4 difference. Without a reference election there is
                        // 1 column (votes), plus the optional mandate column.
                        if (itemData.Refwahl != null && itemData.Refwahl.Count > 0)
                        {
                            bgGridELec.ColumnDefinitions = new ColumnDefinitionCollection
                            {
                                new ColumnDefinition { Width = GridLength.Auto },
                                new ColumnDefinition { Width = GridLength.Auto },
                                new ColumnDefinition { Width = GridLength.Auto },
                            };

                            if (hasWahlRefMandateData)
                            {
                                bgGridELec.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                            }

                            if (hasLastWahlRefMandateData)
                            {
                                bgGridELec.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                            }

                            //Spalten vor den Ernnerungsdaten:
                            hasLastWahlData = true;
                        }
                        else
                        {
                            bgGridELec.ColumnDefinitions = new ColumnDefinitionCollection
                            {
                                new ColumnDefinition { Width = GridLength.Auto }
                            };

                            if (hasWahlRefMandateData)
                            {
                                bgGridELec.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                            }
                        }

                        // One extra row per party in both grids, on top of the two header rows,
                        // keeps party i in row i + 2 on both sides.
                        foreach (var wItem in itemData.Ergebniss)
                        {
                            bgGridLabelElec.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                            bgGridELec.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                        }

                        // The top header cell of the party grid is blank, so row 0 on the left
                        // lines up with the date header row on the right.
                        TextLabel lblElecParty0 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                        lblElecParty0.Text = $" ";
                        bgGridLabelElec.Add(lblElecParty0, 0, 0);

                        //Party/Newcomlist
                        TextLabel lblElecParty = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                        lblElecParty.Text = " Partei ";
                        bgGridLabelElec.Add(lblElecParty, 0, 1);

                        TextLabel lblElecStimmen0 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                        // The current election's date text from the turnout table heads the vote
                        // column; when there is no date, that header is empty too.
                        lblElecStimmen0.Text = lblVotedDate.Text;
                        bgGridELec.Add(lblElecStimmen0, 0, 0);

                        // colIdx walks the columns in the order their definitions were added, and
                        // each optional column advances it only when its switch is on.
                        int colIdx = 0;
                        TextLabel lblElecStimmen = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                        lblElecStimmen.Text = " Stimmen ";
                        bgGridELec.Add(lblElecStimmen, colIdx, 1);

                        // The mandate header uses a blank top cell and "Mandate" below, in column
                        // 1 right after the votes.
                        if (hasWahlRefMandateData)
                        {
                            colIdx++;

                            TextLabel lblElecMm = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                            lblElecMm.Text = $" ";
                            bgGridELec.Add(lblElecMm, colIdx, 0);

                            TextLabel lblElecMandate = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                            lblElecMandate.Text = " Mandate ";
                            bgGridELec.Add(lblElecMandate, colIdx, 1);
                        }

                        // After the current-election columns, colIdx points at the first reference
                        // column: 1 without a mandate column and 2 with one.
                        colIdx++;

                        // Reference headers: the reference date text from the turnout table, then
                        // votes, the optional reference mandates, and the +/- difference column,
                        // which comes last.
                        if (hasLastWahlData)
                        {
                            TextLabel lblElecRefParty = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                            lblElecRefParty.Text = lblVotedDateRef.Text;
                            bgGridELec.Add(lblElecRefParty, colIdx, 0);

                            TextLabel lblElecRefPartyStimmen = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                            lblElecRefPartyStimmen.Text = " Stimmen ";
                            bgGridELec.Add(lblElecRefPartyStimmen, colIdx, 1);

                            if (hasLastWahlRefMandateData)
                            {
                                colIdx++;
                                TextLabel lblElecRefMm = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                                lblElecRefMm.Text = $" ";
                                bgGridELec.Add(lblElecRefMm, colIdx, 0);

                                TextLabel lblElecRefPartyVorannahmen = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                                lblElecRefPartyVorannahmen.Text = " Mandate ";
                                bgGridELec.Add(lblElecRefPartyVorannahmen, colIdx, 1);
                            }

                            colIdx++;
                            TextLabel lblElecRefMmdiff = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                            lblElecRefMmdiff.Text = $" ";
                            bgGridELec.Add(lblElecRefMmdiff, colIdx, 0);

                            TextLabel lblElecRefPartyDiff = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold, null, false);
                            lblElecRefPartyDiff.Text = $" +/- ";
                            bgGridELec.Add(lblElecRefPartyDiff, colIdx, 1);
                        }

                        // countErgIdx is shared by all party-label height handlers and starts at
                        // 1, so the handler that sees it reach the party count sets votedLoaded.
                        // With 3 parties, the third height change seen across all labels finds 3
                        // >= 3. Every change advances the counter, so one label changing height
                        // twice counts twice.
                        int countErgIdx = 1;
                        for (int wErg = 0; wErg < itemData.Ergebniss.Count; wErg++)
                        {
                            // Each party row restarts at column 0 and advances colIdx in the same
                            // order as the headers, so each cell lands under its header.
                            colIdx = 0;

                            //Total votes:
                            var lblErgStimmen = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                            lblErgStimmen.VerticalTextAlignment = TextAlignment.Center;
                            // The vote cell pairs the count with the preformatted percent string
                            // sProzent, or shows " - (-) " when the count is missing.
                            lblErgStimmen.Text = itemData.Ergebniss[wErg].Stimmen != int.MinValue ? " " + itemData.Ergebniss[wErg].Stimmen.ToString() + " (" + itemData.Ergebniss[wErg].sProzent + ") " : " - (-) ";
                            bgGridELec.Add(lblErgStimmen, colIdx, (wErg + 2));

                            //Party/Namelist:
                            var lblErgPartei = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                            lblErgPartei.Text = $" {itemData.Ergebniss[wErg].Bezeichnung} ";
                            lblErgPartei.VerticalTextAlignment = TextAlignment.Center;
                            // Party names are capped at 2/5 of the app container width (1 / 2.5),
                            // so long names wrap onto more lines and make the row taller instead
                            // of widening the fixed column.
                            lblErgPartei.MaximumWidthRequest = LayoutDimensions.Instance.appContainerWidth / 2.5;

                            // When the party label gets its measured Height, the vote label in the
                            // scrolling grid gets the same HeightRequest. Because its Auto row
                            // takes the tallest child, the two rows line up. The handler stays
                            // attached, so later height changes resize the vote label again.
                            lblErgPartei.PropertyChanged += (s, e) =>
                            {
                                if (e.PropertyName == HeightProperty.PropertyName)
                                {
                                    //Höhe des Labels für die Stimmen (gleich) anpassen:
                                    lblErgStimmen.HeightRequest = lblErgPartei.Height;

                                    // The check runs before the increment, so votedLoaded turns
                                    // true on the change where the counter already equals or
                                    // exceeds the party count.
                                    if (countErgIdx >= itemData.Ergebniss.Count)
                                    {
                                        votedLoaded = true;
                                    }

                                    countErgIdx++;
                                }
                            };

                            // Party labels go into the fixed left grid at row wErg + 2, below the
                            // two header rows.
                            bgGridLabelElec.Add(lblErgPartei, 0, (wErg + 2));

                            if (hasWahlRefMandateData)
                            {
                                colIdx++;
                                var lblErgMandate = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                                lblErgMandate.VerticalTextAlignment = TextAlignment.Center;
                                // The mandate cell is added only when the mandate column exists,
                                // so its colIdx step matches the header step.
                                lblErgMandate.Text = itemData.Ergebniss[wErg].Mandate != int.MinValue ? " " + itemData.Ergebniss[wErg].Mandate.ToString() + " " : " - ";
                                bgGridELec.Add(lblErgMandate, colIdx, (wErg + 2));
                            }

                            colIdx++;
                            if (hasLastWahlData)
                            {
                                //Refe Total votes:
                                var lblErgRefeStimmen = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                                lblErgRefeStimmen.VerticalTextAlignment = TextAlignment.Center;
                                // Reference cells read RefStimmen, sRefProzent and RefMandate from
                                // the same party entry, so a party without reference values shows
                                // dashes there.
                                lblErgRefeStimmen.Text = itemData.Ergebniss[wErg].RefStimmen != int.MinValue ? " " + itemData.Ergebniss[wErg].RefStimmen.ToString() + " (" + itemData.Ergebniss[wErg].sRefProzent + ") " : " - (-) ";
                                bgGridELec.Add(lblErgRefeStimmen, colIdx, (wErg + 2));

                                if (hasLastWahlRefMandateData)
                                {
                                    colIdx++;
                                    var lblErgRefeMandate = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                                    lblErgRefeMandate.VerticalTextAlignment = TextAlignment.Center;
                                    lblErgRefeMandate.Text = itemData.Ergebniss[wErg].RefMandate != int.MinValue ? " " + itemData.Ergebniss[wErg].RefMandate.ToString() + " " : " - ";
                                    bgGridELec.Add(lblErgRefeMandate, colIdx, (wErg + 2));
                                }

                                //Diff:
                                colIdx++;
                                var lblErgDiff = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable, null, false);
                                lblErgDiff.VerticalTextAlignment = TextAlignment.Center;
                                // The difference cell shows sDiffProzent as provided, between
                                // padding spaces and with no missing-value check.
                                lblErgDiff.Text = " " + itemData.Ergebniss[wErg].sDiffProzent + " ";
                                bgGridELec.Add(lblErgDiff, colIdx, (wErg + 2));
                            }
                        }

                        // Party grid into the fixed stack and number grid into the scroll stack,
                        // mirroring the turnout table's assembly.
                        slWahlErgContent.Children.Add(bgGridLabelElec);
                        slWahlErgData.Children.Add(bgGridELec);

                        //Wahlergebnisse scroll-frame container einfügen:
                        slWahlErg.Add(slWahlErgContent, 0, 0);
                        slWahlErg.Add(sWahlErgView, 1, 0);
                        addContainer(ContainerType.Content, slWahlErg, true, true, false);

                        // A pool task polls votedLoaded every 25 ms and only then posts the scroll
                        // content to the main thread, so the number grid appears once the party
                        // rows have their heights. Until then the results ScrollView stays empty.
                        Task.Run(async () =>
                        {
                            while (!votedLoaded)
                            {
                                await Task.Delay(25);
                            }
                            MainThread.BeginInvokeOnMainThread(() => { sWahlErgView.Content = slWahlErgData; });
                        });
                    }
                }
            }
        }
    }
}
