/*
 * Fetches the calls for tenders of a tile, filtered only by the tile's GUID. Each record is
 * converted into an ausschreibungItem and collected in OriginalList. The whole list is then added
 * to Items on the main thread, and a null response adds nothing.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;
using System.Collections.Specialized;

namespace QuaroRix.Views
{
    /// <summary>
    /// List of the calls for tenders of a tile; the subtitle is the date.
    /// </summary>
    public class ausschreibungListView : MasterListView
    {
        public ausschreibungListView() : base(true, false)
        {
        }

        protected override bool ListHasSubtitle()
        {
            return true;
        }

        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoHttpConnection.Gem2GoFunktion.ausschreibung;
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // Reading .Result blocks the loading thread. Unlike the appointment list, no type id
            // is sent.
            var list = connection.getDataList<jsonAusschreibungListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;
            if (list != null)
            {
                foreach (var item in list)
                {
                    var newItem = new ausschreibungItem();
                    newItem.loadFromJson(connection.Gnr, true, item);
                    OriginalList.Add(newItem);
                }

                // Items is filled on the main thread in a single AddRange call, not one item at a
                // time.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
                });
            }
        }
    }
}
