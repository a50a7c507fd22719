/*
 * Fetches the official appointments of a tile, filtered by the tile's GUID and the type id. Each
 * record becomes an amtlicherTerminItem in OriginalList, and the filled list is then handed to
 * Items in one step on the main thread. A null response adds nothing.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;
using System.Collections.Specialized;

namespace QuaroRix.Views
{
    /// <summary>
    /// List of the official appointments of a tile, grouped by day (the base groups this type by
    /// ItemDate, the begin date).
    /// </summary>
    public class amtlicherTerminListView : MasterListView
    {
        public amtlicherTerminListView() : base(true, false)
        {
        }

        protected override bool ListHasSubtitle()
        {
            return true;
        }

        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoHttpConnection.Gem2GoFunktion.amtlichertermin;
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // Reading .Result blocks the loading thread until the request finishes.
            var list = connection.getDataList<jsonAmtlicherTermin>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()),
                new KeyValuePair<string, string>("typ", data.TypoId.ToString())).Result;
            if (list != null)
            {
                foreach (var item in list)
                {
                    var newItem = new amtlicherTerminItem();
                    newItem.loadFromJson(connection.Gnr, true, item);
                    OriginalList.Add(newItem);
                }

                // The items are built off the main thread. Items is changed only on the main
                // thread, in one AddRange call that reports Add.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
                });
            }
        }
    }
}
