/*
 * Loads the event list from the interface, turns each event into one list row per date, and builds
 * the optional filter combos: a preselected Gemeinde, place, category, umbrella association, and
 * in kiosk landscape also a start date. vaItems keeps the unfiltered rows. Each combo change
 * stores its selection in the sel fields and refills OriginalList through FilterVAList, and then
 * the base FilterList decides what is shown. The calendar bounds and the month picker are set on
 * the main thread to the month of the first loaded row. getOnMapClickData turns the currently
 * shown Items into map pins that open the event when tapped.
 */
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using Syncfusion.Maui.Scheduler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace QuaroRix.Views
{
  /// <summary>
  /// Darstellung der Liste mit Veranstaltungen
  /// </summary>
  public class veranstaltungListView : MasterListView
  {

    /// <summary>
    /// Letzter GPS-Standort
    /// </summary>
    private App.GpsLocation gpsLocation;

    /// <summary>
    /// Liste mit den Veranstaltungen im Rohzustand
    /// </summary>
    private List<veranstaltungItem> vaItems;

    /// <summary>
    /// Filter Veranstaltungen (Gemeinden im Verband)
    /// </summary>
    private TorreviaFilterCombo comboVaFilter;
    /// <summary>
    /// Passed unchanged as the radius to gpsTools.InRange in FilterVAList; no shown code assigns
    /// another value.
    /// </summary>
    private int umkreis = -1;

    /// <summary>
    /// Filter Ort
    /// </summary>
    private TorreviaFilterCombo comboOrtFilter;

    /// <summary>
    /// Filter Kategorie
    /// </summary>
    private TorreviaFilterCombo comboVAKategorieFilter;

    /// <summary>
    /// Filter Dachverband
    /// </summary>
    private TorreviaFilterCombo comboVaDachverbandFilter;

    /// <summary>
    /// Created only in kiosk landscape layout, so it stays null otherwise.
    /// </summary>
    private TorreviaFilterDate dateFilter;

    /// <summary>
    /// Current selections of the combos; null means that filter does not restrict the list. selGnrs
    /// can also be preset from the stored Gemeinde filter during loading.
    /// </summary>
    private List<int> selGnrs;
    private List<int> selFilterValObj;
    private List<int> selFilterValDachverband;
    private List<string> selOrt;

    public veranstaltungListView() : base(true, true, null, eListImageTyp.Standard)
    {

    }

    /// <summary>
    /// Funktion für den Click auf ein Item
    /// </summary>
    /// <returns></returns>
    protected override Data.Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
    {
      return Data.Gem2GoHttpConnection.Gem2GoFunktion.veranstaltung;
    }

    public override bool OnBackButtonPressed()
    {
      return base.OnBackButtonPressed();
    }

    /// <summary>
    /// Daten mit der Schnittstelle laden
    /// </summary>
    /// <param name="connection"></param>
    /// <param name="data"></param>
    protected override void loadListData(Data.Gem2GoHttpConnection connection, ListLoadingData data)
    {
      // A GPS location is fetched only outside kiosk mode and only when location permission is
      // already held. Otherwise gpsLocation keeps its previous value, which is null on the first
      // load, and no distances or radius filtering are applied.
      if (App.KioskGnr == 0
          && App.CheckPermission(new[] { App.AppPermission.Location }, false, null))
      {
        gpsLocation =
          App.GetGpsLocation(false);
      }

      // daten mit Schnittstelle laden
      List<jsonVeranstaltungListItem> result = connection.getDataList<jsonVeranstaltungListItem>(data.Funktion.ToString(),
          new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()),
          new KeyValuePair<string, string>("typ", data.TypoId.ToString())).Result as List<jsonVeranstaltungListItem>;

      // The request is awaited synchronously through Result. A failed request, or a result of
      // another type, yields null through the as cast, and nothing is loaded.
      if (result != null)
      {
        // Filter erzeugen
        List<TorreviaFilterObj> orgFilter = GetGmdFilter<jsonVeranstaltungListItem>(connection, result,
          userSetting.SettingType.VaGmdFilter);
        // Only the first selected Gemeinde becomes the preselection, even if several are marked.
        if (orgFilter != null && orgFilter.Any(a => a.IsSelected))
        {
          selGnrs = new List<int>() { (int)orgFilter.FirstOrDefault(f => f.IsSelected).Value };
        }

        List<TorreviaFilterObj> ortFilter = GetOrtFilter<jsonVeranstaltungListItem>(result);

        List<TorreviaFilterObj> filterVAKategorie = null;
        if (result != null && result.Count > 0)
        {
          // Categories of all events are flattened and grouped by the pair of id and name, so
          // duplicates collapse. For example, two events that both carry (3, "Sport") give a
          // single entry. The entries are sorted by name.
          List<IGrouping<(int typid, string bez), jsonTyp>> filterobjs = result.Where(w => w.typids != null)
            .SelectMany(s => s.typids)
            .GroupBy(x => (x.typid, x.bez))
            .OrderBy(o => o.Key.bez)
            .ToList();
          // If no event carries categories, filterVAKategorie stays null and no category combo is
          // created.
          if (filterobjs != null && filterobjs.Count() > 0)
          {
            filterVAKategorie = new List<TorreviaFilterObj>();
            foreach (var x in filterobjs)
            {
              filterVAKategorie.Add(new TorreviaFilterObj()
              {
                Value = x.Key.typid,
                Text = x.Key.bez
              });
            }
          }
        }

        List<TorreviaFilterObj> filterVADachverband = null;
        if (result != null && result.Count > 0)
        {
          // Built the same way as the categories, from the umbrella associations keyed by onrAsInt
          // and name.
          List<IGrouping<(int onrAsInt, string bez), jsonTypoListItem>> filterobjs = result.Where(w => w.dachverbaende != null)
            .SelectMany(s => s.dachverbaende)
            .GroupBy(x => (x.onrAsInt, x.bez))
            .OrderBy(o => o.Key.bez)
            .ToList();
          if (filterobjs != null && filterobjs.Count() > 0)
          {
            filterVADachverband = new List<TorreviaFilterObj>();
            foreach (var x in filterobjs)
            {
              filterVADachverband.Add(new TorreviaFilterObj()
              {
                Value = x.Key.onrAsInt,
                Text = x.Key.bez
              });
            }
          }
        }

        // This default month is used only when no row is created; otherwise the first row
        // overwrites it.
        DateTime dtMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

        // Daten in die Sql-Tabellen schreiben
        bool bMonthSet = false;
        string infoHeader = null;
        vaItems = new List<veranstaltungItem>();
        foreach (jsonVeranstaltungListItem jsonItem in result)
        {
          // Datumsspalten aufteilen
          if (jsonItem.dates != null && jsonItem.dates.Any())
          {

            // These are reset for each event so that all date rows of one event share one distance
            // and one Gemeinde name.
            int row = 0;
            string dist = null;
            string gmdName = null;
            foreach (VeranstaltungDatum dat in jsonItem.dates)
            {
              // The header text is taken from the first event with a non-empty typtext and is
              // never replaced afterwards.
              if (infoHeader == null && !string.IsNullOrEmpty(jsonItem.typtext))
              {
                infoHeader = jsonItem.typtext;
              }

              // Each date gets its own item, loaded from the same JSON event.
              veranstaltungItem wvaItem = new();
              wvaItem.loadFromJson(connection.Gnr, true, jsonItem);

              // The distance is computed once per event, from the first date row with valid
              // coordinates, and reused for later rows. For example, a computed 3.456 is shown as
              // "3.5 km", with the decimal separator following the current culture.
              if (dist == null && gpsLocation != null
                               && !double.IsNaN(wvaItem.Latitude) && !double.IsNaN(wvaItem.Longitude))
              {
                dist = string.Format("{0:F1} km", gpsTools.Distance2Postition(gpsLocation.lat, gpsLocation.lng,
                  wvaItem.Latitude, wvaItem.Longitude));
              }

              wvaItem.Distance = dist;

              // SetGemeindename runs only for the first date row; later rows copy its result.
              if (row == 0)
              {
                SetGemeindename(orgFilter, wvaItem, null);
                gmdName = wvaItem.GemeindeName;
              }

              wvaItem.GemeindeName = gmdName;

              // The calendar month comes from the first row in server order, not necessarily from
              // the earliest date.
              if (!bMonthSet)
              {
                dtMonth = new DateTime(wvaItem.ItemDate.Date.Year, wvaItem.ItemDate.Date.Month, 1);
                bMonthSet = true;
              }

              // Each row's start is set to its own date entry, which distinguishes the rows of one
              // event.
              wvaItem.BeginnDate = dat.dtVon;

              vaItems.Add(wvaItem);
              row++;

            }
          }
          else
          {
            if (infoHeader == null && !string.IsNullOrEmpty(jsonItem.typtext))
            {
              infoHeader = jsonItem.typtext;
            }

            // An event without dates yields exactly one row. Its distance and Gemeinde name are
            // computed directly.
            veranstaltungItem wvaItem = new();
            wvaItem.loadFromJson(connection.Gnr, true, jsonItem);

            if (gpsLocation != null && !double.IsNaN(wvaItem.Latitude) && !double.IsNaN(wvaItem.Longitude))
            {
              wvaItem.Distance = string.Format("{0:F1} km", gpsTools.Distance2Postition(gpsLocation.lat, gpsLocation.lng,
                wvaItem.Latitude, wvaItem.Longitude));
            }

            SetGemeindename(orgFilter, wvaItem, null);

            if (!bMonthSet)
            {
              dtMonth = new DateTime(wvaItem.ItemDate.Date.Year, wvaItem.ItemDate.Date.Month, 1);
              bMonthSet = true;
            }

            vaItems.Add(wvaItem);
          }
        }

        // Kiosk-Info
        AddInfoHeader(infoHeader);

        // OriginalList first receives all rows unfiltered; it is replaced further down if any
        // filter exists.
        OriginalList.AddRange(vaItems);

        // Ort Filter
        if (ortFilter != null)
        {
          comboOrtFilter = new TorreviaFilterCombo(AppResourceTexts.lblOrt, ortFilter,
            AppResourceTexts.lblKeineAuswahl, true, false, true,
            TorreviaFilterCombo.Mode.Default);
          comboOrtFilter.SwitchContent += (object s, EventArgs e) =>
          {
            OnSwitchContent(s, e);
          };
          // Each combo change rebuilds OriginalList from vaItems using all current selections
          // together, then lets FilterList refresh the view.
          comboOrtFilter.SelectionChanged += (object s, Events.ObjectEventArgs e) =>
          {
            selOrt = comboOrtFilter.SelectedItems != null
              ? comboOrtFilter.SelectedItems.Select(a => (string)a.Value).ToList()
              : null;
            OriginalList.Clear();
            OriginalList.AddRange(FilterVAList());
            FilterList();
          };
          filters.Add(comboOrtFilter);
        }

        // Veranstaltungsfilter
        if (filterVAKategorie != null)
        {
          comboVAKategorieFilter = new TorreviaFilterCombo(AppResourceTexts.lblKategorie, filterVAKategorie,
            AppResourceTexts.lblKeineAuswahl, true, false, true,
            TorreviaFilterCombo.Mode.Default);
          comboVAKategorieFilter.SwitchContent += (object s, EventArgs e) =>
          {
            OnSwitchContent(s, e);
          };
          comboVAKategorieFilter.SelectionChanged += (object s, Events.ObjectEventArgs e) =>
          {
            selFilterValObj = comboVAKategorieFilter.SelectedItems != null
              ? comboVAKategorieFilter.SelectedItems.Select(a => (int)a.Value).ToList()
              : null;
            OriginalList.Clear();
            OriginalList.AddRange(FilterVAList());
            FilterList();
          };
          filters.Add(comboVAKategorieFilter);
        }

        // Dachverband Filter
        if (filterVADachverband != null)
        {
          comboVaDachverbandFilter = new TorreviaFilterCombo(AppResourceTexts.lblDachverband, filterVADachverband,
            AppResourceTexts.lblKeineAuswahl, true, false, true,
            TorreviaFilterCombo.Mode.Default);
          comboVaDachverbandFilter.SwitchContent += (object s, EventArgs e) =>
          {
            OnSwitchContent(s, e);
          };
          comboVaDachverbandFilter.SelectionChanged += (object s, Events.ObjectEventArgs e) =>
          {
            selFilterValDachverband = comboVaDachverbandFilter.SelectedItems != null
              ? comboVaDachverbandFilter.SelectedItems.Select(a => (int)a.Value).ToList()
              : null;
            OriginalList.Clear();
            OriginalList.AddRange(FilterVAList());
            FilterList();
          };
          filters.Add(comboVaDachverbandFilter);
        }

        if (LayoutDimensions.Instance.isKioskLandscape)
        {
          dateFilter = new TorreviaFilterDate(AppResourceTexts.lblDatumVon, AppResourceTexts.lblDatumWaehlen);

          // The date filter does not touch OriginalList. It sets the base selectedFilterDate,
          // moves the month picker to that date's month (or back to the current month when
          // cleared), and refilters.
          dateFilter.SelectionChanged += (object s, Events.ObjectEventArgs e) =>
          {
            selectedFilterDate = (DateTime?)e.SelectedObject;

            if (monthPicker != null)
            {
              if (selectedFilterDate!=null)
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

        // When any filter exists, OriginalList is replaced by FilterVAList so that the preselected
        // Gemeinde and the GPS radius apply before the first display. Without filters, the list
        // stays unfiltered even when a location is known.
        if (filters.Any())
        {
          OriginalList.Clear();
          OriginalList.AddRange(FilterVAList());
        }

        // Filter/Daten laden abgeschossen
        MainThread.BeginInvokeOnMainThread(() =>
        {
          // The calendar is limited to one month. For a March month, the range runs from March 1
          // 00:00 to March 31 23:59, because one minute is subtracted from the first of the next
          // month.
          calendar.MinimumDateTime = new DateTime(dtMonth.Year, dtMonth.Month, 1);
          calendar.MaximumDateTime = new DateTime(dtMonth.Year, dtMonth.Month, 1).AddMonths(1).AddMinutes(-1);

          if (monthPicker != null)
          {
            monthPicker.SetStartDate(dtMonth);
          }

          FilterList();
        });
      }
    }

    /// <summary>
    /// A row passes when every filter passes. A null selection always matches. Gemeinde matches on
    /// onrGnrAsInt or VagNr. Place is compared ignoring case under the current culture. For
    /// category and umbrella association, the selected value 0 matches rows without entries. With a
    /// GPS location, the row must lie within umkreis. Results are sorted by day, then Reihung, then
    /// full date and time, then title.
    /// </summary>
    private IEnumerable<veranstaltungItem> FilterVAList()
    {

      return vaItems.Where(w => (selGnrs == null
                                 || selGnrs.Any(a => a == w.onrGnrAsInt)
                                 || selGnrs.Any(a => a == w.VagNr))
                                && (selOrt == null || selOrt.Any(a => a.Equals(w.OrtFilter, StringComparison.CurrentCultureIgnoreCase)))
                                && (selFilterValObj == null
                                    || (selFilterValObj.Any(a => a == 0) && (w.TypIds == null || !w.TypIds.Any()))
                                    || (w.TypIds != null && w.TypIds.Any(a => selFilterValObj.Any(x => x == a.TypId))))
                                && (selFilterValDachverband == null
                                    || (selFilterValDachverband.Any(a => a == 0) && (w.Dachverbaende == null || !w.Dachverbaende.Any()))
                                    || (w.Dachverbaende != null && w.Dachverbaende.Any(a => selFilterValDachverband.Any(x => x == a.onrAsInt))))
                                && (gpsLocation == null || (gpsLocation != null &&
                                 gpsTools.InRange(gpsLocation.lat, gpsLocation.lng, w.Latitude, w.Longitude, umkreis))))
                       .OrderBy(o => o.ItemDate.Date)
                       .ThenBy(t => t.Reihung)
                       .ThenBy(t => t.ItemDate)
                       .ThenBy(t => t.Title);
    }

    /// <summary>
    /// Daten für die Karte erzeugen
    /// </summary>
    /// <returns></returns>
    public override mapViewData getOnMapClickData()
    {
      mapViewData result = new mapViewData();

      result.Pins = new List<mapViewDataPin>();
      // Pins are built from the currently shown Items, so active filters also limit the map.
      foreach (veranstaltungItem item in this.Items)
      {
        veranstaltungItem va = item;

        // Rows without coordinates are skipped. A row is also skipped when an existing pin's
        // OnrGnr contains its onr-gnr text, which avoids duplicate pins.
        if (va != null
        && !double.IsNaN(va.Latitude) && !double.IsNaN(va.Longitude)
        && !result.Pins.Any(a => a.OnrGnr.Contains(va.onrAsInt.ToString() + "-" + va.onrGnrAsInt.ToString())))
        {
          // Tapping the pin opens the event through the veranstaltung function in the generic
          // view, with the row as source data.
          result.Pins.Add(new mapViewDataPin()
          {
            Onr = va.onrAsInt,
            Gnr = va.onrGnrAsInt,
            Latitude = va.Latitude,
            Longitude = va.Longitude,
            PinTitle = va.Title,
            PinFoto = va.Foto,
            PinIcon = va.mapIcon,
            PinIconDesc = va.mapIconDesc,
            ClickInfo = va.Text,
            ClickActionData = new Events.LoadContentEventArgs()
            {
              TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.veranstaltung,
              SourceItemData = va,
              Target = Events.LoadContentEventArgs.SwitchTarget.GenericView
            }
          });
        }
      }

      return result;
    }

  }
}
