/*
 * List page for video items. It synchronously loads the JSON entries for the tile's GUID and type,
 * converts each into a videoItem appended to OriginalList, and then adds them all to the visible
 * Items on the main thread. Tapping an item opens the video detail function.
 */
using QuaroRix.Data;
using QuaroRix.Sql;
using Microsoft.Maui.ApplicationModel;
using System.Collections.Specialized;

namespace QuaroRix.Views
{

    public class videoListView : MasterListView
    {
        public videoListView() : base(true, true)
        {
        }

        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoHttpConnection.Gem2GoFunktion.video;
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // .Result blocks the loading thread; a null result leaves both lists untouched.
            var items = connection.getDataList<Json.jsonVideoItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()), new KeyValuePair<string, string>("typ", data.TypoId.ToString())).Result;
            if(items != null)
            {
                foreach(var item in items)
                {
                    var videoItem = new videoItem();
                    videoItem.loadFromJson(connection.Gnr, true, item);
                    OriginalList.Add(videoItem);
                }


                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
                });
            }
        }
    }
}
