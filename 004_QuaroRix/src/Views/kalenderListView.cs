/*
 * Shows a server-supplied calendar in a list and month view, either as a general event calendar or
 * as a waste-collection calendar for one saved street and house number. loadListData fetches data,
 * picks the active address in waste mode and flattens entries into one item per date. It also
 * builds filter controls whose handlers rebuild OriginalList through FilterKalList and then call
 * FilterList. The fields it fills (kalItems, selGnrs, kalenderOnrs, userMuellSettingItem,
 * kalenderlist, strassenListe) are read later by those handlers, the address dropdown and
 * ShowReminderSettings, so loadListData must run first. ShowReminderSettings edits reminders and
 * on save raises push-tag add or delete actions through OnSwitchContent.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using System.Collections.Generic;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace QuaroRix.Views
{
    /// <summary>
    /// List view on MasterListView that adds a municipality filter, waste-type switches, an
    /// optional start-date filter and an address dropdown on top of the inherited list and
    /// calendar.
    /// </summary>
    public class kalenderListView : MasterListView
    {
        /// <summary>
        /// Municipality filter; created only when GetGmdFilter returns a list, so it may stay null.
        /// </summary>
        private TorreviaFilterCombo comboKalFilter;
        /// <summary>
        /// Optional spinner shown while reminder data for another address is fetched; null checks
        /// guard every use.
        /// </summary>
        private busyIndicatorView busyView;
        /// <summary>
        /// Streets returned in waste mode, each with house numbers that carry the waste type onrs
        /// for that address; the reminder handler reuses it for addresses other than the active
        /// one.
        /// </summary>
        private List<Json.jsonMuellkalenderStrassen> strassenListe;
        /// <summary>
        /// Selected municipality numbers; null means no municipality restriction in FilterKalList.
        /// </summary>
        private List<int> selGnrs;
        /// <summary>
        /// Flattened list items, one per collection date; FilterKalList reads this and never
        /// changes it.
        /// </summary>
        private List<kalenderItem> kalItems;
        /// <summary>
        /// Set to true when the load function is the waste street list; switches the request and
        /// the item decoration to waste mode.
        /// </summary>
        public bool isMuellKalender;
        /// <summary>
        /// Active saved address: the stored selected house number if it is still saved, else the
        /// first saved address.
        /// </summary>
        private userMuellSettings userMuellSettingItem;
        /// <summary>
        /// Waste type onrs the user wants to see; null or empty means every type is shown.
        /// </summary>
        private List<int> kalenderOnrs;
        /// <summary>
        /// Raw server response from the last load; kept so the reminder sheet for the active
        /// address needs no second request.
        /// </summary>
        private List<Json.jsonKalenderListItem> kalenderlist;
        /// <summary>
        /// Start-date filter; created only in kiosk landscape layout.
        /// </summary>
        private TorreviaFilterDate dateFilter;
        /// <summary>
        /// Returned by ListHasSubtitle to the base list.
        /// </summary>
        private bool hasSubtitle = true;
        /// <summary>
        /// Kept so dropdown handlers can reload data and read the municipality number after
        /// loadListData returns.
        /// </summary>
        private Gem2GoHttpConnection connection;
        /// <summary>
        /// Kept so a later AddStrassenDropdown call can remove the previous dropdown before
        /// inserting a new one.
        /// </summary>
        private Grid gStrassenDropdown;
        /// <summary>
        /// House-number id of the chosen address; int.MinValue means none chosen, and only positive
        /// ids are matched against saved addresses.
        /// </summary>
        private int selectedHnrId = int.MinValue;

        public kalenderListView(busyIndicatorView busyView = null) : base(hasSearch: true, true, null, eListImageTyp.Standard)
        {
            this.busyView = busyView;
        }

        /// <summary>
        /// Tapping a list item opens the plain calendar function, in waste mode too.
        /// </summary>
        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoHttpConnection.Gem2GoFunktion.kalender;
        }

        protected override bool ListHasSubtitle()
        {
            return hasSubtitle;
        }

        /// <summary>
        /// Runs the whole load: address resolution (waste mode only), calendar request, flattening
        /// and filter setup, then a main-thread update of the calendar range. The calls to
        /// connection block on .Result, so the caller waits for each request.
        /// </summary>
        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            this.connection = connection;
            templates.connection = connection;

            // Removing before adding keeps a single subscription when the list is loaded again.
            templates.Clicked -= OnSwitchContent;
            templates.Clicked += OnSwitchContent;

            List<int> muellKalendertypOnrs = null;
            // Waste mode is chosen by the requested function, not by any field of this view.
            if (data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderstrassenlist)
            {
                isMuellKalender = true;
                // The handler reads kalenderlist and userMuellSettingItem when tapped, so after a
                // reload it opens settings for whatever address is active then; before the first
                // response it does nothing.
                var tgr = new TapGestureRecognizer();
                tgr.Tapped += (s, e) =>
                {
                    if (kalenderlist != null)
                    {
                        ShowReminderSettings(userMuellSettingItem, kalenderlist);
                    }
                };

                // Gesture and visibility changes touch UI elements, so they are queued on the main
                // thread.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // A fresh recognizer is built on every load, but it is attached only while the
                    // icon has none, so repeated loads do not stack tap handlers.
                    if (imgTopRightReminder.GestureRecognizers != null && imgTopRightReminder.GestureRecognizers.Count < 1)
                    {
                        imgTopRightReminder.GestureRecognizers.Add(tgr);
                    }

                    // Outside kiosk mode (KioskGnr 0) the reminder icon is shown and made
                    // tappable.
                    if (App.KioskGnr == 0)
                    {
                        imgTopRightReminder.Opacity = 1;
                        imgTopRightReminder.InputTransparent = false;
                    }
                });

                strassenListe = connection.getDataList<jsonMuellkalenderStrassen>(Gem2GoFunktion.muellkalenderstrassenlist.ToString()).Result;

                // Addresses the user saved for this municipality; may be null or empty on first
                // use.
                var muellList = SqlDatabase.gemeindeMuellSettingList(connection.Gnr);

                int lastUsedHnrOnr = int.MinValue;
                if (strassenListe != null)
                {
                    // A house-number id kept as a plain setting (default -1) is turned into a
                    // saved address only when no address is saved yet and a street in
                    // strassenListe holds that id; the loop stops at the first match.
                    lastUsedHnrOnr = SqlDatabase.getSetting<Int32>(connection.Gnr, userSetting.SettingType.MuellkalenderHnr, -1);
                    if (muellList == null || !muellList.Any())
                    {
                        if (lastUsedHnrOnr > 0)
                        {
                            foreach (var str in strassenListe)
                            {
                                if (str.hnrs != null)
                                {
                                    if (str.hnrs.Any(a => a.onrAsInt == lastUsedHnrOnr))
                                    {
                                        var hnr = str.hnrs.FirstOrDefault(a => a.onrAsInt == lastUsedHnrOnr);
                                        userMuellSettings lastSetting = new userMuellSettings()
                                        {
                                            Gnr = connection.Gnr,
                                            Onr = str.onrAsInt,
                                            HnrId = hnr.onrAsInt,
                                            StrassenName = str.bez,
                                            Hausnummer = hnr.bez,
                                            Ort = str.ort,
                                            Plz = str.plz,
                                            KalenderFilter = "",
                                        };

                                        // The database may return null, so a list is created
                                        // before the converted address is added.
                                        if (muellList == null)
                                        {
                                            muellList = [];
                                        }
                                        muellList.Add(lastSetting);
                                        SqlDatabase.gemeindeMuellSettingAdd(lastSetting);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // The plain setting is reset to -1 whenever it held a positive id, whether or
                    // not it was converted, so the conversion is tried at most once per stored
                    // value.
                    if (lastUsedHnrOnr > 0)
                    {
                        SqlDatabase.setSetting<Int32>(connection.Gnr, userSetting.SettingType.MuellkalenderHnr, -1);
                    }


                    // Persisted choice among several saved addresses; int.MinValue when nothing
                    // was stored.
                    selectedHnrId = SqlDatabase.getSetting<Int32>(connection.Gnr, userSetting.SettingType.SelectedMullkalenderHnr, int.MinValue);
                    if (muellList != null && muellList.Any())
                    {
                        // A stored id that no longer matches a saved address falls back to the
                        // first one.
                        if (selectedHnrId > 0 && muellList.Any(a => a.HnrId == selectedHnrId))
                        {
                            userMuellSettingItem = muellList.FirstOrDefault(f => f.HnrId == selectedHnrId);
                        }
                        else
                        {
                            userMuellSettingItem = muellList.FirstOrDefault();
                        }

                        kalenderOnrs = new List<int>();
                        // KalenderFilter is a semicolon list of type onrs; "12;15" gives [12, 15],
                        // parts that are not integers are skipped, and an empty filter gives an
                        // empty list, which FilterKalList treats as all types.
                        foreach (var filter in userMuellSettingItem.KalenderFilter.Split(';'))
                        {
                            int tmp = int.MinValue;
                            if (int.TryParse(filter, out tmp))
                            {
                                kalenderOnrs.Add(tmp);
                            }
                        }
                    }

                    // Finds the house number of the active address in the street list and takes
                    // its waste type onrs. If no street holds it, FirstOrDefault returns null and
                    // the member access throws; the catch logs it and leaves the list null, so
                    // typeids is sent empty.
                    try
                    {
                        muellKalendertypOnrs = strassenListe
                            .Where(x => x.hnrs != null && x.hnrs.Any(w => w.onrAsInt == userMuellSettingItem.HnrId))
                            .SelectMany(s => s.hnrs)
                            .FirstOrDefault(f => f.onrAsInt == userMuellSettingItem.HnrId)
                            .muellkalendertypoonrs;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex.ToString());
                    }

                    // The address dropdown exists only outside kiosk mode.
                    if (App.KioskGnr == 0)
                    {
                        AddStrassenDropdown();
                    }
                }

                // In kiosk mode the active saved address is removed from the database after it was
                // used for this load.
                if (App.KioskGnr > 0)
                {
                    SqlDatabase.gemeindeMuellSettingDel(userMuellSettingItem);
                }
            }

            // Form fields for the calendar request; the same three keys are built again when
            // reminder data for another address is fetched.
            var postData = new List<KeyValuePair<string, string>>();
            postData.Add(new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()));
            postData.Add(new KeyValuePair<string, string>("kachelid", data.KachelId.ToString()));
            // Waste mode sends an empty typ; otherwise TypoId when positive, else KatId. With
            // TypoId 0 and KatId "7" typ is "7"; with TypoId 3 it is "3".
            postData.Add(new KeyValuePair<string, string>("typ", isMuellKalender ? "" : (data.TypoId <= 0 ? data.KatId : data.TypoId.ToString())));

            if (isMuellKalender)
            {
                // Waste type onrs joined by commas, so [4, 9] becomes "4,9"; empty when no type
                // list was found.
                postData.Add(new KeyValuePair<string, string>("typeids", muellKalendertypOnrs != null ? string.Join(",", muellKalendertypOnrs) : ""));
            }

            // Waste mode always asks the kalenderlist function; other modes ask the function they
            // were loaded with.
            kalenderlist = connection.getDataList<jsonKalenderListItem>(isMuellKalender ? Gem2GoFunktion.kalenderlist.ToString() : data.Funktion.ToString(), postData.ToArray()).Result;
            if (kalenderlist != null)
            {
                // Municipality options come from the child entries when any entry has children,
                // else from the top-level entries; the stored KalenderGmdFilter setting is passed
                // along.
                List<TorreviaFilterObj> gmnds = GetGmdFilter(connection, kalenderlist.Any(a => a.kalenderitems!=null && a.kalenderitems.Any()) ? kalenderlist.SelectMany(x=>x.kalenderitems).ToList(): kalenderlist , userSetting.SettingType.KalenderGmdFilter);
                if (gmnds != null)
                {
                    // Only the first selected option is used, so at most one municipality starts
                    // selected.
                    if (gmnds.Any(a => a.IsSelected))
                    {
                        selGnrs = new List<int>() { (int)gmnds.FirstOrDefault(f => f.IsSelected).Value };
                    }
                }

                // Builds the waste type switches; needs an active address and a parsed filter
                // list.
                if (isMuellKalender && userMuellSettingItem != null && kalenderOnrs != null)
                {
                    // Groups children by name and onr so each waste type gets one switch no matter
                    // how many dates it has.
                    var allList = kalenderlist.Where(w=>w.kalenderitems!=null).SelectMany(s=>s.kalenderitems).GroupBy(g => new { g.bez, g.onrAsInt }).ToList();
                    var allCount = allList.Count(c => kalenderOnrs.Any(a => a == c.Key.onrAsInt));

                    // "All" starts on when no type is filtered or when the filter names every
                    // type. With three types and filter [2], allCount is 1, not 3, so it starts
                    // off.
                    var isAllSelected = !(kalenderOnrs.Any()) || allCount == allList.Count();
                    var swPushAlle = new TorreviaPushSwitch(AppResourceTexts.lblAlle, [new TorreviaFilterObj() { IsSelected=isAllSelected, Text = AppResourceTexts.lblAlle, Value = 0 }]);
                    var pushes = new List<TorreviaPushSwitch>();
                    swPushAlle.VerticalOptions = LayoutOptions.Center;
                    // Both turning "all" on and turning it off clear kalenderOnrs, and an empty
                    // list shows every type.
                    swPushAlle.Toogled += (s, e) =>
                    {
                        pushes.ForEach(f => f.IsToggled = e.Value);

                        if (kalenderOnrs != null)
                        {
                            kalenderOnrs.Clear();
                        }

                        if (userMuellSettingItem != null)
                        {
                            // The filter is saved back as a semicolon list; kiosk mode changes
                            // only the in-memory copy.
                            userMuellSettingItem.KalenderFilter = (kalenderOnrs != null && kalenderOnrs.Any()) ? String.Join(";", kalenderOnrs) : "";
                            if (App.KioskGnr == 0)
                            {
                                SqlDatabase.gemeindeMuellSettingUpdate(userMuellSettingItem);
                            }
                        }

                        // OriginalList is rebuilt from kalItems before FilterList so the base
                        // filtering starts from the current type and municipality choice; the
                        // event then refreshes the calendar feed.
                        OriginalList.Clear();
                        OriginalList.AddRange(FilterKalList());

                        FilterList();

                        OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.KalenderFeedRefresh });
                    };
                    filters.Add(swPushAlle);

                    foreach (var item in allList)
                    {
                        // A type starts on when "all" is on or its onr is in the saved filter.
                        var btn = new TorreviaFilterObj() { IsSelected = (isAllSelected || kalenderOnrs.Any(a => a == item.Key.onrAsInt)), Text = item.Key.bez, Value = item.Key.onrAsInt };
                        var swPush = new TorreviaPushSwitch(item.Key.bez, [btn]);
                        swPush.VerticalOptions = LayoutOptions.Center;
                        swPush.Toogled += (s, e) =>
                        {
                            // "All" follows the individual switches: on only while every type
                            // switch is on.
                            var tAll = pushes.All(a => a.IsToggled);
                            swPushAlle.IsToggled = tAll;

                            // All on clears the filter, since an empty list already means every
                            // type.
                            if (tAll)
                            {
                                if (kalenderOnrs != null)
                                {
                                    kalenderOnrs.Clear();
                                }
                            }
                            else if (pushes.Any(a=>a.IsToggled))
                            {
                                if (kalenderOnrs == null)
                                {
                                    kalenderOnrs = new List<int>();
                                }

                                kalenderOnrs.Clear();
                                // Each switch holds one filter object whose value is the type onr,
                                // so the on switches give the new filter list.
                                kalenderOnrs.AddRange(pushes.Where(w => w.IsToggled).Select(c => c.selectedObj.ValueAsInt));
                            }
                            else if (kalenderOnrs!=null)
                            {
                                kalenderOnrs.Clear();
                            }

                            if (userMuellSettingItem != null)
                            {                                
                                userMuellSettingItem.KalenderFilter = (kalenderOnrs != null && kalenderOnrs.Any()) ? String.Join(";", kalenderOnrs) : "";
                                if (App.KioskGnr  == 0)
                                {
                                    SqlDatabase.gemeindeMuellSettingUpdate(userMuellSettingItem);
                                }
                            }

                            OriginalList.Clear();
                            OriginalList.AddRange(FilterKalList());

                            FilterList();

                            OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.KalenderFeedRefresh });
                        };
                        pushes.Add(swPush);
                        filters.Add(swPush);
                    }
                }

                // Flattening: each child date becomes its own item; entries without children are
                // added unchanged.
                kalItems = new List<kalenderItem>();

                // Default month is the current one; it is replaced by the month of the first entry
                // below.
                DateTime dtMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

                bool isDoubleMonth = false;
                string typeTitel = null;
                foreach(var item in kalenderlist)
                {
                    // typeTitel is the first non-empty typtext seen and is then written onto every
                    // later item, overriding their own text; items created before one is found get
                    // null.
                    if(typeTitel == null && !string.IsNullOrEmpty(item.typtext))
                    {
                        typeTitel = item.typtext;
                    }

                    var kal = new kalenderItem();
                    kal.loadFromJson(connection.Gnr, true, item);
                    SetGemeindename(gmnds, kal);
                    kal.typtext = typeTitel;

                    if (item.kalenderitems != null)
                    {
                        foreach (var child in item.kalenderitems)
                        {
                            if(child.dates!=null && child.dates.Any())
                            {
                                int idx = 0;
                                // One item is created per date, each loaded from the same child
                                // JSON.
                                foreach (var date in child.dates)
                                {
                                    var kalChild = new kalenderItem();
                                    kalChild.loadFromJson(connection.Gnr, true, child);
                                    
                                    if (typeTitel == null && !string.IsNullOrEmpty(child.typtext))
                                    {
                                        typeTitel = kalChild.typtext;
                                    }

                                    SetGemeindename(gmnds, kalChild);
                                    kalChild.typtext = typeTitel;

                                    // Waste items drop the time and take the street and house
                                    // number of the active address; other items with a time get
                                    // the time of this date.
                                    if (isMuellKalender && userMuellSettingItem!=null)
                                    {
                                        kalChild.time = null;
                                        kalChild.Strasse = userMuellSettingItem.StrassenName;
                                        kalChild.Hnr = userMuellSettingItem.Hausnummer;
                                    }
                                    else if (!String.IsNullOrEmpty(kalChild.time))
                                    {
                                        kalChild.time = date.TimeString();
                                    }

                                    // A non-transparent background colour from the JSON becomes
                                    // the item colour.
                                    if (kalChild.FontBackgroundColor != Colors.Transparent)
                                    {
                                        kalChild.Color = kalChild.FontBackgroundColor;
                                    }

                                    // The per-date start lets one child appear once for each of
                                    // its dates.
                                    kalChild.BeginnDate = date.dtVon;
                                    kalItems.Add(kalChild);

                                    idx++;
                                }
                            }
                            else
                            {
                                var kalChild = new kalenderItem();
                                kalChild.loadFromJson(connection.Gnr, true, child);

                                if (typeTitel == null && !string.IsNullOrEmpty(kalChild.typtext))
                                {
                                    typeTitel = kalChild.typtext;
                                }

                                SetGemeindename(gmnds, kalChild);
                                kalChild.typtext = typeTitel;

                                if (isMuellKalender && userMuellSettingItem != null)
                                {
                                    kalChild.time = null;
                                    kalChild.Strasse = userMuellSettingItem.StrassenName;
                                    kalChild.Hnr = userMuellSettingItem.Hausnummer;
                                }

                                if (kalChild.FontBackgroundColor != Colors.Transparent)
                                {
                                    kalChild.Color = kalChild.FontBackgroundColor;
                                }

                                kalItems.Add(kalChild);
                            }
                        }
                    }
                    else
                    {
                        kalItems.Add(kal);
                    }

                    // dtMonth comes from the first entry only; isDoubleMonth just marks that it
                    // has been set.
                    if (!isDoubleMonth)
                    {
                        dtMonth = new DateTime(kal.ItemDate.Date.Year, kal.ItemDate.Date.Month, 1);
                        isDoubleMonth = true;
                    }
                }

                // The unfiltered items go in first; if any filter exists they are replaced by the
                // filtered set further down.
                OriginalList.AddRange(kalItems);

                if (gmnds != null)
                {
                    comboKalFilter = new TorreviaFilterCombo(AppResourceTexts.lblGemeinde, gmnds, AppResourceTexts.lblKeineAuswahl, true, false, true);
                    comboKalFilter.SwitchContent += (s, e) => OnSwitchContent(s, e);
                    // The chosen municipalities replace selGnrs; only the first one is stored, 0
                    // when none, so the next load restores a single choice.
                    comboKalFilter.SelectionChanged += (s, e) =>
                    {
                        selGnrs = comboKalFilter.SelectedItems != null ? comboKalFilter.SelectedItems.Select(a => (int)a.Value).ToList() : null;
                        SqlDatabase.setSetting<int>(connection.Gnr, userSetting.SettingType.KalenderGmdFilter, selGnrs != null ? selGnrs.FirstOrDefault() : 0);

                        OriginalList.Clear();
                        OriginalList.AddRange(FilterKalList());

                        FilterList();
                    };
                    filters.Add(comboKalFilter);
                }


                if (LayoutDimensions.Instance.isKioskLandscape)
                {
                    dateFilter = new TorreviaFilterDate(AppResourceTexts.lblDatumVon, AppResourceTexts.lblDatumWaehlen);
                    // A chosen date moves the month picker to that month, a cleared date moves it
                    // to the current month; FilterList then applies selectedFilterDate.
                    dateFilter.SelectionChanged += (s, e) =>
                    {
                        selectedFilterDate = (DateTime?)e.SelectedObject;

                        if (monthPicker!=null)
                        {
                            if (selectedFilterDate.HasValue)
                            {
                                monthPicker.SetStartDate(new DateTime(selectedFilterDate.Value.Year, selectedFilterDate.Value.Month, 1));
                            }
                            else
                            {
                                monthPicker.SetStartDate(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1));
                            }
                        }

                        FilterList();
                    };
                    filters.Add(dateFilter);
                }


                // With any filter present, the stored choices restored above are applied to
                // OriginalList at once.
                if (filters.Any())
                {
                    OriginalList.Clear();
                    OriginalList.AddRange(FilterKalList());
                }

                // The calendar is limited to the month of dtMonth: from day 1 at 00:00 to one
                // minute before day 1 of the next month, that is 23:59 on its last day.
                MainThread.BeginInvokeOnMainThread(() => 
                {
                    calendar.MinimumDateTime = new DateTime(dtMonth.Year, dtMonth.Month, 1);
                    calendar.MaximumDateTime = new DateTime(dtMonth.Year, dtMonth.Month, 1).AddMonths(1).AddMinutes(-1);
                    monthPicker.SetStartDate(dtMonth);

                    FilterList();
                });
            }
        }

        /// <summary>
        /// Keeps an item when selGnrs is null or holds its onrGnrAsInt, and when kalenderOnrs is
        /// null, empty or holds its onrAsInt. With selGnrs [5] and kalenderOnrs [2, 3], gnr 5 onr 3
        /// stays and gnr 5 onr 4 is dropped. The query is lazy; callers enumerate it at once
        /// through AddRange.
        /// </summary>
        private IEnumerable<kalenderItem> FilterKalList()
        {
            return kalItems.Where(w =>
                (selGnrs == null || selGnrs.Any(a => a == w.onrGnrAsInt) || selGnrs.Any(a => a == w.onrGnrAsInt)) &&
                (kalenderOnrs == null ||  (!kalenderOnrs.Any() || kalenderOnrs.Any(a => a == w.onrAsInt)))
                );
        }

        protected override DataTemplate GetTemplate()
        {
            return templates.BasicListTemplate(true, true, true, true, true, true, true);
        }

        /// <summary>
        /// Builds the reminder sheet for one address from the locally stored push tags and the
        /// waste types in the given calendar data, then raises it as a bottom filter sheet. Saving
        /// runs in the button handler below and works only through OnSwitchContent actions.
        /// </summary>
        private void ShowReminderSettings(userMuellSettings selUserMuellSettingItem, List<jsonKalenderListItem> kalenderlistReminder)
        {
            VerticalStackLayout content = new VerticalStackLayout() { };

            var pushList = SqlDatabase.gemeindePushList(Tools.instanceConfig.Gnr);
            // Address-wide waste tag: matched by house-number id of this address.
            var muellPushTag = pushList.Where(x => x.FunktionTypId == pushTags.eFunktionTypId.Muell && x.HnrId == selUserMuellSettingItem.HnrId.ToString()).FirstOrDefault();
            pushTags kalenderPushTag = null;
            DateTime pushDate = DateTime.MinValue;
            if (kalenderlistReminder == null)
            {
                kalenderlistReminder = new List<jsonKalenderListItem>();
            }

            // One group per waste type, as for the list switches; a null list is treated as empty.
            var groupedList = kalenderlistReminder
            .Where(w => w.kalenderitems != null)
            .SelectMany(s => s.kalenderitems)
            .GroupBy(g => new { g.bez, g.onrAsInt }).ToList();

            // First undated tag for any of these types in the address's municipality; it supplies
            // the time when no address-wide tag exists.
            kalenderPushTag = pushList.Where(x => groupedList.Any(a => a.Key.onrAsInt == x.Onr) && x.OnrGnr == selUserMuellSettingItem.Gnr && x.ObjektAktionsDatum == DateTime.MinValue).FirstOrDefault();

            // Stored push times are decoded to 2000-01-01 plus a signed day offset at the local
            // hour and minute. When PushDate lies after 2000 the offset is the day gap between
            // PushDate and ObjektAktionsDatum; a push on day 9 for a pickup on day 10 at 18:00
            // gives 1999-12-31 18:00.
            if (muellPushTag!=null)
            {
                if (muellPushTag.PushDate.Year > 2000)
                {
                    pushDate = new DateTime(2000, 1, 1, muellPushTag.PushDate.ToLocalTime().Hour, muellPushTag.PushDate.ToLocalTime().Minute, 0, DateTimeKind.Local)
                        .AddDays(new DateTime(muellPushTag.PushDate.Year, muellPushTag.PushDate.Month, muellPushTag.PushDate.Day).Subtract(new DateTime(muellPushTag.ObjektAktionsDatum.ToLocalTime().Year, muellPushTag.ObjektAktionsDatum.ToLocalTime().Month, muellPushTag.ObjektAktionsDatum.ToLocalTime().Day)).Days);
                }
                else
                {
                    // PushDate values up to the year 2000 are already in that form, as written by
                    // the save handler, and only need converting to local time.
                    pushDate = muellPushTag.PushDate.ToLocalTime();
                }
            }
            else if(kalenderPushTag!=null)
            {
                pushDate = kalenderPushTag.PushDate;
                if (pushDate.Year > 2000)
                {
                    pushDate = new DateTime(2000, 1, 1, kalenderPushTag.PushDate.ToLocalTime().Hour, kalenderPushTag.PushDate.ToLocalTime().Minute, 0, DateTimeKind.Local)
                        .AddDays(new DateTime(kalenderPushTag.PushDate.Year, kalenderPushTag.PushDate.Month, kalenderPushTag.PushDate.Day).Subtract(new DateTime(kalenderPushTag.ObjektAktionsDatum.ToLocalTime().Year, kalenderPushTag.ObjektAktionsDatum.ToLocalTime().Month, kalenderPushTag.ObjektAktionsDatum.ToLocalTime().Day)).Days);
                }
                else
                {
                    pushDate = kalenderPushTag.PushDate.ToLocalTime();
                }
            }

            // Switches are on when either kind of tag exists; the toggle handler overwrites this
            // local copy.
            bool PushEnabled = muellPushTag != null || kalenderPushTag != null;

            var vorlaufZeit = -1;
            if (pushDate != DateTime.MinValue)
            {
                // Lead time in days from the decoded date: 1999-12-31 18:00 minus 2000-01-01 18:00
                // is -1. With no stored time it stays at its initial -1.
                vorlaufZeit = (int)pushDate.Subtract(new DateTime(2000, 1, 1, pushDate.Hour, pushDate.Minute, 0, DateTimeKind.Local)).TotalDays;
            }

            var vorlaufTageList = Tools.GetVorlaufZeitList();

            VerticalStackLayout slContent = new VerticalStackLayout();
            VerticalStackLayout slSub = new VerticalStackLayout() { IsVisible = PushEnabled };
            var lblInstanceTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelInstanceHeader);
            lblInstanceTitle.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
            lblInstanceTitle.Text = $"{selUserMuellSettingItem.StrassenName} {selUserMuellSettingItem.Hausnummer}";
            slContent.Children.Add(lblInstanceTitle);
            

            TorreviaPushSwitch appBenachrichtigung = new TorreviaPushSwitch(AppResourceTexts.lblAppBenachrichtigung, [
            new TorreviaFilterObj()
            {
                IsSelected = slSub.IsVisible,
            }
            ]);
            appBenachrichtigung.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2);
            appBenachrichtigung.Toogled += (s, e) =>
            {
                slSub.IsVisible = e.Value;
                PushEnabled = e.Value;
            };

            slContent.Children.Add(appBenachrichtigung);

            slContent.Children.Add(LayoutSettings.getLayoutLineColorGrays());

            // The stored lead time is preselected only when it is one of the offered values;
            // otherwise the list keeps its own default.
            if (vorlaufTageList.Any(a => (int)a.Value == vorlaufZeit))
            {
                vorlaufTageList.ForEach(f => f.IsSelected = false);
                vorlaufTageList.FirstOrDefault(f => (int)f.Value == vorlaufZeit).IsSelected = true;
            }

            TorreviaPushSwitch appPushVorlauf = new TorreviaPushSwitch(AppResourceTexts.lblReminder, vorlaufTageList, true);

            // Vorlauf is captured by the save handler and updated whenever another lead time is
            // chosen.
            var Vorlauf = appPushVorlauf.selectedObj;
            appPushVorlauf.SelectedObjChanged += (s, e) =>
            {
                if (e.SelectedObject != null && e.SelectedObject.GetType() == typeof(TorreviaFilterObj))
                {
                    Vorlauf = appPushVorlauf.selectedObj;
                }
            };
            appPushVorlauf.SwitchContent += (s, e) => OnSwitchContent(s, e);
            appPushVorlauf.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
            slSub.Children.Add(appPushVorlauf);

            slSub.Children.Add(LayoutSettings.getLayoutLineColorGrays());

            // A stored time is reused; otherwise a random full hour from 16 to 20 is proposed,
            // since Random.Next excludes its upper bound 21.
            var timespan = TimeSpan.Zero;
            if (pushDate != DateTime.MinValue)
            {
                timespan = new TimeSpan(pushDate.Hour, pushDate.Minute, 0);
            }
            else
            {
                var hour = new Random().Next(16, 21);
                timespan = new TimeSpan(hour, 0, 0);
            }

            var appTimePicker = new TorreviaTimePicker(AppResourceTexts.lblUhrzeit, timespan);
            // RemindTime is captured by the save handler and follows the picker.
            var RemindTime = appTimePicker.SelectedTime;
            appTimePicker.SelectionChanged += (s, e) =>
            {
                if (e.SelectedObject != null && e.SelectedObject.GetType() == typeof(TimeSpan))
                {
                    RemindTime = appTimePicker.SelectedTime;
                }
            };

            appTimePicker.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2);
            slSub.Children.Add(appTimePicker);

            slSub.Children.Add(LayoutSettings.getLayoutLineColorGrays());

            VerticalStackLayout slListGemeinden = new VerticalStackLayout();
            var muellPushes = new List<TorreviaPushSwitch>();

            // "All" starts on only when an address-wide tag exists.
            var btn = new TorreviaFilterObj() { IsSelected = muellPushTag != null, Text = AppResourceTexts.lblAlle, Value = 0 };
            var swPushAlle = new TorreviaPushSwitch(AppResourceTexts.lblAlle, [btn]);
            swPushAlle.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2);
            swPushAlle.VerticalOptions = LayoutOptions.Center;
            // Turning "all" on or off sets every type switch; when none remains on, notifications
            // are switched off and the settings hidden.
            swPushAlle.Toogled += (s, e) =>
            {
                muellPushes.ForEach(f => f.IsToggled = e.Value);
                if (!muellPushes.Any(a => a.IsToggled))
                {
                    appBenachrichtigung.IsToggled = false;
                    slSub.IsVisible = false;
                    PushEnabled = false;
                }
            };

            slListGemeinden.Children.Add(swPushAlle);

            slListGemeinden.Children.Add(LayoutSettings.getLayoutLineColorGrays());

            foreach (var item in groupedList)
            {
                // A type starts on when "all" is on or an undated tag for this type and
                // municipality exists.
                var isSelectedGemd = pushList.Any(x => x.Onr == item.Key.onrAsInt && x.OnrGnr == selUserMuellSettingItem.Gnr && x.ObjektAktionsDatum == DateTime.MinValue);
                var btn2 = new TorreviaFilterObj() { IsSelected = btn.IsSelected || isSelectedGemd, Text = item.Key.bez, Value = item.Key.onrAsInt };
                var swPush = new TorreviaPushSwitch(item.Key.bez, [btn2]);
                swPush.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2);
                swPush.VerticalOptions = LayoutOptions.Center;
                swPush.Toogled += (s, e) =>
                {
                    // "All" is on only while every type switch is on; no switch on also turns
                    // notifications off.
                    var b = muellPushes.All(a => a.IsToggled);
                    swPushAlle.IsToggled = b;

                    if (!muellPushes.Any(a => a.IsToggled))
                    {
                        appBenachrichtigung.IsToggled = false;
                        slSub.IsVisible = false;
                        PushEnabled = false;
                    }
                };
                muellPushes.Add(swPush);
                slListGemeinden.Children.Add(swPush);
                slListGemeinden.Children.Add(LayoutSettings.getLayoutLineColorGrays());
            }

            slSub.Children.Add(slListGemeinden);

            slContent.Children.Add(slSub);

            content.Children.Add(slContent);

            Grid bottomContent = new Grid()
            {
                ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition() { Width=GridLength.Star },
                    },
                RowDefinitions = new RowDefinitionCollection()
                    { new RowDefinition() { Height = GridLength.Star } },
                ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
            };

            var risbtn = new TorreviaIconButton(AppResourceTexts.lblSpeichern);
            risbtn.Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
            // Save handler: reads the switches, reloads the push tags and raises one add or delete
            // action per affected tag.
            risbtn.Tapped += (s, e) =>
            {
                var sAppPush = appBenachrichtigung.IsToggled;
                var sPushAlle = swPushAlle.IsToggled;

                var muellSetting = selUserMuellSettingItem;

                // Tags are read again here, so the save works on the database state at that
                // moment, not on the state when the sheet opened.
                var pushList = SqlDatabase.gemeindePushList(Tools.instanceConfig.Gnr);
                var muellPushTag = pushList.Where(x => x.FunktionTypId == pushTags.eFunktionTypId.Muell && x.HnrId == muellSetting.HnrId.ToString()).FirstOrDefault();

                List<pushTags> dtPushTags = new List<pushTags>();
                List<pushTags> dtDelPushTags = new List<pushTags>();
                List<TorreviaPushSwitch> tggPushSwiches = new List<TorreviaPushSwitch>();
                foreach (TorreviaPushSwitch muellPush in muellPushes)
                {
                    // Only switches with a positive type onr are handled; the value 0 belongs to
                    // "all".
                    var value = (int)muellPush.selectedObj.Value;
                    if (value > 0)
                    {
                        // Only tags without a concrete collection date (template tags) are
                        // collected here for add or delete; dated tags of a switched-off type, or
                        // of every type while notifications are off, are queued for deletion
                        // separately.
                        dtPushTags.AddRange(pushList.Where(x => x.Onr == value && x.OnrGnr == Tools.instanceConfig.Gnr && x.ObjektAktionsDatum == DateTime.MinValue).ToList());

                        if (!muellPush.IsToggled || !sAppPush)
                        {
                            dtDelPushTags.AddRange(pushList.Where(x => x.Onr == value && x.OnrGnr == Tools.instanceConfig.Gnr && x.ObjektAktionsDatum != DateTime.MinValue).ToList());
                        }

                        tggPushSwiches.Add(muellPush);
                    }
                }

                // Address-wide case: the tag is created when missing and its PushDate rebuilt. An
                // unset action date (MinValue or MaxValue) uses 2000-01-01, so with lead time -1
                // and 18:00 the stored time is 1999-12-31 18:00 local, saved as UTC.
                if (swPushAlle.IsToggled & sAppPush)
                {
                    if (muellPushTag == null)
                    {
                        muellPushTag = new pushTags();
                        muellPushTag.Gnr = Tools.instanceConfig.Gnr;
                        muellPushTag.FunktionTypId = pushTags.eFunktionTypId.Muell;
                        muellPushTag.HnrId = muellSetting.HnrId.ToString();
                        muellPushTag.StrassenName = muellSetting.StrassenName;
                        muellPushTag.Hausnummer = muellSetting.Hausnummer;
                        muellPushTag.Bez = Tools.instanceMenuItems.FirstOrDefault(f => f.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderstrassenlist).Text + " - " + muellSetting.StrassenName + " " + muellSetting.Hausnummer;
                        muellPushTag.PushDelay = 0;
                    }

                    var pushDateItem = muellPushTag.ObjektAktionsDatum;
                    if (pushDateItem == DateTime.MinValue || pushDateItem == DateTime.MaxValue)
                    {
                        pushDateItem = new DateTime(2000, 1, 1);
                    }
                    else
                    {
                        pushDateItem = pushDateItem.ToLocalTime();
                    }

                    muellPushTag.PushDate = new DateTime(pushDateItem.Year, pushDateItem.Month, pushDateItem.Day, RemindTime.Hours, RemindTime.Minutes, 0, DateTimeKind.Local).AddDays((int)Vorlauf.Value).ToUniversalTime();
                }
                else if (sAppPush)
                {
                    foreach (var push in tggPushSwiches)
                    {
                        var pushOnr = (int)push.selectedObj.Value;
                        var pushItem = dtPushTags != null ? dtPushTags.FirstOrDefault(x => x.Onr == pushOnr && x.OnrGnr == Tools.instanceConfig.Gnr && x.ObjektAktionsDatum == DateTime.MinValue) : null;

                        if (pushItem == null)
                        {
                            pushItem = new pushTags() { Gnr = Tools.instanceConfig.Gnr, Onr = pushOnr, OnrGnr = Tools.instanceConfig.Gnr, PushDelay = 0, Bez = push.selectedObj.Text };
                            dtPushTags.Add(pushItem);
                        }

                        var pushDateItem = pushItem.ObjektAktionsDatum;
                        if (pushDateItem == DateTime.MinValue || pushDateItem == DateTime.MaxValue)
                        {
                            pushDateItem = new DateTime(2000, 1, 1);
                        }
                        else
                        {
                            pushDateItem = pushDateItem.ToLocalTime();
                        }

                        pushItem.PushDate = new DateTime(pushDateItem.Year, pushDateItem.Month, pushDateItem.Day, RemindTime.Hours, RemindTime.Minutes, 0, DateTimeKind.Local).AddDays((int)Vorlauf.Value).ToUniversalTime();
                    }
                }

                // The address-wide tag is added only with notifications and "all" both on; in
                // every other case an existing tag is deleted.
                if (muellPushTag != null)
                {
                    OnSwitchContent(s, new ActionLoadEventArgs()
                    {
                        ActionValue = muellPushTag,
                        TypeOfAction = sAppPush && sPushAlle ? ActionType.PushTagAdd : ActionType.PushTagDel
                    });
                }

                // add kalender
                if (dtPushTags != null)
                {
                    // Each undated type tag is deleted when notifications are off, when "all" is
                    // on (the address tag covers it) or when its switch is off; otherwise it is
                    // added with its new time.
                    foreach (var item in dtPushTags)
                    {
                        OnSwitchContent(s, new ActionLoadEventArgs()
                        {
                            ActionValue = item,
                            TypeOfAction = !sAppPush || sPushAlle ||
                                                !tggPushSwiches.Any(a => a.IsToggled && a.selectedObj.ValueAsInt == item.Onr) ?
                                                    ActionType.PushTagDel :
                                                        ActionType.PushTagAdd
                        });
                    }
                }

                // del kalender
                if (dtDelPushTags != null)
                {
                    // Dated tags collected in the loop above are always deleted.
                    foreach (var item in dtDelPushTags)
                    {
                        OnSwitchContent(s, new ActionLoadEventArgs()
                        {
                            ActionValue = item,
                            TypeOfAction = ActionType.PushTagDel
                        });
                    }
                }

                // An empty sheet event is raised once every tag action has been sent.
                OnSwitchContent(null, new LoadBottomFilterSheetEventArgs());
            };
            Microsoft.Maui.Controls.Grid.SetColumn(risbtn, 0);

            // Height is 8 plus the button padding, twice the inner button spacing and the button
            // font size.
            bottomContent.HeightRequest = 8 + risbtn.Padding.VerticalThickness + (2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom))
                + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton).FontSize;

            bottomContent.Children.Add(risbtn);

            // Shows the built settings under the reminder title with the save button at the
            // bottom.
            OnSwitchContent(null, new LoadBottomFilterSheetEventArgs()
            {
                Meldung = AppResourceTexts.lblReminder,
                Content = content,
                BottomContent = bottomContent
            });
            
        }

        /// <summary>
        /// Builds, on the main thread, a header with the active address and a chevron above the
        /// list; tapping it opens a sheet listing saved addresses with delete, reminder, select and
        /// add actions.
        /// </summary>
        private void AddStrassenDropdown()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // A previous dropdown is removed first, so repeated loads show only one header.
                if(gStrassenDropdown!=null)
                {
                    slBeforeList.Children.Remove(gStrassenDropdown);
                }

                gStrassenDropdown = new Grid()
                {
                    ColumnDefinitions = [new ColumnDefinition() { Width=GridLength.Auto }, new ColumnDefinition() { Width = GridLength.Auto } ],
                    RowDefinitions = [new RowDefinition() { Height=GridLength.Auto } ],
                    VerticalOptions = LayoutOptions.Fill,
                    HorizontalOptions = LayoutOptions.Fill,
                    ColumnSpacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing),
                    Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), 0, LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBar) * 0.2)
                };

                var lblTitleHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelInstanceHeader);
                lblTitleHeader.MaxLines = 1;
                lblTitleHeader.VerticalTextAlignment = TextAlignment.Center;
                lblTitleHeader.VerticalOptions = LayoutOptions.Center;
                lblTitleHeader.LineBreakMode = LineBreakMode.TailTruncation;
                lblTitleHeader.Text = userMuellSettingItem.StrassenName + " " + userMuellSettingItem.Hausnummer;
                AutomationProperties.SetIsInAccessibleTree(lblTitleHeader, false);

                gStrassenDropdown.Add(lblTitleHeader, 0, 0);

                var imgExpand = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularTopBar);
                imgExpand.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorHeadingsDark"));
                imgExpand.Text = FontAwesome.FAChevronDown;
                imgExpand.FontSize = imgExpand.FontSize * 0.7;
                imgExpand.HorizontalOptions = LayoutOptions.Start;
                imgExpand.VerticalOptions = LayoutOptions.Center;
                AutomationProperties.SetIsInAccessibleTree(imgExpand, false);
                AutomationProperties.SetIsInAccessibleTree(gStrassenDropdown, true);
                gStrassenDropdown.Add(imgExpand, 1, 0);

                // The subtractions bind only to the last operand of the conditional, so kiosk
                // landscape gets the full side-container width while other layouts subtract
                // padding, icon size and spacing.
                lblTitleHeader.MaximumWidthRequest = LayoutDimensions.Instance.isKioskLandscape ? LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor : (LayoutDimensions.Instance.isLandscape ? LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor : LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor)  - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) - imgExpand.FontSize - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing);
                gStrassenDropdown.SetValue(Microsoft.Maui.Controls.SemanticProperties.DescriptionProperty, AppResourceTexts.txtStrassenAuswahl + AppResourceTexts.lblSchaltfläche + AppResourceTexts.txtDoppelklickAuswaehlen);

                var ggr = new TapGestureRecognizer();
                ggr.Tapped += (s, e) =>
                {
                    // The saved addresses are read when the header is tapped, so the sheet shows
                    // the current database state.
                    TorreviaMuellstrassenList torreviaMuellstrassenList = new TorreviaMuellstrassenList(SqlDatabase.gemeindeMuellSettingList(connection.Gnr));
                    torreviaMuellstrassenList.DeleteItem += (s, e) =>
                    {
                        userMuellSettings selStr = (userMuellSettings)e.SelectedObject;

                        // Deletion asks for confirmation; on yes the saved address goes and a
                        // delete action is raised for every waste tag stored under its
                        // house-number id.
                        App.GetMessageBoxDialog.Invoke(AppResourceTexts.dlgTitleNote, string.Format(AppResourceTexts.lblDelStrasse, selStr.StrassenName + " " + selStr.Hausnummer), App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, (sb, eb) =>
                        {
                            if (eb.ButtonClicked == App.MessageBoxButtons.Yes)
                            {
                                SqlDatabase.gemeindeMuellSettingDel(selStr);

                                var pushesDel = SqlDatabase.gemeindePushList(Tools.instanceConfig.Gnr).Where(x => x.FunktionTypId == pushTags.eFunktionTypId.Muell && x.HnrId == selStr.HnrId.ToString()).ToList();
                                if(pushesDel!=null)
                                {
                                    foreach(var pushTag in pushesDel)
                                    {
                                        OnSwitchContent(s, new ActionLoadEventArgs()
                                        {
                                            ActionValue = pushTag,
                                            TypeOfAction = ActionType.PushTagDel
                                        });
                                    }
                                }

                                // Deleting another address leaves the current list as it is.
                                if (userMuellSettingItem.HnrId != selStr.HnrId)
                                {
                                    OnSwitchContent(s, new LoadBottomInfoSheetEventArgs());
                                }
                                else //del actual selection
                                {
                                    // When the active address was deleted, the first remaining one
                                    // is stored as selected and the list reloaded; with none left
                                    // the view moves to the street page of the waste intro,
                                    // without a back button.
                                    var items = SqlDatabase.gemeindeMuellSettingList(connection.Gnr);
                                    if(items.Any())
                                    {
                                        // first element
                                        var strasse = items.FirstOrDefault();

                                        selectedHnrId = strasse.HnrId;
                                        SqlDatabase.setSetting<Int32>(connection.Gnr, userSetting.SettingType.SelectedMullkalenderHnr, selectedHnrId);
                                        lblTitleHeader.Text = strasse.StrassenName + " " + strasse.Hausnummer;

                                        OnSwitchContent(s, new LoadBottomInfoSheetEventArgs());

                                        LoadListData(connection, _loaderData, true);
                                    }
                                    else
                                    {
                                        OnSwitchContent(s, new LoadBottomInfoSheetEventArgs() { IgnoreUserTapped = true });
                                        OnSwitchContent(this, new LoadContentEventArgs() { IgnoreUserTapped = true, Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderintro, SourceItemData = new intromuellItem() { MuellIntroPage = intromuellItem.eMuellIntroPage.Street, HideBackButton = true } });
                                    }
                                }
                            }
                            else
                            {
                                OnSwitchContent(s, new LoadBottomInfoSheetEventArgs());
                            }
                        });
                    };
                    // Blocks further reminder taps until the sheet has been shown; reset on the
                    // main thread even when showing it failed.
                    bool remindItemClicked = false;
                    torreviaMuellstrassenList.ReminderItem += (s, e) =>
                    {
                        if (!remindItemClicked)
                        {
                            remindItemClicked = true;

                            var reminderItem = (userMuellSettings)e.SelectedObject;
                            Task.Factory.StartNew(async () =>
                            {
                                List<jsonKalenderListItem> kalenderlistReminder = null;
                                // The active address reuses the loaded calendar; any other address
                                // needs its own type onrs and a fresh calendar request, with the
                                // spinner shown meanwhile.
                                if (reminderItem.HnrId == userMuellSettingItem.HnrId)
                                {
                                    kalenderlistReminder = kalenderlist;
                                }
                                else
                                {
                                    if (busyView != null)
                                    {
                                        busyView.setLoading(true);
                                    }

                                    List<int> muellKalendertypOnrs = null;

                                    try
                                    {
                                        // Same lookup as in loadListData: a house number not found
                                        // throws, is logged, and leaves the type list null.
                                        muellKalendertypOnrs = strassenListe
                                            .Where(x => x.hnrs != null && x.hnrs.Any(w => w.onrAsInt == reminderItem.HnrId))
                                            .SelectMany(s => s.hnrs)
                                            .FirstOrDefault(f => f.onrAsInt == reminderItem.HnrId)
                                            .muellkalendertypoonrs;
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log(ex.ToString());
                                    }

                                    var postData = new List<KeyValuePair<string, string>>();
                                    postData.Add(new KeyValuePair<string, string>("kachelgid", _loaderData.KachelGuid.ToString()));
                                    postData.Add(new KeyValuePair<string, string>("kachelid", _loaderData.KachelId.ToString()));
                                    postData.Add(new KeyValuePair<string, string>("typ", ""));

                                    if (isMuellKalender)
                                    {
                                        postData.Add(new KeyValuePair<string, string>("typeids", muellKalendertypOnrs != null ? string.Join(",", muellKalendertypOnrs) : ""));
                                    }

                                    try
                                    {
                                        kalenderlistReminder = await connection.getDataList<jsonKalenderListItem>(Gem2GoFunktion.kalenderlist.ToString(), postData.ToArray());
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log(ex.ToString());
                                    }
                                }

                                // UI work returns to the main thread: the spinner stops and the
                                // address sheet is replaced by the reminder sheet.
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    try
                                    {
                                        if (busyView != null)
                                        {
                                            busyView.setLoading(false);
                                        }

                                        OnSwitchContent(s, new LoadBottomInfoSheetEventArgs() { IgnoreUserTapped = true });
                                        ShowReminderSettings(reminderItem, kalenderlistReminder);
                                    }
                                    catch(Exception ex)
                                    {
                                        Logger.Log(ex.ToString());
                                    }

                                    remindItemClicked = false;
                                });
                            });


                        }

                    };
                    // Choosing a different address stores it as selected and reloads the list;
                    // choosing the active address does nothing.
                    torreviaMuellstrassenList.SelectedItem += (s, e) =>
                    {
                        userMuellSettings selStr = (userMuellSettings)e.SelectedObject;

                        selectedHnrId = selStr.HnrId;
                        if (userMuellSettingItem.HnrId != selectedHnrId)
                        {
                            SqlDatabase.setSetting<Int32>(connection.Gnr, userSetting.SettingType.SelectedMullkalenderHnr, selectedHnrId);
                            lblTitleHeader.Text = selStr.StrassenName + " " + selStr.Hausnummer;
                            OnSwitchContent(s, new LoadBottomInfoSheetEventArgs());

                            LoadListData(connection, _loaderData, true);
                        }
                    };

                    // Add new street
                    var rowBtn = new Grid()
                    {
                        ColumnDefinitions = [new ColumnDefinition() { Width=GridLength.Star } ],
                        RowDefinitions = [new RowDefinition() { Height= GridLength.Star } ]
                    };
                    rowBtn.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);

                    var btn = new TorreviaIconButton(AppResourceTexts.lblStrasseHinzufuegen);
                    btn.Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8));
                    btn.Tapped += OnAddStreetTapped;
                    rowBtn.Add(btn, 0, 0);
                    rowBtn.HeightRequest = 8 + btn.Padding.VerticalThickness + (2 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ButtonSpacingInnerTopBottom))
                        + LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelIconButton).FontSize;

                    VerticalStackLayout layContent = new VerticalStackLayout();
                    layContent.Children.Add(torreviaMuellstrassenList);
                    layContent.Children.Add(rowBtn);

                    OnSwitchContent(null, new LoadBottomInfoSheetEventArgs()
                    {
                        Meldung = "",
                        Content = layContent,
                        DisablePadding = true
                    });
                };
                gStrassenDropdown.GestureRecognizers.Add(ggr);

                // Index 0 places the header above any other content before the list.
                slBeforeList.Children.Insert(0, gStrassenDropdown);
            });
        }

        /// <summary>
        /// Opens the street page of the waste intro with the back button hidden, the same target
        /// used when the last saved address is deleted.
        /// </summary>
        private void OnAddStreetTapped(object s, TappedEventArgs e)
        {
            OnSwitchContent(s, new LoadBottomInfoSheetEventArgs() { IgnoreUserTapped = true });
            OnSwitchContent(this, new LoadContentEventArgs() { IgnoreUserTapped = true, Target = LoadContentEventArgs.SwitchTarget.GenericView, TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.muellkalenderintro, SourceItemData = new intromuellItem() { MuellIntroPage = intromuellItem.eMuellIntroPage.Street, HideBackButton = true } });
        }
    }
}
