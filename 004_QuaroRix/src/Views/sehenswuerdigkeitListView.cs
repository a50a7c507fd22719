/*
 * Loads the list of sights for a tile and turns each JSON record into a sehenswuerdigkeitItem.
 * When a GPS location is available, each item gets a distance text, and each item is also given
 * its community name. It then sets up an optional place filter and applies any saved community
 * selection. The filtered result is copied into Items on the main thread. The map-click data reads
 * Items, so it reflects the list as currently filtered.
 */
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Templates;
using QuaroRix.Texts;

namespace QuaroRix.Views;

public class sehenswuerdigkeitListView : MasterListView
{

    #region Member
    /// <summary>
    /// Keeps the complete converted list; every filter change rebuilds OriginalList from this list.
    /// </summary>
    private List<sehenswuerdigkeitItem> swList;
    private TorreviaFilterCombo comboSehenswuerdigkeitFilter;
    private TorreviaFilterCombo comboOrtFilter;
    App.GpsLocation gpsLocation;
    /// <summary>
    /// The saved community selection. When it is null, community filtering is off; when set, it
    /// holds only the first selected value.
    /// </summary>
    List<int> selGnrs;
    /// <summary>
    /// The place names chosen in the place combo, or null when nothing is chosen.
    /// </summary>
    List<string> selOrt;
    #endregion

    #region Konstructor
    public sehenswuerdigkeitListView() : base(true, true)
    {
    }
    public override bool OnBackButtonPressed()
    {
        return base.OnBackButtonPressed();
    }

    protected override bool ListHasSubtitle()
    {
        return false;
    }

    protected override Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
    {
        return Gem2GoHttpConnection.Gem2GoFunktion.sehenswuerdigkeit;
    }

    protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
    {
        // A location is requested only outside kiosk mode (KioskGnr 0) and when the location
        // permission is already granted, so that no prompt is shown.
        if (App.KioskGnr == 0 && App.CheckPermission(new App.AppPermission[] { App.AppPermission.Location }, false, null))
        {
            gpsLocation = App.GetGpsLocation(false);
        }

        List<jsonSehenswuerdigkeitListItem> sehenswuerdigkeitList = connection.getDataList<jsonSehenswuerdigkeitListItem>(data.Funktion.ToString(),
                                                                                            new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString())).Result;
        if (sehenswuerdigkeitList != null)
        {
            var gmdList = GetGmdFilter<jsonSehenswuerdigkeitListItem>(connection, sehenswuerdigkeitList, userSetting.SettingType.SehenswuerdigkeitGmdFilter);
            if (gmdList != null)
            {
                if (gmdList.Any(a => a.IsSelected)) // es gibt eine mit gespeicherte Filterauswahl
                {
                    // Only the first selected entry is used, even if several are marked as
                    // selected.
                    selGnrs = new List<int> { (int)gmdList.FirstOrDefault(f => f.IsSelected).Value };
                }
            }
            var OrtFilterList = GetOrtFilter(sehenswuerdigkeitList);

            swList = new List<sehenswuerdigkeitItem>();

            foreach (jsonSehenswuerdigkeitListItem item in sehenswuerdigkeitList)
            {
                sehenswuerdigkeitItem newItem = new sehenswuerdigkeitItem();
                newItem.loadFromJson(connection.Gnr, true, item);
                if (gpsLocation != null && !double.IsNaN(newItem.Latitude) && !double.IsNaN(newItem.Longitude))
                {
                    // The distance uses one decimal place with the current culture's separator;
                    // for example, 3.46 becomes "3.5 km". Items with NaN coordinates get no
                    // distance.
                    newItem.Distance = $"{gpsTools.Distance2Postition(gpsLocation.lat, gpsLocation.lng, newItem.Latitude, newItem.Longitude):F1} km";
                }
                SetGemeindename(gmdList, newItem);
                swList.Add(newItem);
            }

            OriginalList.AddRange(swList);

            if (OrtFilterList != null)
            {
                comboOrtFilter = new TorreviaFilterCombo(AppResourceTexts.lblOrt, OrtFilterList, AppResourceTexts.lblKeineAuswahl, isMultiselect: true);
                comboOrtFilter.SwitchContent += new SwitchContentDelegate((object s, EventArgs e) => { OnSwitchContent(s, e); });
                comboOrtFilter.SelectionChanged += new TorreviaFilterCombo.SelectedObjChange((object s, ObjectEventArgs e) =>
                {
                    // A null selection turns place filtering off rather than hiding every item.
                    selOrt = comboOrtFilter.SelectedItems != null ? comboOrtFilter.SelectedItems.Select(b => (string)b.Value).ToList() : null;
                    
                    OriginalList.Clear();
                    // The list is rebuilt from swList with both filters applied. Place names are
                    // compared case-insensitively against OrtFilter, and selGnrs is checked
                    // against onrGnrAsInt.
                    OriginalList.AddRange(swList.Where(w => (selGnrs == null || selGnrs.Any(a => a == w.onrGnrAsInt)) && (selOrt == null || selOrt.Any(a => a.Equals(w.OrtFilter, StringComparison.CurrentCultureIgnoreCase)))));
                    FilterList();
                });
                filters.Add(comboOrtFilter);
            }
            // The saved community selection is applied at load time only when at least one filter
            // control exists.
            if (filters.Any() && selGnrs != null)
            {
                OriginalList.Clear();
                OriginalList.AddRange(swList.Where(w => selGnrs == null || selGnrs.Any(a => a == w.onrGnrAsInt)));
            }

            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Items is bound to the UI, so it is filled on the main thread from the
                // already-filtered OriginalList.
                Items.AddRange(OriginalList, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
            });
        }
    }

    public override mapViewData getOnMapClickData()
    {
        mapViewData mapData = new mapViewData();
        mapData.Pins = new List<mapViewDataPin>();
        // Builds pins from the currently shown Items; entries with NaN coordinates are skipped,
        // and each pin's click opens that sight in a generic view.
        foreach (sehenswuerdigkeitItem item in Items)
        {
            if (!double.IsNaN(item.Latitude) && !double.IsNaN(item.Longitude))
            {
                mapData.Pins.Add(new mapViewDataPin
                {
                    Latitude = item.Latitude,
                    Longitude = item.Longitude,
                    PinTitle = item.Title,
                    PinFoto = item.foto,
                    PinIcon = item.MapIcon,
                    PinIconDesc = item.MapIconDesc,
                    ClickInfo = item.kurztext,
                    ClickActionData = new LoadContentEventArgs { TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.sehenswuerdigkeit, SourceItemData = item, Target = LoadContentEventArgs.SwitchTarget.GenericView },
                });
            }
        }
        return mapData;
    }

    #endregion
}
