/*
 * Lists additional pages for a tile. loadListData requests entries by tile GUID, tile id and type,
 * turns each into a zusatzseiteItem in OriginalList, sets an info header, then copies the list
 * into Items on the main thread. List entries show no subtitle, and ItemTappedFunction names
 * zusatzseite as the tap target.
 */
using QuaroRix.Json;
using QuaroRix.Sql;
using static QuaroRix.Data.Gem2GoHttpConnection;
using QuaroRix.Data;
using QuaroRix.Helpers;

namespace QuaroRix.Views;
#nullable enable

public class zusatzseiteListView : MasterListView
{
    public zusatzseiteListView() : base(true, true)
    {
    }

    protected override bool ListHasSubtitle()
    {
        return false;
    }

    protected override Gem2GoFunktion ItemTappedFunction() { return Gem2GoFunktion.zusatzseite; }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        var tmpList = connection.getDataList<jsonZusatzseiteListItem>
            (data.Funktion.ToString(), new("kachelgid", data.KachelGuid.ToString()), new("kachelid", data.KachelId.ToString()), new("typ", data.TypoId.ToString())).Result;
        if (tmpList is not null)
        {
            // Takes the first non-empty typtext among the entries; if none has one, AddInfoHeader
            // receives null.
            string? headerTitle = null;
            foreach (var item in tmpList)
            {
                //sqlTable Header Daten setzen
                if (headerTitle is null && !string.IsNullOrEmpty(item.typtext))
                {
                    headerTitle = item.typtext;
                }

                zusatzseiteItem zi = new();
                zi.loadFromJson(connection.Gnr, true, item);
                OriginalList.Add(zi);
            }
            AddInfoHeader(headerTitle);
            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
            {
                Items.AddRange(OriginalList);
            });
        }
    }
}
