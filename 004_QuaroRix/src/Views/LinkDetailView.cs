/*
 * Shows one link entry, loaded through the Sitzungsprotokoll JSON and item types. The page has a
 * header with image, title and date, an optional file action, the action grid and optional HTML
 * text.
 */
using QuaroRix.Sql;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Json;
using QuaroRix.Data;
using QuaroRix.Texts;
using Microsoft.Maui.Controls;
using QuaroRix.Helpers;

namespace QuaroRix.Views
{
    /// <summary>
    /// Detailansicht für einen einzelnen Link.
    /// </summary>
    public class linkDetailView : MasterDetailView
    {
        private sitzungsprotokollItem itemData { get; set; }


        public linkDetailView() : base(false, null, true, false) { }

        public override bool CanShare()
        {
            return true;
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, MasterDetailView.DetailLoadingData data)
        {
            // detailonr and onrgnr are always sent, even when zero, and Result waits for the
            // response.
            var list = connection.getDataList<jsonSitzungsprotokollListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
            if ((list is object))
            {
                // When the response holds several items, only the first one is used.
                if ((list.Count > 0))
                {
                    itemData = new sitzungsprotokollItem();
                    itemData.loadFromJson(connection.Gnr, false, list[0]);

                    // The file action is registered before LoadStartElements, so hasActionBarItems
                    // already counts it when the header is built.
                    if(!(string.IsNullOrEmpty(itemData.datei))) {
                        addActionBarItem(ActionType.File, new FileData() { FileUrl = itemData.datei, FileSize = itemData.dateisize, FileBez = itemData.dateibez, FileExtension = itemData.dateiExtension}, AppResourceTexts.lblFile, null);
                    }

                    // The date appears after the Datum label as a two-digit day, a two-digit month
                    // and a four-digit year, separated by dots.
                    LoadStartElements(itemData.Image, itemData.Title, AppResourceTexts.lblDatum + ": " + itemData.datum.ToString("dd.MM.yyyy"), !(this.hasActionBarItems()), true);
                    addActionsGrid();


                    // An entry without text gets no web view container.
                    if(!(string.IsNullOrEmpty(itemData.text))) {
                        TorreviaWebView wv_text = new TorreviaWebView();
                        wv_text.HtmlBodyContent = itemData.text;
                        addContainer(ContainerType.FullWidth, wv_text, true, true);
                    }

                    
                }
            }


        }
    }
}
