/*
 * Loads the office-hours list for the tile given by KachelGuid, converts each JSON entry into a
 * sprechzeitenItem, and collects the items in OriginalList. It then adds them to Items in one
 * main-thread call. Tapping an item opens the sprechzeiten function.
 */
using QuaroRix.Data;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views
{
	public class sprechzeitenListView : MasterListView
	{
		public sprechzeitenListView() : base(true, false)
		{
		}

        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            // The function used when an item in this list is tapped.
            return Gem2GoHttpConnection.Gem2GoFunktion.sprechzeiten;
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // Blocks until the response arrives; a null result skips both the mapping and the UI
            // update.
            var itemListData = connection.getDataList<Json.jsonsprechzeiten>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;
            if (itemListData != null)
            {
                foreach (var itemData in itemListData)
                {
                    var newItem = new sprechzeitenItem();
                    // Passes true as the second argument, where the detail view passes false.
                    newItem.loadFromJson(connection.Gnr, true, itemData);
                    OriginalList.Add(newItem);
                }

                //Liste updaten
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Runs on the main thread because Items is the bound collection; the whole
                    // OriginalList is added in one call.
                    Items.AddRange(OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                });
            }
        }
    }
}
