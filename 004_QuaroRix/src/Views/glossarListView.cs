/*
 * Fetches the glossary entries of a tile by the tile's GUID, converts each record into a
 * glossarItem in OriginalList, and adds them to Items on the main thread. A null response adds
 * nothing.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;
using System.Collections.Specialized;

namespace QuaroRix.Views
{
    /// <summary>
    /// List of the glossary entries (abbreviations) of a tile; the subtitle is the data source.
    /// </summary>
    public class glossarListView : MasterListView
    {
        public glossarListView() : base(true, false)
        {
        }

        protected override bool ListHasSubtitle()
        {
            return true;
        }

        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            // Tapping an entry requests the abbreviations function.
            return Gem2GoHttpConnection.Gem2GoFunktion.abbreviations;
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // Reading .Result blocks the loading thread until the request finishes.
            var list = connection.getDataList<jsonGlossar>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;
            if (list != null)
            {
                foreach (var item in list)
                {
                    var newItem = new glossarItem();
                    newItem.loadFromJson(connection.Gnr, true, item);
                    OriginalList.Add(newItem);
                }

                // Items is filled only on the main thread, in a single AddRange call.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
                });
            }
        }
    }
}
