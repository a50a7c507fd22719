/*
 * Fetches one beacon by its detail number and that number's municipality number, and loads the
 * first record into a beaconItem. When the beacon has an external link, that link is offered as a
 * web action and is also embedded below the header as a web view. A null or empty response leaves
 * the page empty. This view does not override CanShare.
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
    /// One beacon: its name and the page of its external link, which is also offered as a web
    /// action.
    /// </summary>
    public class beaconDetailView : MasterDetailView
    {
        private beaconItem itemData { get; set; }

        public beaconDetailView() : base(false, null, true, false)
        {
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            var list = connection.getDataList<jsonBeacon>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
                new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
            if (list != null && list.Count > 0)
            {
                itemData = new beaconItem();
                itemData.loadFromJson(connection.Gnr, false, list[0]);

                // The web action is registered before the header is built, so hasActionBarItems()
                // sees it.
                if (!string.IsNullOrEmpty(itemData.ExternalLink))
                {
                    addActionBarItem(ActionType.Web, itemData.ExternalLink, AppResourceTexts.actionWeb);
                }

                LoadStartElements(itemData.Image, itemData.Title, itemData.SubTitle, !hasActionBarItems(), true);
                addActionsGrid();

                if (!string.IsNullOrEmpty(itemData.ExternalLink))
                {
                    // The web view loads the link itself rather than HTML body content.
                    var webView = new TorreviaWebView(false, false, true, itemData.ExternalLink);
                    addContainer(ContainerType.FullWidth, webView);
                }
            }
        }
    }
}
