/*
 * Lists responsibilities for a tile. loadListData requests entries by the tile GUID, turns each
 * into a zustaendigkeitItem kept in OriginalList, and then copies them into Items on the main
 * thread. List entries show no subtitle, and ItemTappedFunction names zustaendigkeit as the tap
 * target.
 */
using QuaroRix.Json;
using QuaroRix.Sql;
using static QuaroRix.Data.Gem2GoHttpConnection;
using QuaroRix.Data;
using QuaroRix.Helpers;

namespace QuaroRix.Views;
#nullable enable

public class zustaendigkeitListView : MasterListView
{
    public zustaendigkeitListView() : base(true, true)
    {
    }

    protected override bool ListHasSubtitle()
    {
        return false;
    }

    protected override Gem2GoFunktion ItemTappedFunction() { return Gem2GoFunktion.zustaendigkeit; }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        var tmpList = connection.getDataList<jsonZustaendigkeitListItem>
            (data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;
        // A null response adds nothing to either OriginalList or Items.
        if (tmpList is not null)
        {
            foreach (var item in tmpList)
            {
                zustaendigkeitItem zi = new();
                zi.loadFromJson(connection.Gnr, true, item);
                OriginalList.Add(zi);
            }
            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
            {
                Items.AddRange(OriginalList);
            });
        }
    }
}
