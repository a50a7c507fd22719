/*
 * Fills the list page with gremium records for one tile. loadListData fetches records by the
 * tile's guid, converts each into a gremiumItem and collects them in OriginalList, then copies
 * them into Items on the main thread. A tapped item opens the gremium function.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;

namespace QuaroRix.Views;

public class gremiumListView : MasterListView
{
    public gremiumListView() : base(true, true, null, eListImageTyp.Standard)
    {
    }

    protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
    {
        return Gem2GoHttpConnection.Gem2GoFunktion.gremium;
    }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {

        var gremiumjson = connection.getDataList<jsonGremiumItem>(data.Funktion.ToString(),
            new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;

        // If the fetch returns null, neither OriginalList nor Items is changed.
        if (gremiumjson != null)
        {
            foreach (jsonGremiumItem item in gremiumjson)
            {
                gremiumItem newitem = new gremiumItem();
                newitem.loadFromJson(connection.Gnr, true, item);

                OriginalList.Add(newitem);
            }

            // Items is filled on the main thread. The posted action reads OriginalList when it
            // runs, not at the time it is posted.
            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
            {
                Items.AddRange(OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            });

        }



    }
}
