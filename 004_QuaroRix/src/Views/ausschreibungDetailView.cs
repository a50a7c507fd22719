/*
 * Fetches one call for tenders by its detail number and that number's municipality number, and
 * loads the first record into an ausschreibungItem. A file action is registered when the call has
 * a file. The header then shows the title and the date line, and the text follows as HTML. A null
 * or empty response leaves the page empty.
 */
using QuaroRix.BelraZo;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views
{
    /// <summary>
    /// One call for tenders: header with its date, the file action when it has a file, and its
    /// text.
    /// </summary>
    public class ausschreibungDetailView : MasterDetailView
    {
        private ausschreibungItem itemData { get; set; }

        public ausschreibungDetailView() : base(false, null, true, false)
        {
        }

        public override bool CanShare()
        {
            return true;
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            // Reading .Result blocks until the request finishes. Only list[0] is used.
            var list = connection.getDataList<jsonAusschreibungListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
                new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
            if (list != null && list.Count > 0)
            {
                itemData = new ausschreibungItem();
                itemData.loadFromJson(connection.Gnr, false, list[0]);

                // Unlike the other detail views, this item's file fields are lower-case.
                if (!string.IsNullOrEmpty(itemData.datei))
                {
                    addActionBarItem(ActionType.File, new FileData() { FileUrl = itemData.datei, FileSize = itemData.dateisize, FileBez = itemData.dateibez, FileExtension = itemData.dateiExtension,
                        SenderItem = itemData, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.ausschreibung }, AppResourceTexts.lblFile);
                }

                // The date is a string, prefixed with the localized date label. When the date is
                // empty, null is passed instead of a bare label.
                LoadStartElements(itemData.Image, itemData.Title, !string.IsNullOrEmpty(itemData.datum) ? AppResourceTexts.lblDatum + ": " + itemData.datum : null, !hasActionBarItems(), true);
                addActionsGrid();

                // When the text is empty, no web view is added.
                if (!string.IsNullOrEmpty(itemData.text))
                {
                    var webView = new TorreviaWebView(false);
                    webView.HtmlBodyContent = itemData.text;
                    addContainer(ContainerType.FullWidth, webView);
                }
            }
        }
    }
}
