/*
 * Builds the detail page for one directory entry (a `gelbeseiteItem`), which can be a club or a
 * bonus-world object, and routes taps on it to other views. `loadDetailData` first fetches the
 * entry synchronously. It then runs parallel requests for calendar entries, events, news, feeds,
 * coupons, stamp passes and club interests, waits for all of them, and turns the JSON results into
 * item lists. Those lists feed two things: horizontal sliders built by `GetListSlilder`, and, when
 * any list has items, a `TorreviaTabView` whose selection handler shows or hides page containers
 * by their position. The fields hold the lists and filter state between a load and later taps.
 * Both `DoSwitchContent` overloads read them to open target views and to apply interest filter
 * chips. `ClearAllLists` runs at the start of every load so that a reload starts from empty lists.
 */
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using QuaroRix.Json;
using static QuaroRix.App;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using System.Collections.Specialized;
using System.Net;
using System.Text.RegularExpressions;
using Gem2Go.Contracts.Extensions;
using Microsoft.Maui.Storage;
using Microsoft.Maui.ApplicationModel;
using Color = Microsoft.Maui.Graphics.Color;

namespace QuaroRix.Views
{
    /// <summary>
    /// Detail view built on `MasterDetailView`. Each `loadDetailData` call rebuilds the header,
    /// action bar, containers, tab view and sliders from server data.
    /// </summary>
    public class gelbeseiteDetailView : MasterDetailView
    {
        #region Variablen

        /// <summary>
        /// Club interests the signed-in user has, filled during load and bound to the "my interest
        /// groups" slider. It is cleared and refilled on each load rather than replaced.
        /// </summary>
        public QuaroRix.Helpers.RangeObservableCollection<QuaroRix.Sql.itemBase> interesseItems = new RangeObservableCollection<itemBase>();
        /// <summary>
        /// Set when the page was opened from a club interest entry. When non-null, calendar loading
        /// is skipped, events and news are narrowed to that interest, and the header shows the
        /// interest name and member count.
        /// </summary>
        private Sql.vereinsInteresseItem vereinsInteresseSenderItem { get; set; }
        /// <summary>
        /// Rebuilt calendar items; replaced with a new list when calendar data arrives, otherwise
        /// left as cleared by `ClearAllLists`.
        /// </summary>
        List<itemBase> sqlKalenderList = new List<Sql.itemBase>();
        List<itemBase> sqlVeranstaltungList = new List<Sql.itemBase>();
        List<itemBase> sqlNewsList = new List<Sql.itemBase>();
        /// <summary>
        /// Coupon items. Unlike the calendar, event and news lists, this list is only appended to
        /// during load, so `ClearAllLists` is what keeps a reload from duplicating entries.
        /// </summary>
        List<itemBase> couponItems = new List<Sql.itemBase>();
        /// <summary>
        /// Stamp pass items, appended to during load in the same way as `couponItems` and cleared
        /// only by `ClearAllLists`.
        /// </summary>
        List<itemBase> stempelpassItems = new List<Sql.itemBase>();
        /// <summary>
        /// Tab definitions passed to `TorreviaTabView`: the overview tab first, then one tab per
        /// non-empty list, then the contact tab last.
        /// </summary>
        private List<groupTabItem> groupTabItems = new List<groupTabItem>();
        /// <summary>
        /// Filter chips the user has currently selected, kept unique by `ValueAsInt`. They drive
        /// both the tab view filter and the slider rebinding in `DoSwitchContent`.
        /// </summary>
        private List<TorreviaFilterObjTemplate> filterItems = new List<TorreviaFilterObjTemplate>();
        busyIndicatorView busyLoader;
        /// <summary>
        /// The entry being shown. It is replaced once in the constructor and then refilled in place
        /// by `loadFromJson` on each load.
        /// </summary>
        gelbeseiteItem itemData { get; set; }
        /// <summary>
        /// Club interests from the server; after loading, only those whose `gsonr` equals the
        /// requested `DetailOnr` remain.
        /// </summary>
        List<jsonInteressenItem> pushListInteressenVereine;
        List<jsonVereinsInteresse> vereinsInteresseList;
        /// <summary>
        /// The user's club interests that have `HasInteresse` set. It is used to decide the
        /// internal-club flag on the event request and to match tapped events to an interest.
        /// </summary>
        List<vereinsInteresseItem> filteredSqlVereinsList;
        /// <summary>
        /// News slider collection view, kept so the filter handler can rebind its items; null when
        /// no news slider exists.
        /// </summary>
        TorreviaCollectionView horizontalFilterCollectionViewNews;
        /// <summary>
        /// Event slider collection view, kept for rebinding by the filter handler; null when no
        /// event slider exists.
        /// </summary>
        TorreviaCollectionView horizontalFilterCollectionViewVeranstaltungen;
        TorreviaTabView tabView;
        /// <summary>
        /// Container count recorded right after the tab view was added. The tab selection handler
        /// skips the child at this position so that the tab view itself always stays visible.
        /// </summary>
        int tabBlock;
        /// <summary>
        /// Container count taken just before the contact-related containers are added. With
        /// `contactblockContainerEnd` it bounds the children shown on the contact tab.
        /// </summary>
        int contactblockContainerStart;
        /// <summary>
        /// Container count after the contact-related containers. If it equals the start value, no
        /// contact content was added and the contact tab is removed.
        /// </summary>
        int contactblockContainerEnd;
        #endregion Variablen

        #region Ctor

        /// <summary>
        /// Stores the shared busy indicator, which is later switched on while a club invitation is
        /// accepted and off again if that fails. It also sizes the header image converter to the
        /// list image width and height from the layout settings.
        /// </summary>
        public gelbeseiteDetailView(busyIndicatorView busyLoader) : base(false, null, true, false)
        {
            this.busyLoader = busyLoader;
            this.itemData = new Sql.gelbeseiteItem();
            headerImageConverter = new ImageSourceValueConverter
            {
                PreferedWidth = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage),
                PreferedHeight = (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ListImage)
            };
        }

        #endregion Ctor

        #region Overrides

        /// <summary>
        /// Sharing is always offered for this page.
        /// </summary>
        public override bool CanShare()
        {
            return true;
        }

