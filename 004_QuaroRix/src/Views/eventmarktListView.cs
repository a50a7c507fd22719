/*
 * Loads the event list for a tile and turns each JSON record into an eventmarktItem with a
 * distance and a municipality name. From the same data it builds place and category filters, plus
 * a start-date filter on landscape kiosks. evItems keeps every loaded item, while OriginalList
 * holds only the subset that passes FilterVAList; each combo change rebuilds that subset and then
 * calls the base FilterList. The selection fields and gpsLocation are the shared state
 * FilterVAList reads. After loading, calendar bounds and the month picker are set on the main
 * thread, and getOnMapClickData turns the currently shown Items into map pins.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace QuaroRix.Views
{
    public class eventmarktListView : MasterListView
    {
        /// <summary>
        /// Set only in loadListData, and only on a non-kiosk device (KioskGnr 0) with location
        /// permission. While it is null, no distance is shown and the location check in
        /// FilterVAList lets every item through.
        /// </summary>
        private App.GpsLocation gpsLocation = null;
        /// <summary>
        /// Every item from the last load, unfiltered; FilterVAList always starts from this list,
        /// never from OriginalList.
        /// </summary>
        private List<eventmarktItem> evItems = null;
        private TorreviaFilterCombo comboVaFilter = null;
        private TorreviaFilterCombo comboOrtFilter = null;
        private TorreviaFilterCombo comboVAKategorieFilter = null;
        private TorreviaFilterDate dateFilter = null;
        /// <summary>
        /// Current selections, where null means no restriction for that criterion in FilterVAList;
        /// selGnrs holds at most one number, the first selected municipality.
        /// </summary>
        private List<int> selGnrs = null;
        private List<string> selOrt = null;
        private List<int> selFilterValObj = null;
        /// <summary>
        /// Radius passed to gpsTools.InRange; no code here changes it from -1.
        /// </summary>
        private int umkreis = -1;


        public eventmarktListView() : base(true, true, null, eListImageTyp.Standard)
        {
        }

        protected override Gem2GoFunktion ItemTappedFunction()
        {
            return Gem2GoFunktion.eventmarkt;
        }



        public override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

        protected override void loadListData(Gem2GoHttpConnection connection, ListLoadingData data)
        {
            if (App.KioskGnr == 0 && App.CheckPermission(new App.AppPermission[] { App.AppPermission.Location }, false, null))
            {
                gpsLocation = App.GetGpsLocation(false);
            }

            // Blocks on .Result until the server returns the events for this tile and type; a null
            // result leaves the view empty and builds no filters.
            var evList = connection.getDataList<jsonEventmarkt>(Gem2GoFunktion.eventmarktlist.ToString(), new KeyValuePair<string, string>("kachelgid", data.KachelGuid.ToString()), new KeyValuePair<string, string>("typ", data.TypoId.ToString())).Result;
            if (evList != null)
            {
                var gmdFilter = GetGmdFilter(connection, evList, userSetting.SettingType.VaGmdFilter);
                if (gmdFilter != null)
                {
                    // A municipality preselected in the stored VaGmdFilter setting narrows the
                    // list from the start; if several are selected, only the first is used.
                    if (gmdFilter.Any(a => a.IsSelected))
                    {
                        selGnrs = new List<int>() { (int)(gmdFilter.FirstOrDefault(f => f.IsSelected).Value) };
                    }
                }
                var ortFilter = GetOrtFilter(evList);

                List<TorreviaFilterObj> vakFilter = null;
                if (evList != null && evList.Count > 0)
                {
                    // Flattens every event's type ids, groups equal id/name pairs and sorts them
                    // by name, so each category appears once; two events both tagged id 3 give one
                    // entry for 3, while the same id under two different names gives two entries.
                    var arrTyp = evList.Where(w => w.typids != null).SelectMany(s => s.typids).GroupBy(x => new { onrAsInt = x.typid, bez = x.bez }).OrderBy(o => o.Key.bez).ToList();
                    if (arrTyp != null && arrTyp.Count() > 0)
                    {
                        vakFilter = new List<TorreviaFilterObj>();
                        foreach (var typ in arrTyp)
                        {
                            vakFilter.Add(new TorreviaFilterObj()
                            {
                                Value = typ.Key.onrAsInt,
                                Text = typ.Key.bez
                            });
                        }
                    }
                }

                bool isFilterDate = false;

                // Falls back to the current month for an empty list; otherwise it is replaced
                // below by the month of the first item in server order, which need not be the
                // earliest.
                DateTime dtMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

                evItems = new List<eventmarktItem>();
                foreach (var ev in evList)
                {
                    eventmarktItem newEvItem = new eventmarktItem();
                    newEvItem.loadFromJson(connection.Gnr, true, ev);

                    if (gpsLocation != null && !double.IsNaN(newEvItem.Latitude) && !double.IsNaN(newEvItem.Longitude))
                    {
                        // Straight-line distance from the device with one decimal in the current
                        // culture, e.g. 3.46 becomes "3.5 km"; items without coordinates get no
                        // distance.
                        newEvItem.Distance = String.Format("{0:F1} km", gpsTools.Distance2Postition(gpsLocation.lat, gpsLocation.lng, newEvItem.Latitude, newEvItem.Longitude));                        
                    }
                    SetGemeindename(gmdFilter, newEvItem);

                    if (!isFilterDate)
                    {
                        dtMonth = new DateTime(newEvItem.ItemDate.Date.Year, newEvItem.ItemDate.Date.Month, 1);
                        isFilterDate = true;
                    }

                    evItems.Add(newEvItem);
                }

                // OriginalList first receives all items and is replaced with the filtered subset
                // below once any filter exists.
                OriginalList.AddRange(evItems);



                if (ortFilter != null)
                {
                    comboOrtFilter = new TorreviaFilterCombo(AppResourceTexts.lblOrt, ortFilter, AppResourceTexts.lblKeineAuswahl, true, false, true, TorreviaFilterCombo.Mode.Default, null, false);
                    comboOrtFilter.SwitchContent += (s, e) => OnSwitchContent(s, e);
                    // Each change stores the selection, rebuilds OriginalList from the full
                    // evItems through FilterVAList, then lets the base class filter it; the
                    // category handler below keeps the same order.
                    comboOrtFilter.SelectionChanged += (object s, ObjectEventArgs e) =>
                    {
                        selOrt = comboOrtFilter.SelectedItems != null ? comboOrtFilter.SelectedItems.Select(a => (string)a.Value).ToList() : null;
                        OriginalList.Clear();
                        OriginalList.AddRange(FilterVAList());
                        FilterList();
                    };

                    filters.Add(comboOrtFilter);
                }


                if (vakFilter != null)
                {
                    comboVAKategorieFilter = new TorreviaFilterCombo(AppResourceTexts.lblKategorie, vakFilter, AppResourceTexts.lblKeineAuswahl, true, false, true, TorreviaFilterCombo.Mode.Default, null, false);
                    comboVAKategorieFilter.SwitchContent += (s, e) => OnSwitchContent(s, e);
                    comboVAKategorieFilter.SelectionChanged += (object s, ObjectEventArgs e) =>
                    {
                        selFilterValObj = comboVAKategorieFilter.SelectedItems != null ? comboVAKategorieFilter.SelectedItems.Select(a => (int)a.Value).ToList() : null;
                        OriginalList.Clear();
                        OriginalList.AddRange(FilterVAList());
                        FilterList();
                    };

                    filters.Add(comboVAKategorieFilter);
                }

                if (LayoutDimensions.Instance.isKioskLandscape)
                {
                    dateFilter = new TorreviaFilterDate(AppResourceTexts.lblDatumVon, AppResourceTexts.lblDatumWaehlen);
                    dateFilter.SelectionChanged += (object s, ObjectEventArgs e) =>
                    {
                        // The date filter leaves OriginalList alone: it sets selectedFilterDate,
                        // moves the month picker to that date's month (or back to the current
                        // month when cleared) and re-runs FilterList.
                        selectedFilterDate = (DateTime?)e.SelectedObject;
                        if (monthPicker != null)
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

                // Applies selections already set, such as the stored municipality, before the list
                // is first shown; without any filter OriginalList keeps every item.
                if (filters.Any())
                {
                    OriginalList.Clear();
                    OriginalList.AddRange(FilterVAList());
                }






                // Controls are changed on the main thread. The calendar is limited to dtMonth's
                // month, from the first day at 00:00 to the next month's start minus one minute,
                // i.e. 23:59 on the last day. FilterList then produces the shown items.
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
        /// All four criteria must hold. Municipality matches either onrGnrAsInt or VagNr, and place
        /// compares OrtFilter ignoring case. Category accepts an item with a selected type id, and
        /// a selected value 0 also accepts items without type ids. Location calls gpsTools.InRange
        /// only when a position exists. With selFilterValObj {0, 4}, an untyped item passes, and an
        /// item typed only 7 does not.
        /// </summary>
        private IEnumerable<eventmarktItem> FilterVAList()
        {
            return evItems.Where(w => 
            (
                selGnrs == null || 
                (selGnrs.Any(a => a == w.onrGnrAsInt) || selGnrs.Any(a => a == w.VagNr))
            ) 
            && 
            (
                (selOrt == null || selOrt.Any(a => a.Equals(w.OrtFilter, StringComparison.CurrentCultureIgnoreCase)))
            ) 
            && 
            (
                selFilterValObj == null || 
                (selFilterValObj.Any(a => a == 0) && (w.TypIds == null || !w.TypIds.Any()) || (w.TypIds != null && w.TypIds.Any(a => selFilterValObj.Any(x => x == a.TypId))))
            ) 
            &&
            (
                gpsLocation == null || (gpsLocation != null && gpsTools.InRange(gpsLocation.lat, gpsLocation.lng, w.Latitude, w.Longitude, umkreis))
            )
            );

        }



        /// <summary>
        /// Builds pins only from Items, the currently shown list. It skips items without
        /// coordinates and items whose onr-gnr key, e.g. "12-5" for onr 12 and gnr 5, already
        /// appears in a pin's OnrGnr. A pin click opens the eventmarkt detail in the generic view.
        /// </summary>
        public override mapViewData getOnMapClickData()
        {
            mapViewData dataSet = new mapViewData();
            dataSet.Pins = new List<mapViewDataPin>();


            foreach (eventmarktItem evItem in Items)
            {
                eventmarktItem itm = evItem;
                if (itm != null && !double.IsNaN(itm.Latitude) && !double.IsNaN(itm.Longitude))
                {
                    if (!dataSet.Pins.Any(a => a.OnrGnr.Contains(itm.onrAsInt + "-" + itm.onrGnrAsInt)))
                    {
                        dataSet.Pins.Add(new mapViewDataPin()
                        {
                            Onr = itm.onrAsInt,
                            Gnr = itm.onrGnrAsInt,
                            Latitude = itm.Latitude,
                            Longitude = itm.Longitude,
                            PinTitle = itm.Title,
                            PinFoto = itm.Foto,
                            PinIcon = itm.mapIcon,
                            PinIconDesc = itm.mapIconDesc,
                            ClickInfo = itm.Text,
                            ClickActionData = new LoadContentEventArgs()
                            {
                                TargetFunktion = Gem2GoFunktion.eventmarkt,
                                SourceItemData = itm,
                                Target = LoadContentEventArgs.SwitchTarget.GenericView
                            }
                        });

                    }
                }
            }

            return dataSet;
        }
    }
}
