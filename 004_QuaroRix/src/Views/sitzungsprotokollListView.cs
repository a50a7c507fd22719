/*
 * Loads the meeting minutes list for the tile given by KachelGuid, maps each JSON entry into a
 * sitzungsprotokollItem, and fills OriginalList. It then pushes all the items into Items in a
 * single call on the main thread. Tapping an item opens the sitzungsprotokoll function.
 */
using QuaroRix.Data;
using QuaroRix.Sql;

namespace QuaroRix.Views
{
	public class sitzungsprotokollListView : MasterListView
	{
		public sitzungsprotokollListView() : base(true, true)
		{
		}

		protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
		{
			return Gem2GoHttpConnection.Gem2GoFunktion.sitzungsprotokoll;
		}

		protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
		{
			// Blocks until the server list arrives; a null result leaves both lists untouched.
			var itemListData = connection.getDataList<Json.jsonSitzungsprotokollListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;
			if (itemListData != null)
			{
				foreach (var itemData in itemListData)
				{
                    var newItem = new sitzungsprotokollItem();
					// Passes true as the second argument, where the detail view passes false for
					// the same JSON type.
					newItem.loadFromJson(connection.Gnr, true, itemData);
					OriginalList.Add(newItem);
				}

                //Liste updaten
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Adds every item from OriginalList in a single AddRange call with the Add
                    // action, rather than one item at a time.
                    Items.AddRange(OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                });
            }
        }
    }
}
