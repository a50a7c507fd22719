/*
 * Loads the entries for one tile into a list shown without subtitles. loadListData blocks on the
 * server request, converts each JSON item into a gelbeseiteItem stored in OriginalList, then
 * passes the additions to the UI thread. Tapping an item uses the gslist function.
 */
using System.Collections.Specialized;
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;

namespace QuaroRix.Views
{
    public class branchenListView : MasterListView
    {
        public branchenListView()
            :base(false, false, null, MasterListView.eListImageTyp.Standard)
        {
        }

        protected override bool ListHasSubtitle()
        {
            return false;
        }

        protected override Data.Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Data.Gem2GoHttpConnection.Gem2GoFunktion.gslist;
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // .Result blocks the loading thread until the request finishes, and the tile GUID is
            // sent as the kachelgid parameter. A null result leaves both lists unchanged.
            List<jsonGelbeSeiteListItem>? list = connection.getDataList<jsonGelbeSeiteListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;

            if (list != null)
            {
                foreach (var item in list)
                {
                    var gwItem = new Sql.gelbeseiteItem();
                    gwItem.loadFromJson(connection.Gnr, true, item);
                    OriginalList.Add(gwItem);
                }

                // OriginalList is filled on the loading thread, but Items is changed only on the
                // main thread.
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                {
                    Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
                });
            }
        }
    }
}