        /// <summary>
        /// Lets the tab view handle the back button first. If it can go back, the press is
        /// consumed; otherwise the base class decides.
        /// </summary>
        public override bool OnBackButtonPressed()
        {
            if(tabView != null && tabView.groupItems != null)
            {
                if (tabView.CanGoBack())
                    return true;
            }
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// Returns a single map pin built from the entry's coordinates, title, photo and map icon,
        /// or null if no entry is set.
        /// </summary>
        public override mapViewData getOnMapClickData()
        {
            if (itemData == null)
                return null;

            var retData = new mapViewData()
            {
                Pins = new List<mapViewDataPin>()
            };

            retData.Pins.Add(new mapViewDataPin
            {
                Latitude = itemData.Latitude,
                Longitude = itemData.Longitude,
                PinTitle = itemData.Title,
                PinFoto = itemData.Foto,
                PinIcon = itemData.MapIcon,
                PinIconDesc = itemData.MapIconDesc
            });
            return retData;
        }

        /// <summary>
        /// Loads and renders the whole page. The steps run in this order: fetch the entry; fetch
        /// club interests synchronously; start parallel list requests and wait for them; convert
        /// the results; add action bar items, then the header; build tabs; add the description,
        /// sliders and contact containers; finally schedule any subscription or invitation dialogs.
        /// Nothing past the first request is built unless the server returns exactly one entry.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            // Resets every list and the filter selection so that this load does not mix with the
            // previous one; coupon and stamp pass items would otherwise accumulate.
            this.ClearAllLists();
            // Product categories and tags are requested, and later shown, only when the entry the
            // user came from already had product categories.
            bool showProdAndTags = false;
            if(data.SourceItem != null && data.SourceItem is gelbeseiteItem)
            {
                var gelSIt = (gelbeseiteItem)data.SourceItem;
                if (gelSIt.ProduktKategorieList != null && gelSIt.ProduktKategorieList.Any())
                    showProdAndTags = true;
            }

            // The club invitation token is read before anything else. A non-empty value triggers
            // the invitation dialog at the end of the load; an empty string is the default when no
            // token is stored.
            var gToken = SqlDatabase.getSetting<string>(connection.Gnr, userSetting.SettingType.UserToClubToken, "");
            // Blocks on `.Result` until the entry request completes. The query carries the detail
            // number, its group number and the product/tag flag, and the code below expects a list
            // with exactly one element.
            List<jsonGelbeSeiteListItem> gelbeseitelist = connection.getDataList<jsonGelbeSeiteListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString()), new KeyValuePair<string, string>("showproduktandtags", showProdAndTags.ToString())).Result;

            // An exact type comparison, so only a `vereinsInteresseItem` itself, not a subclass,
            // is taken as the interest the page was opened from.
            if (data.SenderItem != null && data.SenderItem.GetType() == typeof(Sql.vereinsInteresseItem))
                vereinsInteresseSenderItem = (Sql.vereinsInteresseItem)data.SenderItem;

            // With a null list or a count other than one, the method ends here and the page is
            // left without content.
            if (gelbeseitelist != null && gelbeseitelist.Count == 1)
            {
                this.itemData.loadFromJson(connection.Gnr, false, gelbeseitelist[0]);


                // Item templates for the lists. Their `Clicked` event reaches the three-argument
                // `DoSwitchContent`, which receives the tapped item and the target function.
                TorreviaTemplates templates = new TorreviaTemplates();
                templates.connection = connection;
                templates.Clicked += DoSwitchContent;

                interesseItems.Clear();
                List<Task> loadingTasks = new List<Task>();

                List<jsonKalenderListItem> KalenderList = null;

                List<jsonVeranstaltungListItem> VeranstaltungList = null;

                List<jsonNewsListItem> NewsList = null;

                List<jsonFeed> NewsadooList = null;

                List<jsonBonusCouponlist> CouponList = null;

                List<jsonBonusStempelpasslist> StempelpassList = null;

                pushInteressenItem standardIntersse = null;

                // Club interests are fetched only for clubs and only when a session exists. This
                // happens synchronously, before the parallel tasks, because the event request
                // below reads `filteredSqlVereinsList` to set its `isInternVerein` flag.
                if (itemData.IsVerein && !string.IsNullOrEmpty(connection.SessionId))
                {
                    vereinsInteresseList = connection.getDataList<jsonVereinsInteresse>("interessenlistbenutzer", new KeyValuePair<string, string>("detailonr", this.itemData.onrAsInt.ToString()), new KeyValuePair<string, string>("onrgnr", this.itemData.onrGnrAsInt.ToString()), new KeyValuePair<string, string>("isVerein", this.itemData.IsVerein.ToString())).Result;

                    List<vereinsInteresseItem> vereinsInteresseSqlList = new List<vereinsInteresseItem>();

                    if (vereinsInteresseList != null && vereinsInteresseList.Count > 0)
                    {
                        foreach (jsonVereinsInteresse individual in vereinsInteresseList)
                        {
                            // Each JSON interest becomes a SQL item tagged with the entry's name,
                            // so the interest slider can show which club it belongs to.
                            vereinsInteresseItem individualSql = new vereinsInteresseItem();
                            individualSql.loadFromJson(connection.Gnr, true, individual);
                            individualSql.GelbeseiteName = itemData.Bez;
                            if (individualSql != null)
                                vereinsInteresseSqlList.Add(individualSql);
                        }
                    }
                    // Only interests flagged `HasInteresse` count as the user's own. An empty
                    // result leaves the interest slider hidden and the internal-club flag false.
                    filteredSqlVereinsList = vereinsInteresseSqlList.Where(w => w.HasInteresse).ToList();
                    interesseItems.AddRange(filteredSqlVereinsList, NotifyCollectionChangedAction.Add);
                }

                // Kalender
                if (gelbeseitelist[0].showkalendar == true && vereinsInteresseSenderItem == null)
                    loadingTasks.Add(Task.Run(async () =>
                    {
                        // Each task writes only its own local variable. None of these locals is
                        // read until `Task.WaitAll` returns, so no two tasks touch the same
                        // variable.
                        KalenderList = await connection.getDataList<jsonKalenderListItem>(Gem2GoHttpConnection.Gem2GoFunktion.kalenderlistgelbeseite.ToString(), new KeyValuePair<string, string>("detailonr", itemData.onrAsInt.ToString()), new KeyValuePair<string, string>("onrgnr", itemData.onrGnrAsInt.ToString()));
                    }));

                // Veranstaltungen
                if (gelbeseitelist[0].showva == true || itemData.IsVerein || itemData.IsBonusWeltObjekt)
                {
                    loadingTasks.Add(Task.Run(async () =>
                    {
                        // `isInternVerein` is "true" when the page came from a club interest, or
                        // when the user is signed in and has at least one interest in this club;
                        // otherwise it is "false".
                        VeranstaltungList = await connection.getDataList<jsonVeranstaltungListItem>(Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglistgelbeseite.ToString(), new KeyValuePair<string, string>("detailonr", itemData.onrAsInt.ToString()), new KeyValuePair<string, string>("onrgnr", itemData.onrGnrAsInt.ToString()), new KeyValuePair<string, string>("isVerein", itemData.IsVerein.ToString()), new KeyValuePair<string, string>("isInternVerein", (vereinsInteresseSenderItem != null || ((!string.IsNullOrEmpty(connection.SessionId) && filteredSqlVereinsList != null && filteredSqlVereinsList.Count > 0)) ? "true" : "false")));
                    }));
                }
                // Vereinsinteressen
                if (itemData.IsVerein)
                    loadingTasks.Add(Task.Run(async () =>
                    {
                        // Loads every club interest without parameters. The list is narrowed to
                        // this entry after the wait.
                        List<jsonInteressenItem> pushVereinsList = await connection.getDataList<jsonInteressenItem>("interessenlistvereine", null);
                        pushListInteressenVereine = pushVereinsList;
                    }));
                // News
                if (itemData.IsVerein || itemData.IsBonusWeltObjekt)
                    loadingTasks.Add(Task.Run(async () =>
                    {
                        NewsList = await connection.getDataList<jsonNewsListItem>(Gem2GoHttpConnection.Gem2GoFunktion.newslistgelbeseite.ToString(), new KeyValuePair<string, string>("detailonr", itemData.onrAsInt.ToString()), new KeyValuePair<string, string>("onrgnr", itemData.onrGnrAsInt.ToString()), new KeyValuePair<string, string>("isVerein", itemData.IsVerein.ToString()));
                    }));

                if (itemData.IsVerein || itemData.IsBonusWeltObjekt)
                    loadingTasks.Add(Task.Run(async () =>
                    {
                        // Fetches the general feed list. Only feeds of type "NEWSADOO" published
                        // by this entry are kept: their `publisheronr` has to match the `onr` of
                        // an item in `gelbeseitelist`, which at this point holds exactly one
                        // entry.
                        List<jsonFeed> FeedList = await connection.getDataList<jsonFeed>(Gem2GoHttpConnection.Gem2GoFunktion.feedlist.ToString());
                        if (FeedList != null && FeedList.Any())
                        {
                            NewsadooList = FeedList.Where(w => w.ot == "NEWSADOO" && gelbeseitelist.Any(a => a.onr == w.publisheronr)).ToList();
                        }
                    }));

                // Bonusweltcoupon
                if (itemData.IsBonusWeltObjekt)
                    loadingTasks.Add(Task.Run(async () =>
                    {
                        CouponList = await connection.getDataList<jsonBonusCouponlist>(Gem2GoHttpConnection.Gem2GoFunktion.couponlistgelbeseite.ToString(), new KeyValuePair<string, string>("detailonr", itemData.onrAsInt.ToString()), new KeyValuePair<string, string>("onrgnr", itemData.onrGnrAsInt.ToString()));
                    }));

                // Bonusweltstempelpass
                if (itemData.IsBonusWeltObjekt)
                    loadingTasks.Add(Task.Run(async () =>
                    {
                        StempelpassList = await connection.getDataList<jsonBonusStempelpasslist>(Gem2GoHttpConnection.Gem2GoFunktion.stempelpasslistgelbeseite.ToString(), new KeyValuePair<string, string>("detailonr", itemData.onrAsInt.ToString()), new KeyValuePair<string, string>("onrgnr", itemData.onrGnrAsInt.ToString()));
                    }));

                // Blocks until every started task has finished. If any request throws, `WaitAll`
                // rethrows it as an `AggregateException` and the rest of the page is not built.
                Task.WaitAll(loadingTasks.ToArray());

                // Keeps only the interests whose `gsonr` matches the requested detail number. A
                // null list stays null, which skips the push interest conversion below.
                pushListInteressenVereine = pushListInteressenVereine != null ? pushListInteressenVereine.Where(f => f.gsonr == data.DetailOnr).ToList() : null;

                if (pushListInteressenVereine != null)
                {
                    var tmpList = new List<pushInteressenItem>();
                    foreach (var push in pushListInteressenVereine)
                    {
                        pushInteressenItem pushSql = new pushInteressenItem();
                        pushSql.loadFromJson(connection.Gnr, false, push);
                        tmpList.Add(pushSql);
                    }
                    // The converted push interests are stored on the entry itself. The club
                    // subscription action and the filter chip matching below read them from there.
                    itemData.pushListInteressenVereine = tmpList;
                    // The first push interest marked `IsStandard` becomes the fallback chip for
                    // news and events that match no other interest.
                    standardIntersse = itemData.pushListInteressenVereine != null ? itemData.pushListInteressenVereine.FirstOrDefault(x => x.IsStandard) : null;
                }

                // Repeats the calendar condition and also requires a non-empty result, so an empty
                // reply leaves `sqlKalenderList` as cleared.
                if (gelbeseitelist[0].showkalendar == true && vereinsInteresseSenderItem == null && KalenderList != null && KalenderList.Count > 0)
                {
                    sqlKalenderList = new List<itemBase>();
                    for (int j = 0; j < KalenderList.Count; j++)
                    {
                        kalenderItem kal_item = new kalenderItem();
                        kal_item.loadFromJson(connection.Gnr, true, KalenderList[j]);
                        kal_item.time = kal_item.datum;
                        kal_item.P = itemData.Bez;
                        // Builds the parent id from `onr` and, when positive, `onrGnrAsInt`,
                        // otherwise `Gnr`. For example, `onr` 123 with `onrGnrAsInt` 0 and `Gnr`
                        // 50 gives "123-50". The event, news, coupon and stamp pass items use the
                        // same rule.
                        kal_item.Pid = itemData.onr + "-" + (itemData.onrGnrAsInt > 0 ? itemData.onrGnrAsInt : itemData.Gnr);
                        kal_item.Pot = "GELBESEITE";
                        // An item counts as bookmarked when an entry in `Tools.bookmarkItems` has
                        // the same `onrAsInt` and `onrGnrAsInt`.
                        kal_item.IsBookmarked = Tools.bookmarkItems.Any(a => a.onrAsInt == kal_item.onrAsInt && a.onrGnrAsInt == kal_item.onrGnrAsInt);
                        // The entry's logo is used as the parent image, with the photo as fallback
                        // when the logo is empty.
                        kal_item.PLogo = !string.IsNullOrEmpty(itemData.Logo) ? itemData.Logo : itemData.Foto;
                        kal_item.KategorieText = AppResourceTexts.lblKalenderTermine;
                        sqlKalenderList.Add(kal_item);
                    }
                }

                // Veranstaltungen
                if (gelbeseitelist[0].showva == true || itemData.IsVerein || itemData.IsBonusWeltObjekt)
                {
                    var veranstaltungList = new List<jsonVeranstaltungListItem>();

                    if (VeranstaltungList != null && VeranstaltungList.Count > 0)
                    {
                        if (vereinsInteresseSenderItem != null)
                        {
                            // When opened from a club interest, only events tagged with that
                            // interest's `onrAsInt` remain. Events without an interest list are
                            // dropped.
                            VeranstaltungList = VeranstaltungList.Where(w => w.interessen != null && w.interessen.Any(a => a == vereinsInteresseSenderItem.onrAsInt)).ToList();
                        }
                        veranstaltungList = VeranstaltungList.ToList();
                    }
                    if (veranstaltungList.Count > 0)
                    {
                        sqlVeranstaltungList = new List<itemBase>();
                        // At most 50 events are converted. The same cap applies to news and to
                        // feed entries.
                        foreach (jsonVeranstaltungListItem item in veranstaltungList.Take(50))
                        {
                            veranstaltungItem va_item = new veranstaltungItem();
                            va_item.loadFromJson(connection.Gnr, true, item);
                            va_item.Time = va_item.Datum;
                            va_item.P = itemData.Bez;
                            va_item.Pid = itemData.onr + "-" + (itemData.onrGnrAsInt > 0 ? itemData.onrGnrAsInt : itemData.Gnr);
                            va_item.Pot = "GELBESEITE";
                            va_item.IsBookmarked = Tools.bookmarkItems.Any(a => a.onrAsInt == va_item.onrAsInt && a.onrGnrAsInt == va_item.onrGnrAsInt);
                            va_item.PLogo = !string.IsNullOrEmpty(itemData.Logo) ? itemData.Logo : itemData.Foto;
                            // An event tagged with any of the club's push interests gets a filter
                            // chip for the first push interest, in push list order, that it
                            // carries. All other events get the plain events category text
                            // instead.
                            if (itemData.pushListInteressenVereine != null && va_item.Interessen != null && va_item.Interessen.Count > 0 && va_item.Interessen.Any(a => itemData.pushListInteressenVereine.Any(x => x.onrAsInt == a)))
                            {
                                pushInteressenItem intItem = itemData.pushListInteressenVereine.FirstOrDefault(f => va_item.Interessen.Any(x => x == f.onrAsInt));
                                if (intItem != null)
                                    va_item.KategorieFilterItem = new TorreviaFilterObjTemplate() { Text = intItem.Title, Value = intItem.onrAsInt, ExtraValue = va_item };
                            }
                            else
                                va_item.KategorieText = AppResourceTexts.lblVeranstaltungsTermine;

                            // Only club and bonus-world events point back to this entry. Events
                            // shown only because `showva` is set keep no `SenderItem`.
                            if (itemData.IsVerein || itemData.IsBonusWeltObjekt)
                            {
                                va_item.SenderItem = itemData;
                            }

                            sqlVeranstaltungList.Add(va_item);
                        }
                    }
                }

                // News
                sqlNewsList = new List<itemBase>();
                List<jsonNewsListItem> newsList = new List<jsonNewsListItem>();

                // News exists only for clubs and bonus-world objects. As with events, it is
                // narrowed to the interest the page was opened from.
                if (itemData.IsVerein || itemData.IsBonusWeltObjekt)
                {
                    if (NewsList != null && NewsList.Count > 0)
                    {
                        if (vereinsInteresseSenderItem != null)
                        {
                            NewsList = NewsList.Where(w => w.interessen != null && w.interessen.Any(a => a == vereinsInteresseSenderItem.onrAsInt)).ToList();
                        }
                        newsList = NewsList.ToList();
                    }
                }

                if (newsList != null && newsList.Count > 0)
                {
                    foreach (jsonNewsListItem item in newsList.Take(50))
                    {
                        newsItem news_item = new newsItem();
                        news_item.loadFromJson(connection.Gnr, true, item);
                        news_item.P = itemData.Bez;
                        news_item.Pot = "GELBESEITE";
                        news_item.Pid = itemData.onr + "-" + (itemData.onrGnrAsInt > 0 ? itemData.onrGnrAsInt : itemData.Gnr).ToString();
                        news_item.IsBookmarked = Tools.bookmarkItems.Any(a => a.onrAsInt == news_item.onrAsInt && a.onrGnrAsInt == news_item.onrGnrAsInt);
                        news_item.PLogo = !string.IsNullOrEmpty(itemData.Logo) ? itemData.Logo : itemData.Foto;
                        // Chip assignment works as for events: the first matching push interest
                        // becomes the chip, and otherwise the generic news category text is used.
                        if (itemData.pushListInteressenVereine != null && news_item.Interessen != null && news_item.Interessen.Count > 0 && news_item.Interessen.Any(a => itemData.pushListInteressenVereine.Any(x => x.onrAsInt == a)))
                        {
                            pushInteressenItem intItem = itemData.pushListInteressenVereine.FirstOrDefault(f => news_item.Interessen.Any(x => x == f.onrAsInt));
                            if (intItem != null)
                                news_item.KategorieFilterItem = new TorreviaFilterObjTemplate() { Text = intItem.Title, Value = intItem.onrAsInt, ExtraValue = news_item };
                        }
                        else
                            news_item.KategorieText = AppResourceTexts.lblNews;
                        news_item.SenderItem = itemData;
                        sqlNewsList.Add(news_item);
                    }
                }
                // Feed entries are appended to the same list as the news. They get no quick link,
                // no reminder and a network name as both tile name and category.
                if (NewsadooList != null && NewsadooList.Any())
                {
                    foreach (jsonFeed jsonF in NewsadooList.Take(50))
                    {
                        feedItem f_item = new feedItem(connection, false);
                        f_item.loadFromJson(connection.Gnr, true, jsonF);
                        f_item.IsBookmarked = Tools.bookmarkItems.Any(a => a.onrAsInt == f_item.onrAsInt && a.onrGnrAsInt == f_item.onrGnrAsInt);
                        f_item.HasQuickLink = false;
                        f_item.HasReminder = false;
                        f_item.KachelName = f_item.KategorieText = f_item.GetMeinNetzwerkBez();
                        f_item.SenderItem = itemData;
                        var isBusy = f_item.IsBusy;
                        sqlNewsList.Add(f_item);
                    }
                }

                // News and feed entries are merged into one list sorted newest first by
                // `ItemDate`.
                sqlNewsList = sqlNewsList.OrderByDescending(o => o.ItemDate).ToList();

                if (CouponList != null && CouponList.Any())
                {
                    // Coupons are ordered by newest `gueltigAb` first, then alphabetically by
                    // `bez` when dates are equal.
                    foreach (jsonBonusCouponlist item in CouponList.OrderByDescending(o => o.gueltigAb).ThenBy(t => t.bez))
                    {
                        var bonusCoupon_item = new bonusCouponItem();
                        bonusCoupon_item.loadFromJson(connection.Gnr, true, item);
                        bonusCoupon_item.P = itemData.Bez;
                        bonusCoupon_item.Pid = itemData.onr + "-" + (itemData.onrGnrAsInt > 0 ? itemData.onrGnrAsInt : itemData.Gnr).ToString();
                        bonusCoupon_item.Pot = "GELBESEITE";
                        bonusCoupon_item.IsBookmarked = Tools.bookmarkItems.Any(a => a.onrAsInt == bonusCoupon_item.onrAsInt && a.onrGnrAsInt == bonusCoupon_item.onrGnrAsInt);
                        bonusCoupon_item.PLogo = !string.IsNullOrEmpty(itemData.Logo) ? itemData.Logo : itemData.Foto;
                        bonusCoupon_item.KategorieText = AppResourceTexts.lblCoupons;
                        // Each coupon carries a one-element list with this entry, so a coupon view
                        // opened from it knows where the coupon is valid.
                        bonusCoupon_item.GelbeSeiteList = new List<gelbeseiteItem> { itemData };
                        couponItems.Add(bonusCoupon_item);
                    }
                }

                if (StempelpassList != null && StempelpassList.Any())
                {
                    // Stamp passes use the same ordering and linking as the coupons.
                    foreach (jsonBonusStempelpasslist item in StempelpassList.OrderByDescending(o => o.gueltigAb).ThenBy(t => t.bez))
                    {
                        var bs_item = new bonusStempelpassItem();
                        bs_item.loadFromJson(connection.Gnr, true, item);
                        bs_item.P = itemData.Bez;
                        bs_item.Pid = itemData.onr + "-" + (itemData.onrGnrAsInt > 0 ? itemData.onrGnrAsInt : itemData.Gnr).ToString();
                        bs_item.Pot = "GELBESEITE";
                        bs_item.IsBookmarked = Tools.bookmarkItems.Any(a => a.onrAsInt == bs_item.onrAsInt && a.onrGnrAsInt == bs_item.onrGnrAsInt);
                        bs_item.PLogo = !string.IsNullOrEmpty(itemData.Logo) ? itemData.Logo : itemData.Foto;
                        bs_item.KategorieText = AppResourceTexts.lblStempelpass;
                        bs_item.GelbeSeiteList = new List<gelbeseiteItem> { itemData };
                        stempelpassItems.Add(bs_item);
                    }
                }

                // A file action appears only when the entry has a file URL. It carries size, name
                // and extension for the download view.
                if (!string.IsNullOrEmpty(itemData.Datei))
                {
                    addActionBarItem(ActionType.File, new FileData { FileUrl = itemData.Datei, FileSize = itemData.DateiSize, FileBez = itemData.DateiBez, FileExtension = itemData.DateiExtension, SenderItem = itemData, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite }, AppResourceTexts.lblFile);
                }

                // The review action is offered only when the source was a POI with a ratings list.
                // If ratings exist, the label is prefixed with the rating value and a "|"
                // separator, for example "4.5|" followed by the review text.
                if (data.SourceItem != null && data.SourceItem is poiItem)
                {
                    var poiItem = (poiItem)data.SourceItem;
                    if (poiItem.ratings != null)
                        addActionBarItem(ActionType.Review, poiItem, (poiItem.ratings.Count > 0 ? poiItem.RatingValue + "|" : "") + AppResourceTexts.lblBewerten);
                }

                // Bonus-world objects always get the bonus subscription action. Clubs get the club
                // subscription action only when at least one push interest exists.
                if (itemData.IsBonusWeltObjekt)
                {
                    addActionBarItem(ActionType.BonusAbo, itemData);
                }
                else if (itemData.IsVerein && itemData.pushListInteressenVereine != null && itemData.pushListInteressenVereine.Count > 0)
                {
                    addActionBarItem(ActionType.VereinAbo, itemData);
                }

                // Action bar items have to be added before this call, because
                // `hasActionBarItems()` decides part of the header layout. When the page was
                // opened from an interest, the header shows the interest name. Its subtitle is
                // either the "no members" text for zero or fewer members, or the members label
                // followed by the count, for example ": 12".
                if (vereinsInteresseSenderItem != null)
                {
                    LoadStartElements(itemData.Foto, vereinsInteresseSenderItem.Bezeichnung, (vereinsInteresseSenderItem.Members <= 0 ? AppResourceTexts.txtVMNoMembers : AppResourceTexts.lblMitglieder + ": " + vereinsInteresseSenderItem.Members), !hasActionBarItems(), false, true, itemData.Fotos, false, itemData.Logo);
                }
                else
                    LoadStartElements(itemData.Foto, itemData.Title, null, !hasActionBarItems(), true, false, itemData.Fotos, false, itemData.Logo);

                addActionsGrid();

                groupTabItems.Clear();
                // This selector is used only by the coupon and stamp pass tabs. Each "WithDate"
                // variant differs from its plain variant only in the fourth template argument.
                var templateSelector = new ListTemplateSelector();

                templateSelector.PortraitTemplate = templates.PortraitTemplate(false, true, true, false, true, true, false);
                templateSelector.PortraitTemplateWithDate = templates.PortraitTemplate(false, true, true, true, true, true, false);
                templateSelector.LandscapeTemplate = templates.LandscapeTemplate(false, true, true, false, true, true, false);
                templateSelector.LandscapeTemplateWithDate = templates.LandscapeTemplate(false, true, true, true, true, true, false);
                templateSelector.SquareTemplate = templates.SquareTemplate(false, true, true, false, true, true, false);
                templateSelector.SquareTemplateWithDate = templates.SquareTemplate(false, true, true, true, true, true, false);

                // The slider references are reset so that the filter handler does not rebind
                // sliders from a previous load.
                horizontalFilterCollectionViewNews = null;
                horizontalFilterCollectionViewVeranstaltungen = null;

                bool isVeranstWithFilter = false;
                bool isNewsWithFilter = false;

                groupTabItem newsgroup = null, vagroup = null, kalendergroup = null, couponsgroup = null, stempelpassgroup = null;


                // The news tab is built only when news or feed entries exist.
                if (sqlNewsList != null && sqlNewsList.Count > 0)
                {
                    // If even one news item has a chip, every non-feed news item without one also
                    // gets a chip. That chip is the standard interest when it has a title, or a
                    // generic news chip with value 0 otherwise, so filtering never silently drops
                    // unchipped items.
                    isNewsWithFilter = sqlNewsList.Any(a => a.KategorieFilterItem != null);
                    if (isNewsWithFilter)
                    {
                        if (standardIntersse != null && !string.IsNullOrEmpty(standardIntersse.Title))
                        {
                            sqlNewsList.Where(w => w.KategorieFilterItem == null && w.GetType() != typeof(feedItem)).ForEach(f => f.KategorieFilterItem = new TorreviaFilterObjTemplate { Text = standardIntersse.Title, Value = standardIntersse.onrAsInt, ExtraValue = f });
                        }
                        else
                        {
                            sqlNewsList.Where(w => w.KategorieFilterItem == null && w.GetType() != typeof(feedItem)).ForEach(f => f.KategorieFilterItem = new TorreviaFilterObjTemplate { Text = AppResourceTexts.lblNews, Value = 0, ExtraValue = f });
                        }
                    }

                    var newsTemplate = new ListTemplateSelector();
                    // The last template argument switches the chip display on only when the news
                    // list uses filters. Feed entries get their own templates.
                    newsTemplate.PortraitTemplate = templates.PortraitTemplate(false, true, true, false, true, true, isNewsWithFilter);
                    newsTemplate.LandscapeTemplate = templates.LandscapeTemplate(false, true, true, false, true, true, isNewsWithFilter);
                    newsTemplate.SquareTemplate = templates.SquareTemplate(false, true, true, false, true, true, isNewsWithFilter);
                    newsTemplate.PortraitTemplateFeed = templates.PortraitTemplateFeed(false, true);
                    newsTemplate.LandscapeTemplateFeed = templates.LandscapeTemplateFeed(false, true);
                    newsTemplate.SquareTemplateFeed = templates.SquareTemplateFeed(false, true);

                    newsgroup = new groupTabItem(AppResourceTexts.lblNews, newsTemplate, Gem2GoHttpConnection.Gem2GoFunktion.news, true, true);
                    newsgroup.AddRange(sqlNewsList, NotifyCollectionChangedAction.Add);
                    groupTabItems.Add(newsgroup);
                }
                if (sqlVeranstaltungList != null && sqlVeranstaltungList.Count > 0)
                {
                    // Events receive the same chip fallback as news: the standard interest if it
                    // has a title, otherwise a generic event chip with value 0.
                    isVeranstWithFilter = sqlVeranstaltungList.Any(a => a.KategorieFilterItem != null);
                    if (isVeranstWithFilter)
                    {
                        if (standardIntersse != null && !string.IsNullOrEmpty(standardIntersse.Title))
                        {
                            sqlVeranstaltungList.Where(w => w.KategorieFilterItem == null).ForEach(f => f.KategorieFilterItem = new TorreviaFilterObjTemplate { Text = standardIntersse.Title, Value = standardIntersse.onrAsInt, ExtraValue = f });
                        }
                        else
                        {
                            sqlVeranstaltungList.Where(w => w.KategorieFilterItem == null).ForEach(f => f.KategorieFilterItem = new TorreviaFilterObjTemplate { Text = AppResourceTexts.lblVeranstaltungsTermine, Value = 0, ExtraValue = f });
                        }
                    }
                    var newsTemplate = new ListTemplateSelector();
                    newsTemplate.PortraitTemplateWithDate = templates.PortraitTemplate(false, true, true, true, true, true, isVeranstWithFilter);
                    newsTemplate.LandscapeTemplateWithDate = templates.LandscapeTemplate(false, true, true, true, true, true, isVeranstWithFilter);
                    newsTemplate.SquareTemplateWithDate = templates.SquareTemplate(false, true, true, true, true, true, isVeranstWithFilter);
                    vagroup = new groupTabItem(AppResourceTexts.lblVeranstaltungsTermine, newsTemplate, Gem2GoHttpConnection.Gem2GoFunktion.veranstaltung, true, true);
                    vagroup.AddRange(sqlVeranstaltungList, NotifyCollectionChangedAction.Add);
                    groupTabItems.Add(vagroup);
                }
                if (sqlKalenderList != null && sqlKalenderList.Count > 0)
                {
                    var newsTemplate = new ListTemplateSelector();
                    newsTemplate.PortraitTemplateWithDate = templates.PortraitTemplate(false, true, true, true, false, true, false);
                    newsTemplate.LandscapeTemplateWithDate = templates.LandscapeTemplate(false, true, true, true, false, true, false);
                    newsTemplate.SquareTemplateWithDate = templates.SquareTemplate(false, true, true, true, false, true, false);
                    kalendergroup = new groupTabItem(AppResourceTexts.lblKalenderTermine, newsTemplate, Gem2GoHttpConnection.Gem2GoFunktion.kalender);
                    kalendergroup.AddRange(sqlKalenderList, NotifyCollectionChangedAction.Add);
                    groupTabItems.Add(kalendergroup);
                }
                if (couponItems != null && couponItems.Count > 0)
                {
                    couponsgroup = new groupTabItem(AppResourceTexts.lblCoupons, templateSelector, Gem2GoHttpConnection.Gem2GoFunktion.bonusweltcoupon);
                    couponsgroup.AddRange(couponItems, NotifyCollectionChangedAction.Add);
                    groupTabItems.Add(couponsgroup);
                }
                if (stempelpassItems != null && stempelpassItems.Count > 0)
                {
                    stempelpassgroup = new groupTabItem(AppResourceTexts.lblStempelpass, templateSelector, Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpass);
                    stempelpassgroup.AddRange(stempelpassItems, NotifyCollectionChangedAction.Add);
                    groupTabItems.Add(stempelpassgroup);
                }
                // A tab view is built only when at least one list has items. The overview tab goes
                // first and the contact tab last; any other arrangement would break the
                // index-based visibility rules in the selection handler.
                if (groupTabItems.Any())
                {
                    groupTabItem home = new groupTabItem(AppResourceTexts.lblUebersicht, null, Gem2GoHttpConnection.Gem2GoFunktion.undefined);
                    groupTabItems.Insert(0, home);
                    groupTabItem contact = new groupTabItem(AppResourceTexts.lblKontakt, null, Gem2GoHttpConnection.Gem2GoFunktion.detailkontakt);
                    groupTabItems.Add(contact);
                    this.tabView = new TorreviaTabView(groupTabItems, true, false);
                    // Switching tabs scrolls to the top and then sets the visibility of every page
                    // child except the tab view. The overview tab shows all children. The contact
                    // tab shows only the children after `contactblockContainerStart` up to and
                    // including `contactblockContainerEnd`; with 8 and 11 these are children 9 to
                    // 11. Every other tab hides them all.
                    this.tabView.SelectionChanged += (s, e) =>
                    {
                        if (e != null && e.Item != null && e.Item.GetType() == typeof(groupTabItem))
                        {
                            this.scrollView.ScrollToAsync(0, 0, false);
                            var seltab = (groupTabItem)e.Item;
                            if (this.tabBlock >= 0)
                            {
                                // Children are counted from 1, so the check against `tabBlock`
                                // depends on `containerCount` using the same 1-based numbering.
                                int ib = 1;
                                foreach (View visibleElementTest in this.stackView.Children)
                                {
                                    if (ib != tabBlock)
                                    {
                                        visibleElementTest.IsVisible = seltab.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.undefined || (seltab.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.detailkontakt && ib > contactblockContainerStart && ib <= contactblockContainerEnd) ? true : false;
                                    }
                                    ib++;
                                }
                            }
                        }
                    };

                    // The tab view sits between two empty full-width stacks. `tabBlock` is read
                    // right after the tab view is added, so it holds the tab view's own position.
                    addContainer(ContainerType.FullWidth, new VerticalStackLayout(), true);
                    addContainer(ContainerType.FullWidth, this.tabView);
                    this.tabBlock = containerCount;
                    addContainer(ContainerType.FullWidth, new VerticalStackLayout(), true);
                }

                // The description is shown in short form with a "more" link when the cleaned text
                // reaches 100 characters; otherwise the full HTML goes straight into a web view.
                if (!string.IsNullOrEmpty(itemData.Text))
                {
                    string tmpText = itemData.Text;
                    bool showComplete = false;

                    // Tags are stripped before HtmlDecode. If the order were swapped, encoded text
                    // such as &lt;b&gt; would turn into a tag and be deleted.
                    tmpText = Regex.Replace(tmpText, "<[^>]+>", string.Empty);
                    // Replace HTML entities, such as &nbsp;
                    tmpText = WebUtility.HtmlDecode(tmpText);

                    // Replace multiple spaces and non-breaking spaces with a single space
                    tmpText = Regex.Replace(tmpText, @"[\s]+", " ");

                    // Take the first 100 characters from the input string
                    string substring = tmpText.Substring(0, Math.Min(100, tmpText.Length));

                    // A cleaned text of exactly 100 characters is also shortened. The cut falls
                    // after the last space, '!', '.', '?' or '-', and "..." is added. For example,
                    // a final space at index 94 keeps 95 characters plus "...". With none of these
                    // characters present, `LastIndexOfAny` returns -1 and only "..." remains.
                    if (showComplete = (substring.Length == 100))
                    {
                        substring = substring.Substring(0, substring.LastIndexOfAny(new char[] { ' ', '!', '.', '?', '-' }) + 1) + "...";
                    }

                    if (showComplete)
                    {
                        TextLabel lblDescription = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                        lblDescription.LineBreakMode = LineBreakMode.WordWrap;
                        lblDescription.HorizontalTextAlignment = TextAlignment.Start;

                        TextLabel lblDescriptionMore = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewText);
                        lblDescriptionMore.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorAction)));
                        lblDescriptionMore.HorizontalTextAlignment = TextAlignment.Start;

                        StackLayout sl = new StackLayout();

                        StackLayout slButton = new StackLayout()
                        {
                            Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0),
                        };

                        // The web view starts hidden and receives the full HTML only after a tap.
                        // Link taps in it are passed to `NavigateTo`.
                        TorreviaWebView wv = new TorreviaWebView(false, false, true, null) { IsVisible = false, AllowLinkKlick = true };
                        wv.OnNavigateTo += NavigateTo;

                        slButton.Children.Add(lblDescription);
                        sl.Children.Add(slButton);
                        sl.Children.Add(wv);
                        addContainer(ContainerType.FullWidth, sl);

                        lblDescription.Text = substring;

                        slButton.Children.Add(lblDescriptionMore);

                        lblDescriptionMore.CustomFont = TextLabel.FontStyle.PoppinsBold;
                        lblDescriptionMore.Text = AppResourceTexts.lblMehr;

                        TapGestureRecognizer tgr = new TapGestureRecognizer();
                        // The full original HTML, not the cleaned text, travels as the tap
                        // parameter. Tapping either label hides both labels and shows the web view
                        // with that HTML.
                        tgr.CommandParameter = itemData.Text;
                        tgr.Tapped += (object sender, TappedEventArgs e) =>
                        {
                            lblDescription.IsVisible = false;
                            lblDescriptionMore.IsVisible = false;
                            wv.IsVisible = true;
                            wv.HtmlBodyContent = (string)e.Parameter;
                        };
                        lblDescription.GestureRecognizers.Add(tgr);
                        lblDescriptionMore.GestureRecognizers.Add(tgr);
                    }
                    else
                    {
                        TorreviaWebView wv = new TorreviaWebView(false, false, true, null);
                        wv.HtmlBodyContent = itemData.Text;
                        addContainer(ContainerType.FullWidth, wv);
                    }
                }

                //Vereinsmeinungen
                if (vereinsInteresseSenderItem == null && itemData.IsVerein && !string.IsNullOrEmpty(connection.SessionId) && filteredSqlVereinsList != null && filteredSqlVereinsList.Count > 0)
                {
                    // The interest slider appears only for signed-in users viewing a club with at
                    // least one own interest, and not when the page came from an interest. It has
                    // no tab to jump to, so it shows no "show more" link.
                    addContainer(ContainerType.FullWidth, GetListSlilder(AppResourceTexts.lblMeineInteressensgruppen, false, templates.imageSrcConverterLandscapeWithInsets.PreferedHeight + 1, interesseItems, null, templates.GSDetailLandscapeTemplate(templates.imageSrcConverterLandscapeWithInsets.PreferedHeight + 1, false, false, true, false, false)));
                }
                // News
                int newsHeight = (int)(templates.imageSrcConverterLandscapeWithInsets.PreferedHeight + (3 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews).FontSize) + (2 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem).FontSize) + (2 * (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4)));
                int newsHeightNoG = (int)(templates.imageSrcConverterLandscapeWithInsets.PreferedHeight + (3 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews).FontSize) + (1 * (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4)));
                int newsHeightNoF = (int)(templates.imageSrcConverterLandscapeWithInsets.PreferedHeight + (5 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews).FontSize) + (2 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItem).FontSize) + (3 * (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.Spacing4)));
                // The news slider keeps its collection view in a field so that filter changes can
                // rebind it. It also uses a selector with a separate template for feed entries.
                if (sqlNewsList != null && sqlNewsList.Count > 0)
                {
                    horizontalFilterCollectionViewNews = new TorreviaCollectionView();
                    var gSTemplatesNews = new GsDetailTemplateSelector();
                    gSTemplatesNews.LandscapeTemplate = templates.GSDetailLandscapeTemplate(isNewsWithFilter ? newsHeightNoF : newsHeight, false, false, false, isNewsWithFilter);
                    gSTemplatesNews.FeedTemplate = templates.GSDetailLandscapeTemplate(isNewsWithFilter ? newsHeightNoF : newsHeight, false, false, false, false, true);
                    addContainer(ContainerType.FullWidth, GetListSlilder(AppResourceTexts.lblNews, true, isNewsWithFilter ? newsHeightNoF : newsHeight, sqlNewsList, newsgroup, templates.GSDetailLandscapeTemplate(isNewsWithFilter ? newsHeightNoF : newsHeight, false, false, false, isNewsWithFilter), horizontalFilterCollectionViewNews, gSTemplatesNews));
                }

                // The event slider is also kept in a field for rebinding. It uses the taller
                // height when its items carry filter chips.
                if (sqlVeranstaltungList != null && sqlVeranstaltungList.Count > 0)
                {
                    horizontalFilterCollectionViewVeranstaltungen = new TorreviaCollectionView();
                    addContainer(ContainerType.FullWidth, GetListSlilder(AppResourceTexts.lblVeranstaltungsTermine, true, isVeranstWithFilter ? newsHeightNoF : newsHeight, sqlVeranstaltungList, vagroup, templates.GSDetailLandscapeTemplate(isVeranstWithFilter ? newsHeightNoF : newsHeight, false, true, false, isVeranstWithFilter), horizontalFilterCollectionViewVeranstaltungen));
                }

                if (sqlKalenderList != null && sqlKalenderList.Count > 0)
                {
                    addContainer(ContainerType.FullWidth, GetListSlilder(AppResourceTexts.lblKalenderTermine, true, newsHeight, sqlKalenderList, kalendergroup, templates.GSDetailLandscapeTemplate(newsHeight, false, true, false, false, false)));
                }

                // Coupons and stamp passes use the shortest height, `newsHeightNoG`, and have no
                // filter chips.
                if (couponItems != null && couponItems.Count > 0)
                {
                    addContainer(ContainerType.FullWidth, GetListSlilder(AppResourceTexts.lblCoupons, true, newsHeightNoG, couponItems, couponsgroup, templates.GSDetailLandscapeTemplate(newsHeightNoG, false, false, false, false, false)));
                }

                if (stempelpassItems != null && stempelpassItems.Count > 0)
                {
                    addContainer(ContainerType.FullWidth, GetListSlilder(AppResourceTexts.lblStempelpass, true, newsHeightNoG, stempelpassItems, stempelpassgroup, templates.GSDetailLandscapeTemplate(newsHeightNoG, false, false, false, false, false)));
                }

                // Kontaktblock
                contactblockContainerStart = contactblockContainerEnd = this.containerCount;
                // Structured opening hours are shown when there is opening hours text or a known
                // opening status. Only when neither is present are the service times shown in an
                // expander.
                if (!string.IsNullOrEmpty(itemData.Oeffnungszeiten) || itemData.eOeffnungsstatus != itemBase.Oeffnungsstatus.unknown)
                {
                    addOeffnungsZeiten(itemData, itemData.Oeffnungszeitenue, itemData.Zeiten);
                }
                else if (!string.IsNullOrEmpty(itemData.Zeiten))
                {
                    addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAClock, AppResourceTexts.lblNotdienstZeiten, itemData.Zeiten);
                }

                // Adresse
                addContactBlock(new ContactBlockData() { Header = AppResourceTexts.contactAdress, Plz = itemData.AdrPlz, Ort = itemData.AdrOrt, Hausnummer = itemData.AdrHNr, Strasse = itemData.AdrStrasse, EMail = itemData.AdrEmail, Web = itemData.AdrLink, WebBez = itemData.AdrLinkBez, Telefon1 = itemData.AdrTel1, Telefon2 = itemData.AdrTel2, Latitude = itemData.Latitude, Longitude = itemData.Longitude }, ContactBlockVerwendung.Adresse, itemData.Logo, "Logo");

                // Ansprechpersonen
                if (itemData.TypId != "2")
                {
                    if (!string.IsNullOrEmpty(itemData.VorVorname) && !string.IsNullOrEmpty(itemData.VorNachname))
                        addContactBlock(new ContactBlockData() { Header = !string.IsNullOrEmpty(itemData.VorFunktion) ? itemData.VorFunktion : AppResourceTexts.lblVorstand, Vorname = itemData.VorVorname, Nachname = itemData.VorNachname, TitelVorangestellt = itemData.VorTitel, TitelNachgestellt = itemData.VorHTitel, Plz = itemData.VorPlz, Ort = itemData.VorOrt, Hausnummer = itemData.VorHNr, Strasse = itemData.VorStrasse, EMail = itemData.VorEmail, Telefon1 = itemData.VorTel1 }, ContactBlockVerwendung.Ansprechperson);

                    if (!string.IsNullOrEmpty(itemData.KonVorname) && !string.IsNullOrEmpty(itemData.KonNachname))
                        addContactBlock(new ContactBlockData() { Header = !string.IsNullOrEmpty(itemData.KonFunktion) ? itemData.KonFunktion : AppResourceTexts.lblAnsprechperson, Vorname = itemData.KonVorname, Nachname = itemData.KonNachname, TitelVorangestellt = itemData.KonTitel, TitelNachgestellt = itemData.KonHTitel, Plz = itemData.KonPlz, Ort = itemData.KonOrt, Hausnummer = itemData.KonHNr, Strasse = itemData.KonStrasse, EMail = itemData.KonEmail, Telefon1 = itemData.KonTel1 }, ContactBlockVerwendung.Ansprechperson);

                    if (!string.IsNullOrEmpty(itemData.KonVorname2) && !string.IsNullOrEmpty(itemData.KonNachname2))
                        addContactBlock(new ContactBlockData() { Header = !string.IsNullOrEmpty(itemData.KonFunktion2) ? itemData.KonFunktion2 : AppResourceTexts.lblAnsprechperson, Vorname = itemData.KonVorname2, Nachname = itemData.KonNachname2, TitelVorangestellt = itemData.KonTitel2, TitelNachgestellt = itemData.KonHTitel2, Plz = itemData.KonPlz2, Ort = itemData.KonOrt2, Hausnummer = itemData.KonHNr2, Strasse = itemData.KonStrasse2, EMail = itemData.KonEmail2, Telefon1 = itemData.KonTel2 }, ContactBlockVerwendung.Ansprechperson);

                }
                // Product categories, tags and products are left out when the page was opened from
                // a club interest.
                if (vereinsInteresseSenderItem == null)
                {
                    if (showProdAndTags)
                    {
                        if (itemData.ProduktKategorieList != null && itemData.ProduktKategorieList.Any())
                        {
                            // Joins the names into one paragraph separated by line breaks. For
                            // example, "A" and "B" become "<p>A<br />B</p>".
                            string prodref = "<p>";
                            int k = 0;
                            foreach (typoItem item in itemData.ProduktKategorieList)
                            {
                                prodref = prodref + (k == 0 ? "" : "<br />") + item.Bez;
                                k++;
                            }
                            prodref = prodref + "</p>";
                            addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAShoppingCart, AppResourceTexts.lblProduktKategorien, prodref);
                        }

                        if (itemData.TagList != null && itemData.TagList.Any())
                        {
                            string prodref = "<p>";
                            int k = 0;
                            foreach (typoItem item in itemData.TagList)
                            {
                                prodref = prodref + (k == 0 ? "" : "<br />") + item.Bez;
                                k++;
                            }
                            prodref = prodref + "</p>";
                            addContainerExpanderWebView(ContainerType.Content, FontAwesome.FATag, AppResourceTexts.lblMerkmale, prodref);
                        }
                    }

                    // Produkte
                    if (!string.IsNullOrEmpty(itemData.Produkte))
                    {
                        addContainerExpanderWebView(ContainerType.Content, FontAwesome.FADolly, AppResourceTexts.lblProducts, itemData.Produkte);
                    }
                }
                // After this point the contact block is closed. Containers added afterwards are
                // not shown on the contact tab.
                contactblockContainerEnd = containerCount;
                if (contactblockContainerStart == contactblockContainerEnd)
                {
                    // The contact tab is removed after the TorreviaTabView was already built from
                    // groupTabItems. Whether the view sees this change depends on TorreviaTabView.
                    groupTabItems.RemoveAll(r => r.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.detailkontakt);
                }

                // Abo für Verein
                if (itemData.IsVerein || itemData.IsBonusWeltObjekt)
                {
                    // The subscription prompt appears only outside kiosk mode, without a club
                    // invitation token, and only if it was never shown for this entry. A prompt
                    // date of `DateTime.MinValue` means it has not been asked yet.
                    if (App.KioskGnr <= 0 && string.IsNullOrEmpty(gToken) && SqlDatabase.getPushSetting<DateTime>(connection.Gnr, itemData.onr, pushSettings.PushSettingType.LastAskedVereine, DateTime.MinValue) == DateTime.MinValue && string.IsNullOrEmpty(gToken))
                    {
                        // The dialog is delayed by 500 ms and then shown on the main thread.
                        // `OnPlatform` picks the button set per platform, and the accepting button
                        // is Yes for the first two platform values and Ok for the third.
                        Task.Factory.StartNew(async () =>
                        {
                            await System.Threading.Tasks.Task.Delay(500);
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                GetMessageBoxDialog(AppResourceTexts.pushMsgBoxTitle, string.Format(AppResourceTexts.lblHinweisPushBonusVerein, itemData.Bez), QuaroRix.Helpers.DeviceExtensions.OnPlatform(MessageBoxButtons.Yes | MessageBoxButtons.No, MessageBoxButtons.Yes | MessageBoxButtons.No, MessageBoxButtons.Cancel | MessageBoxButtons.Ok), (object sender, MessageBoxResult e) =>
                                {
                                    if (e.ButtonClicked == QuaroRix.Helpers.DeviceExtensions.OnPlatform(MessageBoxButtons.Yes, MessageBoxButtons.Yes, MessageBoxButtons.Ok))
                                    {
                                        if (itemData.IsVerein)
                                            ShowVereinPushAbo(itemData, true);
                                        else if (itemData.IsBonusWeltObjekt)
                                            ShowBonusPushAbo(itemData, true);
                                    }
                                });
                            });
                        });
                        // The prompt date is stored as soon as the dialog is scheduled, so the
                        // prompt is not repeated for this entry whatever the user answers.
                        SqlDatabase.setPushSetting<DateTime>(connection.Gnr, itemData.onr, pushSettings.PushSettingType.LastAskedVereine, DateTime.UtcNow);
                    }
                }

                // Info Abos beim Verein nach dem Loginvorgang und Gruppenwechsel
                if (itemData.IsVerein && !string.IsNullOrEmpty(gToken))
                {
                    SqlDatabase.setSetting<string>(connection.Gnr, userSetting.SettingType.UserToClubRedirect, null);
                    Task.Factory.StartNew(async () =>
                    {
                        await System.Threading.Tasks.Task.Delay(500);
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            GetMessageBoxDialog(AppResourceTexts.dlgTitleNote, string.Format(AppResourceTexts.lblVMMitgliedEinladung, itemData.Bez), QuaroRix.Helpers.DeviceExtensions.OnPlatform(MessageBoxButtons.Yes | MessageBoxButtons.No, MessageBoxButtons.Yes | MessageBoxButtons.No, MessageBoxButtons.Cancel | MessageBoxButtons.Ok), (object sender, MessageBoxResult e) =>
                            {
                                if (e.ButtonClicked == QuaroRix.Helpers.DeviceExtensions.OnPlatform(MessageBoxButtons.Yes, MessageBoxButtons.Yes, MessageBoxButtons.Ok))
                                {
                                    // Accepting shows the busy indicator, clears the stored token,
                                    // links the user to the club when a session exists, then opens
                                    // the bottom sheet and reloads this page from `_loaderData`.
                                    // If any of this throws, only the busy indicator is turned
                                    // off.
                                    Task.Factory.StartNew(async () =>
                                    {
                                        busyLoader.setLoading(true);
                                        try
                                        {
                                            SqlDatabase.setSetting<string>(connection.Gnr, userSetting.SettingType.UserToClubToken, null);
                                            if (connection != null && !string.IsNullOrEmpty(connection.SessionId))
                                                await connection.setUserToClub(gToken);
                                            MainThread.BeginInvokeOnMainThread(() =>
                                            {
                                                OnSwitchContent(this, new LoadBottomInfoSheetEventArgs());
                                                LoadDetailData(connection, _loaderData, true);
                                            });
                                        }
                                        catch (Exception)
                                        {
                                            busyLoader.setLoading(false);
                                        }
                                    });
                                }
                                else
                                {
                                    // Declining also clears the token, so the invitation is not
                                    // shown again, and opens the bottom sheet.
                                    SqlDatabase.setSetting<string>(connection.Gnr, userSetting.SettingType.UserToClubToken, null);
                                    OnSwitchContent(this, new LoadBottomInfoSheetEventArgs());
                                }
                            });
                        });
                    });
                }
            }
        }

        /// <summary>
        /// Builds a header row with a one-line title and, when requested and a tab exists, a "show
        /// more" link that switches the tab view to that tab. Below it sits a horizontal collection
        /// view bound once to `Items`. A supplied template selector takes precedence over the
        /// single data template.
        /// </summary>
        private VerticalStackLayout GetListSlilder(string headerText, bool showMore, int maxHeight, object Items, groupTabItem groupTabItem, DataTemplate dataTemplate, TorreviaCollectionView collectionView = null, DataTemplateSelector templateSelector = null)
        {
            VerticalStackLayout sv = new VerticalStackLayout();
            sv.Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16);

            StackLayout st = new StackLayout { Orientation = StackOrientation.Horizontal };
            st.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor;
            st.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), 0);
            st.HorizontalOptions = LayoutOptions.FillAndExpand;

            TextLabel lbl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListItemNews);
            lbl.LineBreakMode = LineBreakMode.TailTruncation;
            lbl.MaxLines = 1;
            lbl.HorizontalTextAlignment = TextAlignment.Start;
            lbl.HorizontalOptions = LayoutOptions.FillAndExpand;
            lbl.VerticalTextAlignment = TextAlignment.Start;
            lbl.VerticalOptions = LayoutOptions.Start;
            lbl.Text = headerText;
            SemanticProperties.SetHeadingLevel(lbl, SemanticHeadingLevel.Level2);

            st.Children.Add(lbl);

            TextLabel lblAll = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListStartseiteLink);
            lblAll.MaxLines = 1;
            lblAll.LineBreakMode = LineBreakMode.TailTruncation;
            lblAll.HorizontalTextAlignment = TextAlignment.End;
            lblAll.HorizontalOptions = LayoutOptions.End;
            lblAll.VerticalTextAlignment = TextAlignment.Start;
            lblAll.VerticalOptions = LayoutOptions.Start;
            lblAll.Text = AppResourceTexts.txtShowMore;

            TapGestureRecognizer tgr = new TapGestureRecognizer();
            // The tapped label passes its tab as the parameter. A group tab is only ever non-null
            // when the tab view was built, so `tabView` is set whenever this handler can reach
            // `SwitchTab`.
            tgr.CommandParameter = groupTabItem;
            tgr.Tapped += (object s, TappedEventArgs e) =>
            {
                if (e.Parameter != null && e.Parameter is groupTabItem)
                {
                    var gti = (groupTabItem)e.Parameter;
                    tabView.SwitchTab(gti);
                }
            };
            lblAll.GestureRecognizers.Add(tgr);

            if (showMore && groupTabItem != null)
                st.Children.Add(lblAll);

            // A caller-supplied collection view is configured here and returned inside the layout.
            // This lets the filter handler rebind the same instance later.
            if (collectionView == null)
                collectionView = new TorreviaCollectionView();
            collectionView.HorizontalScrollBarVisibility = ScrollBarVisibility.Never;
            collectionView.VerticalScrollBarVisibility = ScrollBarVisibility.Never;
            collectionView.SelectionMode = SelectionMode.None;
            collectionView.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal) { ItemSpacing = 0 };
            collectionView.ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems;
            // A one-time binding does not track later list changes, so the filter handler replaces
            // the binding to change the items.
            collectionView.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = Items, Mode = BindingMode.OneTime });
            collectionView.BackgroundColor = Colors.Transparent;
            collectionView.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor;
            collectionView.MaximumHeightRequest = maxHeight;

            // The selection is cleared immediately after every change, so the list never keeps a
            // selected item.
            collectionView.SelectionChanged += (object sender, SelectionChangedEventArgs e) =>
            {
                if (collectionView.SelectedItem != null)
                    collectionView.SelectedItem = null; // normal navigation from the user is disabled
            };
            if (templateSelector != null)
                collectionView.ItemTemplate = templateSelector;
            else
                collectionView.ItemTemplate = dataTemplate;

            sv.Children.Add(st);
            sv.Children.Add(collectionView);
            return sv;
        }

        /// <summary>
        /// Opens a target view for a tapped item and function. Interest items reopen this entry
        /// with the interest as sender; all other items open `fnkt` with the item as source.
        /// </summary>
        protected void DoSwitchContent(object sender, EventArgs e, Gem2GoHttpConnection.Gem2GoFunktion fnkt)
        {
            if (e is ItemTappedEventArgs)
            {
                object argType = ((ItemTappedEventArgs)e).Item;
                if (argType is vereinsInteresseItem)
                {
                    var vInt = (vereinsInteresseItem)argType;
                    OnSwitchContent(sender, new LoadContentEventArgs
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite,
                        SourceItemData = itemData,
                        SenderItem = vInt
                    });
                }
                else
                    OnSwitchContent(sender, new LoadContentEventArgs
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = fnkt,
                        SourceItemData = (itemBase)argType
                    });
            }
            else if (e is TappedEventArgs)
            {
                // For the event and news list functions, the parameter is taken as a
                // `gelbeseiteItem`. Its `Bez` is overwritten with the list title before it is
                // passed on together with the current interest and the user's interests.
                if (fnkt == Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglistgelbeseite || fnkt == Gem2GoHttpConnection.Gem2GoFunktion.newslistgelbeseite)
                {
                    gelbeseiteItem itm = (gelbeseiteItem)((TappedEventArgs)e).Parameter;
                    itm.Bez = fnkt == Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglistgelbeseite ? AppResourceTexts.lblVeranstaltungen : AppResourceTexts.lblNews;
                    OnSwitchContent(sender, new LoadContentEventArgs
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = fnkt,
                        SourceItemData = itm,
                        SenderItem = vereinsInteresseSenderItem,
                        SenderItems = filteredSqlVereinsList
                    });
                }
                else if (((TappedEventArgs)e).Parameter.GetType() == typeof(vereinsInteresseItem))
                {
                    var vInt = (vereinsInteresseItem)((TappedEventArgs)e).Parameter;
                    OnSwitchContent(sender, new LoadContentEventArgs
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite,
                        SourceItemData = itemData,
                        SenderItem = vInt
                    });
                }
                else
                    OnSwitchContent(sender, new LoadContentEventArgs
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = fnkt,
                        SourceItemData = (newsItem)((TappedEventArgs)e).Parameter
                    });
            }
        }
        /// <summary>
        /// Routes item taps from the lists and tabs by item type. Events are handled here and most
        /// other types go through the three-argument overload. Filter chip taps update the filter
        /// state and rebind the sliders. Any non-item event is forwarded unchanged.
        /// </summary>
        protected override void DoSwitchContent(object sender, EventArgs e)
        {
            if (e is ItemTappedEventArgs)
            {
                vereinsInteresseItem vInt = null;
                object argType = ((ItemTappedEventArgs)e).Item;
                if (argType is veranstaltungItem)
                {
                    // An event is linked to a club interest when one exists: the interest the page
                    // was opened from, or else the first of the user's interests that the event
                    // carries. That interest gets the event's start time in day.month.year
                    // hours:minutes:seconds format.
                    if ((filteredSqlVereinsList != null && filteredSqlVereinsList.Count > 0) || vereinsInteresseSenderItem != null)
                    {
                        if (vereinsInteresseSenderItem == null && (filteredSqlVereinsList != null && filteredSqlVereinsList.Count > 0))
                        {
                            veranstaltungItem interestItem = (veranstaltungItem)((ItemTappedEventArgs)e).Item;

                            if (interestItem.Interessen != null && filteredSqlVereinsList.Any(a => interestItem.Interessen.Any(x => x == a.onrAsInt)))
                            {
                                vInt = filteredSqlVereinsList.FirstOrDefault(a => interestItem.Interessen.Any(x => x == a.onrAsInt));
                                // `Datum` is written on the shared interest object in
                                // `filteredSqlVereinsList`, so the value stays on it for later
                                // taps.
                                vInt.Datum = ((veranstaltungItem)((ItemTappedEventArgs)e).Item).BeginnDate.ToString("dd.MM.yyyy HH:mm:ss");
                            }
                        }
                        if (vereinsInteresseSenderItem != null)
                        {
                            vereinsInteresseSenderItem.Datum = ((veranstaltungItem)((ItemTappedEventArgs)e).Item).BeginnDate.ToString("dd.MM.yyyy HH:mm:ss");
                        }
                    }
                    OnSwitchContent(sender, new LoadContentEventArgs
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.veranstaltung,
                        KachelPosition = _loaderData.KachelPosition,
                        SenderItem = (vInt != null ? vInt : vereinsInteresseSenderItem),
                        SourceItemData = (veranstaltungItem)((ItemTappedEventArgs)e).Item
                    });
                }
                else if (argType is newsItem)
                {
                    DoSwitchContent(sender, e, Gem2GoHttpConnection.Gem2GoFunktion.news);
                }
                else if (argType is feedItem)
                {
                    // Feed entries open only when they have an external link. The entry is wrapped
                    // as an HTML link item and opened in the HTML view, and NEWSADOO entries
                    // record a click first. Entries without a link do nothing.
                    feedItem f_item = (feedItem)argType;
                    if (!string.IsNullOrEmpty(f_item.ExternalLink))
                    {
                        argType = new htmlLinkItem { Url = f_item.ExternalLink };
                        if (f_item.Ot == "NEWSADOO")
                        {
                            Tools.TrackNewsadooAction(f_item.onrAsInt, f_item.NewsadooObjType, NewsadooTracking.NewsadooAction.click, f_item.ExternalLink);
                        }
                        var tapEvArgs = new ItemTappedEventArgs(null, argType, 0);
                        DoSwitchContent(sender, tapEvArgs, Gem2GoHttpConnection.Gem2GoFunktion.htmlView);
                    }
                }
                else if (argType is kalenderItem)
                {
                    DoSwitchContent(sender, e, Gem2GoHttpConnection.Gem2GoFunktion.kalender);
                }
                else if (argType is bonusCouponItem)
                {
                    DoSwitchContent(sender, e, Gem2GoHttpConnection.Gem2GoFunktion.bonusweltcoupon);
                }
                else if (argType is bonusStempelpassItem)
                {
                    DoSwitchContent(sender, e, Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpass);
                }
                else if (argType is vereinsInteresseItem)
                {
                    DoSwitchContent(sender, e, Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite);
                }
                else if (argType is TorreviaFilterObjTemplate)
                {
                    TorreviaFilterObjTemplate torreviaFilterObj = (TorreviaFilterObjTemplate)argType;

                    // A selected chip is added once per `ValueAsInt`; a deselected chip removes
                    // every entry with that value.
                    if (torreviaFilterObj.IsSelected)
                    {
                        if (!filterItems.Any(a => a.ValueAsInt == torreviaFilterObj.ValueAsInt))
                        {
                            filterItems.Add(torreviaFilterObj);
                        }
                    }
                    else
                        filterItems.RemoveAll(r => r.ValueAsInt == torreviaFilterObj.ValueAsInt);

                    // Every news and event item whose chip has the same value gets the chip's
                    // selection state, so all items sharing that interest toggle together.
                    if (sqlNewsList != null)
                    {
                        sqlNewsList.Where(w => w.KategorieFilterItem != null && w.KategorieFilterItem.ValueAsInt == torreviaFilterObj.ValueAsInt).ForEach(f => f.KategorieFilterItem.IsSelected = torreviaFilterObj.IsSelected);
                    }
                    if (sqlVeranstaltungList != null)
                    {
                        sqlVeranstaltungList.Where(w => w.KategorieFilterItem != null && w.KategorieFilterItem.ValueAsInt == torreviaFilterObj.ValueAsInt).ForEach(f => f.KategorieFilterItem.IsSelected = torreviaFilterObj.IsSelected);
                    }
                    tabView?.FilterListByKategorieFilterItem(filterItems);
                    if (horizontalFilterCollectionViewNews != null && sqlNewsList != null)
                    {
                        // With an active filter, the slider shows only items whose chip is
                        // selected. If nothing matches, a single `noEntryItem` is added so the
                        // slider is not left empty. Without a filter, the full list is bound
                        // again.
                        if (filterItems.Any())
                        {
                            var f = sqlNewsList.Where(w => w.KategorieFilterItem != null && w.KategorieFilterItem.IsSelected).ToList();
                            if (!f.Any())
                            {
                                f.Add(new noEntryItem { Foto = "https://media.example/system/web/GetImage.ashx?fileid=913451&mode=o", Bezeichnung = "Filter leider ohne Ergebnis" });
                            }
                            horizontalFilterCollectionViewNews.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = f, Mode = BindingMode.OneTime });
                        }
                        else
                            horizontalFilterCollectionViewNews.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = sqlNewsList, Mode = BindingMode.OneTime });
                    }
                    if (horizontalFilterCollectionViewVeranstaltungen != null && sqlVeranstaltungList != null)
                    {
                        if (filterItems.Any())
                        {
                            var f = sqlVeranstaltungList.Where(w => w.KategorieFilterItem != null && w.KategorieFilterItem.IsSelected).ToList();
                            if (!f.Any())
                            {
                                f.Add(new noEntryItem { Foto = "https://media.example/system/web/GetImage.ashx?fileid=913451&mode=o", Bezeichnung = "Filter leider ohne Ergebnis" });
                            }
                            horizontalFilterCollectionViewVeranstaltungen.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = f, Mode = BindingMode.OneTime });
                        }
                        else
                            horizontalFilterCollectionViewVeranstaltungen.SetBinding(ItemsView.ItemsSourceProperty, new Binding { Source = sqlVeranstaltungList, Mode = BindingMode.OneTime });
                    }
                }

            }
            else
                OnSwitchContent(sender, e);
        }

        /// <summary>
        /// Empties all per-load lists and the filter selection. Called at the start of
        /// `loadDetailData` so that a reload does not add coupon, stamp pass, tab or filter entries
        /// on top of the previous ones.
        /// </summary>
        private void ClearAllLists()
        {
            sqlKalenderList.Clear();
            sqlVeranstaltungList.Clear();
            sqlNewsList.Clear();
            couponItems.Clear();
            stempelpassItems.Clear();
            groupTabItems.Clear();
            filterItems.Clear();
        }
        #endregion Overrides
    }
}
