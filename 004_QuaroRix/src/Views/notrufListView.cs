/*
 * Loads the notruf entries for a tile into the list view; the list has no subtitle, and taps go to
 * the notruf function.
 */
using System.Collections.Specialized;
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;
using Microsoft.Maui.ApplicationModel;

namespace QuaroRix.Views;

public class notrufListView : MasterListView
{
    #region Constructor und Destructor

    public notrufListView() : base(true, false)
    {
    }

    #endregion

    #region MasterView-Funktionen

    protected override bool ListHasSubtitle()
    {
        return false;
    }

    protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
    {
        return Gem2GoHttpConnection.Gem2GoFunktion.notruf;
    }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        // Blocks on .Result; only the tile guid is sent, with no id or typ.
        var list = connection.getDataList<jsonNotrufListItem>(data.Funktion.ToString(),
            new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())
        ).Result;
        if (list != null)
        {
            foreach (var item in list)
            {
                var notrufItem = new notrufItem();
                notrufItem.loadFromJson(connection.Gnr, true, item);
                OriginalList.Add(notrufItem);
            }

            // Items gets all built entries in one range add on the main thread.
            MainThread.BeginInvokeOnMainThread(() => Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add));
        }
    }

    #endregion
}
