/*
 * Builds the detail page for one election record. It fetches the record through the connection,
 * loads the first returned entry into a wahlItem, and then adds, in order, the title and actions,
 * an optional HTML text, a turnout table, a results table when results exist, and a tab list of
 * sub-district items. Each table is split into a fixed left column (dates or party names) and a
 * horizontally scrolling right grid of numbers. The left and right parts are kept in line through
 * matching row indices. In the results table, the scrolling part is only attached after every
 * party label has reported its height, coordinated through the local votedLoaded flag that the
 * closures share. Taps on sub-district items go through DoSwitchContent, which raises
 * OnSwitchContent toward the generic view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Sql;

namespace QuaroRix.Views
{
    /// <summary>
    /// Detail page for one election entry; all content is built in loadDetailData and added to the
    /// base view through addContainer.
    /// </summary>
    public class wahlDetailView : MasterDetailView
    {
        /// <summary>
        /// Holds the record that loadDetailData last loaded; it stays null when the request returns
        /// no entries.
        /// </summary>
        private wahlItem itemData { get; set; }

        /// <summary>
        /// Passes fixed flags to MasterDetailView; the constructor does nothing else.
        /// </summary>
        public wahlDetailView() : base(false, null, true, false)
        {

        }

        /// <summary>
        /// Returns a constant, so sharing is offered whether or not any data has loaded.
        /// </summary>
        public override bool CanShare()
        {
            return true;
        }

        /// <summary>
        /// Acts only on ItemTappedEventArgs; other event types are ignored. It forwards the current
        /// tile position from _loaderData and the tapped item, cast to itemBase, so an item that is
        /// not an itemBase would throw an InvalidCastException here.
        /// </summary>
        protected virtual void DoSwitchContent(object sender, EventArgs e, Gem2GoHttpConnection.Gem2GoFunktion fnkt)
        {
            if (e is ItemTappedEventArgs)
            {
                OnSwitchContent(sender, new LoadContentEventArgs()
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = fnkt,
                    KachelPosition = _loaderData.KachelPosition,
                    SourceItemData = ((itemBase)((ItemTappedEventArgs)e).Item)
                });
            }
        }
        /// <summary>
        /// Matches the exact runtime type, so only items whose type is exactly sprengelItem (not
        /// subclasses) are routed, always with the sprengel function; every other tap is dropped.
        /// </summary>
        protected override void DoSwitchContent(object sender, EventArgs e)
        {
            if (e is ItemTappedEventArgs && ((ItemTappedEventArgs)e).Item.GetType() == typeof(sprengelItem))
            {
                DoSwitchContent(sender, e, Gem2GoHttpConnection.Gem2GoFunktion.sprengel);
            }
        }

        /// <summary>
        /// Blocks on the request, sends the detail numbers as the detailonr and onrgnr pairs under
        /// the function's name, and uses only the first entry returned; on a null or empty list the
        /// page gets no content at all.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            // These three locals are declared up front because the lambdas further down capture
            // them and read them after this method has returned.
            ScrollView sBeteiligungView;
            StackLayout slDataBeteiligung;
            bool votedLoaded;

            // Reading .Result waits synchronously on the calling thread until the request
            // finishes; a failed task surfaces here as an AggregateException.
            List<Json.jsonWahlListItem> incomingList = connection.getDataList<Json.jsonWahlListItem>(
                                                    data.Funktion.ToString(),
                                                    new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())
                                                    ).Result;
            if (incomingList != null && incomingList.Count > 0)
            {
                itemData = new wahlItem();
                // Fills the item from the JSON entry; the item's Refwahl, Ergebniss and Sprengeln
                // lists read below come from this load.
                itemData.loadFromJson(connection.Gnr, false, incomingList[0]);

                // The title comes from the loaded item.
                LoadStartElements(null, itemData.Title, null, !hasActionBarItems(), true, false, null, false, null, null);
                addActionsGrid();

                // The web view is added only when there is body text, so an empty or null Text
                // adds nothing between the title and the turnout table.
                if (!String.IsNullOrEmpty(itemData.Text))
                {
                    QuaroRix.BelraZo.TorreviaWebView webView = new QuaroRix.BelraZo.TorreviaWebView(false, false, true);
                    webView.HtmlBodyContent = itemData.Text;

                    addContainer(ContainerType.FullWidth, webView);
                }

                // The alternate text is the heading text followed by the lblUeberschrift resource
                // text.
                TextLabel blockHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderBlock);
                blockHeader.Text = "Wahlbeteiligung";
                blockHeader.AltText = blockHeader.Text + " " + QuaroRix.Texts.AppResourceTexts.lblUeberschrift;
                addContainer(ContainerType.Content, blockHeader);

                sBeteiligungView = new ScrollView();
                sBeteiligungView.HorizontalOptions = LayoutOptions.FillAndExpand;
                sBeteiligungView.Orientation = ScrollOrientation.Horizontal;

                // Outer turnout layout: an Auto column for the fixed date column and a Star column
                // that gives the scroll view the remaining width.
                Grid wahlGrid = new Grid { ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Star } }, ColumnSpacing = 0 };

                StackLayout stackLayout = new StackLayout() { Padding = new Thickness(0, 0, 0, 0), HorizontalOptions = LayoutOptions.FillAndExpand };
                slDataBeteiligung = new StackLayout() { Padding = new Thickness(0, 0, 0, 0), HorizontalOptions = LayoutOptions.FillAndExpand, Orientation = StackOrientation.Horizontal };

                // White-backed wrapper for the date grid, so the date column sits on white while
                // its own grid draws the black background.
                StackLayout slCellContainerHeader = new StackLayout() { HorizontalOptions = LayoutOptions.EndAndExpand, Padding = new Thickness(0, 0, 0, 0) };
                slCellContainerHeader.SetBinding(VisualElement.BackgroundColorProperty, (BindingBase)ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

                // Despite the name, this grid holds both the column titles and all number rows.
                // Columns: 0 Berechtigt, 1 Abgegeben, 2 Gültig, 3 Ungültig, 4 Fremd Wahlkarten
                // (only filled when ShowFremdWahlkarten is set), 5 Wahlkarten. The 1-unit padding
                // and spacing leave gaps where the black background shows around and between the
                // cells.
                Grid headerGridContainer = new Grid { ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Auto } }, Padding = new Thickness(1, 1, 1, 1), HorizontalOptions = LayoutOptions.CenterAndExpand, RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto } }, ColumnSpacing = 1, RowSpacing = 1 };
                headerGridContainer.SetBinding(VisualElement.BackgroundColorProperty, (BindingBase)ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
                // Single-column date grid: row 0 holds the title, row 1 the current date, and row
                // 2 the reference date when one exists. Its rows must stay in step with the number
                // grid's rows.
                Grid gridContainer = new Grid { Padding = new Thickness(1, 1, 1, 1), HorizontalOptions = LayoutOptions.CenterAndExpand, RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto } }, ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Auto } }, ColumnSpacing = 1, RowSpacing = 1 };
                gridContainer.SetBinding(VisualElement.BackgroundColorProperty, (BindingBase)ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
                // Both grids get a third row only when a reference election exists, so the two
                // halves keep the same row count.
                if (itemData.Refwahl != null && itemData.Refwahl.Count > 0)
                {
                    gridContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    headerGridContainer.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                }

                TextLabel columnACH = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                columnACH.Text = " Datum ";
                gridContainer.Add(columnACH, 0, 0);
                TextLabel columnA = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                columnA.Text = " Berechtigt ";
                headerGridContainer.Add(columnA, 0, 0);
                TextLabel columnB = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                columnB.Text = " Abgegeben ";
                headerGridContainer.Add(columnB, 1, 0);
                TextLabel columnC = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                columnC.Text = " Gültig ";
                headerGridContainer.Add(columnC, 2, 0);
                TextLabel columnD = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                columnD.Text = " Ungültig ";
                headerGridContainer.Add(columnD, 3, 0);
                // Without ShowFremdWahlkarten the title in column 4 is skipped, but the column is
                // still defined; being Auto, it collapses to nothing but its spacing.
                if (itemData.ShowFremdWahlkarten)
                {
                    TextLabel columnE = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                    columnE.Text = " Fremd Wahlkarten ";
                    headerGridContainer.Add(columnE, 4, 0);
                }
                TextLabel columnF = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                columnF.Text = " Wahlkarten ";
                headerGridContainer.Add(columnF, 5, 0);

                TextLabel tableValCHA = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                // MinValue and MaxValue mean no date, and then the cell is left empty. Otherwise
                // the time is converted to local time and shown as day.month.year with two-digit
                // day and month.
                if (itemData.Datum != DateTime.MinValue && itemData.Datum != DateTime.MaxValue)
                    tableValCHA.Text = " " + itemData.Datum.ToLocalTime().ToString("dd.MM.yyyy") + " ";
                else
                    tableValCHA.Text = "";
                gridContainer.Add(tableValCHA, 0, 1);
                TextLabel tableValA = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                // Int32.MinValue means no value, which is shown as " - ". The same sentinel check
                // is used for every number cell below.
                tableValA.Text = (itemData.Berechtigt != Int32.MinValue ? " " + itemData.Berechtigt + " " : " - ");
                headerGridContainer.Add(tableValA, 0, 1);
                TextLabel tableValB = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                String pB = "-";
                // Turnout percentage. Example: Abgegeben 750 and Berechtigt 1000 give 750/1000*100
                // = 75, and "{0:f}" gives "75.00" (the decimal separator follows the current
                // culture) plus "%". Any exception thrown while converting or formatting falls
                // back to "-".
                if (itemData.Abgegeben != Int32.MinValue)
                {
                    try
                    {
                        pB = String.Format("{0:f}", Convert.ToDouble(itemData.Abgegeben) / Convert.ToDouble(itemData.Berechtigt) * 100) + "%";
                    }
                    catch { pB = "-"; }
                }
                // Shows, for example, " 750 (75.00%) ". With no Abgegeben value, the cell reads "
                // - (-) ".
                tableValB.Text = (itemData.Abgegeben != Int32.MinValue ? " " + itemData.Abgegeben + " (" + pB + ") " : " - (-) ");
                headerGridContainer.Add(tableValB, 1, 1);
                TextLabel tableValC = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                tableValC.Text = (itemData.Gueltig != Int32.MinValue ? " " + itemData.Gueltig + " " : " - ");
                headerGridContainer.Add(tableValC, 2, 1);
                TextLabel tableValD = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                tableValD.Text = (itemData.Ungueltig != Int32.MinValue ? " " + itemData.Ungueltig + " " : " - ");
                headerGridContainer.Add(tableValD, 3, 1);
                if (itemData.ShowFremdWahlkarten)
                {
                    TextLabel tableValE = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                    tableValE.Text = (itemData.FremdWahlkarten != Int32.MinValue ? " " + itemData.FremdWahlkarten + " " : " - ");
                    headerGridContainer.Add(tableValE, 4, 1);
                }
                TextLabel tableValF = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                tableValF.Text = (itemData.Wahlkarten != Int32.MinValue ? " " + itemData.Wahlkarten + " " : " - ");
                headerGridContainer.Add(tableValF, 5, 1);

                // The reference date label is created even when there is no reference election,
                // because the results block copies its Text into a header cell when hasRefwahl is
                // set.
                TextLabel tableValRCHA = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                // Only the first entry of Refwahl is shown. Its row uses the same sentinel checks
                // and the same percentage rule as the current election, in row 2 of both grids.
                if (itemData.Refwahl != null && itemData.Refwahl.Count > 0)
                {
                    wahlItem refwahl = itemData.Refwahl[0];
                    if (refwahl.Datum != DateTime.MinValue && refwahl.Datum != DateTime.MaxValue)
                        tableValRCHA.Text = " " + refwahl.Datum.ToLocalTime().ToString("dd.MM.yyyy") + " ";
                    else
                        tableValRCHA.Text = "";
                    gridContainer.Add(tableValRCHA, 0, 2);
                    TextLabel tableValRA = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                    tableValRA.Text = (refwahl.Berechtigt != Int32.MinValue ? " " + refwahl.Berechtigt + " " : " - ");
                    headerGridContainer.Add(tableValRA, 0, 2);
                    TextLabel tableValRB = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                    String pRB = "-";
                    if (refwahl.Abgegeben != Int32.MinValue)
                    {
                        try
                        {
                            pRB = String.Format("{0:f}", Convert.ToDouble(refwahl.Abgegeben) / Convert.ToDouble(refwahl.Berechtigt) * 100) + "%";
                        }
                        catch { pRB = "-"; }
                    }
                    tableValRB.Text = (refwahl.Abgegeben != Int32.MinValue ? " " + refwahl.Abgegeben + " (" + pRB + ") " : " - (-) ");
                    headerGridContainer.Add(tableValRB, 1, 2);
                    TextLabel tableValRC = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                    tableValRC.Text = (refwahl.Gueltig != Int32.MinValue ? " " + refwahl.Gueltig + " " : " - ");
                    headerGridContainer.Add(tableValRC, 2, 2);
                    TextLabel tableValRD = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                    tableValRD.Text = (refwahl.Ungueltig != Int32.MinValue ? " " + refwahl.Ungueltig + " " : " - ");
                    headerGridContainer.Add(tableValRD, 3, 2);
                    // Whether the reference column 4 is filled also follows the current item's
                    // ShowFremdWahlkarten flag, not a flag on the reference entry.
                    if (itemData.ShowFremdWahlkarten)
                    {
                        TextLabel tableValRE = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                        tableValRE.Text = (refwahl.FremdWahlkarten != Int32.MinValue ? " " + refwahl.FremdWahlkarten + " " : " - ");
                        headerGridContainer.Add(tableValRE, 4, 2);
                    }
                    TextLabel tableValRF = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                    tableValRF.Text = (refwahl.Wahlkarten != Int32.MinValue ? " " + refwahl.Wahlkarten + " " : " - ");
                    headerGridContainer.Add(tableValRF, 5, 2);
                }
                // Assembly: the date grid goes into the white wrapper and then into the left
                // stack, and the number grid goes into the horizontal stack that becomes the
                // scroll view's content.
                slCellContainerHeader.Children.Add(gridContainer);
                stackLayout.Children.Add(slCellContainerHeader);
                slDataBeteiligung.Children.Add(headerGridContainer);

                // Left half in column 0 (Auto) and scroll view in column 1 (Star), so the dates
                // stay fixed while the numbers scroll sideways.
                wahlGrid.Add(stackLayout, 0, 0);
                wahlGrid.Add(sBeteiligungView, 1, 0);
                addContainer(ContainerType.Content, wahlGrid);

                // The scroll content is assigned through a thread-pool task that posts back to the
                // main thread, so it is set after this method has added the grid to the page, not
                // during this call.
                Task.Run(() => MainThread.BeginInvokeOnMainThread(() => sBeteiligungView.Content = slDataBeteiligung));
                // With no results there are no height callbacks to wait for, so the flag starts
                // true. A null Ergebniss counts as no results.
                votedLoaded = itemData.Ergebniss != null && itemData.Ergebniss.Count > 0 ? false : true;

                // The results block is built only when there is at least one result; this is the
                // same test that decided votedLoaded.
                if (itemData.Ergebniss != null && itemData.Ergebniss.Count > 0)
                {
                    ScrollView sWahlErgView;
                    StackLayout slWahlErg;

                    TextLabel blockHeaderErg = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailHeaderBlock);
                    blockHeaderErg.Text = "Ergebnis";
                    blockHeaderErg.AltText = blockHeaderErg.Text + " " + QuaroRix.Texts.AppResourceTexts.lblUeberschrift;
                    addContainer(ContainerType.Content, blockHeaderErg);

                    // Same split as the turnout layout: party names stay fixed on the left, and
                    // vote numbers scroll on the right.
                    Grid errGrid = new Grid { ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Star } }, ColumnSpacing = 0 };

                    StackLayout slCellContainerHeaderErg = new StackLayout() { Padding = new Thickness(0, 0, 0, 0), HorizontalOptions = LayoutOptions.EndAndExpand };
                    slWahlErg = new StackLayout() { Padding = new Thickness(0, 0, 0, 0), HorizontalOptions = LayoutOptions.StartAndExpand, Orientation = StackOrientation.Horizontal };

                    // Left results grid: one column with two title rows, plus one row per result
                    // added below.
                    Grid slCellContainerErg = new Grid() { Padding = new Thickness(1, 1, 1, 1), HorizontalOptions = LayoutOptions.CenterAndExpand, RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto } }, ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Auto } }, ColumnSpacing = 1, RowSpacing = 1 };
                    slCellContainerErg.SetBinding(VisualElement.BackgroundColorProperty, (BindingBase)ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));
                    // The right grid starts with no columns; the branch below chooses them from
                    // the reference and mandate flags.
                    Grid slCellContainerErgTotal = new Grid() { ColumnDefinitions = new ColumnDefinitionCollection(), Padding = new Thickness(1, 1, 1, 1), HorizontalOptions = LayoutOptions.CenterAndExpand, RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = GridLength.Auto }, new RowDefinition { Height = GridLength.Auto } }, ColumnSpacing = 1, RowSpacing = 1 };
                    slCellContainerErgTotal.SetBinding(VisualElement.BackgroundColorProperty, (BindingBase)ThemeColor.Instance.GetBinding<ThemeColor>("ColorBlack"));

                    bool hasRefwahl = false;
                    // A Mandate column appears only if at least one result has more than zero
                    // mandates; Int32.MinValue and zero both count as none.
                    bool hasMandates = itemData.Ergebniss.Any(a => a.Mandate > 0);
                    bool hasRefMandates = itemData.Ergebniss.Any(a => a.RefMandate > 0);

                    // With a reference election, the base is three columns (Stimmen, reference
                    // Stimmen, +/-), plus one for each mandate flag. Example: with both flags set
                    // there are five columns: 0 Stimmen, 1 Mandate, 2 reference Stimmen, 3
                    // reference Mandate, 4 +/-.
                    if (itemData.Refwahl != null && itemData.Refwahl.Count > 0)
                    {
                        slCellContainerErgTotal.ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Auto } };
                        if (hasMandates) slCellContainerErgTotal.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                        if (hasRefMandates) slCellContainerErgTotal.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

                        hasRefwahl = true;
                    }
                    else
                    {
                        // Without a reference election there is only Stimmen, plus Mandate when
                        // any result has mandates; reference mandates are not considered here.
                        slCellContainerErgTotal.ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Auto } };
                        if (hasMandates) slCellContainerErgTotal.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                    }

                    // Adds one row per result to both grids, giving 2 + Count rows, which matches
                    // the wi + 2 row index used for data cells.
                    foreach (var itemErg in itemData.Ergebniss)
                    {
                        ((RowDefinitionCollection)slCellContainerErg.RowDefinitions).Add(new RowDefinition { Height = GridLength.Auto });
                        ((RowDefinitionCollection)slCellContainerErgTotal.RowDefinitions).Add(new RowDefinition { Height = GridLength.Auto });
                    }

                    // Left title rows: a blank cell in row 0 lines up with the date row on the
                    // right, and " Partei " in row 1 lines up with the column titles.
                    TextLabel columnACHErg = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                    columnACHErg.Text = " ";
                    slCellContainerErg.Add(columnACHErg, 0, 0);
                    TextLabel columnAErg = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                    columnAErg.Text = " Partei ";
                    slCellContainerErg.Add(columnAErg, 0, 1);

                    // Row 0 of the right grid repeats the date text already built for the turnout
                    // table, which can be empty.
                    TextLabel headerDatumErg = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                    headerDatumErg.Text = tableValCHA.Text;
                    slCellContainerErgTotal.Add(headerDatumErg, 0, 0);

                    // addColErg walks the columns in the same order for the titles and for each
                    // data row, so cells land under the right titles. Example: no mandates with a
                    // reference election gives Stimmen 0, reference Stimmen 1, +/- 2.
                    int addColErg = 0;
                    TextLabel stimmenColHeaderErg = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                    stimmenColHeaderErg.Text = " Stimmen ";
                    slCellContainerErgTotal.Add(stimmenColHeaderErg, addColErg, 1);

                    if (hasMandates)
                    {
                        addColErg++;
                        TextLabel mandateColHeaderEmptyErg = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                        mandateColHeaderEmptyErg.Text = " ";
                        slCellContainerErgTotal.Add(mandateColHeaderEmptyErg, addColErg, 0);
                        TextLabel mandateColHeaderErg = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                        mandateColHeaderErg.Text = " Mandate ";
                        slCellContainerErgTotal.Add(mandateColHeaderErg, addColErg, 1);
                    }

                    // This increment happens even without a reference election, in which case
                    // nothing is placed at the new index.
                    addColErg++;
                    if (hasRefwahl)
                    {
                        TextLabel headerRDatumErg = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                        headerRDatumErg.Text = tableValRCHA.Text;
                        slCellContainerErgTotal.Add(headerRDatumErg, addColErg, 0);

                        TextLabel screnColHeaderErg = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                        screnColHeaderErg.Text = " Stimmen ";
                        slCellContainerErgTotal.Add(screnColHeaderErg, addColErg, 1);

                        // Reference mandates get a column only when a reference election exists
                        // and at least one RefMandate is greater than zero.
                        if (hasRefMandates)
                        {
                            addColErg++;
                            TextLabel mandateColHeaderEmptyErg = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                            mandateColHeaderEmptyErg.Text = " ";
                            slCellContainerErgTotal.Add(mandateColHeaderEmptyErg, addColErg, 0);
                            TextLabel rmandateColHeaderErg = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                            rmandateColHeaderErg.Text = " Mandate ";
                            slCellContainerErgTotal.Add(rmandateColHeaderErg, addColErg, 1);
                        }

                        addColErg++;
                        TextLabel diffColHeaderMandateColHeaderEmptyErg = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                        diffColHeaderMandateColHeaderEmptyErg.Text = " ";
                        slCellContainerErgTotal.Add(diffColHeaderMandateColHeaderEmptyErg, addColErg, 0);
                        TextLabel diffColHeaderErg = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTableBold);
                        diffColHeaderErg.Text = " +/- ";
                        slCellContainerErgTotal.Add(diffColHeaderErg, addColErg, 1);
                    }

                    // Counts height notifications from the party labels, starting at 1. Example
                    // with three results: the third notification sees 3 >= 3 and sets votedLoaded.
                    // Later height changes keep counting, and the flag stays true.
                    int countErgIdx = 1;
                    for (int wi = 0; wi < itemData.Ergebniss.Count; wi++)
                    {
                        // The column index restarts for every row.
                        addColErg = 0;

                        TextLabel lblErgStimmen = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                        // The percentage text comes preformatted from the result item as sProzent.
                        lblErgStimmen.Text = (itemData.Ergebniss[wi].Stimmen != Int32.MinValue ? " " + itemData.Ergebniss[wi].Stimmen + " (" + itemData.Ergebniss[wi].sProzent + ") " : " - (-) ");
                        lblErgStimmen.VerticalTextAlignment = TextAlignment.Center;
                        slCellContainerErgTotal.Add(lblErgStimmen, addColErg, wi + 2);
                        TextLabel lblErgPartei = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                        lblErgPartei.Text = " " + itemData.Ergebniss[wi].Bezeichnung + " ";
                        lblErgPartei.VerticalTextAlignment = TextAlignment.Center;
                        // Party names are capped at 40 percent (1/2.5) of the container width, so
                        // long names can take extra height.
                        lblErgPartei.MaximumWidthRequest = LayoutDimensions.Instance.appContainerWidth / 2.5;
                        // Each time the party label's Height changes, that height is copied to the
                        // Stimmen label of the same row in the scrolling grid. Because the row is
                        // Auto-sized, this keeps the right row as tall as the left one.
                        lblErgPartei.PropertyChanged += (s, e) =>
                        {
                            if (e.PropertyName == HeightProperty.PropertyName)
                            {
                                lblErgStimmen.HeightRequest = lblErgPartei.Height;
                                if (countErgIdx >= itemData.Ergebniss.Count)
                                {
                                    votedLoaded = true;
                                }
                                countErgIdx++;
                            }
                        };
                        // The name goes in the left grid at the same wi + 2 row as its numbers on
                        // the right.
                        slCellContainerErg.Add(lblErgPartei, 0, wi + 2);

                        // The mandate cell is placed only when the Mandate column exists, keeping
                        // the row's indices aligned with the titles.
                        if (hasMandates)
                        {
                            addColErg++;
                            TextLabel lblErgMandate = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                            lblErgMandate.VerticalTextAlignment = TextAlignment.Center;
                            lblErgMandate.Text = (itemData.Ergebniss[wi].Mandate != Int32.MinValue ? " " + itemData.Ergebniss[wi].Mandate + " " : " - ");
                            slCellContainerErgTotal.Add(lblErgMandate, addColErg, wi + 2);
                        }
                        addColErg++;
                        // Reference cells follow the same order as the titles: reference Stimmen,
                        // optional reference Mandate, then the +/- difference.
                        if (hasRefwahl)
                        {
                            TextLabel lblErgStimmenR = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                            lblErgStimmenR.VerticalTextAlignment = TextAlignment.Center;
                            lblErgStimmenR.Text = (itemData.Ergebniss[wi].RefStimmen != Int32.MinValue ? " " + itemData.Ergebniss[wi].RefStimmen + " (" + itemData.Ergebniss[wi].sRefProzent + ") " : " - (-) ");
                            slCellContainerErgTotal.Add(lblErgStimmenR, addColErg, wi + 2);

                            if (hasRefMandates)
                            {
                                addColErg++;
                                TextLabel lblErgMandateR = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                                lblErgMandateR.VerticalTextAlignment = TextAlignment.Center;
                                lblErgMandateR.Text = (itemData.Ergebniss[wi].RefMandate != Int32.MinValue ? " " + itemData.Ergebniss[wi].RefMandate + " " : " - ");
                                slCellContainerErgTotal.Add(lblErgMandateR, addColErg, wi + 2);
                            }

                            addColErg++;
                            TextLabel lblErgDiffStimmenR = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTable);
                            lblErgDiffStimmenR.VerticalTextAlignment = TextAlignment.Center;
                            // The difference text comes preformatted from the result item as
                            // sDiffProzent.
                            lblErgDiffStimmenR.Text = " " + itemData.Ergebniss[wi].sDiffProzent + " ";
                            slCellContainerErgTotal.Add(lblErgDiffStimmenR, addColErg, wi + 2);
                        }
                    }
                    // The left grid is attached now, so its party labels get laid out and report
                    // heights; the right grid waits in slWahlErg.
                    slCellContainerHeaderErg.Children.Add(slCellContainerErg);
                    slWahlErg.Children.Add(slCellContainerErgTotal);

                    sWahlErgView = new ScrollView();
                    sWahlErgView.HorizontalOptions = LayoutOptions.FillAndExpand;
                    sWahlErgView.Orientation = ScrollOrientation.Horizontal;

                    errGrid.Add(slCellContainerHeaderErg, 0, 0);
                    errGrid.Add(sWahlErgView, 1, 0);
                    addContainer(ContainerType.Content, errGrid);

                    // Polls the shared flag every 25 ms and attaches the scrolling results only
                    // after all heights have been copied. The loop has no timeout and ends only
                    // when the flag becomes true.
                    Task.Run(async () =>
                    {
                        while (!votedLoaded)
                        {
                            await Task.Delay(25);
                        }
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            sWahlErgView.Content = slWahlErg;
                        });
                    });

                }
                // The sub-district tab is added only when the item has at least one entry in
                // Sprengeln.
                if (itemData.Sprengeln != null && itemData.Sprengeln.Count > 0)
                {
                    List<groupTabItem> tabItemList = new List<groupTabItem>();
                    QuaroRix.Templates.TorreviaTemplates extemplates = new QuaroRix.Templates.TorreviaTemplates();
                    // Taps in the template are routed to the DoSwitchContent override, which acts
                    // only on sprengelItem taps.
                    extemplates.Clicked += DoSwitchContent;

                    // One tab titled "Wahlsprengel im Detail" that uses the basic item template
                    // and is tied to the sprengel function.
                    groupTabItem tabView = new groupTabItem("Wahlsprengel im Detail", extemplates.BasicTemplate(true, true, false), Gem2GoHttpConnection.Gem2GoFunktion.sprengel);
                    // Loads all sub-district items into the tab in one batch, reported as an Add
                    // change.
                    tabView.AddRange(itemData.Sprengeln, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                    tabItemList.Add(tabView);

                    // Wraps the single tab in a tab view, which is added at full width below the
                    // tables.
                    BelraZo.TorreviaTabView detailView = new QuaroRix.BelraZo.TorreviaTabView(tabItemList, true);

                    addContainer(ContainerType.FullWidth, detailView);
                }
            }
        }
    }
}
