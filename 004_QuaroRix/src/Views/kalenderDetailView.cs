/*
 * Shows one calendar event as a detail page. The event is always fetched from the server by detail
 * number and municipality number and loaded into itemData. If the item handed over from the list
 * is a kalenderItem, it only chooses which date is shown and supplies display fields such as
 * colors, address and formatted date. The page is then built from the top: file, reminder and
 * calendar actions, the header with photo, the date block, an expander with further information,
 * and the HTML text. If the fetch returns nothing, the page stays empty.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Shapes;

namespace QuaroRix.Views
{
    public class kalenderDetailView : MasterDetailView
    {
        kalenderItem? itemData { get; set; }

        public kalenderDetailView() : base(false, null, true, false)
        {
            // The item is created here so that loadDetailData can load into it directly, which the
            // ! on itemData relies on.
            itemData = new kalenderItem();
        }

        public override bool CanShare()
        {
            return true;
        }

        public override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            // .Result waits for the response, and only the first returned entry is used.
            var jkalenderList = connection.getDataList<jsonKalenderListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;
            if (jkalenderList != null && jkalenderList.Count > 0)
            {
                itemData!.loadFromJson(connection.Gnr, false, jkalenderList[0]);
                if (!string.IsNullOrEmpty(itemData.Datei))
                {
                    addActionBarItem(ActionType.File, new FileData() { FileUrl = itemData.Datei, FileSize = itemData.DateiSize, FileBez = itemData.DateiBez, FileExtension = itemData.DateiExtension, SenderItem = itemData, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.kalender }, AppResourceTexts.lblFile);
                }
                // sourceDate defaults to the first date. If the list item's BeginnDate equals some
                // date's dtVon, that date is chosen instead. Example: with dates starting at 10:00
                // and 14:00 and a source item beginning at 14:00, the second date is selected.
                VeranstaltungDatum? sourceDate = null;
                if (itemData.Dates != null)
                {
                    sourceDate = itemData.Dates.FirstOrDefault();
                    if (data.SourceItem != null && data.SourceItem is kalenderItem)
                    {
                        var sourceItem = (kalenderItem)data.SourceItem;
                        if (itemData.Dates.Any(a => a.dtVon == sourceItem.BeginnDate))
                        {
                            sourceDate = itemData.Dates.FirstOrDefault(a => a.dtVon == sourceItem.BeginnDate);
                        }
                    }
                }
                
                // Reminder and calendar actions are offered only when a date was found. Both
                // receive every date plus the selected one; the reminder also gets the item, and
                // the calendar entry gets the place name.
                if (sourceDate != null)
                {
                    addActionBarItem(ActionType.Reminder, new CalendarData() { SelectedDatum = sourceDate, Daten = itemData.Dates!.ToArray(), Titel = itemData.Title, Beschreibung = null, ItemData = itemData });
                    addActionBarItem(ActionType.Calender, new CalendarData(){  SelectedDatum = sourceDate, Daten = itemData.Dates.ToArray(), Titel = itemData.Title, Beschreibung = null,Ort = itemData.bez});
                }
                LoadStartElements(itemData.foto, itemData.Title, null, false, true, false);
                addActionsGrid();
                if (sourceDate != null )
                {
                    // Here the runtime type must be exactly kalenderItem, which is stricter than
                    // the "is" check above. A subclass instance therefore still chooses the date
                    // but does not supply these display fields.
                    if(data.SourceItem != null &&  data.SourceItem.GetType() == typeof(kalenderItem))
                    {
                        var source = (kalenderItem)data.SourceItem;
                        itemData.FAColor = source.FAColor;
                        itemData.FAColorDark = source.FAColorDark;
                        itemData.FontBackgroundColor = source.FontBackgroundColor;
                        itemData.FontChar = source.FontChar;
                        itemData.FormattedDate = source.FormattedDate;
                        itemData.Strasse = source.Strasse;
                        itemData.Hnr = source.Hnr;
                        itemData.Ort = source.Ort;
                        itemData.Plz = source.Plz;
                        itemData.typtext = source.typtext;
                        itemData.typbez = source.typbez;
                        itemData.objektlink = source.objektlink;
                        itemData.objekttyp = source.objekttyp;
                        itemData.typid = source.typid;
                        itemData.time = source.time;
                        
                        itemData.KategorieText = source.KategorieText;
                        // Color is replaced only when the copied background color is not
                        // transparent; otherwise the fetched value stays.
                        if(itemData.FontBackgroundColor != Colors.Transparent)
                        {
                            itemData.Color = itemData.FontBackgroundColor;
                        }
                    }
                    // The date block receives itemData with the fields copied just above, so the
                    // copying has to happen first.
                    AddCalendarBlock(sourceDate, itemData.Dates!, itemData.showtime, itemData);
                }
                
                
                if (!string.IsNullOrEmpty(itemData.interneInfo))
                {
                    // Internal information is shown as HTML inside a collapsible expander, and
                    // only when it is non-empty.
                    addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAInfoCircle, AppResourceTexts.lblWeitereInformationen, itemData.interneInfo);
                }
                if (!string.IsNullOrEmpty(itemData.text))
                {
                    // The main text is rendered as HTML in a full-width web view and is the last
                    // element added.
                    TorreviaWebView webView = new TorreviaWebView();
                    webView.HtmlBodyContent = itemData.text;
                    addContainer(MasterDetailView.ContainerType.FullWidth, webView, true);
                }
            }
        }
    }
}
