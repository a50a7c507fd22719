/*
 * Builds the start page: it collects bookmarks, push tags, quick links and the feed (from cache
 * only or through the connection), turns each feed entry into a feedItem under category tabs,
 * mixes in light-mode items and up to two randomly placed promo items, and publishes everything on
 * the main thread. The shared lists startseitenItems and startseitenListItems are rebuilt on each
 * call and then copied into StartseiteItems and feedFilterItems. A cache pass shows the cached
 * content and then starts LoadData on a background task with false as its second argument. A
 * caller can block on areWaitUIThread, which is set on the UI thread once the lists are filled.
 */
using QuaroRix.Helpers;
using QuaroRix.Texts;
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;
using System.Runtime.CompilerServices;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static QuaroRix.Data.SqlDatabase;
using HtmlAgilityPack;
using System.Linq;
using Microsoft.Maui.ApplicationModel;
using System.Web;
using DevExpress.Maui.CollectionView;
using QuaroRix.Views;
using Microsoft.Maui.Graphics;
using static QuaroRix.App;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Animations;
using DevExpress.Maui.Charts;
using System.Collections.Specialized;

namespace QuaroRix.Views;

public partial class GemeindeStartView : ViewContainer
{
     
    /// <summary>
    /// Runs off the UI thread; every UI change is deferred to the BeginInvokeOnMainThread block at
    /// the end. fromCache chooses between cache-only and normal retrieval and also decides which
    /// follow-up steps run.
    /// </summary>
    async Task LoadDataInBackground(Gem2GoHttpConnection connection, bool fromCache, bool reloadPageOnly, bool isLight, AutoResetEvent areWaitUIThread = null, busyIndicatorView busyIndicator = null, bool fireContentLoaded = true)
{
    // Both lists are cleared first so that repeated calls do not stack old entries.
    startseitenItems.Clear();
        startseitenListItems.Clear();
        
        startseitenItems.Add(Tools.instanceConfig);
        
        Tools.bookmarkItems = bookmarkObjektGetList(connection.Gnr);
        // A missing list or an empty session id yields an empty list, so the later Any calls on
        // bookmarkItems never meet null and a connection without a session shows nothing as
        // bookmarked.
        if(Tools.bookmarkItems == null || string.IsNullOrEmpty(connection.SessionId)) Tools.bookmarkItems = new List<bookmarkItem>();
        
        Tools.pushTags = gemeindePushList(connection.Gnr);
        if(Tools.pushTags == null) Tools.pushTags = new List<pushTags>();
         
        // In kiosk mode (KioskGnr not 0) the edit caption is left empty.
        groupQuickLinks = new groupItemStartseite(AppResourceTexts.txtQuicklinks, KioskGnr == 0 ? AppResourceTexts.txtEdit : "", Gem2GoFunktion.menulist);
        if (Tools.instanceMenuItems != null)
            InitQuickLinks(fromCache);
        startseitenItems.Add(groupQuickLinks);

        var headerMenues = new List<groupTabItem>();
        var feedItemsListe = new List<feedItem>();
         
        List<jsonFeed> jsonFeeds = null;
        // A failing feed request is only logged; jsonFeeds then stays null and the whole feed
        // block is skipped.
        try
        {
            if(fromCache)
            {
                jsonFeeds = await connection.getDataListFromCacheOnly<jsonFeed>(Gem2GoFunktion.feedlist.ToString(), new KeyValuePair<string, string>[]{});
            }
            else
            {
                jsonFeeds = await connection.getDataList<jsonFeed>(Gem2GoFunktion.feedlist.ToString(),new KeyValuePair<string, string>[]{});
            }

        }
        catch (Exception e)
        {
            QuaroRix.Data.Logger.Log.Invoke("Feed: " + e.ToString());
        }
        
        if(jsonFeeds != null && jsonFeeds.Any())
        {
            // The "all" tab uses int.MinValue as its key, is switched on and has order value 0.
            headerMenues.Add(new groupTabItem(AppResourceTexts.lblAll, null, int.MinValue, true, 0){TextColor = ThemeColor.Instance.ColorSecondary, EnableColor = ThemeColor.Instance.ColorSecondary , IsOn = true, });
            
            // Groups by kid and by kmnid so that keys from both fields get a tab.
            var groups = jsonFeeds.GroupBy(x => x.kid).Union(jsonFeeds.GroupBy(x => x.kmnid));
            if(groups != null && groups.Any()) {
                var kategorieGroupTabs = new List<groupTabItem>();
                foreach (var group in groups) 
                {
                    // Positive keys are tiles and need a matching entry in instanceMenuItems;
                    // other keys except int.MinValue are feed categories resolved by name.
                    if(group.Key > 0)
                    {
                        var menuItem = Tools.instanceMenuItems
                            ?.Where(w => w.KachelId == group.Key)
                            .FirstOrDefault();
                        if(menuItem != null) 
                        {
                            headerMenues.Add(new groupTabItem(menuItem.Text, null, menuItem.KachelId, menuItem.ShowInFeedHeader, menuItem.FeedReihung){TextColor = ThemeColor.Instance.ColorBody1Dark, EnableColor = Colors.Transparent});
                        }
                    } 
                    else if(group.Key != int.MinValue)
                    {
                        var name = Tools.GetFeedKategorieName(group.Key);
                        if(!string.IsNullOrEmpty(name))
                        {
                            // Only the first tab with a given name is shown in the list; keys
                            // -7250 and -7251 get order 3, all others 999.
                            kategorieGroupTabs.Add(new groupTabItem(name,null,group.Key, !kategorieGroupTabs.Any(a => a.Name == name), group.Key == -7250 || group.Key == -7251 ? 3 : 999) {TextColor = ThemeColor.Instance.ColorBody1Dark, EnableColor = Colors.Transparent});
                        }
                    }
                }
                
                if(kategorieGroupTabs.Any())
                    headerMenues.AddRange(kategorieGroupTabs);
            }
            
            foreach (var item in jsonFeeds)
            {
                var sni = new feedItem(connection, fromCache);
                sni.loadFromJson(connection.Gnr, true, item);
                
                // An item whose Kid has no tab is not added here, although its Kmnid copy below
                // may still be.
                if(headerMenues.Any(w => w.KachelId == sni.Kid))
                {
                    // The action bar is shown in kiosk mode or when not in light mode.
                    sni.HasActionBar = KioskGnr != 0 || !isLight; 
                    if(sni.Kid == -7250) 
                        sni.KategorieText = sni.KachelName = sni.GetMeinNetzwerkBez();
                    else
                        sni.KategorieText = sni.KachelName = headerMenues.Where(w => w.KachelId == sni.Kid).FirstOrDefault().Name;
                    sni.IsBookmarked = Tools.bookmarkItems.Any(a => a.onrAsInt == sni.onrAsInt && a.onrGnrAsInt == sni.onrGnrAsInt);
                    
                    if(Tools.instanceConfig.HideNewsadooInAlleFeed)
                    {
                        if(sni.Ot == "NEWSADOO") 
                            sni.HideInAlleList = Tools.instanceConfig.HideNewsadooInAlleFeed;
                    }
                    
                    if(!string.IsNullOrEmpty(sni.Pot) && !string.IsNullOrEmpty(sni.Pid) && sni.Pot == "GELBESEITE" && sni.Ot == "NEWS") 
                        sni.HideInAlleList = true;
                    
                    feedItemsListe.Add(sni);
                }

                
                // An item with a positive Kid and a set Kmnid is loaded a second time and filed
                // under the Kmnid tab, marked as duplicate and kept out of the "all" list.
                if(sni.Kid > 0 && sni.Kmnid != int.MinValue) 
                {
                    var sniDublicate = new feedItem(connection, fromCache);
                    sniDublicate.loadFromJson(connection.Gnr, true, item);
                    if(headerMenues.Any(w => w.KachelId == sniDublicate.Kmnid))
                    {
                        sniDublicate.Kid = sniDublicate.Kmnid;
                        sniDublicate.HasActionBar = KioskGnr != 0 || !isLight; 
                        sniDublicate.KategorieText = sniDublicate.KachelName = sniDublicate.GetMeinNetzwerkBez();
                        sniDublicate.IsDublicate = true;
                        sniDublicate.IsBookmarked = Tools.bookmarkItems.Any(a => a.onrAsInt == sniDublicate.onrAsInt && a.onrGnrAsInt == sniDublicate.onrGnrAsInt);
                        sniDublicate.HideInAlleList = true;
                        feedItemsListe.Add(sniDublicate);
                    }
                }
            }
            
            
            
        }
        
        // Light items go to a random index from 0 to Count; for example with 5 items Next(0, 6)
        // can yield 5, which appends instead of inserting.
        if(isLight && KioskGnr == 0 && App.ApplicationRunAs != App.AppRunAs.Gem2GoSOLNOREN) 
        {
            var rnd = new Random();
            foreach (var itm in Tools.FeedLightItems)
            {
                var val = rnd.Next(0, feedItemsListe.Count + 1);
                if(val > feedItemsListe.Count - 1)
                {
                    feedItemsListe.Add(itm);
                }
                else
                {
                    feedItemsListe.Insert(val , itm);
                }
            }
        }
        

        // Storeritems
        if (fromCache) 
            Tools.savedStoererItems = getStoererItems(connection.Gnr);

        // Promo items are placed only on the non-cache pass.
        if(!fromCache)
        {
            var stoerItems = new List<feedItem>();
            var urItems = Tools.StoererItems;
            var rnd = new Random();
            // Needs at least two candidates; two are picked in random order and each gets HintText
            // or HintText2, since Next(1, 3) returns 1 or 2.
            if (urItems.Count > 1)
            {
                stoerItems = urItems.OrderBy(x => rnd.Next()).Take(2).ToList();
                foreach (var item in stoerItems)
                {
                    item.Text = rnd.Next(1, 3) == 1 ? item.HintText : item.HintText2;
                }
            }

            
            if (stoerItems.Any())
            {
                int c = 0;
                foreach (var item in stoerItems)
                {
                    int position = 0;
                    // The first promo lands at 1–3 when the feed has at most 3 items, otherwise at
                    // 3–5; the second at 10–12.
                    if (c == 0)
                    {
                        if (feedItemsListe.Count <= 3)
                            position = rnd.Next(1, 4); // Position between 1 and 3
                        else
                            position = rnd.Next(3, 6);
                    }
                    else
                    {
                        position = rnd.Next(10, 13); // Position between 10-12
                    }

                    
                    // A position past the end appends; for example with 2 items, position 3
                    // exceeds 1, so the item goes last.
                    if (position <= feedItemsListe.Count - 1)
                        feedItemsListe.Insert(position, item);
                    else
                        feedItemsListe.Add(item);
                    

                    c++;
                }
            }
        }
        
        
        // Tools.feedItems is a shared list, so its contents are replaced rather than the list
        // itself.
        Tools.feedItems.Clear();
        Tools.feedItems.AddRange(feedItemsListe);

        

        var groupKal = new groupItemStartseite(null, null, Gem2GoFunktion.muellkalenderstrassenlist);
        groupKal.Items = new List<itemBase>();
        startseitenItems.Add(groupKal);
        
        // The filter menu row is added only when there is a tab besides "all".
        if(headerMenues != null && headerMenues.Count > 1)
        {
            startseitenItems.Add(new menuItem());
        }
        
        startseitenListItems.AddRange(Tools.feedItems);

        
        if(!fromCache)
        {
            // Tracking runs only on the non-cache pass and only if a NEWSADOO item is present.
            if(Tools.feedItems.Any(a => a.Ot == "NEWSADOO"))
            {
                Tools.TrackNewsadooExtraFunktion(false);
            }
        }
        
        // The bound collections and controls may only be changed on the main thread.
        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
        {
            isCacheLoading = fromCache;
            if(startseitenItems != null && startseitenItems.Any())
            {
                // In landscape the page keeps just the waste calendar group and the menu row,
                // dropping the config and quick-link entries.
                if(LayoutDimensions.Instance.isLandscape) // landscape
                {
                    startseitenItems.Clear();
                    if(groupKal != null)
                        startseitenItems.Add(groupKal);
                        
                    if(headerMenues != null && headerMenues.Count > 1)
                    {
                        startseitenItems.Add(new menuItem());
                    }
                }
                
                StartseiteItems.Clear();
                feedFilterItems.Clear();
                ResetTemplate();
                // Only tabs with ShowInList set become filters, sorted by their order value, so
                // "all" (0) precedes the 3 and 999 categories.
                feedFilterItems.AddRange(headerMenues.Where(w => w.ShowInList).OrderBy(o => o.Reihung), NotifyCollectionChangedAction.Add);
                // Items with HideInAlleList set, such as the Kmnid copies, are left out of the
                // displayed list.
                StartseiteItems.AddRange(startseitenItems.Union(startseitenListItems.Where(w => !w.HideInAlleList)), NotifyCollectionChangedAction.Add);
                StartseiteItems.Add(footerItem);
                // Both branches release a waiting caller and stop the busy indicator, so neither
                // is left hanging when the page is empty.
                if(areWaitUIThread != null) areWaitUIThread.Set();
                if(busyIndicator != null) busyIndicator.setLoading(false);
            }
            else
            {
                if(areWaitUIThread != null) areWaitUIThread.Set();
                if(busyIndicator != null) busyIndicator.setLoading(false);
            }
            
            if(fromCache)
            {
                if(reloadPageOnly)
                {
                    OnContentLoaded(new QuaroRix.Views.ViewContainer.ContentLoadedEventArgs(){loadSuccess = true, connection = connection});
                }
                else
                {
                    // Removes the copilot border and stops its timer before the follow-up load;
                    // LoadCopilotButton runs again on the non-cache pass.
                    if (copilotBorder != null)
                    {
                        alRootLayout.Children.Remove(copilotBorder);
                        copilotBorder = null;
                        if (timerCopilot != null && timerCopilot.IsRunning)
                        {
                            timerCopilot.Stop();
                            timerCopilot = null;
                        }
                    }
                  
                    
                    // With cached feed items the page is reported as loaded right away, and
                    // fireContentLoaded is then passed to LoadData as false.
                    if(Tools.feedItems.Count > 0)
                    {
                        fireContentLoaded = false;
                        OnContentLoaded(new QuaroRix.Views.ViewContainer.ContentLoadedEventArgs(){loadSuccess = true, connection = connection});
                    }
                    Task.Factory.StartNew(() => LoadData(connection, false, reloadPageOnly, null, null, fireContentLoaded));
                }
            }
            else
            {
                // Weather is skipped for that app variant and in landscape.
                if(App.ApplicationRunAs != App.AppRunAs.Gem2GoSOLNOREN && !LayoutDimensions.Instance.isLandscape)
                    LoadWetter(connection);
                
                LoadCopilotButton();
                LoadBarrierefreiheitsButton();
                if(KioskGnr == 0)
                    LoadGewinnspiel(connection);
                if(fireContentLoaded)
                    OnContentLoaded(new QuaroRix.Views.ViewContainer.ContentLoadedEventArgs(){loadSuccess = true, connection = connection});
            }
            
            // Ends the pull-to-refresh state on every path.
            collectionViewList.IsRefreshing = false;
        });
        
         
        
    }
}
