/*
 * Fetches one prize draw by its detail number and that number's municipality number, and uses the
 * first raw JSON record directly. The terms of participation become a web action, the header shows
 * the photo, name and date, and the text follows as HTML. A null or empty response leaves the page
 * empty.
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
    /// A prize draw of the feed (gewinnspielfeed): picture, title, date and text, and its terms of
    /// participation as a web action.
    /// </summary>
    public class gewinnspielDetailView : MasterDetailView
    {
        private busyIndicatorView busyLoader;
        private jsonAppGewinnspiel itemData;

        public gewinnspielDetailView(busyIndicatorView busyLoader) : base(false, null, true, false)
        {
            this.busyLoader = busyLoader;
        }

        public override bool CanShare()
        {
            return true;
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            var list = connection.getDataList<jsonAppGewinnspiel>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
                new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
            if (list != null && list.Count > 0)
            {
                // No item conversion is done here. The fields are read directly from the JSON
                // object.
                itemData = list[0];

                // The action is registered before LoadStartElements, because the header depends on
                // whether actions exist.
                if (!string.IsNullOrEmpty(itemData.urlTeilnahmebedingung))
                {
                    addActionBarItem(ActionType.Web, itemData.urlTeilnahmebedingung, AppResourceTexts.actionWeb);
                }

                // DateTime.MinValue marks a missing date, which produces no subtitle. Any other
                // value is converted to local time and formatted as dd.MM.yyyy. A value shortly
                // before midnight UTC can therefore show the next day where local time is ahead of
                // UTC.
                LoadStartElements(itemData.foto, itemData.bez, itemData.datum != DateTime.MinValue ? AppResourceTexts.lblDatum + ": " + itemData.datum.ToLocalTime().ToString("dd.MM.yyyy") : null, !hasActionBarItems(), true);
                addActionsGrid();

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
