/*
 * Shows a list of routes loaded from the connection and lets the user narrow it by place, category
 * and theme. loadListData fetches the routes and turns each into a routeItem, adding a distance
 * when a GPS fix exists. It then builds the filter combos from values found in the data and fills
 * OriginalList and Items. Each combo's SelectionChanged handler stores its choice in one of the
 * sel* fields. It then rebuilds OriginalList through FilterRouteList, which applies all stored
 * choices together to routesListItems, so loadListData must have run first. getOnMapClickData
 * turns the items currently shown into map pins.
 */
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static QuaroRix.Events.LoadContentEventArgs;
using static QuaroRix.Views.MasterListView;
using static QuaroRix.BelraZo.TorreviaFilterCombo;

namespace QuaroRix.Views;

public class routeListView : MasterListView
{
    #region Public and private fields and properties
    /// <summary>
    /// Set only when KioskGnr is 0 and location permission is granted; otherwise it stays null and
    /// no route gets a distance.
    /// </summary>
    private App.GpsLocation gpsLocation;
    #endregion

    /// <summary>
    /// constructor
    /// </summary>
    public routeListView() :
        base(true, true)
    { }

    /// <summary>
    /// Tapping an item in this list targets the routes function.
    /// </summary>
    protected override Gem2GoFunktion ItemTappedFunction()
    {
        return Gem2GoFunktion.routes;
    }

    protected override bool ListHasSubtitle()
    {
        return false;
    }

    /// <summary>
    /// Current filter choices read by FilterRouteList: a null list or a theme of 0 means that
    /// filter does not restrict the result.
    /// </summary>
    List<int> selFilterVal;
    List<string> selOrt;
    List<int> selFilterValObj;
    int selFilterValThema;
    TorreviaFilterCombo comboPoisFilter;
    TorreviaFilterCombo comboOrtFilter;
    TorreviaFilterCombo comboKategorieFilter;
    TorreviaFilterCombo comboThemaFilter;
    List<routeItem> routesListItems;
    /// <summary>
    /// Runs in order: wire templates, get GPS, fetch routes, build filter value lists, convert
    /// items, create combos, apply any preselected community, then publish to the UI on the main
    /// thread.
    /// </summary>
    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        templates.connection = connection;
        // Removing the handler before adding it keeps repeated loads from attaching
        // OnSwitchContent twice.
        templates.Clicked -= OnSwitchContent;
        templates.Clicked += OnSwitchContent;

        var selector = new RoutesDataTemplateSelector(connection);
        selector.Clicked += OnSwitchContent;

        if (App.KioskGnr == 0 && App.CheckPermission(new App.AppPermission[] { App.AppPermission.Location }, false))
        {
            gpsLocation = App.GetGpsLocation(false);
        }

