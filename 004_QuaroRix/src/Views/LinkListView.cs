/*
 * Lists the links for one tile and opens a tapped link's URL as a web action instead of a detail
 * page. loadListData requests the list using the tile GUID and type, and DoSwitchContent handles
 * the taps.
 */
using QuaroRix.Sql;
using QuaroRix.Events;
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.Json;
using Microsoft.Maui.ApplicationModel;

namespace QuaroRix.Views
{
    /// <summary>
    /// Listenansicht für Links.
    /// </summary>
    public class linkListView : MasterListView
    {
        public linkListView() : base(true, false, null, eListImageTyp.Standard) { }

        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoHttpConnection.Gem2GoFunktion.sitzungsprotokoll;
        }
        /// <summary>
        /// Overrides tap handling so that only ItemTappedEventArgs carrying a linkItem lead
        /// anywhere. Every other event or item type is ignored.
        /// </summary>
        protected override void DoSwitchContent(object sender, EventArgs e)
        {
            if (e is ItemTappedEventArgs && ((ItemTappedEventArgs)e).Item is linkItem)
            {
                string url = ((linkItem)((ItemTappedEventArgs)e).Item).Url;

                // The link's URL is passed on unchanged as the web action value.
                OnSwitchContent(this, new ActionLoadEventArgs() { TypeOfAction = ActionType.Web, ActionValue = url });
            }
        }
        protected override void loadListData(Gem2GoHttpConnection connection, MasterListView.ListLoadingData data)
        {
            // kachelgid and typ are always sent. Result waits for the response, and a null list
            // adds nothing.
            var list = connection.getDataList<jsonLinkListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()), new KeyValuePair<string, string>("typ", data.TypoId.ToString())).Result;
            if ((list != null))
            {
                foreach (var item in list)
                {
                    var newItem = new linkItem();
                    newItem.loadFromJson(connection.Gnr, true, item);
                    this.OriginalList.Add(newItem);
                }

                // Sicherstellen, dass die Ergebnisse im Main-Thread hinzugefügt werden
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // OriginalList is built on the loading thread; only the bulk add to Items is
                    // posted to the main thread.
                    this.Items.AddRange(this.OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                });
            }
        }
    }
}
