/*
 * Lists official notice types and, one level down, the notices of a single type, using the same
 * view for both. loadListData either shows the notices carried by a tapped type item without any
 * request, or fetches the type list from the server. DoSwitchContent sends a tapped type back into
 * this list with its own TypId, and any other item to the detail function with the constructor's
 * type id.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.Sql;
using System.Collections.Specialized;

namespace QuaroRix.Views
{
    public class amtstafelSolnorenListView : MasterListView
    {
        /// <summary>
        /// Set only when showing the notices of one type, so the type list has no subtitle.
        /// </summary>
        bool hasSubTitle;
        string typId = "";

        public amtstafelSolnorenListView(string typId) : base(true, true)
        {
            this.typId = typId;
        }

        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoHttpConnection.Gem2GoFunktion.amtstafelsgv;
        }

        protected override bool ListHasSubtitle()
        {
            return hasSubTitle;
        }

        protected override void DoSwitchContent(object sender, EventArgs e)
        {
            // Defaults target the detail function with the constructor's typId; a tapped type item
            // switches both to the notice-list function and that item's TypId.
            var targetFunk = ItemTappedFunction();
            var typeIds = typId;

            if(((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item is amtstafelSolnorenListItem)
            {
                targetFunk = Gem2GoHttpConnection.Gem2GoFunktion.amtstafelsgvlist;
                typeIds = ((amtstafelSolnorenListItem)((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item).TypId;
            }

            if (e is Microsoft.Maui.Controls.ItemTappedEventArgs)
            {
                // KachelId comes from the loader data this view was loaded with, and the tapped
                // item travels as source.
                OnSwitchContent(sender, new LoadContentEventArgs()
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = targetFunk,
                    KachelId = _loaderData.KachelId,
                    SourceItemData = (itemBase)((Microsoft.Maui.Controls.ItemTappedEventArgs)e).Item,
                    TypeIds = typeIds
                });
            }


            return;
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // The check is on the exact type, so a subclass of amtstafelSolnorenListItem in
            // ListItems falls through to the fetch branch.
            if(data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.amtstafelsgvlist &&
                data.ListItems != null && data.ListItems.GetType() == typeof(amtstafelSolnorenListItem))
            {
                hasSubTitle = true;
                var items = ((amtstafelSolnorenListItem)data.ListItems).Amtstafeln;
                if(items != null)
                {
                    foreach(var item in items)
                    {
                        OriginalList.Add(item);
                    }
                }
                // Items is filled straight from OriginalList on the main thread; no FilterList
                // pass happens here.
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() => Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add));
            }
            else
            {
                    // Fetch without extra parameters, blocking on .Result; a null result leaves
                    // OriginalList empty, yet the AddRange below is still queued.
                    List<jsonAmtstafelSolnorenListItem> list = connection
                        .getDataList<jsonAmtstafelSolnorenListItem>(data.Funktion.ToString(), null).Result;

                    if (list != null)
                    {
                        foreach (jsonAmtstafelSolnorenListItem typItem in list)
                        {
                            amtstafelSolnorenListItem newItem = new amtstafelSolnorenListItem();
                            newItem.loadFromJson(connection.Gnr, true, typItem);
                            OriginalList.Add(newItem);
                        }
                    }
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() => Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add));
            }
            
        }

        protected override Microsoft.Maui.Controls.DataTemplate GetTemplate()
        {
            return templates.BasicListTemplate(true, false, false, true, false, true, true);
        }
    }
}
