/*
 * Loads a directory-style list of gelbeseiteItem entries from the server, builds filter combos
 * from the categories found in the returned data, and, when the list holds Verein entries of type
 * 8, adds a tab strip that switches between their news, their events and the entries themselves.
 * loadListData runs the whole pipeline: it picks the request type, fetches entries and optionally
 * feed items, builds filter option lists, and converts the JSON to items. It then fills
 * OriginalList, wires every combo so a selection change updates one selection field and rebuilds
 * OriginalList through FilteredList, and finally builds the tab strip and pushes items on the main
 * thread. FilteredList is the single place where the selection fields, the active tab and the GPS
 * position are combined, so every filter and tab handler depends on it. DoSwitchContent and
 * getOnMapClickData turn a tapped row or a map pin into a LoadContentEventArgs naming the view to
 * open.
 */
using QuaroRix.Data;
using static QuaroRix.Data.Gem2GoHttpConnection;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace QuaroRix.Views
{
    public class gelbeseiteListView : MasterListView
    {
        /// <summary>
        /// Holds the GsFilter combo; the Gemeinde preselection in this class goes through selGnrs
        /// instead.
        /// </summary>
        private TorreviaFilterCombo comboGsFilter;
        /// <summary>
        /// Gemeinde numbers an entry's onrGnrAsInt must match; null means no restriction. Set only
        /// from the first preselected Gemeinde filter entry in loadListData.
        /// </summary>
        private List<int> selGnrs;
        /// <summary>
        /// Ort texts selected in comboOrtFilter, compared case-insensitively with OrtFilter; null
        /// means no restriction.
        /// </summary>
        private List<string> selOrt;
        private TorreviaFilterCombo comboGSBranchenFilter;
        private TorreviaFilterCombo comboGSDachverbandFilter;
        private TorreviaFilterCombo comboOrtFilter;
        private TorreviaFilterCombo comboGSBProduktKategorieFilter;
        private TorreviaFilterCombo comboGSTagFilter;
        private TorreviaFilterCombo comboGSMaerkteFilter;
        /// <summary>
        /// Each of these selection lists means "no restriction" while null. A value of 0 in a list
        /// matches entries with no values in that category, and any other value matches entries
        /// holding that id.
        /// </summary>
        private List<int> selFilterValBranchen;
        private List<int> selFilterValProduktKateogrien;
        private List<int> selFilterValTags;
        private List<int> selFilterValMaerkte;
        private List<int> selFilterValDachverbaende;
        /// <summary>
        /// Radius passed to gpsTools.InRange in FilteredList; it is only assigned here, so every
        /// range check uses -1.
        /// </summary>
        private int umkreis = -1;
        /// <summary>
        /// Becomes true once any loaded JSON entry has isverein set; nothing in this class resets
        /// it.
        /// </summary>
        private bool hasVerein = false;
        /// <summary>
        /// True only for the gsbyproduktkategorien function; decides whether the Branchen combo or
        /// the ProduktKategorie, Tag and Maerkte combos are offered.
        /// </summary>
        private bool hasProduktKategorien = false;
        /// <summary>
        /// Device position, read only outside kiosk mode and with location permission; while null,
        /// no distance is shown and FilteredList skips the range check.
        /// </summary>
        private App.GpsLocation gpsLocation;
        /// <summary>
        /// All converted entries of the last load; FilteredList always filters this list rather
        /// than OriginalList, so earlier filtering never compounds.
        /// </summary>
        private List<gelbeseiteItem> gsList;
        private TorreviaCollectionView collectionvFilterItems;
        /// <summary>
        /// The tab that was last chosen, either at load time from _tabselector or by tapping in the
        /// tab strip.
        /// </summary>
        private groupTabItem gItem;
        /// <summary>
        /// Switches FilteredList and the UI into tab mode; set only when at least one news or event
        /// feed item belongs to a loaded publisher.
        /// </summary>
        private bool usedForVerein = false;
        /// <summary>
        /// Items shown in the horizontal tab strip, in the order All (only when both news and
        /// events exist), News, Veranstaltungen, Vereine; the tab with IsOn true decides what
        /// FilteredList returns.
        /// </summary>
        private RangeObservableCollection<groupTabItem> feedHeaderFilter = new RangeObservableCollection<groupTabItem>();
        /// <summary>
        /// Feed items split by Ot: vmNews holds GELBESEITE_NEWS and NEWSADOO items,
        /// vmVeranstaltungen holds VERANSTALTUNG items, and vmAll holds every matched feed item
        /// including any other Ot.
        /// </summary>
        private List<feedItem>? vmNews;
        private List<feedItem>? vmVeranstaltungen;
        private List<feedItem>? vmAll;
        /// <summary>
        /// Tab to open first: veranstaltung, news or undefined (the All tab) for the three Verein
        /// functions, otherwise it keeps gelbeseite, which falls through to the Vereine tab.
        /// </summary>
        private Gem2GoFunktion _tabselector = Gem2GoFunktion.gelbeseite;

        public gelbeseiteListView() : base(true, true, null, eListImageTyp.Standard)
        {
        }

        protected override bool ListHasSubtitle()
        {
            return true;
        }

        protected override Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoFunktion.gelbeseite;
        }

        public override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// Only ItemTappedEventArgs are handled; other events pass through without any navigation.
        /// </summary>
        protected override void DoSwitchContent(object sender, EventArgs e)
        {
            // Starts from gelbeseite and lets the checks below override it in priority order:
            // bonus, Gemeindebetrieb, Branche, then custom TypId.
            Gem2GoFunktion fnkt = ItemTappedFunction();

            if (e is ItemTappedEventArgs)
            {
                if (((ItemTappedEventArgs)e).Item is gelbeseiteItem)
                {
                    if (((gelbeseiteItem)((ItemTappedEventArgs)e).Item).IsBonus)
                    {
                        fnkt = Gem2GoFunktion.bonusweltunternehmen;
                    }
                    else if (((gelbeseiteItem)((ItemTappedEventArgs)e).Item).IsGmdbetrieb)
                    {
                        fnkt = Gem2GoFunktion.gemeindebetrieb;
                    }
                    else if (((gelbeseiteItem)((ItemTappedEventArgs)e).Item).BranchenId != int.MinValue && ((gelbeseiteItem)((ItemTappedEventArgs)e).Item).BranchenId != 0)
                    {
                        fnkt = Gem2GoFunktion.gslist;
                    }
                    else if (((gelbeseiteItem)((ItemTappedEventArgs)e).Item).TypId != "")
                    {
                        int tid = 0;
                        if (int.TryParse(((gelbeseiteItem)((ItemTappedEventArgs)e).Item).TypId, out tid))
                        {
                            // Only parsed type ids above 2 open as custom Branchen; for example
                            // TypId "5" gives gsbycustombranchen, while "2" or "abc" keeps
                            // gelbeseite.
                            if (tid > 2)
                                fnkt = Gem2GoFunktion.gsbycustombranchen;
                        }
                    }
                }

                var itm = ((ItemTappedEventArgs)e).Item;

                // The exact-type check excludes subclasses of feedItem; feed rows appear only
                // while the Verein tabs show news or events.
                if (itm.GetType() == typeof(feedItem))
                {
                    feedItem fitm = (feedItem)itm;
                    fnkt = fitm.KachelFunktion;
                    // An external link overrides the tile function: the row opens in the HTML view
                    // with a new htmlLinkItem carrying the link, and NEWSADOO items also record a
                    // click through Tools.TrackNewsadooAction.
                    if (!string.IsNullOrEmpty(fitm.ExternalLink))
                    {
                        fnkt = Gem2GoFunktion.htmlView;
                        itm = new htmlLinkItem() { Url = fitm.ExternalLink };
                        if (fitm.Ot == "NEWSADOO")
                        {
                            Tools.TrackNewsadooAction(fitm.onrAsInt, fitm.NewsadooObjType, NewsadooTracking.NewsadooAction.click, fitm.ExternalLink);
                        }
                    }
                }

                // SourceItemData is cast to itemBase, so any tapped object must derive from it;
                // the KachelId comes from the loader data of this list.
                OnSwitchContent(sender, new LoadContentEventArgs()
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = fnkt,
                    KachelId = _loaderData.KachelId,
                    SourceItemData = (itemBase)itm,
                });
            }
        }

        /// <summary>
        /// Runs the load pipeline; the server calls block on .Result, and all UI changes are
        /// deferred to the main thread at the end.
        /// </summary>
        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // Becomes false when the list is opened from a market event; the Maerkte combo is then
            // not built because that market is already preselected.
            bool useStandardSort = true;
            // Local switch that enables the map-filter check after loading; only the three Verein
            // functions set it.
            bool showMapFilter = false;


            // Every request carries the tile guid and id; typ and optional extras are appended
            // below.
            List<KeyValuePair<string, string>> postData = new List<KeyValuePair<string, string>>();
            postData.Add(new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()));
            postData.Add(new KeyValuePair<string, string>("kachelid", data.KachelId.ToString()));

            // The three Verein functions load the same server list as gslist with type 8 and
            // differ only in which tab opens first.
            if (data.Funktion == Gem2GoFunktion.vereinvalist || data.Funktion == Gem2GoFunktion.vereinnewslist || data.Funktion == Gem2GoFunktion.vereinsmanager)
            {
                switch (data.Funktion)
                {
                    case Gem2GoFunktion.vereinvalist:
                        _tabselector = Gem2GoFunktion.veranstaltung;
                        showMapFilter = true;
                        break;
                    case Gem2GoFunktion.vereinnewslist:
                        _tabselector = Gem2GoFunktion.news;
                        showMapFilter = true;
                        break;
                    case Gem2GoFunktion.vereinsmanager:
                        _tabselector = Gem2GoFunktion.undefined;
                        showMapFilter = true;
                        break;
                    default:
                        _tabselector = Gem2GoFunktion.gelbeseite;
                        break;
                }

                // Overwrites the request function and type on the shared loader data, so later
                // checks in this method see gslist and GelbeSeiteTypId 8.
                data.Funktion = Gem2GoFunktion.gslist;
                data.GelbeSeiteTypId = 8;
            }

            // Type priority is TypoId, then TypId, then GelbeSeiteTypId; for example TypoId 0 and
            // TypId 3 sends typ=3 and ignores GelbeSeiteTypId and the Branchen id.
            if (data.TypoId > 0)
            {
                postData.Add(new KeyValuePair<string, string>("typ", data.TypoId.ToString()));
            }
            else if (data.TypId > 0)
            {
                postData.Add(new KeyValuePair<string, string>("typ", data.TypId.ToString()));
            }
            else
            {
                postData.Add(new KeyValuePair<string, string>("typ", data.GelbeSeiteTypId.ToString()));

                // detailonr is only sent on the GelbeSeiteTypId path, and only for a real Branchen
                // id (neither int.MinValue nor 0).
                if (data.GelbeSeiteBranchenId != int.MinValue && data.GelbeSeiteBranchenId != 0)
                {
                    postData.Add(new KeyValuePair<string, string>("detailonr", data.GelbeSeiteBranchenId.ToString()));
                }
            }

            if (data.Funktion == Gem2GoFunktion.gsbyproduktkategorien)
            {
                hasProduktKategorien = true;

                // Opening product categories from a market event narrows the request to that
                // market and preselects it in selFilterValMaerkte.
                if (data.SenderItem != null && data.SenderItem.GetType() == typeof(eventmarktItem))
                {
                    var evMrktItem = (eventmarktItem)data.SenderItem;
                    postData.Add(new KeyValuePair<string, string>("marktOnr", evMrktItem.onr));

                    // The start date in ticks is sent only when the event begins today or later;
                    // past events send just the market onr.
                    if (evMrktItem.BeginnDate >= DateTime.Now.Date)
                    {
                        postData.Add(new KeyValuePair<string, string>("dvticks", evMrktItem.BeginnDate.Ticks.ToString()));
                    }

                    useStandardSort = false;

                    selFilterValMaerkte = new List<int>()
                    {
                        ((eventmarktItem)data.SenderItem).onrAsInt,
                    };
                }
            }

            // Position is read only when not in kiosk mode and location permission is already
            // granted, since the call passes false for both.
            if (App.KioskGnr == 0 && App.CheckPermission(new App.AppPermission[] { App.AppPermission.Location }, false))
                gpsLocation = App.GetGpsLocation(false);

            // Blocks on the server call; a null result skips everything below, leaving the list
            // and filters untouched.
            var gelbeseitelist = connection.getDataList<jsonGelbeSeiteListItem>(data.Funktion.ToString(), postData.ToArray()).Result;

            if (gelbeseitelist != null)
            {
                // Any single Verein entry turns on Verein handling for this view.
                if (gelbeseitelist.Any(a => a.isverein == true))
                {
                    hasVerein = true;
                }

                List<jsonFeed> feeditemlist = null;

                // Feed items are fetched only for Verein lists whose type 8 arrived through any of
                // the three type ids; otherwise feeditemlist stays null and no tabs are built.
                if (hasVerein)
                {
                    if (data.TypoId == 8 || data.TypId == 8 || data.GelbeSeiteTypId == 8)
                    {
                        feeditemlist = connection.getDataList<jsonFeed>(Gem2GoFunktion.feedlist.ToString()).Result;

                        // The returned task is not awaited here, so loading of the list continues
                        // without waiting for it.
                        Tools.LoadVereinsInteressenAsync(connection);
                    }
                }

                // The Gemeinde filter is derived from the entries and the stored GsGmdFilter
                // setting; only the first selected value is used as the preselection.
                List<TorreviaFilterObj> filterListGmd = GetGmdFilter<jsonGelbeSeiteListItem>(connection, gelbeseitelist, userSetting.SettingType.GsGmdFilter);

                if (filterListGmd != null)
                {
                    if (filterListGmd.Any(a => a.IsSelected))
                    {
                        selGnrs = new List<int>()
                        {
                            (int)filterListGmd.FirstOrDefault(f => f.IsSelected).Value
                        };
                    }
                }

                // Ort options are derived from the entries; a null result means no Ort combo.
                List<TorreviaFilterObj> filterListOrt = GetOrtFilter<jsonGelbeSeiteListItem>(gelbeseitelist);

                List<TorreviaFilterObj> filterListBranchen = null;
                List<TorreviaFilterObj> filterListProduktKategorie = null;
                List<TorreviaFilterObj> filterListTags = null;
                List<TorreviaFilterObj> filterListDachverbaende = null;
                List<TorreviaFilterObj> filterListMaerkte = null;

                if (gelbeseitelist != null && gelbeseitelist.Count > 0)
                {
                    // Flattens every entry's Branchen, merges duplicates by id and name, and
                    // orders by name; one Branche is already enough to offer the combo.
                    var grpBranchen = gelbeseitelist
                        .Where(w => w.branchenfilter != null)
                        .SelectMany(s => s.branchenfilter)
                        .GroupBy(x => new { x.id, x.bez })
                        .OrderBy(o => o.Key.bez)
                        .ToList();

                    if (grpBranchen != null && grpBranchen.Count() > 0)
                    {
                        filterListBranchen = new List<TorreviaFilterObj>();

                        foreach (var g in grpBranchen)
                        {
                            filterListBranchen.Add(new TorreviaFilterObj()
                            {
                                Value = g.Key.id,
                                Text = g.Key.bez,
                            });
                        }
                    }

                    // Product categories are grouped by onr, name and reihung and sorted by
                    // reihung then name; for example reihung 1 "Obst" comes before reihung 2
                    // "Brot".
                    var grpProduktKategorien = gelbeseitelist
                        .Where(w => w.produktkategorien != null)
                        .SelectMany(s => s.produktkategorien)
                        .GroupBy(x => new { id = x.onrAsInt, x.bez, x.reihung })
                        .OrderBy(o => o.Key.reihung)
                        .ThenBy(o => o.Key.bez)
                        .ToList();

                    // Unlike Branchen, this combo needs at least two distinct categories, as do
                    // Tags and Maerkte below.
                    if (grpProduktKategorien != null && grpProduktKategorien.Count() > 1)
                    {
                        filterListProduktKategorie = new List<TorreviaFilterObj>();

                        foreach (var g in grpProduktKategorien)
                        {
                            filterListProduktKategorie.Add(new TorreviaFilterObj()
                            {
                                Value = g.Key.id,
                                Text = g.Key.bez,
                            });
                        }
                    }

                    var grpTags = gelbeseitelist
                        .Where(w => w.tags != null)
                        .SelectMany(s => s.tags)
                        .GroupBy(x => new { id = x.onrAsInt, x.bez })
                        .OrderBy(o => o.Key.bez)
                        .ToList();

                    if (grpTags != null && grpTags.Count() > 1)
                    {
                        filterListTags = new List<TorreviaFilterObj>();

                        foreach (var g in grpTags)
                        {
                            filterListTags.Add(new TorreviaFilterObj()
                            {
                                Value = g.Key.id,
                                Text = g.Key.bez,
                            });
                        }
                    }

                    // Dachverbaende, like Branchen, get a combo as soon as one distinct value
                    // exists.
                    var grpDachverbaende = gelbeseitelist
                        .Where(w => w.dachverbaende != null)
                        .SelectMany(s => s.dachverbaende)
                        .GroupBy(x => new { id = x.onrAsInt, x.bez })
                        .OrderBy(o => o.Key.bez)
                        .ToList();

                    if (grpDachverbaende != null && grpDachverbaende.Count() > 0)
                    {
                        filterListDachverbaende = new List<TorreviaFilterObj>();

                        foreach (var g in grpDachverbaende)
                        {
                            filterListDachverbaende.Add(new TorreviaFilterObj()
                            {
                                Value = g.Key.id,
                                Text = g.Key.bez,
                            });
                        }
                    }

                    // Skipped when the view came from a market event, so the preset market filter
                    // has no combo in that case.
                    if (useStandardSort)
                    {
                        var grpMaerkte = gelbeseitelist
                        .Where(w => w.maerkte != null)
                        .SelectMany(s => s.maerkte)
                        .GroupBy(x => new { id = x.onrAsInt, x.bez })
                        .OrderBy(o => o.Key.bez)
                        .ToList();

                        if (grpMaerkte != null && grpMaerkte.Count() > 1)
                        {
                            filterListMaerkte = new List<TorreviaFilterObj>();

                            foreach (var g in grpMaerkte)
                            {
                                filterListMaerkte.Add(new TorreviaFilterObj()
                                {
                                    Value = g.Key.id,
                                    Text = g.Key.bez,
                                });
                            }
                        }
                    }
                }

                gsList = new List<gelbeseiteItem>();

                // Converts every JSON entry, adds the distance to the device when both sides have
                // coordinates, and fills in the Gemeinde name from the Gemeinde filter list.
                foreach (jsonGelbeSeiteListItem js in gelbeseitelist)
                {
                    gelbeseiteItem gs = new gelbeseiteItem();
                    gs.loadFromJson(connection.Gnr, true, js);

                    if (gpsLocation != null && !double.IsNaN(gs.Latitude) && !double.IsNaN(gs.Longitude))
                    {
                        // Formats with one decimal and the current culture, for example 3.456 km
                        // becomes "3.5 km" (or "3,5 km" in a culture using commas).
                        gs.Distance = string.Format("{0:F1} km", gpsTools.Distance2Postition(gpsLocation.lat, gpsLocation.lng, gs.Latitude, gs.Longitude));
                    }

                    SetGemeindename(filterListGmd, gs, null);
                    gsList.Add(gs);
                }

                // The map filter is offered for Verein lists only if some entry has a positive
                // latitude; entries at latitude 0 or below do not count.
                if (showMapFilter)
                {
                    this.showMapFilter = gsList.Any(a => a.Latitude > 0);
                }

                if (hasVerein)
                {
                    if (data.TypoId == 8 || data.TypId == 8 || data.GelbeSeiteTypId == 8)
                    {
                        vmAll = new List<feedItem>();

                        vmNews = new List<feedItem>();
                        vmVeranstaltungen = new List<feedItem>();

                        if (feeditemlist != null)
                        {
                            // Only feed items published by one of the loaded entries are kept,
                            // matched by publisheronr against the JSON onr.
                            foreach (var item in feeditemlist.Where(w => gelbeseitelist.Any(a => a.onr == w.publisheronr)).ToList())
                            {
                                feedItem sni = new feedItem(connection, false);
                                sni.loadFromJson(connection.Gnr, true, item);
                                // Bookmark state is matched on both onr and Gemeinde number, so
                                // the same onr in another Gemeinde is not marked.
                                sni.IsBookmarked = Tools.bookmarkItems.Any(a => a.onrAsInt == sni.onrAsInt && a.onrGnrAsInt == sni.onrGnrAsInt);
                                sni.HasQuickLink = false;
                                sni.HasReminder = sni.Ot == "GELBESEITE_NEWS" || sni.Ot == "VERANSTALTUNG";

                                if (sni.Ot == "GELBESEITE_NEWS")
                                {
                                    sni.KachelName = sni.KategorieText = "News";
                                    // News items keep their publishing entry as SenderItem; events
                                    // do not get one.
                                    sni.SenderItem = gsList.FirstOrDefault(f => f.onr == item.publisheronr);
                                    vmNews.Add(sni);
                                }
                                else
                                if (sni.Ot == "NEWSADOO")
                                {
                                    sni.KachelName = sni.KategorieText = sni.GetMeinNetzwerkBez();
                                    sni.SenderItem = gsList.FirstOrDefault(f => f.onr == item.publisheronr);
                                    vmNews.Add(sni);
                                }
                                else
                                if (sni.Ot == "VERANSTALTUNG")
                                {
                                    sni.KachelName = sni.KategorieText = "Veranstaltungen";
                                    vmVeranstaltungen.Add(sni);
                                }

                                // Items with any other Ot are not in the News or Events tabs but
                                // still appear under All.
                                vmAll.Add(sni);
                            };
                        }

                        // Tab mode is only entered when there is something besides the entries to
                        // show; otherwise the view behaves like a plain list.
                        if (vmNews.Count > 0 || vmVeranstaltungen.Count > 0)
                        {
                            this.usedForVerein = true;
                            templates.connection = connection;
                            // Routes taps from the feed templates: row taps go through
                            // DoSwitchContent so external links and tile functions are resolved,
                            // other events go straight to OnSwitchContent.
                            templates.Clicked += (s, e) =>
                            {
                                if (e is ItemTappedEventArgs)
                                {
                                    DoSwitchContent(s, e);
                                    return;
                                }

                                OnSwitchContent(s, e);
                            };
                        }
                    }

                }

                // Rebuilds the tab strip from scratch on every load and picks the initial tab from
                // _tabselector.
                if (this.usedForVerein == true)
                {
                    feedHeaderFilter.Clear();
                    gItem = null;

                    // The All tab exists only when both news and events exist and starts switched
                    // on; it is chosen only for the vereinsmanager function.
                    if (vmVeranstaltungen.Count > 0 && vmNews.Count > 0)
                    {
                        feedHeaderFilter.Add(new groupTabItem(AppResourceTexts.lblAll, null, Gem2GoFunktion.undefined)
                        {
                            TextColor = ThemeColor.Instance.ColorSecondary,
                            EnableColor = ThemeColor.Instance.ColorSecondary,
                            IsOn = true,
                        });

                        if (_tabselector == Gem2GoFunktion.undefined)
                        {
                            gItem = feedHeaderFilter.LastOrDefault();
                        }
                    }

                    if (vmNews.Count > 0)
                    {
                        feedHeaderFilter.Add(new groupTabItem(AppResourceTexts.lblNews, null, Gem2GoFunktion.news)
                        {
                            TextColor = ThemeColor.Instance.ColorBody1Dark,
                            EnableColor = Colors.Transparent,
                        });

                        if (_tabselector == Gem2GoFunktion.news)
                        {
                            gItem = feedHeaderFilter.LastOrDefault();
                        }
                    }

                    if (vmVeranstaltungen.Count > 0)
                    {
                        feedHeaderFilter.Add(new groupTabItem(AppResourceTexts.lblVeranstaltungen, null, Gem2GoFunktion.veranstaltung)
                        {
                            TextColor = ThemeColor.Instance.ColorBody1Dark,
                            EnableColor = Colors.Transparent,
                        });

                        if (_tabselector == Gem2GoFunktion.veranstaltung)
                        {
                            gItem = feedHeaderFilter.LastOrDefault();
                        }
                    }

                    // The Vereine tab is always last, so it is the fallback whenever _tabselector
                    // names a tab that was not created; for example vereinvalist without events
                    // opens Vereine.
                    feedHeaderFilter.Add(new groupTabItem(AppResourceTexts.lblVereine, null, Gem2GoFunktion.gelbeseite)
                    {
                        TextColor = ThemeColor.Instance.ColorBody1Dark,
                        EnableColor = Colors.Transparent,
                    });

                    if (gItem == null)
                    {
                        gItem = feedHeaderFilter.LastOrDefault();
                    }

                    // For the All tab the colors and IsOn set above already apply; any other
                    // choice switches the chosen tab on and all others, including All, off.
                    if (gItem.Funktion != Gem2GoFunktion.undefined)
                    {
                        foreach (var item in feedHeaderFilter)
                        {
                            if (item == gItem)
                            {
                                item.TextColor = ThemeColor.Instance.ColorSecondary;
                                item.EnableColor = ThemeColor.Instance.ColorSecondary;
                                item.IsOn = true;
                            }
                            else
                            {
                                item.TextColor = ThemeColor.Instance.ColorBody1Dark;
                                item.EnableColor = Colors.Transparent;
                                item.IsOn = false;
                            }
                        }
                    }
                }

                // Starts from the unfiltered entries; if any filter is registered this is replaced
                // below by the FilteredList result.
                OriginalList.AddRange(gsList);

                if (filterListOrt != null)
                {
                    comboOrtFilter = new TorreviaFilterCombo(AppResourceTexts.lblOrt, filterListOrt, AppResourceTexts.lblKeineAuswahl, true, false, true, TorreviaFilterCombo.Mode.Default);
                    comboOrtFilter.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
                    // Every combo follows the same pattern: store its selection (null when nothing
                    // is selected), rebuild OriginalList from FilteredList, then call FilterList
                    // so the visible items refresh.
                    comboOrtFilter.SelectionChanged += (s, e) =>
                    {
                        selOrt = comboOrtFilter.SelectedItems != null ? comboOrtFilter.SelectedItems.Select(a => (string)a.Value).ToList() : null;
                        OriginalList.Clear();
                        OriginalList.AddRange(FilteredList());
                        FilterList();
                    };

                    filters.Add(comboOrtFilter);
                }

                if (filterListDachverbaende != null)
                {
                    comboGSDachverbandFilter = new TorreviaFilterCombo(AppResourceTexts.lblDachverband, filterListDachverbaende, AppResourceTexts.lblKeineAuswahl, true, false, true, TorreviaFilterCombo.Mode.Default);
                    comboGSDachverbandFilter.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
                    comboGSDachverbandFilter.SelectionChanged += (s, e) =>
                    {
                        OriginalList.Clear();
                        selFilterValDachverbaende = comboGSDachverbandFilter.SelectedItems != null ? comboGSDachverbandFilter.SelectedItems.Select(a => (int)a.Value).ToList() : null;
                        OriginalList.AddRange(FilteredList());
                        FilterList();
                    };

                    filters.Add(comboGSDachverbandFilter);
                }

                // Branchen and product-category filters are mutually exclusive: the Branchen combo
                // appears only when hasProduktKategorien is false.
                if (filterListBranchen != null && !hasProduktKategorien)
                {
                    comboGSBranchenFilter = new TorreviaFilterCombo(AppResourceTexts.lblBranche, filterListBranchen, AppResourceTexts.lblKeineAuswahl, true, false, true, TorreviaFilterCombo.Mode.Default);
                    comboGSBranchenFilter.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
                    comboGSBranchenFilter.SelectionChanged += (s, e) =>
                    {
                        OriginalList.Clear();
                        selFilterValBranchen = comboGSBranchenFilter.SelectedItems != null ? comboGSBranchenFilter.SelectedItems.Select(a => (int)a.Value).ToList() : null;
                        OriginalList.AddRange(FilteredList());
                        FilterList();
                    };

                    filters.Add(comboGSBranchenFilter);
                }

                // ProduktKategorie, Tag and Maerkte combos appear only in product-category mode,
                // each only if its option list was built above.
                if (filterListProduktKategorie != null && hasProduktKategorien)
                {
                    comboGSBProduktKategorieFilter = new TorreviaFilterCombo(AppResourceTexts.lblProduktKategorien, filterListProduktKategorie, AppResourceTexts.lblKeineAuswahl, true, false, true, TorreviaFilterCombo.Mode.Default);
                    comboGSBProduktKategorieFilter.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
                    comboGSBProduktKategorieFilter.SelectionChanged += (s, e) =>
                    {
                        OriginalList.Clear();
                        selFilterValProduktKateogrien = comboGSBProduktKategorieFilter.SelectedItems != null ? comboGSBProduktKategorieFilter.SelectedItems.Select(a => (int)a.Value).ToList() : null;
                        OriginalList.AddRange(FilteredList());
                        FilterList();
                    };

                    filters.Add(comboGSBProduktKategorieFilter);
                }

                if (filterListTags != null && hasProduktKategorien)
                {
                    comboGSTagFilter = new TorreviaFilterCombo(AppResourceTexts.lblMerkmale, filterListTags, AppResourceTexts.lblKeineAuswahl, true, false, true, TorreviaFilterCombo.Mode.Default);
                    comboGSTagFilter.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
                    comboGSTagFilter.SelectionChanged += (s, e) =>
                    {
                        OriginalList.Clear();
                        selFilterValTags = comboGSTagFilter.SelectedItems != null ? comboGSTagFilter.SelectedItems.Select(a => (int)a.Value).ToList() : null;
                        OriginalList.AddRange(FilteredList());
                        FilterList();
                    };

                    filters.Add(comboGSTagFilter);
                }

                if (filterListMaerkte != null && hasProduktKategorien)
                {
                    comboGSMaerkteFilter = new TorreviaFilterCombo(AppResourceTexts.lblMarkte, filterListMaerkte, AppResourceTexts.lblKeineAuswahl, true, false, true, TorreviaFilterCombo.Mode.Default);
                    comboGSMaerkteFilter.SwitchContent += (s, e) => { OnSwitchContent(s, e); };
                    comboGSMaerkteFilter.SelectionChanged += (s, e) =>
                    {
                        OriginalList.Clear();
                        selFilterValMaerkte = comboGSMaerkteFilter.SelectedItems != null ? comboGSMaerkteFilter.SelectedItems.Select(a => (int)a.Value).ToList() : null;
                        OriginalList.AddRange(FilteredList());
                        FilterList();
                    };

                    filters.Add(comboGSMaerkteFilter);
                }

                // Applies preselections such as selGnrs or the market from the sender before the
                // first display; in tab mode this also replaces the entries with the list of the
                // active tab.
                if (filters.Any())
                {
                    OriginalList.Clear();
                    OriginalList.AddRange(FilteredList());
                }

                // Controls and the bound Items collection are touched only on the main thread,
                // since loadListData blocks on server calls.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (usedForVerein == true)
                    {
                        // Feed items need feed templates in several layouts; the selector replaces
                        // the list template whenever tab mode is on.
                        VMDataTemplateSelector templateSelectorVm = new VMDataTemplateSelector();
                        templateSelectorVm.BasicTemplate = templates.BasicListTemplate(true, false, false, true, true, true, true);
                        templateSelectorVm.LandscapeTemplate = templates.LandscapeTemplateFeed(false, false);
                        templateSelectorVm.LandscapeTemplateNewsadoo = templates.LandscapeTemplateFeed(false, true);
                        templateSelectorVm.LandscapeWithDateTemplate = templates.LandscapeTemplateFeedWithDate(false);
                        templateSelectorVm.PortraitTemplate = templates.PortraitTemplateFeed(false, false);
                        templateSelectorVm.PortraitTemplateNewsadoo = templates.PortraitTemplateFeed(false, true);
                        templateSelectorVm.PortraitWithDateTemplate = templates.PortraitTemplateFeedWithDate(false);
                        templateSelectorVm.SquareTemplate = templates.SquareTemplateFeed(false, false);
                        templateSelectorVm.SquareTemplateNewsadoo = templates.SquareTemplateFeed(false, true);
                        templateSelectorVm.SquareWithDateTemplate = templates.SquareTemplateFeedWithDate(false);
                        collectionViewList.ItemTemplate = templateSelectorVm;

                        var slHeaderMainVeranst = new StackLayout();
                        slHeaderMainVeranst.Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                            LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                            LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                            LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));

                        this.collectionvFilterItems = new TorreviaCollectionView();
                        this.collectionvFilterItems.HorizontalOptions = LayoutOptions.Start;
                        this.collectionvFilterItems.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal);
                        this.collectionvFilterItems.ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems;
                        this.collectionvFilterItems.ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset;
                        // The binding is OneTime, which works because feedHeaderFilter keeps the
                        // same collection instance and only its items change.
                        this.collectionvFilterItems.SetBinding(ItemsView.ItemsSourceProperty, new Binding() { Source = this.feedHeaderFilter, Mode = BindingMode.OneTime });
                        // Width is the current container width less the left and right padding of
                        // the header, so the strip lines up with the content margins.
                        this.collectionvFilterItems.WidthRequest = (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - slHeaderMainVeranst.Padding.HorizontalThickness);
                        this.collectionvFilterItems.BackgroundColor = Colors.Transparent;

                        // Tapping a tab records it and redraws the list through FilteredList,
                        // which reads the tab with IsOn true.
                        this.collectionvFilterItems.SelectionChanged += (sender, e) =>
                        {
                            if (collectionvFilterItems.SelectedItem != null)
                            {
                                if (collectionvFilterItems.SelectedItem.GetType() == typeof(groupTabItem))
                                {
                                    this.gItem = (groupTabItem)collectionvFilterItems.SelectedItem;
                                }

                                // Clearing the selection lets the same tab be tapped again; the
                                // nested SelectionChanged this raises sees a null SelectedItem and
                                // does nothing.
                                collectionvFilterItems.SelectedItem = null;
                                this.OriginalList.Clear();

                                // OriginalList is cleared before this check, so it is refilled
                                // only when a tab is known.
                                if (gItem != null)
                                {
                                    foreach (var item in this.feedHeaderFilter)
                                    {
                                        if (item == this.gItem)
                                        {
                                            item.TextColor = ThemeColor.Instance.ColorSecondary;
                                            item.EnableColor = ThemeColor.Instance.ColorSecondary;
                                            item.IsOn = true;
                                        }
                                        else
                                        {
                                            item.TextColor = ThemeColor.Instance.ColorBody1Dark;
                                            item.EnableColor = Colors.Transparent;
                                            item.IsOn = false;
                                        }
                                    }

                                    this.OriginalList.AddRange(FilteredList());
                                    FilterList();
                                }
                            }
                        };

                        this.collectionvFilterItems.ItemTemplate = this.templates.TabTemplate();

                        Console.WriteLine("GelbeseiteListView: setting Tab Height");
                        // Height is twice the tab-header font size plus the 12-point feed spacing;
                        // for example font size 14 and spacing 12 gives 40.
                        this.collectionvFilterItems.HeightRequest = (int)(2 * LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelTabViewHeader).FontSize
                            + LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12));

                        slHeaderMainVeranst.Children.Add(this.collectionvFilterItems);
                        this.slBeforeList.Children.Add(slHeaderMainVeranst);
                    }

                    // Pushes the prepared OriginalList to the displayed Items as one Add
                    // notification.
                    Items.AddRange(OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                });
            }
        }

        /// <summary>
        /// Returns the items that OriginalList should hold for the current selections: in plain
        /// mode the filtered entries, in tab mode the list of the active tab.
        /// </summary>
        private IEnumerable<itemBase> FilteredList()
        {
            if (this.usedForVerein == false)
            {
                // The filters are ANDed, while values inside one filter are ORed; for example
                // Branchen [0, 7] keeps entries without Branchen and entries with Branche 7, but
                // drops an entry whose only Branche is 3.
                return gsList.Where(w =>
                {
                    if (selGnrs == null || selGnrs.Any(a => a == w.onrGnrAsInt))
                    {
                        if (selOrt == null || selOrt.Any(a => a.Equals(w.OrtFilter, StringComparison.CurrentCultureIgnoreCase)))
                        {
                            if (selFilterValBranchen == null || ((selFilterValBranchen.Any(a => a == 0) && (w.BranchenFilter == null || !w.BranchenFilter.Any()))) || (w.BranchenFilter != null && w.BranchenFilter.Any(a => selFilterValBranchen.Any(x => x == a.Id))))
                            {
                                if (selFilterValDachverbaende == null || ((selFilterValDachverbaende.Any(a => a == 0) && (w.Dachverbaende == null || !w.Dachverbaende.Any()))) || (w.Dachverbaende != null && w.Dachverbaende.Any(a => selFilterValDachverbaende.Any(x => x == a.onrAsInt))))
                                {
                                    if (selFilterValTags == null || ((selFilterValTags.Any(a => a == 0) && (w.TagList == null || !w.TagList.Any()))) || (w.TagList != null && w.TagList.Any(a => selFilterValTags.Any(x => x == a.onrAsInt))))
                                    {
                                        if (selFilterValProduktKateogrien == null || ((selFilterValProduktKateogrien.Any(a => a == 0) && (w.ProduktKategorieList == null || !w.ProduktKategorieList.Any()))) || (w.ProduktKategorieList != null && w.ProduktKategorieList.Any(a => selFilterValProduktKateogrien.Any(x => x == a.onrAsInt))))
                                        {
                                            if (selFilterValMaerkte == null || ((selFilterValMaerkte.Any(a => a == 0) && (w.MaerkteList == null || !w.MaerkteList.Any()))) || (w.MaerkteList != null && w.MaerkteList.Any(a => selFilterValMaerkte.Any(x => x == a.onrAsInt))))
                                            {
                                                // With a known position an entry must also pass
                                                // gpsTools.InRange for its coordinates and the
                                                // radius in umkreis; without a position the check is
                                                // skipped.
                                                return gpsLocation == null || (gpsLocation != null && Data.gpsTools.InRange(gpsLocation.lat, gpsLocation.lng, w.Latitude, w.Longitude, umkreis));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    return false;
                });
            }
            else
            {
                // The active tab is the first one with IsOn true, as set by loadListData or by the
                // tab strip handler.
                var feedFilter = feedHeaderFilter.FirstOrDefault(f => f.IsOn == true);

                if (feedFilter.Funktion == Gem2GoFunktion.veranstaltung)
                {
                    return vmVeranstaltungen;
                }
                else
                if (feedFilter.Funktion == Gem2GoFunktion.news)
                {
                    return vmNews;
                }
                else
                if (feedFilter.Funktion == Gem2GoFunktion.undefined)
                {
                    return vmAll;
                }
                else
                {
                    // The Vereine tab uses the same checks as plain mode except Ort and Maerkte,
                    // so those two selections have no effect here.
                    return gsList.Where(w =>
                    {
                        if (selGnrs == null || selGnrs.Any(a => a == w.onrGnrAsInt))
                        {
                            if (selFilterValBranchen == null || ((selFilterValBranchen.Any(a => a == 0) && (w.BranchenFilter == null || !w.BranchenFilter.Any()))) || (w.BranchenFilter != null && w.BranchenFilter.Any(a => selFilterValBranchen.Any(x => x == a.Id))))
                            {
                                if (selFilterValDachverbaende == null || ((selFilterValDachverbaende.Any(a => a == 0) && (w.Dachverbaende == null || !w.Dachverbaende.Any()))) || (w.Dachverbaende != null && w.Dachverbaende.Any(a => selFilterValDachverbaende.Any(x => x == a.onrAsInt))))
                                {
                                    if (selFilterValTags == null || ((selFilterValTags.Any(a => a == 0) && (w.TagList == null || !w.TagList.Any()))) || (w.TagList != null && w.TagList.Any(a => selFilterValTags.Any(x => x == a.onrAsInt))))
                                    {
                                        if (selFilterValProduktKateogrien == null || ((selFilterValProduktKateogrien.Any(a => a == 0) && (w.ProduktKategorieList == null || !w.ProduktKategorieList.Any()))) || (w.ProduktKategorieList != null && w.ProduktKategorieList.Any(a => selFilterValProduktKateogrien.Any(x => x == a.onrAsInt))))
                                        {
                                            return gpsLocation == null || (gpsLocation != null && Data.gpsTools.InRange(gpsLocation.lat, gpsLocation.lng, w.Latitude, w.Longitude, umkreis));
                                        }
                                    }
                                }
                            }
                        }
                        return false;
                    });
                }
            }
        }

        /// <summary>
        /// Builds map pins from the items currently displayed, so filters and the active tab decide
        /// which pins appear.
        /// </summary>
        public override mapViewData getOnMapClickData()
        {
            var res = new mapViewData();

            res.Pins = new List<mapViewDataPin>();

            // Only exact gelbeseiteItem rows become pins, so feed items from the news or event
            // tabs never show on the map.
            foreach (var item in Items.Where(w => w.GetType() == typeof(gelbeseiteItem)).Select(s => (gelbeseiteItem)s).ToList())
            {
                // Entries whose latitude or longitude is NaN are left out; other values, including
                // 0, still produce a pin.
                if (!double.IsNaN(item.Latitude) && !double.IsNaN(item.Longitude))
                {
                    res.Pins.Add(new mapViewDataPin()
                    {
                        Latitude = item.Latitude,
                        Longitude = item.Longitude,
                        PinTitle = item.Title,
                        PinFoto = item.Foto,
                        PinIcon = item.MapIcon,
                        PinIconDesc = item.MapIconDesc,
                        ClickInfo = item.Text,
                        ClickActionData = new LoadContentEventArgs()
                        {
                            TargetFunktion = item.IsBonus ? Gem2GoFunktion.bonusweltunternehmen : Gem2GoFunktion.gelbeseite,
                            SourceItemData = item,
                            Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        }
                    });
                }
            }

            return res;
        }
    }
}
