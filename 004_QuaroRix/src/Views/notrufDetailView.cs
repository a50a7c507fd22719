/*
 * Shows one notruf record as a detail view. It fetches by detail number and its gnr, and when a
 * record comes back it builds a header with the title, an actions grid, a contact block with phone
 * and web, and the HTML text if present.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;

namespace QuaroRix.Views;

public class notrufDetailView : MasterDetailView
{
    private notrufItem? itemData;

    #region Constructor und Destructor

    public notrufDetailView() : base(false)
    {
        itemData = null;
    }

    #endregion

    #region MasterView-Funktionen

    public override bool CanShare()
    {
        // Sharing is offered for every record of this view.
        return true;
    }

    protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
    {
        var list = connection.getDataList<jsonNotrufListItem>(data.Funktion.ToString(),
            new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
            new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())
        ).Result;

        // Only the first record is used; a null or empty result leaves the view without content.
        if (list != null && list.Count > 0)
        {
            itemData = new notrufItem();
            itemData.loadFromJson(connection.Gnr, false, list[0]);
            LoadStartElements(null, itemData.Title, null, !hasActionBarItems());
            addActionsGrid();
            addContactBlock(new ContactBlockData { Telefon1 = itemData.tel, Web = itemData.web }, ContactBlockVerwendung.Kontakt);
            if (!string.IsNullOrEmpty(itemData.text))
            {
                var webView = new TorreviaWebView(false, false, true);
                webView.HtmlBodyContent = itemData.text;
                addContainer(ContainerType.FullWidth, webView);
            }
        }
    }

    #endregion
}
