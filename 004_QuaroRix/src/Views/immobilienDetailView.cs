/*
 * Shows one property listing with its image and title, actions, an address block, a label/value
 * details table and the description as HTML. loadDetailData takes the item from the passed data
 * or, failing that, fetches it by detail number. The fetched item is stored back into
 * data.SourceItem before the layout is built. That load sets detailGrid and itemData, which
 * OnSizeAllocated and getOnMapClickData read later; both handle the case where no load has
 * happened yet.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.ViewModels;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using System;
using System.Net.NetworkInformation;
using static QuaroRix.Views.MasterDetailView;

namespace QuaroRix.Views
{
    public class immobilienDetailView : MasterDetailView
    {
        /// <summary>
        /// Two-column label/value table. Once it exists with columns, its first column is resized
        /// on every size change.
        /// </summary>
        private Grid detailGrid;
        immobilieListItem itemData { get; set; }
        public immobilienDetailView(string typId = null) : base(isFilterFixed: true)
        {

        }

        public override bool CanShare()
        {
            return true;
        }

        /// <summary>
        /// Sets the label column to half of the width left after the 10-unit column spacing and the
        /// left and right content spacing. E.g. width 400 with spacings of 15 each gives (400 - 10
        /// - 30) / 2 = 180. Before this runs, the column is sized Auto.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            if (detailGrid != null && detailGrid.ColumnDefinitions.Count > 0)
            {
                detailGrid.ColumnDefinitions[0].Width = (width - 10 - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight)) / 2;
            }
            base.OnSizeAllocated(width, height);
        }
        /// <summary>
        /// Returns null until an item is loaded; after that it returns one pin at the item's
        /// coordinates, titled with the item's title.
        /// </summary>
        public override Data.mapViewData getOnMapClickData()
        {
            if (itemData == null) return null;
            Data.mapViewData mvd = new Data.mapViewData();
            mvd.Pins = new System.Collections.Generic.List<Data.mapViewDataPin>
                {
                    new Data.mapViewDataPin() { Latitude = itemData.Latitude, Longitude = itemData.Longitude, PinTitle = itemData.Title}
                };
            return mvd;
        }

        protected override void loadDetailData(Data.Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            if (data != null)
            {
                if (data.SourceItem == null || !(data.SourceItem is Sql.immobilieListItem))
                {
                    // Runs when the data holds no immobilieListItem, e.g. when the view is opened
                    // by number. It sends detailonr and onrgnr as parameters and blocks on Result.
                    System.Threading.Tasks.Task<System.Collections.Generic.List<Json.jsonImmobilien>> t = connection.getDataList<Json.jsonImmobilien>(data.Funktion.ToString(), new System.Collections.Generic.KeyValuePair<string, string>[] { new System.Collections.Generic.KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new System.Collections.Generic.KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString()) });
                    if (t.Result != null && t.Result.Count > 0)
                    {
                        System.Collections.Generic.List<Sql.immobilieListItem> ilD = new System.Collections.Generic.List<Sql.immobilieListItem>();
                        Json.jsonImmobilien li = t.Result[0];
                        // Every listing in the first result is built, each with type names from
                        // that same result, but only the first listing is used.
                        foreach (Json.jsonImmobilieListItem immoObj in li.immobilien)
                        {
                            Sql.immobilieListItem d = new Sql.immobilieListItem();
                            d.loadFromJson(connection.Gnr, false, immoObj);
                            d.loadTypen(li);
                            ilD.Add(d);
                        }
                        // If the first result's immobilien list is empty, no item is set.
                        if (ilD.Count > 0)
                        {
                            data.SourceItem = ilD[0];
                        }
                    }
                }
            }
            // False when data is null or the fetch gave no listing, so the view then stays empty.
            if (data != null && data.SourceItem is Sql.immobilieListItem)
            {
                bool addLine = false;
                itemData = data.SourceItem as Sql.immobilieListItem;

                LoadStartElements(itemData.BildUrl, itemData.Title, null, !hasActionBarItems(), true);

                //Aktionen
                addActionsGrid();

                addContactBlock(new ContactBlockData() { Header = AppResourceTexts.contactAdress, Strasse = itemData.Strasse, Hausnummer = itemData.Hnr, Plz = itemData.Plz, Ort = itemData.Ort, Web = itemData.DetailUrl, Latitude = itemData.Latitude, Longitude = itemData.Longitude }, ContactBlockVerwendung.Adresse);

                // Adds one Auto-height row: a right-aligned label in column 0 and a bold value in
                // column 1. When ale is given, only the value label reacts to taps and raises ale
                // through OnSwitchContent.
                Action<Grid, string, string, ActionLoadEventArgs> addIconAction = new Action<Grid, string, string, ActionLoadEventArgs>((Grid g, string label, string value, ActionLoadEventArgs ale) =>
                {
                    g.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto});
                    Label l = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                    l.Text = label;
                    l.HorizontalTextAlignment = TextAlignment.End;
                    g.Add(l, 0, g.RowDefinitions.Count - 1);
                    l = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
                    l.Text = value;
                    l.HorizontalTextAlignment = TextAlignment.Start;
                    g.Add(l, 1, g.RowDefinitions.Count - 1);
                    if (ale != null)
                    {
                        TapGestureRecognizer t = new TapGestureRecognizer();
                        t.Tapped += delegate (System.Object s, TappedEventArgs e)
                        {
                            OnSwitchContent(this, ale);
                        };
                        l.GestureRecognizers.Add(t);
                    }
                });

                detailGrid = new Grid() { ColumnSpacing = 10, RowSpacing = 0 };
                detailGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });
                detailGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Star });
                // Rows appear only for non-empty text and for numbers above zero, so a KaufPreis
                // of 0 shows no purchase-price row. Units are appended as plain text, e.g. a
                // Flaeche of "80" shows "80m²".
                if (!string.IsNullOrEmpty(itemData.FilterArtText))
                {
                    addIconAction.Invoke(detailGrid, AppResourceTexts.lblImmoArt, itemData.FilterArtText, null);
                }
                if (!string.IsNullOrEmpty(itemData.FilterTypText))
                {
                    addIconAction.Invoke(detailGrid, AppResourceTexts.lblImmoTyp, itemData.FilterTypText, null);
                }
                if (itemData.AnzahlZimmer > 0)
                {
                    addIconAction.Invoke(detailGrid, AppResourceTexts.lblImmoZimmer, itemData.AnzahlZimmer.ToString(), null);
                }
                if (!string.IsNullOrEmpty(itemData.Flaeche))
                {
                    addIconAction.Invoke(detailGrid, AppResourceTexts.lblImmoFlaeche, itemData.Flaeche + "m²", null);
                }
                if (itemData.KaufPreis > 0)
                {
                    addIconAction.Invoke(detailGrid, AppResourceTexts.lblImmoKaufpreis, itemData.KaufPreis.ToString() + "€", null);
                }
                if (!string.IsNullOrEmpty(itemData.Kaufpreis_qm))
                {
                    addIconAction.Invoke(detailGrid, AppResourceTexts.lblImmoKaufpreisQm, itemData.Kaufpreis_qm + "€/m²", null);
                }
                if (!string.IsNullOrEmpty(itemData.MietPreis))
                {
                    addIconAction.Invoke(detailGrid, AppResourceTexts.lblImmoMiete, itemData.MietPreis + "€", null);
                }
                if (!string.IsNullOrEmpty(itemData.ObjektArt))
                {
                    addIconAction.Invoke(detailGrid, AppResourceTexts.lblImmoObjektart, itemData.ObjektArt, null);
                }
                // The provider name links to ProviderUrl only when one exists. In that case the
                // URL also gets its own tappable row below.
                if (!string.IsNullOrEmpty(itemData.ProviderName)) { addIconAction.Invoke(detailGrid, AppResourceTexts.lblImmoAnbieter, itemData.ProviderName, string.IsNullOrEmpty(itemData.ProviderUrl) ? null : new ActionLoadEventArgs() { TypeOfAction = ActionType.Web, ActionValue = itemData.ProviderUrl }); }
                if (!string.IsNullOrEmpty(itemData.ProviderUrl)) { addIconAction.Invoke(detailGrid, AppResourceTexts.lblImmoWeb, itemData.ProviderUrl, new ActionLoadEventArgs() { TypeOfAction = ActionType.Web, ActionValue = itemData.ProviderUrl }); }
                // The details expander is added only when at least one row was added.
                if (detailGrid.Children.Count > 0)
                {
                    addContainerExpander(ContainerType.Content, FontAwesome.FAInfoCircle, AppResourceTexts.lblDetails, detailGrid, true);
                }
                // The description and the source HTML are shown together in one web view whenever
                // either of them is non-empty.
                string dsg = Tools.QuelleHtml(itemData, new System.DateTime());
                if (!string.IsNullOrEmpty(itemData.Beschreibung) || !string.IsNullOrEmpty(dsg))
                {
                    if (addLine)
                    {
                        addContainer(ContainerType.Line, LayoutSettings.getLayoutLine(), true, true);
                    }
                    addLine = true;
                    TorreviaWebView wv = new TorreviaWebView() { HtmlBodyContent = itemData.Beschreibung + dsg };
                    addContainer(ContainerType.FullWidth, wv, true, true);
                }
            }
        }
    }
}
