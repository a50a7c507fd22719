/*
 * Loads one archive entry by its detail number and group number, and builds a detail page for it
 * with no header. Only the first record the server returns is used. It is loaded into an
 * archivItem. A file action is added only when the entry has a file. The start elements, the
 * action grid and, if there is text, an HTML body follow in that order.
 */
using QuaroRix.Data;
using System.Collections.Generic;

namespace QuaroRix.Views;

public class archivDetailView :MasterDetailView
{
    private Sql.archivItem itemData { get; set; }

    public archivDetailView():base(headerview: false)
    {
        
    }

    protected override void loadDetailData(Gem2GoHttpConnection connection, MasterDetailView.DetailLoadingData data)
    {
        // Result blocks until the list request finishes. A null or empty answer leaves the page
        // without content.
        var apiData = connection.getDataList<Json.jsonArchivListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr",data.DetailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
        if (apiData != null && apiData.Count > 0) 
        {
            itemData = new Sql.archivItem();
            itemData.loadFromJson(connection.Gnr, false, apiData[0]);
            if (!string.IsNullOrEmpty(itemData.datei))
            {
                addActionBarItem(Events.ActionType.File, new FileData() { FileUrl = itemData.datei, FileSize = itemData.dateisize, FileBez = itemData.dateibez, FileExtension = itemData.dateiExtension, SenderItem = itemData, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.archiv }, Texts.AppResourceTexts.lblFile);
            }
            // The subtitle is shown after the date label and a colon. The fourth argument is true
            // only when no action bar item was added, so this call must come after the file action
            // above.
            LoadStartElements(itemData.Image, itemData.Title, itemData.SubTitle !=null ? Texts.AppResourceTexts.lblDatum +": " + itemData.SubTitle : null, !hasActionBarItems(), true);
            addActionsGrid(false);
            if (!string.IsNullOrEmpty(itemData.text))
            {
                var webContent = new BelraZo.TorreviaWebView(center:false);
                webContent.HtmlBodyContent = itemData.text;
                addContainer(ContainerType.FullWidth, webContent);
            }
        }
    }
}
