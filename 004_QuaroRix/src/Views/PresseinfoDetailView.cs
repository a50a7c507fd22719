/*
 * Fetches one press release by detail number and municipality number and builds its detail page in
 * a fixed order: an optional file action, the header with image, title and date, the actions grid,
 * then the HTML body in a full-width web view.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views;
public class presseinfoDetailView : MasterDetailView
    {
        private presseinfoItem itemData { get; set; }
        public presseinfoDetailView()
            :base(false)
        { }

        /// <summary>
        /// Sharing is always offered for press release details.
        /// </summary>
        public override bool CanShare()
        {
            return true;
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            var itemList = connection.getDataList<Json.jsonPresseinfoListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
                                                                                                                     new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString()))
                                                                                                                    .Result;
            // Only the first returned entry is shown; a null or empty result leaves the page
            // without content.
            if (itemList != null && itemList.Count > 0)
            {
                this.itemData = new presseinfoItem();
                this.itemData.loadFromJson(connection.Gnr, false, itemList[0]);

                // The file action is added only when a file URL is present.
                if (!string.IsNullOrEmpty(this.itemData.datei))
                {
                    this.addActionBarItem(ActionType.File, new FileData { FileUrl = this.itemData.datei, FileSize = this.itemData.dateisize, FileBez = this.itemData.dateibez,
                                                                          FileExtension = this.itemData.dateiExtension, SenderItem = this.itemData, 
                                                                          TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.presseinfo }, AppResourceTexts.lblFile);
                }

                // Must run after the file action is added, because its last argument tells whether
                // the action bar is still empty.
                this.LoadStartElements(this.itemData.Image, this.itemData.Title, this.itemData.datum, !hasActionBarItems());
                this.addActionsGrid(false);

                // The body is rendered as HTML only when text exists, so an empty release shows
                // just the header.
                if (!string.IsNullOrEmpty(this.itemData.text))
                {
                    var info = new TorreviaWebView(false);
                    info.HtmlBodyContent = this.itemData.text;

                    this.addContainer(MasterDetailView.ContainerType.FullWidth, info);
                }
            }

        }
    }
