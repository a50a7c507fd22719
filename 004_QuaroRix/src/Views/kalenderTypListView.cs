/*
 * Loads a server list for the tile described by the ListLoadingData, turns each JSON entry into a
 * kalenderItem kept in OriginalList, then copies them into Items on the main thread; tapping a row
 * requests the kalenderlist function.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;
using System.Collections.Specialized;

namespace QuaroRix.Views;

public class kalenderTypListView : MasterListView
{

    public kalenderTypListView() : base(false, false, null, eListImageTyp.Standard)
    {

    }
    protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
    {
        return Gem2GoHttpConnection.Gem2GoFunktion.kalenderlist;
    }
    protected override bool ListHasSubtitle()
    {
        return false;
    }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        var kvList = new List<KeyValuePair<string, string>>();
        kvList.Add(new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()));
        kvList.Add(new KeyValuePair<string, string>("kachelId", data.KachelId.ToString()));
        // The "typ" parameter is sent only when TypoId is positive, so zero or negative sends no
        // type filter.
        if (data.TypoId > 0)
        {
            kvList.Add(new KeyValuePair<string, string>("typ", data.TypoId.ToString()));
        }
        // Result blocks the loading thread until the request finishes; a null reply leaves both
        // lists untouched.
        var sqlItems = connection.getDataList<jsonKalenderListItem>(data.Funktion.ToString(), kvList.ToArray()).Result;
        if (sqlItems is not null)
        {
            foreach (var item in sqlItems)
            {
                var itemData = new kalenderItem();
                itemData.loadFromJson(connection.Gnr, true, item);
                OriginalList.Add(itemData);
            }
            // Items receives all converted rows in one AddRange, queued on the main thread after
            // OriginalList is complete.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
            });




        }
    }

}