        // Blocks on the request through Result; the typ parameter uses TypoId when positive,
        // otherwise TypId, so TypoId 0 with TypId 5 sends "5".
        var routesList = connection.getDataList<jsonRouteListItem>(data.Funktion.ToString(), new[] {
                    new KeyValuePair<string,string>("kachelgid",data.KachelGuid.ToString()),
                    new KeyValuePair<string,string>("kachelid",data.KachelId.ToString()),
                    new KeyValuePair<string,string>("typ", data.TypoId > 0 ? data.TypoId.ToString() : data.TypId.ToString()),
                }).Result;
        if (routesList != null)
        {

            // Community list for the routes; if an entry is marked selected, selFilterVal holds
            // the value of the first selected one.
            var gemList = GetGmdFilter(connection, routesList, userSetting.SettingType.RouteGmdFilter);

            if (gemList != null)
            {
                if (gemList.Any(a => a.IsSelected))
                {
                    selFilterVal = new() { (int)gemList.FirstOrDefault(f => f.IsSelected).Value };
                }
            }

            List<TorreviaFilterObj> OrtList = GetOrtFilter(routesList);

            List<TorreviaFilterObj> KatFilter = default;
            if (routesList != null && routesList.Count() > 0)
            {
                // Categories of all routes flattened into one sequence; routes with null
                // kategorien are skipped.
                var alleKategorien = routesList.Where(w => w.kategorien != null).SelectMany(s => s.kategorien);
                if (data.ShowAdditionalFilter)
                {
                    if (alleKategorien != null && alleKategorien.Count() > 0)
                    {
                        // Grouping by id and name collapses duplicates, so three routes sharing
                        // category (3, "A") yield one filter entry; entries are sorted by name.
                        var katListe = alleKategorien.GroupBy(x => new { x.katid, x.bez }).OrderBy(o => o.Key.bez);
                        if (katListe != null && katListe.Count() > 0)
                        {
                            KatFilter = new List<TorreviaFilterObj>();
                            foreach (var kat in katListe)
                            {
                                KatFilter.Add(new TorreviaFilterObj()
                                {
                                    Value = Convert.ToInt32(kat.Key.katid),
                                    Text = kat.Key.bez,
                                });
                            }
                        }
                    }
                }
            }

            // Theme values stay null unless ShowAdditionalFilter is set and at least one route has
            // themes, in which case no theme combo is created otherwise.
            List<TorreviaFilterObj> ThemaFilter = default;
            if (routesList != null && routesList.Count() > 0)
            {
                var alleThemen = routesList.Where(w => w.themen != null).SelectMany(s => s.themen);

                if (data.ShowAdditionalFilter)
                {
                    if (alleThemen != null && alleThemen.Count() > 0)
                    {
                        var themenListe = alleThemen.GroupBy(x => new { x.katid, x.bez }).OrderBy(o => o.Key.bez);
                        if (themenListe != null && themenListe.Count() > 0)
                        {
                            ThemaFilter = new List<TorreviaFilterObj>();

                            // Leading "all" entry with Value 0, which FilterRouteList treats as no
                            // theme restriction.
                            ThemaFilter.Add(new TorreviaFilterObj()
                            {
                                Value = 0,
                                Text = AppResourceTexts.lblAlle
                            });

                            foreach (var kat in themenListe)
                            {
                                ThemaFilter.Add(new TorreviaFilterObj()
                                {
                                    Value = Convert.ToInt32(kat.Key.katid),
                                    Text = kat.Key.bez,
                                });
                            }
                        }
                    }
                }
            }


            routesListItems = new();

            foreach (var item in routesList)
            {

                var r = new routeItem();
                r.loadFromJson(connection.Gnr, true, item);

                SetGemeindename(gemList, r);

                // Distance needs both coordinates; "F1" rounds to one decimal, so 2.36 becomes
                // "2.4 km" with the current culture's separator.
                if (gpsLocation != null && !double.IsNaN(r.Latitude) && !double.IsNaN(r.Longitude))
                {
                    r.Distance = string.Format("{0:F1} km", gpsTools.Distance2Postition(gpsLocation.lat, gpsLocation.lng, r.Latitude, r.Longitude));
                }

                routesListItems.Add(r);
            }

            // OriginalList starts with every route; the handlers below replace it with filtered
            // subsets.
            OriginalList.AddRange(routesListItems);


            // Ort list filter

            if (OrtList != null)
            {
                comboOrtFilter = new TorreviaFilterCombo(AppResourceTexts.lblOrt, OrtList, AppResourceTexts.lblKeineAuswahl, true, false, true, Mode.Default);
                comboOrtFilter.SwitchContent += (s, e) => OnSwitchContent(s, e);
                comboOrtFilter.SelectionChanged += (s, e) =>
                {
                    // A null SelectedItems leaves selOrt null, which removes the place
                    // restriction.
                    selOrt = comboOrtFilter.SelectedItems?.Select(a => (string)a.Value).ToList();

                    OriginalList.Clear();
                    OriginalList.AddRange(FilterRouteList());
                    FilterList();
                };

                filters.Add(comboOrtFilter);
            }

            // Kategorien list filter

            if (KatFilter != null)
            {
                comboKategorieFilter = new TorreviaFilterCombo(AppResourceTexts.lblKategorie, KatFilter, AppResourceTexts.lblKeineAuswahl, true, false, true, Mode.Default);
                comboKategorieFilter.SwitchContent += (s, e) => OnSwitchContent(s, e);
                comboKategorieFilter.SelectionChanged += (s, e) =>
                {
                    OriginalList.Clear();
                    selFilterValObj = comboKategorieFilter.SelectedItems?.Select(a => (int)a.Value).ToList();
                    OriginalList.AddRange(FilterRouteList());
                    FilterList();
                };

                filters.Add(comboKategorieFilter);
            }

            // Themen list filter

            if (ThemaFilter != null)
            {
                // The theme combo passes no empty-choice text and is read through SelectedItem in
                // its handler, unlike the place and category combos, which read SelectedItems.
                comboThemaFilter = new TorreviaFilterCombo(AppResourceTexts.lblThema, ThemaFilter, null, false, false, true, Mode.Default);
                comboThemaFilter.SwitchContent += (s, e) => OnSwitchContent(s, e);
                comboThemaFilter.SelectionChanged += (s, e) =>
                {
                    OriginalList.Clear();

                    // Selecting the "all" entry yields 0 and clears the theme restriction.
                    selFilterValThema = comboThemaFilter.SelectedItem.ValueAsInt;

                    OriginalList.AddRange(FilterRouteList());
                    FilterList();
                };

                filters.Add(comboThemaFilter);
            }

            // A preselected community narrows the initial list only when at least one filter combo
            // was created.
            if (filters.Any() && selFilterVal != null)
            {
                OriginalList.Clear();
                OriginalList.AddRange(routesListItems.Where(w =>
                        selFilterVal == null || selFilterVal.Any(a => a == w.onrGnrAsInt)));
            }


            // Template and item changes touch the UI, so they run on the main thread after
            // loading.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                collectionViewList.ItemTemplate = selector;

                Items.AddRange(OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);

            });
        }
    }

    /// <summary>
    /// Combines community, place, theme and category tests with AND over the full routesListItems.
    /// Place compares case-insensitively with the current culture. A category selection containing
    /// 0 also matches routes with no categories, so {0, 4} keeps uncategorised routes and those
    /// tagged 4.
    /// </summary>
    private IEnumerable<routeItem> FilterRouteList()
    {
        return routesListItems.Where(w =>
                                             (selFilterVal == null || selFilterVal.Any(a => a == w.onrGnrAsInt)) &&
                                             (selOrt == null || selOrt.Any(a => a.Equals(w.OrtFilter, StringComparison.CurrentCultureIgnoreCase))) &&
                                             (selFilterValThema == 0 || (w.Themen != null && w.Themen.Any(b => b.katIdAsInt == selFilterValThema))) &&
                                             (selFilterValObj == null || (selFilterValObj.Any(a => a == 0) && (w.kategorien == null || !w.kategorien.Any())) || (w.kategorien != null && w.kategorien.Any(a => selFilterValObj.Any(x => x == a.katIdAsInt))))
                                             );
    }

    public override bool OnBackButtonPressed()
    {
        return base.OnBackButtonPressed();
    }

    /// <summary>
    /// Builds pins only from items currently in Items, so the map reflects active filters.
    /// </summary>
    public override mapViewData getOnMapClickData()
    {
        var data = new mapViewData();
        data.Pins = [];

        foreach (routeItem item in Items)
        {
            // A route qualifies with both coordinates or with a polygon.
            if ((!double.IsNaN(item.Latitude) && !double.IsNaN(item.Longitude)) || item.polygon != null)
            {
                // If a coordinate is NaN, the first polygon point supplies it.
                data.Pins.Add(new mapViewDataPin()
                {
                    Latitude = !double.IsNaN(item.Latitude) ? item.Latitude : item.polygon.FirstOrDefault().Latitude,
                    Longitude = !double.IsNaN(item.Longitude) ? item.Longitude : item.polygon.FirstOrDefault().Longitude,
                    PinTitle = item.Title,
                    PinFoto = item.foto,
                    PinIcon = item.MapIcon,
                    PinIconDesc = item.MapIconDesc,
                    ClickInfo = item.text,
                    ClickActionData = new Events.LoadContentEventArgs()
                    {
                        TargetFunktion = Gem2GoFunktion.routes,
                        SourceItemData = item,
                        Target = SwitchTarget.GenericView,
                    },
                });
            }
        }
        return data;
    }

    /// <summary>
    /// Template the base class asks for; items loaded here are rendered through the
    /// RoutesDataTemplateSelector set in loadListData.
    /// </summary>
    protected override DataTemplate GetTemplate()
    {
        return templates.BasicListTemplate(false, false, false, true, true, true, true);
    }


}
