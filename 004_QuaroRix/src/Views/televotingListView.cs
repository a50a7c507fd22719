/*
 * Lists the televoting entries of one tile. The base list view calls loadListData with an open
 * connection. That method fetches the entries, turns each one into a televotingItem kept in
 * OriginalList, and then publishes them to the bound Items on the main thread. Tapping an entry
 * maps to the televoting function.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace QuaroRix.Views
{
    public class televotingListView : MasterListView
    {
        #region Construktor/Dispose...

        public televotingListView()
            : base(true, true, null, eListImageTyp.Standard)
        {
        }

        #endregion

        #region GUI Events...

        protected override Gem2GoFunktion ItemTappedFunction() => Gem2GoFunktion.televoting;

        #endregion

        #region MasterListView...

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // The request is keyed by the tile's KachelGuid, and .Result blocks until the server
            // answers.
            var teleVoting = connection.getDataList<jsonTelevotingListItem>
                                            (data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;

            // A null response adds nothing, so the list stays empty.
            if (teleVoting != null)
            {
                foreach (var item in teleVoting)
                {
                    televotingItem teleVotingItem = new();

                    teleVotingItem.loadFromJson(connection.Gnr, true, item);

                    OriginalList.Add(teleVotingItem);
                }

                // Items is changed only through the main thread. The whole OriginalList goes in
                // through one AddRange call with the Add action.
                MainThread.BeginInvokeOnMainThread(() => Items.AddRange(OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add));
            }
        }

        #endregion
    }
}
