/*
 * Loads the points of interest for a tile from the server, turns each JSON entry into a poiItem
 * and builds municipality, place, category and theme filter combos from the loaded data. The full
 * converted list is kept in poiListItems. Each filter's SelectionChanged handler stores its
 * selection in a field and rebuilds OriginalList from FilterPoiList, which checks all four stored
 * selections together. The visible Items collection is filled on the main thread.
 * getOnMapClickData turns the currently shown items that have coordinates into map pins.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using System.Collections.Specialized;

namespace QuaroRix.Views;
    public class poiListView : MasterListView
    {
        /// <summary>
        /// Set only when not in kiosk mode and location permission is granted; while it is null, no
        /// item gets a distance text.
        /// </summary>
        App.GpsLocation gpsLocation;

        #region Filter

        private TorreviaFilterCombo comboPoisFilter;
        private TorreviaFilterCombo comboOrtFilter;
        private TorreviaFilterCombo comboKategorieFilter;
        private TorreviaFilterCombo comboThemaFilter;
        /// <summary>
        /// Municipality numbers compared with onrGnrAsInt; taken from the first preselected entry
        /// of the municipality filter, and null means no restriction.
        /// </summary>
        List<int> selFilterVal = null;
        /// <summary>
        /// Place names from the place combo, matched case-insensitively against OrtFilter; null
        /// means no restriction.
        /// </summary>
        List<string> selOrt = null;
        /// <summary>
        /// Selected category ids; null means no restriction, and a selected 0 also admits items
        /// without categories.
        /// </summary>
        List<int> selFilterValObj = null;
        /// <summary>
        /// Selected theme id; 0 is the "all" entry and disables the theme condition.
        /// </summary>
        int selFilterValThema = 0;
        /// <summary>
        /// Complete unfiltered result of the last load, the only source FilterPoiList filters from.
        /// </summary>
        List<Sql.poiItem> poiListItems;
        #endregion Filter

        public poiListView()
           : base(true, true)
        { }

        protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoHttpConnection.Gem2GoFunktion.poi;
        }

        protected override bool ListHasSubtitle()
        {
            return false;
        }

        public override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }
        #region Load data
        /// <summary>
        /// Runs the request synchronously through .Result; a null result leaves the list and
        /// filters untouched.
        /// </summary>
        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            if (App.KioskGnr == 0 && App.CheckPermission(new App.AppPermission[] { App.AppPermission.Location }, false))
            {
                this.gpsLocation = App.GetGpsLocation(false);
            }

            // The "typ" parameter prefers TypoId when it is positive, otherwise TypId, e.g. TypoId
            // 0 and TypId 7 sends "7".
            var poiList = connection.getDataList<jsonPoiListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()),
                                             new KeyValuePair<string, string>("kachelid", data.KachelId.ToString()),
                                             new KeyValuePair<string, string>("typ", data.TypoId > 0 ? data.TypoId.ToString() : data.TypId.ToString()))
                                             .Result;

            if (poiList != null)
            {
                var filterOrts = GetGmdFilter(connection, poiList, userSetting.SettingType.PoiGmdFilter);
                if (filterOrts != null)
                {
                    if (filterOrts.Any(a => a.IsSelected))
                    {
                        // FirstOrDefault cannot return null here because Any confirmed a selected
                        // entry; only that one entry's Value becomes the preselection.
                        this.selFilterVal = new List<int> { (int)filterOrts.FirstOrDefault(f => f.IsSelected).Value };
                    }
                }
                var filterOrte = GetOrtFilter(poiList);

                List<TorreviaFilterObj> filterKat = null;
                if (poiList != null && poiList.Count() > 0)
                {
                    // Flattens the categories of every POI; entries with null kategorien are
                    // skipped rather than throwing.
                    var katList = poiList
                        .Where(w => w.kategorien != null)
                        .SelectMany(s => s.kategorien);

                    if (data.ShowAdditionalFilter)
                    {
                        if (katList != null && katList.Count() > 0)
                        {
                            // Grouping by id and name removes duplicates, e.g. two POIs both
                            // tagged katid 5 "Museum" give one filter entry with Value 5, ordered
                            // by name.
                            var filterKatList = katList.GroupBy(x => new { x.katid, x.bez }).OrderBy(o => o.Key.bez);
                            if (filterKatList != null && filterKatList.Count() > 0)
                            {
                                filterKat = new List<TorreviaFilterObj>();

                                foreach (var item in filterKatList)
                                {
                                    filterKat.Add(new TorreviaFilterObj { Value = Convert.ToInt32(item.Key.katid), Text = item.Key.bez });
                                }
                            }
                        }
                    }
                }

                List<TorreviaFilterObj> filterThema = null;
                if (poiList != null && poiList.Count() > 0)
                {
                    var themenList = poiList
                        .Where(w => w.themen != null)
                        .SelectMany(s => s.themen);
                    
                    if (data.ShowAdditionalFilter)
                    {
                        if (themenList != null && themenList.Count() > 0)
                        {
                            var filterThemenList = themenList.GroupBy(x => new { x.katid, x.bez }).OrderBy(o => o.Key.bez);
                            if (filterThemenList != null && filterThemenList.Count() > 0)
                            {
                                // The theme combo starts with an "all" entry of Value 0, which
                                // FilterPoiList treats as no theme restriction.
                                filterThema = new List<TorreviaFilterObj>();
                                filterThema.Add(new TorreviaFilterObj { Value = 0, Text = AppResourceTexts.lblAlle });

                                foreach (var item in filterThemenList)
                                {
                                    filterThema.Add(new TorreviaFilterObj { Value = Convert.ToInt32(item.Key.katid), Text = item.Key.bez });
                                }
                            }
                        }
                    }
                }

                this.poiListItems = new List<poiItem>();

                foreach (var item in poiList)
                {
                    poiItem listItem = new poiItem();
                    listItem.loadFromJson(connection.Gnr, true, item);

                    // Passes the municipality filter entries with each item so SetGemeindename can
                    // use them.
                    SetGemeindename(filterOrts, listItem);

                    if (this.gpsLocation != null)
                    {
                        // Coordinates that are NaN get no distance; otherwise the value is shown
                        // with one decimal, e.g. 3.46 becomes "3.5 km".
                        if (!Double.IsNaN(listItem.Latitude) && !Double.IsNaN(listItem.Longitude))
                            listItem.Distance = string.Format("{0:F1} km", gpsTools.Distance2Postition(gpsLocation.lat, gpsLocation.lng, listItem.Latitude, listItem.Longitude));
                    }
                    this.poiListItems.Add(listItem);
                }

                // OriginalList first receives every item; it is replaced further down only if a
                // municipality preselection exists.
                OriginalList.AddRange(this.poiListItems);

                if (filterOrte != null)
                {
                    comboOrtFilter = new TorreviaFilterCombo(AppResourceTexts.lblOrt, filterOrte, AppResourceTexts.lblKeineAuswahl, true, false, true);

                    comboOrtFilter.SwitchContent += delegate (object sender, EventArgs e)
                    {
                        OnSwitchContent(sender, e);
                    };

                    comboOrtFilter.SelectionChanged += (s, e) =>
                    {
                        // The selection must be stored before FilterPoiList runs, because that
                        // method reads only the fields, not the combos.
                        this.selOrt = comboOrtFilter.SelectedItems != null ? comboOrtFilter.SelectedItems.Select(a => (string)a.Value).ToList() : null;

                        // Cleared before refilling so the rebuilt list replaces the previous
                        // filter result instead of being appended to it.
                        this.OriginalList.Clear();
                        this.OriginalList.AddRange(FilterPoiList());
                        this.FilterList();
                    };

                    this.filters.Add(comboOrtFilter);
                }

                if (filterKat != null)
                {
                    comboKategorieFilter = new TorreviaFilterCombo(AppResourceTexts.lblKategorie, filterKat, AppResourceTexts.lblKeineAuswahl, true, false, true);

                    comboKategorieFilter.SwitchContent += delegate (object sender, EventArgs e)
                    {
                        OnSwitchContent(sender, e);
                    };

                    comboKategorieFilter.SelectionChanged += (s, e) =>
                    {
                        this.OriginalList.Clear();
                        this.selFilterValObj = comboKategorieFilter.SelectedItems != null ? comboKategorieFilter.SelectedItems.Select(a => (int)a.Value).ToList() : null;
                        this.OriginalList.AddRange(FilterPoiList());
                        this.FilterList();
                    };

                    this.filters.Add(comboKategorieFilter);
                }

                if (filterThema != null)
                {
                    comboThemaFilter = new TorreviaFilterCombo(AppResourceTexts.lblThema, filterThema, null, false, false, true);

                    comboThemaFilter.SwitchContent += delegate (object sender, EventArgs e)
                    {
                        OnSwitchContent(sender, e);
                    };

                    comboThemaFilter.SelectionChanged += (s, e) =>
                    {
                        this.OriginalList.Clear();
                        // Choosing the "all" entry sets 0, which removes the theme condition.
                        this.selFilterValThema = comboThemaFilter.SelectedItem.ValueAsInt;
                        this.OriginalList.AddRange(FilterPoiList());
                        this.FilterList();
                    };

                    this.filters.Add(comboThemaFilter);
                }

                // Applies only the municipality preselection to the first display, since the other
                // selections are still unset right after loading.
                if (this.filters.Any() && this.selFilterVal != null)
                {
                    this.OriginalList.Clear();
                    this.OriginalList.AddRange(this.poiListItems.Where(w => this.selFilterVal == null || this.selFilterVal.Any(a => a == w.onrGnrAsInt)));
                }
                
                // Items is bound to the UI, so the loaded list is added on the main thread rather
                // than on the loading thread.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
                });
            }
        }
        #endregion Load data
        /// <summary>
        /// An item passes only if it meets all four conditions; each one is skipped while its field
        /// is null or 0. Categories match when the item has any selected id, or when 0 is selected
        /// and the item has no categories, e.g. selection {0, 3} keeps uncategorized items and
        /// items in category 3.
        /// </summary>
        private IEnumerable<poiItem> FilterPoiList()
        {
            return this.poiListItems.Where(w => (this.selFilterVal == null || this.selFilterVal.Any(a => a == w.onrGnrAsInt)) &&
                                                               (this.selOrt == null || this.selOrt.Any(a => a.Equals(w.OrtFilter, StringComparison.CurrentCultureIgnoreCase))) &&
                                                               (this.selFilterValThema == 0 || (w.themen != null && w.themen.Any(b => b.katIdAsInt == this.selFilterValThema))) &&
                                                               (this.selFilterValObj == null || (this.selFilterValObj.Any(a => a == 0) &&
                                                                (w.kategorien == null || !w.kategorien.Any())) ||
                                                               (w.kategorien != null && w.kategorien.Any(a => this.selFilterValObj.Any(x => x == a.katIdAsInt))))
                                                               );
        }
        /// <summary>
        /// Iterates Items, so the pins reflect the current filter result; items with NaN
        /// coordinates get no pin.
        /// </summary>
        public override mapViewData getOnMapClickData()
        {
            mapViewData data = new mapViewData();
            data.Pins = new List<mapViewDataPin>();
            foreach (poiItem item in Items)
            {
                if (!Double.IsNaN(item.Latitude) && !Double.IsNaN(item.Longitude))
                {
                    data.Pins.Add(new mapViewDataPin
                    {
                        Latitude = item.Latitude,
                        Longitude = item.Longitude,
                        PinTitle = item.Title,
                        PinFoto = item.foto,
                        PinIcon = item.mapIcon,
                        PinIconDesc = item.mapIconDesc,
                        ClickInfo = item.text,
                        ClickActionData = new LoadContentEventArgs()
                        {
                            TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.poi,
                            SourceItemData = item,
                            Target = LoadContentEventArgs.SwitchTarget.GenericView
                        }
                    });
                }
            }

            return data;
        }
    }
