/*
 * Fetches the photo galleries for a tile and a typo, wraps each as a fotogalerieItem in
 * OriginalList, and shows them all in Items on the main thread; a tapped item uses the fotogalerie
 * function.
 */
namespace QuaroRix.Views;

using QuaroRix.Data;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static QuaroRix.Data.Logger;
using QuaroRix.Json;
using QuaroRix.Sql;

using Microsoft.Maui.ApplicationModel;

using System.Collections.Generic;

public class fotogalerieListView : MasterListView
{
    public fotogalerieListView() : base(true, true, null, eListImageTyp.Standard)
    {
    }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        List<jsonFotogalerieListItem> jsonList;

        // The request carries the tile's GUID as kachelgid and the TypoId as typ.
        jsonList = connection.getDataList<jsonFotogalerieListItem>(data.Funktion.ToString(),
            new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()),
            new KeyValuePair<string, string>("typ", data.TypoId.ToString())).Result;
        if (jsonList != null)
        {
            foreach (jsonFotogalerieListItem item in jsonList)
            {
                fotogalerieItem itemData = new fotogalerieItem();
                itemData.loadFromJson(connection.Gnr, true, item);
                // No filtering is applied, so Items receives the same entries as OriginalList, in
                // server order.
                OriginalList.Add(itemData);
            }
            MainThread.BeginInvokeOnMainThread(() =>
            {
                Items.AddRange(OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            });
        }
    }

    protected override Gem2GoFunktion ItemTappedFunction() => Gem2GoFunktion.fotogalerie;

    protected override bool ListHasSubtitle() => true;
}
