/*
 * Shows one meeting minutes record: it asks the server for the record selected by DetailOnr and
 * DetailOnrGnr, maps the first JSON entry into a sitzungsprotokollItem, and builds the page from
 * it. An attached file becomes an action bar item, the header shows either a date or a year, and
 * any HTML text is rendered in a web view.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views
{
	public class sitzungsprotokollDetailView : MasterDetailView
	{
		private sitzungsprotokollItem itemData { get; set; }
		public sitzungsprotokollDetailView() : base(false, null, true, false)
		{
		}

		public override bool CanShare()
		{
			return true;
		}

		protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
		{
			// Blocks on .Result until the server list arrives; only the first entry is used.
			var itemListData = connection.getDataList<Json.jsonSitzungsprotokollListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
                new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
			// A null or empty response leaves the page without content.
			if (itemListData != null && itemListData.Count > 0)
			{
				itemData = new sitzungsprotokollItem();
				itemData.loadFromJson(connection.Gnr, false, itemListData[0]);
                if (!string.IsNullOrEmpty(itemData.datei))
                {
                    addActionBarItem(ActionType.File, new FileData(){FileUrl=itemData.datei, FileSize = itemData.dateisize, FileBez=itemData.dateibez, FileExtension = itemData.dateiExtension, 
                        SenderItem = itemData, TargetFunktion=Gem2GoHttpConnection.Gem2GoFunktion.sitzungsprotokoll }, 
                        AppResourceTexts.lblFile, null, null, false);
                }
                // When datum is DateTime.MinValue, the subtitle switches to the year taken from
                // jahr, for example "lblYear: 2023" instead of "lblDatum: 14.03.2023". The fourth
                // argument depends on whether the file action was added just above, so that step
                // has to come first.
                LoadStartElements(itemData.Image, itemData.Title, itemData.datum != DateTime.MinValue ? AppResourceTexts.lblDatum + ": " + itemData.datum.ToLocalTime().ToString("dd.MM.yyyy") : AppResourceTexts.lblYear + ": " + itemData.jahr.ToLocalTime().ToString("yyyy"), !hasActionBarItems(), true);
                addActionsGrid();
                if (!string.IsNullOrEmpty(itemData.text))
                {
                    var webView = new TorreviaWebView(false, false, true, null);
                    // Sets the record's text as the HTML body of the web view.
                    webView.HtmlBodyContent = itemData.text;
                    addContainer(ContainerType.FullWidth, webView);
                }
            }
        }
    }
}
