/*
 * Fetches the beacons of a tile by the tile's GUID, converts each record into a beaconItem in
 * OriginalList, and then adds them to Items on the main thread. A null response adds nothing.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;
using System.Collections.Specialized;

namespace QuaroRix.Views
{
    /// <summary>
    /// List of the beacons of a tile.
    /// </summary>
    public class beaconListView : MasterListView
    {
        public beaconListView() : base(true, false)
        {
        }

        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoHttpConnection.Gem2GoFunktion.beacon;
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // Reading .Result blocks the loading thread until the request finishes.
            var list = connection.getDataList<jsonBeacon>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;
            if (list != null)
            {
                foreach (var item in list)
                {
                    var newItem = new beaconItem();
                    newItem.loadFromJson(connection.Gnr, true, item);
                    OriginalList.Add(newItem);
                }

                // Items is changed only on the main thread, in one AddRange call.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
                });
            }
        }
    }
}
