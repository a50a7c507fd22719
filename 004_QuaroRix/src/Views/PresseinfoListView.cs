/*
 * Loads the press releases for a tile, converts each JSON entry into a presseinfoItem in
 * OriginalList and then shows the whole list; a tap opens the press release function.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;
using System.Collections.Specialized;

namespace QuaroRix.Views;
public class presseinfoListView : MasterListView
    {
        public presseinfoListView()
            : base(true, true)
        { }

        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoHttpConnection.Gem2GoFunktion.presseinfo;
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // Blocks on .Result; a null result adds nothing.
            var itemList = connection.getDataList<jsonPresseinfoListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()))
                                                                             .Result;
            if (itemList != null)
            {
                foreach (var item in itemList)
                {
                    presseinfoItem listItem = new presseinfoItem();
                    listItem.loadFromJson(connection.Gnr, true, item);
                    OriginalList.Add(listItem);
                }

                // Items is updated on the main thread because it drives the UI.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
                });
            }
        }
    }
