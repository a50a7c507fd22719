/*
 * Toggles a feed item's bookmark and shares an item's link. Bookmarking needs a session; without
 * one, a dialog offers to open the login. A toggle writes the local database first, then copies
 * the new flag to the given items and to matching cached feed items, reloads the bookmark list and
 * raises OnTapped with a Bookmark or BookmarkOut target.
 */
namespace QuaroRix.Templates
{
    public partial class TorreviaTemplates
    {
        private void BookmarkItem(Sql.feedItem actionItem, Sql.itemBase? senderItem = null)
        {
            if (string.IsNullOrEmpty(connection.SessionId))
            {
                // The third OnPlatform case shows Ok/Cancel and the other two show Yes/No, so the
                // handler checks the matching affirmative button for each platform.
                App.GetMessageBoxDialog.Invoke(Texts.AppResourceTexts.dlgTitleNote, Texts.AppResourceTexts.txtHaveToLogIn, (Helpers.DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Ok | App.MessageBoxButtons.Cancel)), (object sender, App.MessageBoxResult e) =>
                {
                    if (e.ButtonClicked == Helpers.DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes, App.MessageBoxButtons.Yes, App.MessageBoxButtons.Ok))
                    {
                        OnTapped(this, new Events.LoadContentEventArgs() { TargetFunktion = QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.login });
                    }
                });
            }
            else
            {
                // The new state is the inverse of the current flag and drives both the database
                // call and every flag update below.
                bool buildIsBookmarked = !actionItem.IsBookmarked;
                if (buildIsBookmarked)
                {
                    QuaroRix.Data.SqlDatabase.bookmarkObjektAdd(new Sql.bookmarkItem() { Gnr = actionItem.Gnr, onr = actionItem.onr, onrgnr = actionItem.onrgnr });
                }
                else
                {
                    QuaroRix.Data.SqlDatabase.bookmarkObjektDel(actionItem.onr, actionItem.onrgnr, actionItem.Gnr);
                }
                actionItem.IsBookmarked = buildIsBookmarked;
                // When no separate sender is passed, the action item is the one kept in step.
                if (senderItem == null) senderItem = actionItem;
                senderItem.IsBookmarked = buildIsBookmarked;

                // Matches on onrAsInt and onrGnrAsInt, so each cached copy of the same entry shows
                // the new state.
                IEnumerable<Sql.feedItem>? existingItems = Tools.feedItems.Where(w => w.onrAsInt == senderItem.onrAsInt && w.onrGnrAsInt == senderItem.onrGnrAsInt);
                if (existingItems != null && existingItems.Any())
                {
                    foreach (var item in existingItems)
                    {
                        item.IsBookmarked = buildIsBookmarked;
                    }
                }

                Tools.bookmarkItems = QuaroRix.Data.SqlDatabase.bookmarkObjektGetList(connection.Gnr);
                // The list falls back to empty when the query gives null or the session has ended.
                if (Tools.bookmarkItems == null || string.IsNullOrEmpty(connection.SessionId)) Tools.bookmarkItems = new List<Sql.bookmarkItem>();
                OnTapped(this, new Events.LoadContentEventArgs() { Target = actionItem.IsBookmarked ? Events.LoadContentEventArgs.SwitchTarget.Bookmark : Events.LoadContentEventArgs.SwitchTarget.BookmarkOut, SourceItemData = actionItem });
            }
        }

        private void ShareUrl(Sql.feedItem actionItem)
        {           
            // LightDummy items are not shared; a notavailable request is raised instead.
            if (actionItem.LightDummy)
            {
                OnTapped(this, new Events.LoadContentEventArgs() { TargetFunktion = QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.notavailable });
            }
            else
            {
                // A zero onrGnrAsInt falls back to Gnr: onrAsInt 12, onrGnrAsInt 0, Gnr 5 and
                // SprachId 1 give root + "app/<KachelFunktion>/12/5/1".
                string shareUrl = Tools.instanceRootDomain + "app/" + actionItem.KachelFunktion.ToString() + "/" + actionItem.onrAsInt.ToString() + "/" + (actionItem.onrGnrAsInt > 0 ? actionItem.onrGnrAsInt : actionItem.Gnr).ToString() + "/" + connection.SprachId.ToString();
                // A non-empty external link replaces the built URL.
                if (!string.IsNullOrEmpty(actionItem.ExternalLink))
                {
                    shareUrl = actionItem.ExternalLink;
                }
                Tools.piwikTracker.trackAction(null, "Aktion, Eintrag teilen");
                App.ShareUrl.Invoke("", shareUrl);
            }
        }
    }
}
