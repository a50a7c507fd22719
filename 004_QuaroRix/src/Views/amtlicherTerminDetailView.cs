/*
 * Fetches one official appointment by its detail number and that number's municipality number,
 * turns the first returned record into an amtlicherTerminItem and builds the page from it. The
 * calendar and file actions are registered before the header is built, because the header and
 * addActionsGrid both depend on whether any action exists. The place label and the HTML text
 * follow below the header. When the request returns null or an empty list, nothing is added and
 * the page stays empty.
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
    /// One official appointment: its dates go to the calendar action, its file to the file
    /// action, and its place and text are shown below the header.
    /// </summary>
    public class amtlicherTerminDetailView : MasterDetailView
    {
        private amtlicherTerminItem itemData { get; set; }

        public amtlicherTerminDetailView() : base(false, null, true, false)
        {
        }

        public override bool CanShare()
        {
            return true;
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            // Reading .Result blocks until the request finishes. Only the first record of the
            // returned list is used.
            var list = connection.getDataList<jsonAmtlicherTermin>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
                new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
            if (list != null && list.Count > 0)
            {
                itemData = new amtlicherTerminItem();
                // The second argument is false here. The list view passes true for the same call.
                itemData.loadFromJson(connection.Gnr, false, list[0]);

                if (itemData.Dates != null && itemData.Dates.Count > 0)
                {
                    // The calendar action preselects the first date and carries every date. An
                    // appointment without dates gets no calendar action.
                    addActionBarItem(ActionType.Calender, new CalendarData() { SelectedDatum = itemData.Dates.First(), Daten = itemData.Dates.ToArray(), Titel = itemData.Title, Beschreibung = null, Ort = itemData.Ort });
                }
                if (!string.IsNullOrEmpty(itemData.Datei))
                {
                    addActionBarItem(ActionType.File, new FileData() { FileUrl = itemData.Datei, FileSize = itemData.DateiSize, FileBez = itemData.DateiBez, FileExtension = itemData.DateiExtension,
                        SenderItem = itemData, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.amtlichertermin }, AppResourceTexts.lblFile);
                }

                // !hasActionBarItems() is checked only after both actions may have been added.
                // Moving this call above them would always report that there are no actions.
                LoadStartElements(itemData.Image, itemData.Title, itemData.Datum, !hasActionBarItems(), true);
                addActionsGrid();

                if (!string.IsNullOrEmpty(itemData.Ort))
                {
                    TextLabel lblOrt = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                    // The place is shown after the localized place label, for example "label: Town
                    // hall".
                    lblOrt.Text = AppResourceTexts.lblOrt + ": " + itemData.Ort;
                    addContainer(ContainerType.Content, lblOrt);
                }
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
