/*
 * Lists election entries for a tile. loadListData fetches the rows tied to the tile GUID, turns
 * each JSON row into a wahlItem kept in OriginalList, and then copies them into Items on the main
 * thread. ItemTappedFunction names wahl as the tap target.
 */
using static QuaroRix.Data.Gem2GoHttpConnection;
using QuaroRix.Data;
using QuaroRix.Sql;
using QuaroRix.Json;

namespace QuaroRix.Views;
#nullable enable

public class wahlListView : MasterListView
{
    public wahlListView() : base(true, true)
    {

    }
    protected override Gem2GoFunktion ItemTappedFunction()
    {
        return Data.Gem2GoHttpConnection.Gem2GoFunktion.wahl;
    }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        var wahlItems = connection.getDataList<jsonWahlListItem>
            (data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;
        // A null response adds nothing to either OriginalList or Items.
        if (wahlItems is not null)
        {
            foreach (var wm in wahlItems)
            {
                Sql.wahlItem wi = new();
                wi.loadFromJson(connection.Gnr, true, wm);
                OriginalList.Add(wi);
            }
            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
            {
                Items.AddRange(OriginalList);
            });
        }
    }
}
