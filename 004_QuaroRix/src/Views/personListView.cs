/*
 * Fetches the person list for a tile, turns each JSON entry into a personItem and collects them in
 * OriginalList. It then copies the list into the bound Items collection on the main thread.
 * Tapping an entry uses the person function.
 */
namespace QuaroRix.Views
{
    public class personListView : MasterListView
    {
        public personListView() : base(true, true)
        {
        }

        protected override Data.Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Data.Gem2GoHttpConnection.Gem2GoFunktion.person;
        }

        protected override void loadListData(Data.Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // Blocks on .Result; a KachelPosition of 0 or less is sent as "0".
            List<Json.jsonPersonListItem> jsonData = connection.getDataList<Json.jsonPersonListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()), new KeyValuePair<string, string>("position", data.KachelPosition > 0 ? data.KachelPosition.ToString() : "0"), new KeyValuePair<string, string>("typ", data.TypId.ToString())).Result;
            if (jsonData != null)
            {
                foreach (var jsonItem in jsonData)
                {
                    Sql.personItem item = new Sql.personItem();
                    item.loadFromJson(connection.Gnr, true, jsonItem);
                    // For TypId 210 the items use the party subtitle format.
                    if (data.TypId == 210)
                    {
                        item.SubTitleFormat = Sql.personItem.SubTitleFormatTyp.Partei;
                    }
                    // OriginalList is filled on the loading thread; only the bound Items
                    // collection is changed on the main thread.
                    this.OriginalList.Add(item);
                }

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    this.Items.AddRange(this.OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                });
            }
        }
    }
}
