/*
 * Fetches one notice by its detail number and that number's municipality number, and loads the
 * first record into an amtstafelItem. The header shows the subtitle built from the display date,
 * and a file action is offered when the notice has a file. The notice's full or short text then
 * follows as HTML. A null or empty response leaves the page empty.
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
    /// One notice of the notice board: header with its display period, the file action when the
    /// notice has a file, and its text.
    /// </summary>
    public class amtstafelDetailView : MasterDetailView
    {
        private amtstafelItem itemData { get; set; }

        public amtstafelDetailView() : base(false, null, true, false)
        {
        }

        public override bool CanShare()
        {
            return true;
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            // Reading .Result blocks until the request finishes. Records after the first are
            // ignored.
            var list = connection.getDataList<jsonAmtstafelListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
                new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
            if (list != null && list.Count > 0)
            {
                itemData = new amtstafelItem();
                // getSubTitle formats Datum with it, so it is set before loading.
                itemData.SubTitleFormat = AppResourceTexts.lblAmtstafelAushangVom;
                itemData.loadFromJson(connection.Gnr, false, list[0]);

                // The action is registered before LoadStartElements so that the header can tell
                // whether any action exists.
                if (!string.IsNullOrEmpty(itemData.Datei))
                {
                    addActionBarItem(ActionType.File, new FileData() { FileUrl = itemData.Datei, FileSize = itemData.DateiSize, FileBez = itemData.DateiBez, FileExtension = itemData.DateiExtension,
                        SenderItem = itemData, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.amtstafel }, AppResourceTexts.lblFile);
                }

                LoadStartElements(itemData.Image, itemData.Title, itemData.SubTitle, !hasActionBarItems(), true);
                addActionsGrid();

                // The full text is preferred over the short text. For example, an empty Text with
                // a non-empty KurzText shows the short text. When both are empty, no web view is
                // added.
                string text = !string.IsNullOrEmpty(itemData.Text) ? itemData.Text : itemData.KurzText;
                if (!string.IsNullOrEmpty(text))
                {
                    var webView = new TorreviaWebView(false);
                    webView.HtmlBodyContent = text;
                    addContainer(ContainerType.FullWidth, webView);
                }
            }
        }
    }
}
