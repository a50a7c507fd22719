/*
 * Builds the Bonuswelt list by fetching coupons, stamp passes, news, the general feed and
 * participating companies in five parallel requests. All of these are merged into one list of
 * jsonBonusPraemienlist entries, each tagged with a Funktion. Events and NEWSADOO entries are
 * derived from feed items published by those companies. When a GPS fix is available, each entry
 * with companies is tied to the nearest one; otherwise it is tied to the first. loadListData then
 * builds the company, kind, place and municipality filters and a horizontal tab bar. Every filter
 * change sets a shared selection field and rebuilds OriginalList from FilteredList, and taps on
 * entries are routed through DoSwitchContent.
 */
using System.Collections.Specialized;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui.Graphics;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static QuaroRix.Sql.userSetting;

namespace QuaroRix.Views;



/// <summary>
/// List view for bonus entries. The fields below hold the state that loadListData, the filter and
/// tab handlers and FilteredList share, so a selection field must be set before FilteredList runs.
/// </summary>
public class bonusweltPraemienListView : MasterListView
{
    public bonusweltPraemienListView() : base(true, true)
    {
    }


#region Count and Filter
    protected override bool ListHasSubtitle()
    {
        return false;
    }
#endregion

    /// <summary>
    /// Reports bonusweltcoupon as the tap function, but DoSwitchContent picks the actual target per
    /// item from the item's own Funktion.
    /// </summary>
    protected override Gem2GoFunktion ItemTappedFunction()
    {
        return Gem2GoFunktion.bonusweltcoupon;
    }

    /// <summary>
    /// Adds no behaviour of its own and only passes the call to the base class.
    /// </summary>
    public override bool OnBackButtonPressed()
    {
        return base.OnBackButtonPressed();
    }

