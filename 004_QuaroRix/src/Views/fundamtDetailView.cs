/*
 * Builds a detail page for a fundamtItem, and sharing is always offered. If the caller supplies no
 * such item, one is fetched by detail number and onrgnr. Items are built from the first response
 * entry, and the first of them becomes the source item. The page then shows the title with the
 * joined type names as subtitle, the actions, opening hours if present, a contact block, and the
 * message HTML in a web view if present.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views;
public class fundamtDetailView : MasterDetailView
{
    private fundamtItem itemData { get; set; } = null;

    public fundamtDetailView(string typId = null) : base(false, null, true, false)
    {
    }

    public override bool CanShare()
    {
        return true;
    }

    protected override void loadDetailData(Data.Gem2GoHttpConnection connection, DetailLoadingData data)
    {
        if(data != null)
        {
            // The network call is skipped when the caller already passed a fundamtItem.
            if(data.SourceItem == null || ((data.SourceItem is fundamtItem) == false))
            {
                List<jsonFundamt> jsonFundamte = connection.getDataList<jsonFundamt>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;

                if(jsonFundamte != null && jsonFundamte.Count > 0 && jsonFundamte[0].fundamt != null)
                {
                    List<fundamtItem> items = new List<fundamtItem>();
                    foreach(var source in jsonFundamte[0].fundamt)
                    {
                        fundamtItem item = new fundamtItem();
                        item.loadFromJson(connection.Gnr, false, source);
                        // Each item takes its types and message text from the first response
                        // entry, not from its own source element.
                        item.loadTypen(jsonFundamte[0]);
                        item.Meldungstext = jsonFundamte[0].meldungstext;
                        items.Add(item);
                    }
                    // Left unset when the response or its entry list is null or empty, so the block
                    // below then draws nothing.
                    if(items.Count > 0)
                        data.SourceItem = items[0];
                }
            }
        }
        if (data != null && (data.SourceItem is fundamtItem))
        {
            itemData = data.SourceItem as fundamtItem;

            string typText = "";
            // int.MinValue marks an item with no type, so the subtitle stays empty. Otherwise
            // types "A" and "B" give "A, B, ", which is trimmed to "A, B".
            if(itemData.TypId != int.MinValue)
            {
                foreach(var typ in itemData.FundamtTyps)
                {
                    typText += typ.Bezeichnung + ", ";
                }
                typText = typText.TrimEnd(new char[] { ',', ' ' });

            }
            // The action bar flag is the negation of hasActionBarItems(), so the header variant
            // depends on whether actions already exist.
            LoadStartElements(null, itemData.Title, typText, !hasActionBarItems(), true, false, null, false, null, null);
            addActionsGrid(false);

            if (string.IsNullOrEmpty(itemData.Oeffnungszeiten) == false)
            {
                addOeffnungsZeiten(itemData, AppResourceTexts.lblOpenTimes, null);
            }

            addContactBlock(new ContactBlockData()
            {
                Header = AppResourceTexts.contactAdress,
                Bezeichnung = itemData.Fundbuero,
                Ort = itemData.Ort,
                Strasse = itemData.Strasse,
                Telefon1 = itemData.Tel,
                FaxNummer = itemData.Fax,
                EMail = itemData.Email
            }, ContactBlockVerwendung.Kontakt, null, null);

            if (string.IsNullOrEmpty(itemData.Meldungstext) == false)
            {
                // The message text is rendered as HTML, so markup in it is shown formatted and not
                // as plain text.
                TorreviaWebView webView = new TorreviaWebView(false, false, true, null);
                webView.HtmlBodyContent = itemData.Meldungstext;

                addContainer(ContainerType.FullWidth, webView, true, true, false);
            }
        }
    }
}
