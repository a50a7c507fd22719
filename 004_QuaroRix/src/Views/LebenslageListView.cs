/*
 * Loads the list of Lebenslagen from the server and fills the list view. Taps are routed to the
 * lebenslagepage function, and the list shows no subtitle line.
 */
using QuaroRix.Data;
using QuaroRix.Sql;
using QuaroRix.Helpers;
using QuaroRix.Json;
using Microsoft.Maui.ApplicationModel;

namespace QuaroRix.Views
{
    /// <summary>
    /// Listenansicht für Lebenslagen.
    /// </summary>
    public class lebenslageListView : MasterListView
    {
        public lebenslageListView()
            : base(true, false, null, eListImageTyp.Standard)
        {
        }

        protected override bool ListHasSubtitle()
        {
            return false;
        }
        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoHttpConnection.Gem2GoFunktion.lebenslagepage;
        } 
        protected override void loadListData(Gem2GoHttpConnection connection, MasterListView.ListLoadingData data)
        {
            // No request parameters are sent. Result waits for the response, and a null list
            // leaves the view untouched.
            var list = connection.getDataList<jsonLebenslageListItem>(data.Funktion.ToString(), null).Result;
            if ((list != null))
            {
                foreach (var item in list)
                {
                    var newItem = new lebenlageItem();
                    // The items are loaded with the flag true, while the detail view loads its
                    // single item with false.
                    newItem.loadFromJson(connection.Gnr, true, item);
                    this.OriginalList.Add(newItem);
                }

                // Sicherstellen, dass die Ergebnisse im Main-Thread hinzugefügt werden
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // OriginalList is filled on the loading thread; only the bulk add to Items
                    // runs on the main thread.
                    this.Items.AddRange(this.OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                });
            }
        }
    }
}