    /// <summary>
    /// Handles only ItemTappedEventArgs, and only when the tapped item is exactly of type
    /// bonusPraemienItem. Any other event or item type is ignored without switching content.
    /// </summary>
    protected override void DoSwitchContent(object sender, EventArgs e)
    {
        if(e is ItemTappedEventArgs eitem)
        {
            object item = eitem.Item;
            // An exact type comparison, so an instance of a subclass of bonusPraemienItem does not
            // match and its tap does nothing here.
            if(item.GetType() == typeof(bonusPraemienItem))
            {
                // load Bonuswelt
                bonusPraemienItem bItem = (bonusPraemienItem)item;
                Gem2GoFunktion inFunktion = bItem.Funktion;
                // Entries built from NEWSADOO feed items navigate by their feed item's
                // KachelFunktion instead of the bonus item's Funktion.
                if (bItem.FeedItem != null && bItem.FeedItem.Ot == "NEWSADOO")
                {
                    feedItem gItem = bItem.FeedItem;
                    inFunktion = gItem.KachelFunktion;
                    // With an external link the target becomes an htmlView, and the bonus item is
                    // swapped for an htmlLinkItem. SourceItemData therefore carries the link and
                    // not the entry, and the click is reported to Newsadoo tracking.
                    if (!string.IsNullOrEmpty(gItem.ExternalLink))
                    {
                        string link = gItem.ExternalLink;
                        inFunktion = Gem2GoFunktion.htmlView;
                        item = new htmlLinkItem { Url = link };
                        if(gItem.Ot == "NEWSADOO")
                            Tools.TrackNewsadooAction(gItem.onrAsInt,gItem.NewsadooObjType, NewsadooTracking.NewsadooAction.click, gItem.ExternalLink);
                    }
                }

                // Tile position, id and guid plus the additional-filter flag are taken from
                // _loaderData, so the opened view keeps the context this list was loaded with.
                OnSwitchContent(sender, new LoadContentEventArgs
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = inFunktion,
                    KachelPosition = _loaderData.KachelPosition,
                    KachelId = _loaderData.KachelId,
                    KachelGid = _loaderData.KachelGuid,
                    SourceItemData = (itemBase)item,
                    ShowAdditionalFilter = _loaderData.ShowAdditionalFilter
                });

            }
        }
    }

    private enum BonusWeltTabSelector
    {
        All,
        Coupon,
        Stempelpass,
        News,
        Veranstaltung,
        Unternehmen
    }

    /// <summary>
    /// Stays null in kiosk mode or without location permission, and every distance calculation is
    /// skipped while it is null.
    /// </summary>
    App.GpsLocation gpsLocation;
    TorreviaFilterCombo comboGmdFilter = null;
    /// <summary>
    /// Null means no municipality restriction. Otherwise it holds a single municipality number
    /// taken from the preselected entry of gmdFilter.
    /// </summary>
    List<int> selGnrs;
    /// <summary>
    /// Null means no place restriction; otherwise the place names are compared case-insensitively
    /// with each item's OrtFilter.
    /// </summary>
    List<string> selOrt = null;
    List<TorreviaFilterObj> gmdFilter = null;
    List<TorreviaFilterObj> ortFilter = null;
    List<favoritObjektItem> favObj;
    TorreviaFilterCombo comboGSFilter = null;
    TorreviaFilterCombo comboObjFilter = null;
    TorreviaFilterCombo comboOrtFilter = null;
    /// <summary>
    /// 0 means all companies, which matches the Value 0 of the leading "all" entry in the company
    /// combo.
    /// </summary>
    int selGsOnr = 0;
    /// <summary>
    /// undefined means all kinds, which matches the leading "all" entry in the kind combo.
    /// </summary>
    Gem2GoFunktion selObjId = Gem2GoFunktion.undefined;
    /// <summary>
    /// Tab to preselect, derived from the list function the view was opened with. undefined leaves
    /// the "All" tab selected.
    /// </summary>
    Gem2GoFunktion _tabselector = Gem2GoFunktion.bonuswelt;
    /// <summary>
    /// Tab items for the header bar. The first entry is always the "All" tab, followed by one tab
    /// per Funktion in order of first appearance.
    /// </summary>
    RangeObservableCollection<groupTabItem> feedHeaderFilter = new RangeObservableCollection<groupTabItem>();
    List<jsonBonusPraemienlist> bonusPraemienList;
    /// <summary>
    /// Complete converted result of the load; FilteredList always starts from this unfiltered set.
    /// </summary>
    List<bonusPraemienItem> itemData;
    TorreviaCollectionView collectionvFilterItems;
    /// <summary>
    /// Currently selected tab. FilteredList reads gItem.Funktion, so it has to be set before the
    /// first filter call.
    /// </summary>
    groupTabItem gItem;
 
    
    /// <summary>
    /// Runs the whole load in order: fetch, merge, assign nearest company and favourites, build
    /// filters, convert items, build tabs, then create the UI on the main thread. It blocks until
    /// all five requests have returned.
    /// </summary>
    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        templates.connection = connection;
        // Tap events from the templates are routed to DoSwitchContent, and every other event,
        // including null, goes straight to OnSwitchContent.
        templates.Clicked += delegate (object s, EventArgs e)
        {
            if (e != null)
            {
                if (e.GetType() == typeof(Microsoft.Maui.Controls.ItemTappedEventArgs))
                {
                    DoSwitchContent(s, e);
                    return;
                }
            }
            OnSwitchContent(s, e);
        };

        // Maps the list function the view was opened with to the tab it should start on. For
        // example, bonusweltnewslist selects the news tab and bonusweltunternehmenlist the company
        // tab.
        Gem2GoFunktion funk = data.Funktion;
        switch (funk)
        {
            case Gem2GoFunktion.bonusweltcouponlist:
                _tabselector = Gem2GoFunktion.bonusweltcoupon;
                break;
            case Gem2GoFunktion.bonusweltstempelpasslist:
                _tabselector = Gem2GoFunktion.bonusweltstempelpass;
                break;
            case Gem2GoFunktion.bonusweltnewslist:
                _tabselector = Gem2GoFunktion.news;
                break;
            case Gem2GoFunktion.bonusweltveranstaltunglist:
                _tabselector = Gem2GoFunktion.veranstaltung;
                break;
            case Gem2GoFunktion.bonusweltunternehmenlist:
                _tabselector = Gem2GoFunktion.gelbeseite;
                break;
            // A standalone Bonuswelt pin starts on the "All" tab.
            default: // für Bonuswelt eigenständige Pin
                _tabselector = Gem2GoFunktion.undefined;
                break;
        }

        // The five requests run concurrently on the thread pool, and each writes only its own
        // local list, so they do not share writes.
        List<Task> taskList = new List<Task>();
        bonusPraemienList = new List<jsonBonusPraemienlist>();
        List<jsonBonusPraemienlist> bonusCouponList = new List<jsonBonusPraemienlist>();
        List<jsonBonusPraemienlist> bonusStempelpassList = new List<jsonBonusPraemienlist>();
        List<jsonBonusPraemienlist> bonusNewsList = new List<jsonBonusPraemienlist>();
        List<jsonFeed> jfeedItems = new List<jsonFeed>();
        List<jsonGelbeSeiteListItem>? bonusUnternehmenList = new List<jsonGelbeSeiteListItem>(); ;
        taskList.Add(Task.Run(async () =>
        {
            var o = await connection.getDataList<jsonBonusPraemienlist>(Gem2GoFunktion.bonusweltcouponlist.ToString(), null);
            bonusCouponList = o;
        }));
        taskList.Add(Task.Run(async () =>
        {
            var o = await connection.getDataList<jsonBonusPraemienlist>(Gem2GoFunktion.bonusweltstempelpasslist.ToString(), null);
            bonusStempelpassList = o;
        }));
        taskList.Add(Task.Run(async () =>
        {
            var o = await connection.getDataList<jsonBonusPraemienlist>(Gem2GoFunktion.bonusweltnewslist.ToString(), null);
            bonusNewsList = o;
        }));
        taskList.Add(Task.Run(async () =>
        {
            var o = await connection.getDataList<jsonFeed>(Gem2GoFunktion.feedlist.ToString(), []);
            jfeedItems = o;
        }));
        taskList.Add(Task.Run(async () =>
        {
            bonusUnternehmenList = connection.getDataList<jsonGelbeSeiteListItem>(Gem2GoFunktion.bonusweltunternehmenlist.ToString(), null).Result;
        }));

        // Blocks until all five requests have finished. If any of them throws, Task.WaitAll raises
        // an AggregateException and the rest of the load does not run.
        Task.WaitAll(taskList.ToArray());

        // News entries take their validity date from datum, and each source list is tagged with
        // its Funktion before merging, since the JSON does not say which request it came from.
        if(bonusNewsList != null && bonusNewsList.Count > 0)
        {
            bonusNewsList.ForEach(f =>
            {
                f.Funktion = Gem2GoFunktion.news;
                f.gueltigAb = f.datum;
                 
            });
            bonusPraemienList.AddRange(bonusNewsList);
        }
        if(bonusCouponList != null && bonusCouponList.Count > 0)
        {
            bonusCouponList.ForEach(f =>
            {
                f.Funktion= Gem2GoFunktion.bonusweltcoupon;
            });
            bonusPraemienList.AddRange(bonusCouponList);
        }
        if(bonusStempelpassList != null && bonusStempelpassList.Count > 0)
        {
            bonusStempelpassList.ForEach(f =>
            {
                f.Funktion = Gem2GoFunktion.bonusweltstempelpass;
            });
            bonusPraemienList.AddRange(bonusStempelpassList);
        }

        // Each company becomes its own entry with itself as the only element of gslist. Feed items
        // are considered only when at least one company was returned.
        if(bonusUnternehmenList != null && bonusUnternehmenList.Count > 0)
        {
            List<jsonBonusPraemienlist> unternehmenPraemienList = new List<jsonBonusPraemienlist>();
            foreach(var item in bonusUnternehmenList)
            {
                unternehmenPraemienList.Add(new jsonBonusPraemienlist
                {
                    onr = item.onr,
                    onrgnr = item.onrgnr,
                    gslist = new List<jsonGelbeSeiteListItem> { item },
                    Funktion = Gem2GoFunktion.gelbeseite,
                    bez = item.bez,
                    foto = item.foto,
                    imgw = item.imgw,
                    imgh = item.imgh,
                    mapicon = item.mapicon,
                    mapicondesc = item.mapicondesc,
                    gueltigAb = item.edate != DateTime.MinValue ? item.edate : DateTime.MinValue,
                });
            }
            if (jfeedItems != null)
            {
                // Keeps only feed items whose publisher number equals the onr of one of the
                // returned companies.
                List<jsonFeed> filteredFeedItems = jfeedItems.Where(w => unternehmenPraemienList.Any(a => a.onr == w.publisheronr)).ToList();

                // Event entries get every company with the publisher's number as gslist. Their
                // ticks count the time until the feed sort date, so an event sorting in 2 days
                // gets a smaller value than one sorting in 5 days.
                List<jsonFeed> veranstaltungsfeedItems = filteredFeedItems.Where(w => w.ot == "VERANSTALTUNG").ToList();
                if (veranstaltungsfeedItems != null && veranstaltungsfeedItems.Any())
                {
                    List<jsonBonusPraemienlist> praemienList = new List<jsonBonusPraemienlist>();
                    foreach (jsonFeed item in veranstaltungsfeedItems)
                    {
                        praemienList.Add(
                            new jsonBonusPraemienlist
                            {
                                id = item.id,
                                onr = item.onr,
                                onrgnr = item.onrgnr,
                                gslist = bonusUnternehmenList.Where(f => f.onr == item.publisheronr).ToList(),
                                Funktion = Gem2GoFunktion.veranstaltung,
                                bez = item.name,
                                foto = item.img,
                                start = item.start,
                                gueltigAb = item.edate != DateTime.MinValue ? item.edate.ToUniversalTime() : DateTime.MinValue,
                                imgw = item.imgw,
                                imgh = item.imgh,
                                ticks = (item.sort - DateTime.Now).Ticks,
                                loaded = false
                            }
                        );
                    }
                    bonusPraemienList.AddRange(praemienList);
                }
                // NEWSADOO entries have no gslist, so the nearest-company pass skips them. Their
                // ticks run the other way, so an item sorted 1 hour ago gets a smaller value than
                // one sorted 3 days ago, and the original feed item is kept in senderItem.
                var newsadooFeedItems = filteredFeedItems.Where(w => w.ot == "NEWSADOO").ToList();
                if(newsadooFeedItems != null && newsadooFeedItems.Any())
                {
                    List<jsonBonusPraemienlist> praemienList = new List<jsonBonusPraemienlist>();
                    foreach(var item in  newsadooFeedItems)
                    {
                        praemienList.Add(new jsonBonusPraemienlist
                        {
                            id = item.id,
                            onr = item.onr,
                            onrgnr = item.onrgnr,
                            Funktion = Gem2GoFunktion.news,
                            bez = item.name,
                            foto = item.img,
                            start = item.start,
                            gueltigAb = item.edate != DateTime.MinValue ? item.edate.ToUniversalTime() : DateTime.MinValue,
                            imgw = item.imgw,
                            imgh = item.imgh,
                            ticks = (DateTime.Now - item.sort).Ticks,
                            loaded = false,
                            senderItem = item
                        });
                    }
                    bonusPraemienList.AddRange(praemienList);
                }
            }
            // Company entries are appended after the entries derived from the feed; the displayed
            // order comes from the sort in FilteredList.
            bonusPraemienList.AddRange(unternehmenPraemienList);
        }
        if(bonusPraemienList != null)
        {
            addActionBarItem(ActionType.ListAndMap, null);
            // Favourite objects of the current municipality, used for both favourite flags below.
            favObj = SqlDatabase.favoritObjektGetList(connection.Gnr);
            if (bonusPraemienList.Count > 0)
            {
                // A GPS fix is only requested outside kiosk mode (KioskGnr 0) and when the
                // location permission check succeeds.
                if (App.KioskGnr == 0)
                    if (App.CheckPermission([App.AppPermission.Location], false) == true)
                        gpsLocation = App.GetGpsLocation(false);

                foreach (jsonBonusPraemienlist bonusCoupon in bonusPraemienList)
                {
                    // Picks the nearest company, with double.MinValue marking that no distance was
                    // found yet. Results equal to double.MaxValue are skipped. For example,
                    // companies at 3.2 km and 1.4 km select the second one, and Distance becomes
                    // lblDistance followed by "~1.4km".
                    if (bonusCoupon.gslist != null && bonusCoupon.gslist.Any())
                    {
                        string? gsName = null;
                        int gsOnr = int.MinValue;
                        int gsOnrGnr = int.MinValue;
                        string? gsOrt = null;
                        if (gpsLocation != null)
                        {
                            double distance = double.MinValue;
                            foreach (jsonGelbeSeiteListItem gsItem in bonusCoupon.gslist)
                            {
                                double dis = gpsTools.Distance2Postition(gpsLocation.lat, gpsLocation.lng, gsItem.latitude, gsItem.longitude);
                                if (dis != double.MaxValue)
                                {
                                    if (distance == double.MinValue || distance > dis)
                                    {
                                        distance = dis;
                                        gsName = gsItem.bez;
                                        gsOnr = gsItem.onrAsInt;
                                        gsOnrGnr = gsItem.onrGnrAsInt;
                                        gsOrt = gsItem.adrort;
                                    }
                                }
                            }
                            if(distance != double.MinValue)
                            {
                                bonusCoupon.GelbeseiteName = gsName;
                                bonusCoupon.GelbeseiteOnr = gsOnr;
                                bonusCoupon.GelbeseiteOnrGnr = gsOnrGnr;
                                bonusCoupon.GelbeseiteOrt = gsOrt;
                                bonusCoupon.Distance = String.Format(AppResourceTexts.lblDistance + " ~{0:F1}km", distance);
                            }
                        }
                        // Without GPS or without any measurable distance, each of the four values
                        // falls back separately to the first company in gslist.
                        if(gsName == null)
                        {
                            bonusCoupon.GelbeseiteName = bonusCoupon.gslist.FirstOrDefault().bez;
                        }
                        if(gsOnr == int.MinValue)
                        {
                            bonusCoupon.GelbeseiteOnr = bonusCoupon.gslist.FirstOrDefault().onrAsInt;
                        }
                        if (gsOnrGnr == int.MinValue)
                        {
                            bonusCoupon.GelbeseiteOnrGnr = bonusCoupon.gslist.FirstOrDefault().onrGnrAsInt;
                        }
                        if (gsOrt == null)
                        {
                            bonusCoupon.GelbeseiteOrt = bonusCoupon.gslist.FirstOrDefault().adrort;
                        }
                        // Trims gslist to the entries of the chosen company number. Later lookups
                        // of the first company, such as the map pins and AddDistanceForGelbeseite,
                        // then refer to the company this entry shows.
                        bonusCoupon.gslist = bonusCoupon.gslist.Where(w => w.onrAsInt == bonusCoupon.GelbeseiteOnr).ToList();
                    }
                    // The entry is a favourite when both its object number and municipality number
                    // match a favourite. The company flag uses the company's municipality number
                    // when it is positive, and otherwise the entry's own.
                    bonusCoupon.IsFavorit = favObj != null && favObj.Any(f => f.onrAsInt == bonusCoupon.onrAsInt && f.onrGnrAsInt == bonusCoupon.onrGnrAsInt);
                    bonusCoupon.IsGelbeseiteFavorit = favObj != null && favObj.Any(a => a.onrAsInt == bonusCoupon.GelbeseiteOnr && a.onrGnrAsInt == (bonusCoupon.GelbeseiteOnrGnr > 0 ? bonusCoupon.GelbeseiteOnrGnr : bonusCoupon.onrGnrAsInt));
                }
            }

            List<TorreviaFilterObj> gsFilter = null;
            if (bonusPraemienList.Count > 0)
            {
                // Companies are grouped by number and name and sorted by name. A number that
                // appears with two different names therefore yields two combo entries.
                var gsL = bonusPraemienList.Where(w => w.GelbeseiteOnr > 0).GroupBy(x => new { id = x.GelbeseiteOnr, bez = x.GelbeseiteName }).OrderBy(o => o.Key.bez).ToList();
                if (gsL != null && gsL.Count() > 0)
                {
                    gsFilter = new List<TorreviaFilterObj>();
                    foreach (var g in gsL)
                    {
                        gsFilter.Add(new TorreviaFilterObj { Value = g.Key.id, Text = g.Key.bez });
                    }
                    if (gsFilter.Count > 0)
                        gsFilter.Insert(0, new TorreviaFilterObj { Value = 0, Text = AppResourceTexts.lblAlle });
                }
            }

            List<TorreviaFilterObj> artFilter = null;
            if (bonusPraemienList.Count > 0)
            {
                // One kind per Funktion, ordered by the enum name as a string, with display texts
                // from GetFunktionBez. The leading "all" entry carries undefined.
                var artL = bonusPraemienList.GroupBy(x => new { id = x.Funktion }).OrderBy(o => o.Key.id.ToString()).ToList();
                if (artL != null && artL.Count() > 0)
                {
                    artFilter = new List<TorreviaFilterObj>();
                    foreach (var g in artL)
                    {
                        artFilter.Add(new TorreviaFilterObj { Value = g.Key.id, Text = GetFunktionBez(g.Key.id) });
                    }
                    if (artFilter.Count > 0)
                        artFilter.Insert(0, new TorreviaFilterObj { Value = Gem2GoFunktion.undefined, Text = AppResourceTexts.lblAlle });
                }
            }



            if (bonusPraemienList.Count > 0)
            {
                // When the municipality filter comes back with a preselected entry, only the first
                // selected one is used as the initial restriction.
                gmdFilter = GetGmdFilter(connection, bonusPraemienList, SettingType.BonusCouponGmdFilter);

                if(gmdFilter != null)
                {
                    if (gmdFilter.Any(a => a.IsSelected))
                    {
                        selGnrs = new List<int> { (int)gmdFilter.FirstOrDefault(f => f.IsSelected).Value };
                    }
                }

                ortFilter = GetOrtFilter(bonusPraemienList);
            }
            // Rebuilds the tabs from scratch with "All" first and switched on, and gItem starts on
            // it.
            feedHeaderFilter.Clear();
            feedHeaderFilter.Add(new groupTabItem(AppResourceTexts.lblAll, null, Gem2GoFunktion.undefined)
            {
                TextColor = ThemeColor.Instance.ColorSecondary,
                EnableColor = ThemeColor.Instance.ColorSecondary,
                IsOn = true
            });
            gItem = feedHeaderFilter.FirstOrDefault();
            itemData = new List<bonusPraemienItem>();
            // Converts each merged entry into a list item. Where the converted item has
            // coordinates, its Distance is set again in the plain "x.x km" form without the
            // distance label.
            foreach (var bp in bonusPraemienList)
            {
                bonusPraemienItem coupon = new bonusPraemienItem(connection, false);
                coupon.loadFromJson(connection.Gnr, true, bp);

                if (gpsLocation != null && !Double.IsNaN(coupon.Latitude) && !Double.IsNaN(coupon.Longitude))
                {
                    coupon.Distance = String.Format("{0:F1} km", gpsTools.Distance2Postition(gpsLocation.lat, gpsLocation.lng, coupon.Latitude, coupon.Longitude));
                }
                SetGemeindename(gmdFilter, coupon, null);
                coupon.IsBookmarked = Tools.bookmarkItems.Any(a => a.onrAsInt == coupon.onrAsInt && a.onrGnrAsInt == coupon.onrGnrAsInt);
                // Items that come from Newsadoo never offer a reminder.
                if(coupon.Ot == "NEWSADOO")
                    coupon.HasReminder = false;
                itemData.Add(coupon);
                // Adds a tab the first time a Funktion appears. For example, a view opened with
                // bonusweltnewslist has _tabselector news, and the News tab created here becomes
                // gItem.
                if (!feedHeaderFilter.Any(a => a.Funktion == coupon.Funktion))
                {
                    feedHeaderFilter.Add(new groupTabItem(coupon.GetTabHeaderFunktionBez(), null, coupon.Funktion)
                    {
                        TextColor = ThemeColor.Instance.ColorBody1Dark,
                        EnableColor = Colors.Transparent
                    });
                    if(_tabselector == coupon.Funktion)
                    {
                        gItem = feedHeaderFilter.LastOrDefault();
                    }
                }
            }
            
            // Only a preselected tab other than "All" needs its colours switched; the "All" tab
            // was already created switched on.
            if(gItem.Funktion != Gem2GoFunktion.undefined)
            {
                foreach(var ft in feedHeaderFilter)
                {
                    if (ft == gItem)
                    {
                        ft.TextColor = ThemeColor.Instance.ColorSecondary;
                        ft.EnableColor = ThemeColor.Instance.ColorSecondary;
                        ft.IsOn = true;
                    }
                    else
                    {
                        ft.TextColor = ThemeColor.Instance.ColorBody1Dark;
                        ft.EnableColor = Colors.Transparent;
                        ft.IsOn = false;
                    }
                }
            }
            // OriginalList starts with every item. Only when at least one filter combo exists is
            // it replaced below by the FilteredList result.
            OriginalList.AddRange(itemData);
            if (ortFilter != null)
            {
                comboOrtFilter = new TorreviaFilterCombo(AppResourceTexts.lblOrt, ortFilter,
                    AppResourceTexts.lblKeineAuswahl, true, false, true);
                comboOrtFilter.SwitchContent += delegate (object s, EventArgs e)
                {
                    OnSwitchContent(s, e);
                };
                comboOrtFilter.SelectionChanged += delegate (object s, ObjectEventArgs e)
                {
                    // An empty selection is turned into null rather than an empty list, because an
                    // empty list would match no item in FilteredList.
                    selOrt = comboOrtFilter.SelectedItems != null ? comboOrtFilter.SelectedItems.Select(a => (string)a.Value).ToList() : null;

                    // Every filter handler follows the same order: set the selection field,
                    // rebuild OriginalList from FilteredList, then call FilterList. Swapping the
                    // first two steps would filter with the old selection.
                    OriginalList.Clear();
                    OriginalList.AddRange(FilteredList());
                    FilterList();

                };
                filters.Add(comboOrtFilter);
            }
            if (artFilter != null)
            {
                comboObjFilter = new TorreviaFilterCombo("Art", artFilter);
                comboObjFilter.SwitchContent += delegate (object s, EventArgs e)
                {
                    OnSwitchContent(s, e);
                };
                comboObjFilter.SelectionChanged += delegate (object s, ObjectEventArgs e)
                {
                    OriginalList.Clear();
                    // The selected value is the Funktion stored in the kind combo, with undefined
                    // for the "all" entry.
                    selObjId = (Gem2GoFunktion)comboObjFilter.SelectedItem.Value;
                    OriginalList.AddRange(FilteredList());
                    FilterList();
                };
                filters.Add(comboObjFilter);
            }
            if (gsFilter != null)
            {
                comboGSFilter = new TorreviaFilterCombo(AppResourceTexts.lblBonusweltUnternehmen, gsFilter);
                comboGSFilter.SwitchContent += delegate (object s, EventArgs e)
                {
                    OnSwitchContent(s, e);
                };
                comboGSFilter.SelectionChanged += delegate (object s, ObjectEventArgs e)
                {
                    OriginalList.Clear();
                    // The selected company number; 0 for the "all" entry clears the company
                    // restriction.
                    selGsOnr = Convert.ToInt32(comboGSFilter.SelectedItem.ValueAsInt);
                    OriginalList.AddRange(FilteredList());
                    FilterList();
                };
                filters.Add(comboGSFilter);
            }
            if (filters.Any())
            {
                OriginalList.Clear();
                OriginalList.AddRange(FilteredList());
            }
            // Controls are created on the main thread, because the loading code above may run off
            // it.
            MainThread.BeginInvokeOnMainThread(() => {
                StackLayout slFilterHeader = new StackLayout();
                slFilterHeader.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
                collectionvFilterItems = new TorreviaCollectionView();
                collectionvFilterItems.HorizontalOptions = LayoutOptions.Start;
                collectionvFilterItems.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal);
                collectionvFilterItems.ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems;
                collectionvFilterItems.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset;
                // Bound one time to feedHeaderFilter, which loadListData has already filled at
                // this point.
                collectionvFilterItems.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = feedHeaderFilter, Mode = BindingMode.OneTime });
                // The tab bar width is the current container width minus the header's left and
                // right padding.
                collectionvFilterItems.WidthRequest = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - slFilterHeader.Padding.HorizontalThickness);
                collectionvFilterItems.BackgroundColor= Colors.Transparent;
                // A tab tap selects the tab, recolours all tabs and refilters. SelectedItem is
                // reset to null so the same tab can be tapped again, and the call this reset
                // triggers is stopped by the null check.
                collectionvFilterItems.SelectionChanged += delegate (object sender, SelectionChangedEventArgs e) {
                    if (collectionvFilterItems.SelectedItem != null)
                    {
                        if (collectionvFilterItems.SelectedItem.GetType() == typeof(groupTabItem))
                            gItem = (groupTabItem)collectionvFilterItems.SelectedItem;
                        collectionvFilterItems.SelectedItem = null;
                        OriginalList.Clear();
                        if (gItem != null)
                        {
                            foreach (var ft in feedHeaderFilter)
                            {
                                if (ft == gItem)
                                {
                                    ft.TextColor = ThemeColor.Instance.ColorSecondary;
                                    ft.EnableColor = ThemeColor.Instance.ColorSecondary;
                                    ft.IsOn = true;
                                }
                                else
                                {
                                    ft.TextColor = ThemeColor.Instance.ColorBody1Dark;
                                    ft.EnableColor = Colors.Transparent;
                                    ft.IsOn = false;
                                }
                            }
                            OriginalList.AddRange(FilteredList());
                            FilterList();
                        }
                    }
                };
                collectionvFilterItems.ItemTemplate = templates.TabTemplate();
                Console.WriteLine("BonusPraemienListView: setting Tab Height");
                // Height is twice the tab label font size plus a spacing. For example, a 14-point
                // font with a spacing of 12 gives 40.
                collectionvFilterItems.HeightRequest = (int)((2 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTabViewHeader).FontSize) + LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12));
                slFilterHeader.Children.Add(collectionvFilterItems);
                slBeforeList.Children.Add(slFilterHeader);
                // The visible list is filled from OriginalList only after the tab header has been
                // added above it.
                Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
                // set the tab selection to the Default funktion if set
                if(gItem != null)
                {
                    int tabIndex = feedHeaderFilter.IndexOf(gItem);
                    // A preselected tab at index 0 is already visible. Any later tab is scrolled
                    // to once the bar has a valid height and the view is in the tree, checked
                    // every 50 ms.
                    if(tabIndex > 0)
                    {
                        Task.Factory.StartNew(async () => {
                            while (collectionvFilterItems.Height < 0 || !InTreeView)
                            {
                                await Task.Delay(50);
                            }
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                collectionvFilterItems.ScrollTo(tabIndex, -1, ScrollToPosition.Start, false);
                            });
                        });
                    }
                }
            });
        }
    }

    /// <summary>
    /// Sets Distance from the first company in GelbeSeiteList, which after the trim in loadListData
    /// is the chosen company. It does nothing without GPS, without companies or without
    /// coordinates.
    /// </summary>
    private void AddDistanceForGelbeseite(bonusPraemienItem coupon)
    {
        if (coupon.GelbeSeiteList != null && coupon.GelbeSeiteList.Any())
        {
            gelbeseiteItem tmpGS = coupon.GelbeSeiteList.FirstOrDefault();
            if (gpsLocation != null && !Double.IsNaN(tmpGS.Latitude) && !Double.IsNaN(tmpGS.Longitude))
            {
                coupon.Distance = String.Format(AppResourceTexts.lblDistance + " ~{0:F1}km", gpsTools.Distance2Postition(gpsLocation.lat, gpsLocation.lng, tmpGS.Latitude, tmpGS.Longitude));
            }
        }
    }

    /// <summary>
    /// Combines all selections on itemData and then sorts by Ticks and then by Bezeichnung. The
    /// "All" tab hides company entries, which are shown only on their own tab. For example, with
    /// the News tab selected and the kind combo on coupons, the result is empty.
    /// </summary>
    private IEnumerable<bonusPraemienItem> FilteredList()
    {
        var result = (from w in itemData
                      where (selGnrs == null || selGnrs.Any(a => a == w.onrGnrAsInt))
                      && (selOrt == null || selOrt.Any(a => a.Equals(w.OrtFilter, StringComparison.CurrentCultureIgnoreCase)))
                      && (selGsOnr == 0 || w.GelbeseiteOnr == selGsOnr)
                      &&((gItem.Funktion == Gem2GoFunktion.undefined && w.Funktion != Gem2GoFunktion.gelbeseite) || w.Funktion == gItem.Funktion)
                      && (selObjId == Gem2GoFunktion.undefined || w.Funktion == selObjId)
                      select w)
                      .OrderBy(t => t.Ticks).ThenBy(t => t.Bezeichnung);

        return result;
    }

    /// <summary>
    /// Creates one pin per currently displayed item that has a company with coordinates, placed at
    /// the first company in GelbeSeiteList. Tapping the pin opens the item with its own Funktion.
    /// </summary>
    public override mapViewData getOnMapClickData()
    {
        mapViewData data = new mapViewData();
        data.Pins = new List<mapViewDataPin>();
        foreach (bonusPraemienItem item in Items)
        {
            if (item != null && item.GelbeSeiteList != null && item.GelbeSeiteList.Any())
            {
                if (!Double.IsNaN(item.GelbeSeiteList.FirstOrDefault().Latitude) && !Double.IsNaN(item.GelbeSeiteList.FirstOrDefault().Longitude))
                {
                    data.Pins.Add(new mapViewDataPin
                    {
                        Latitude = item.GelbeSeiteList.FirstOrDefault().Latitude,
                        Longitude = item.GelbeSeiteList.FirstOrDefault().Longitude,
                        PinTitle = item.Title,
                        PinFoto = item.Foto,
                        PinIcon = item.MapIcon,
                        PinIconDesc = item.MapIconDesc,
                        ClickInfo = item.Text,
                        ClickActionData = new LoadContentEventArgs
                        {
                            TargetFunktion = item.Funktion,
                            SourceItemData = item,
                            Target = LoadContentEventArgs.SwitchTarget.GenericView
                        }
                    });
                }
            }
        }
        return data;
    }

    /// <summary>
    /// Labels for the kind combo; any Funktion not listed here gets an empty label.
    /// </summary>
    private string GetFunktionBez(Gem2GoFunktion funktion)
    {
        switch (funktion)
        {
            case Gem2GoFunktion.bonusweltcoupon:
                return "Gutscheine";
            case Gem2GoFunktion.bonusweltstempelpass:
                return "Stempelpässe";
            case Gem2GoFunktion.bonusweltgewinnspiel:
                return "Gewinnspiele";
            case Gem2GoFunktion.news:
                return "News";
            case Gem2GoFunktion.veranstaltung:
                return "Veranstaltung";
            case Gem2GoFunktion.gelbeseite:
                return "Unternehmen";
            default:
                return "";
        }
    }

    /// <summary>
    /// Created once on first use and reused afterwards. It holds twelve bonus templates, four for
    /// each of the landscape, portrait and square image aspects.
    /// </summary>
    BonusDataTemplateSelector? templateSelector;
    protected override DataTemplate GetTemplate()
    {
        if (templateSelector == null)
        {
            templateSelector = new BonusDataTemplateSelector();
            templateSelector.BonusTemplate = templates.BonusTemplate(ImgApect.Landscape, false, true, false, true, true);
            templateSelector.BonusTemplateWithMerken = templates.BonusTemplate(ImgApect.Landscape, true, true, false, true, true);
            templateSelector.BonusTemplateWithMerkenNewsadoo = templates.BonusTemplate(ImgApect.Landscape, true, true, true, true, true);
            templateSelector.BonusTemplateWithMerkenWithoutDate = templates.BonusTemplate(ImgApect.Landscape, true, false, false, true, true);

            templateSelector.BonusTemplatePortrait = templates.BonusTemplate(ImgApect.Portrait, false, true, false, true, true);
            templateSelector.BonusTemplatePortraitWithMerken = templates.BonusTemplate(ImgApect.Portrait, true, true, false, true, true);
            templateSelector.BonusTemplatePortraitWithMerkenNewsadoo = templates.BonusTemplate(ImgApect.Portrait, true, true, true, true, true);
            templateSelector.BonusTemplatePortraitWithMerkenWithoutDate = templates.BonusTemplate(ImgApect.Portrait, true, false, false, true, true);

            templateSelector.BonusTemplateSquare = templates.BonusTemplate(ImgApect.Square, false, true, false, true, true);
            templateSelector.BonusTemplateSquareWithMerken = templates.BonusTemplate(ImgApect.Square, true, true, false, true, true);
            templateSelector.BonusTemplateSquareWithMerkenNewsadoo = templates.BonusTemplate(ImgApect.Square, true, true, true, true, true);
            templateSelector.BonusTemplateSquareWithMerkenWithoutDate = templates.BonusTemplate(ImgApect.Square, true, false, false, true, true);
        }


        return templateSelector;
    }
}
