/*
 * Loads the archive list for a tile GUID and type. Each returned record is turned into an
 * archivItem and added to OriginalList. The whole OriginalList is then copied into Items on the
 * main thread. Tapping an item routes to the archive function.
 */
using QuaroRix.Data;
using System.Collections.Generic;

namespace QuaroRix.Views;

public class archivListView: MasterListView
{
    public archivListView() : base()
    {
    }

    protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
    {
        return Gem2GoHttpConnection.Gem2GoFunktion.archiv;
    }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        // Result blocks the loading thread until the request completes. A null answer adds
        // nothing.
        var apiData = connection.getDataList<Json.jsonArchivListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()), new KeyValuePair<string, string>("typ", data.TypoId.ToString())).Result;
        if (apiData != null)
        {
            foreach (var element in apiData)
            {
                var sqlData = new Sql.archivItem();
                sqlData.loadFromJson(connection.Gnr, true, element);
                OriginalList.Add(sqlData);
            }
            // Items is changed only on the main thread, while OriginalList is filled on the
            // loading thread before this call.
            MainThread.BeginInvokeOnMainThread(() => 
            { 
                Items.AddRange(OriginalList); 
            });
            
        }
    }
}
