/*
 * Lists funding entries for one tile. loadListData fetches them by the tile's GUID, turns each
 * JSON row into a foerderungItem in OriginalList and then hands the whole list to Items on the
 * main thread. Tapping a row opens the foerderung detail function, and rows show no subtitle.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.Controls;
using System.Collections.Specialized;

namespace QuaroRix.Views
{
    public class foerderungListView : MasterListView
    {
        public foerderungListView() : base(true, true, null, eListImageTyp.Standard)
        {

        }

        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoHttpConnection.Gem2GoFunktion.foerderung;
        }

        protected override bool ListHasSubtitle()
        {
            return false;
        }

        override protected void loadListData(Gem2GoHttpConnection connection, MasterListView.ListLoadingData data)
        {
            // Blocks on .Result. A null response leaves both lists untouched, while an empty one
            // still posts an empty AddRange.
            List<jsonFoerderungListItem> items = connection.getDataList<jsonFoerderungListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;
            if (items != null)
            {
                foreach (jsonFoerderungListItem item in items)
                {
                    foerderungItem fitem = new foerderungItem();
                    fitem.loadFromJson(connection.Gnr, true, item);
                    base.OriginalList.Add(fitem);
                }

                // Items drives the UI, so the bulk add is posted to the main thread once
                // OriginalList is filled.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
                });
                
            }
        }
    }
}
