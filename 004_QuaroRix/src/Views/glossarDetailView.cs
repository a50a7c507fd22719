/*
 * Fetches one glossary entry by its detail number and that number's municipality number, and loads
 * the first record into a glossarItem. A link becomes a web action, the header shows the term and
 * subtitle, and the explanation follows as HTML. A null or empty response leaves the page empty.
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
    /// One glossary entry: its term, data source, explanation and link.
    /// </summary>
    public class glossarDetailView : MasterDetailView
    {
        private glossarItem itemData { get; set; }

        public glossarDetailView() : base(false, null, true, false)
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
            var list = connection.getDataList<jsonGlossar>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
                new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
            if (list != null && list.Count > 0)
            {
                itemData = new glossarItem();
                itemData.loadFromJson(connection.Gnr, false, list[0]);

                // The web action is added before the header is built, so that !hasActionBarItems()
                // reflects it.
                if (!string.IsNullOrEmpty(itemData.Link))
                {
                    addActionBarItem(ActionType.Web, itemData.Link, AppResourceTexts.actionWeb);
                }

                LoadStartElements(itemData.Image, itemData.Title, itemData.SubTitle, !hasActionBarItems(), true);
                addActionsGrid();

                // When the explanation is empty, no web view is added.
                if (!string.IsNullOrEmpty(itemData.Text))
                {
                    var webView = new TorreviaWebView(false);
                    webView.HtmlBodyContent = itemData.Text;
                    addContainer(ContainerType.FullWidth, webView);
                }
            }
        }
    }
}
