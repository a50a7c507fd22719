/*
 * Fetches the leadership persons for one tile by passing its kachelgid, and builds a list item
 * from each JSON entry. It keeps only the items that carry at least one person, then adds the kept
 * items to the bound list on the main thread.
 */
using System.Collections.Specialized;
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace QuaroRix.Views;
public class fuehrungspersonListView : MasterListView
{
    public fuehrungspersonListView() : base (true, true, null, eListImageTyp.Standard)
    {
    }

    protected override Gem2GoFunktion ItemTappedFunction()
    {
        return Gem2GoFunktion.person;
    }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        List<jsonFuehrungsPersonListItem> jsonFuehrungsPersonen = connection.getDataList<jsonFuehrungsPersonListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;

        if(jsonFuehrungsPersonen != null)
        {
            foreach(var gemeindefuehrung in jsonFuehrungsPersonen)
            {
                fuehrungspersonItem item = new fuehrungspersonItem();
                item.loadFromJson(connection.Gnr, true, gemeindefuehrung);
                // An entry whose Person list is null or empty is dropped, so a response made only
                // of such entries leaves the list empty.
                if(item != null && item.Person != null && item.Person.Count > 0)
                {
                    OriginalList.Add(item);
                }
            }
            // Runs only when the response was not null; the bound Items collection is changed
            // through the main-thread dispatcher.
            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
            {
                Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
            });
        }
    }
}
