/*
 * Lists property listings with two filter combos and, when possible, distances. loadListData
 * fetches the data, keeps every listing in immobilienList, fills OriginalList and the visible
 * Items, and registers the combos. The combos store their selections in selArt and selTyp. A
 * selection change rebuilds OriginalList from immobilienList and then calls FilterList. Tapping an
 * item sends a tracking call on a background task and switches to the detail view through the base
 * class.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using System.Text;
using System.Runtime.CompilerServices;
using CommunityToolkit.Maui.Views;
using static QuaroRix.Views.MasterDetailView;

namespace QuaroRix.Views
{
    public class immobilienListView : MasterListView
    {
        /// <summary>
        /// Full, unfiltered set from the last load. Filtering reads it and never changes it.
        /// </summary>
        List<immobilieListItem> immobilienList;

        TorreviaFilterCombo comboBoxArt;
        TorreviaFilterCombo comboBoxTyp;
        App.GpsLocation gpsLocation;

        /// <summary>
        /// A value of 0 is the "all" entry and means no restriction.
        /// </summary>
        int selArt = 0;
        int selTyp = 0;

        public immobilienListView() : base(true, true, imageTyp: eListImageTyp.Standard)
        {

        }

        protected override Data.Gem2GoHttpConnection.Gem2GoFunktion ItemTappedFunction()
        {
            return Data.Gem2GoHttpConnection.Gem2GoFunktion.immobilie;
        }

        protected override void loadListData(Data.Gem2GoHttpConnection connection, ListLoadingData data)
        {
            // A new location is read only when KioskGnr is 0 and permission is granted. Otherwise
            // gpsLocation keeps its earlier value, which may be null.
            if (App.KioskGnr == 0)
            {
                if (App.CheckPermission(new App.AppPermission[] { App.AppPermission.Location }))
                {
                    gpsLocation = App.GetGpsLocation();
                }
            }
            System.Collections.Generic.List<Json.jsonImmobilien> liImmo = connection.getDataList<Json.jsonImmobilien>(data.Funktion.ToString()).Result;
            if (liImmo != null && liImmo.Count > 0)
            {
                // Each combo starts with an "all" entry of value 0, followed by the server's
                // filter entries keyed by typid.
                List<TorreviaFilterObj> liArt = new List<TorreviaFilterObj>();
                liArt.Add(new TorreviaFilterObj() { Value = 0, Text = AppResourceTexts.lblAlle });
                foreach (Json.jsonImmobilieFilterart art in liImmo[0].filterart)
                {
                    liArt.Add(new TorreviaFilterObj() { Value = art.typid, Text = art.bez });
                }
                List<TorreviaFilterObj> liTyp = new List<TorreviaFilterObj>();
                liTyp.Add(new TorreviaFilterObj() { Value = 0, Text = AppResourceTexts.lblAlle });
                foreach (Json.jsonImmobilieFiltertyp typ in liImmo[0].filtertyp)
                {
                    liTyp.Add(new TorreviaFilterObj() { Value = typ.typid, Text = typ.bez });
                }

                immobilienList = new List<immobilieListItem>();
                foreach (Json.jsonImmobilieListItem immoObj in liImmo[0].immobilien)
                {
                    immobilieListItem i = new immobilieListItem();
                    i.loadFromJson(connection.Gnr, true, immoObj);
                    i.loadTypen(liImmo[0]);
                    // A distance is set only with a location and valid coordinates and is shown
                    // with one decimal, e.g. 3.46 gives "3.5 km", using the current culture's
                    // decimal separator.
                    if (gpsLocation != null && !double.IsNaN(i.Latitude) && !double.IsNaN(i.Longitude))
                    {
                        i.Distance = string.Format("{0:F1} km", Data.gpsTools.Distance2Postition(gpsLocation.lat, gpsLocation.lng, i.Latitude, i.Longitude));
                    }
                    i.KategorieText = i.FilterArtText;
                    immobilienList.Add(i);
                }
                // All listings are shown at first; no filter applies until a combo changes.
                OriginalList.AddRange(immobilienList);

                comboBoxArt = new TorreviaFilterCombo(AppResourceTexts.lblImmobilienArt, liArt);
                comboBoxArt.SwitchContent += delegate (Object s, EventArgs e)
                {
                    OnSwitchContent(s, e);
                };
                comboBoxArt.SelectionChanged += delegate (object s, Events.ObjectEventArgs e)
                {
                    // Cleared before rebindImmobilien so the new selection replaces the old set
                    // rather than adding to it.
                    OriginalList.Clear();
                    selArt = (int)comboBoxArt.SelectedItem.Value;
                    rebindImmobilien();
                    FilterList();
                };
                filters.Add(comboBoxArt);

                comboBoxTyp = new TorreviaFilterCombo(AppResourceTexts.lblImmobilienTyp, liTyp);
                comboBoxTyp.SwitchContent += delegate (Object s, EventArgs e)
                {
                    OnSwitchContent(s, e);
                };
                comboBoxTyp.SelectionChanged += delegate (object s, Events.ObjectEventArgs e)
                {
                    OriginalList.Clear();
                    selTyp = (int)comboBoxTyp.SelectedItem.Value;
                    rebindImmobilien();
                    FilterList();
                };
                filters.Add(comboBoxTyp);

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Items.AddRange(OriginalList, NotifyCollectionChangedAction.Add);
                });
            }
        }

        /// <summary>
        /// The two selections combine with AND, and 0 disables either one. E.g. selArt 3 with
        /// selTyp 0 keeps every listing whose ArtTypId is 3.
        /// </summary>
        private void rebindImmobilien()
        {
            OriginalList.AddRange(immobilienList.Where(x => (x.ArtTypId == selArt || selArt == 0) && (x.TypTypId == selTyp || selTyp == 0)));
        }

        /// <summary>
        /// Pins come from the currently listed items, skipping those without coordinates. Each pin
        /// opens that listing's detail view.
        /// </summary>
        public override Data.mapViewData getOnMapClickData()
        {
            Data.mapViewData mvd = new Data.mapViewData();
            mvd.Pins = new System.Collections.Generic.List<Data.mapViewDataPin>();
            foreach (immobilieListItem immo in CurrentListItems)
            {
                if (!double.IsNaN(immo.Latitude) && !double.IsNaN(immo.Longitude))
                {
                    mvd.Pins.Add(new Data.mapViewDataPin() { Latitude = immo.Latitude, Longitude = immo.Longitude, PinTitle = immo.Title, ClickActionData = new LoadContentEventArgs() { TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.immobilie, SourceItemData = immo, Target = LoadContentEventArgs.SwitchTarget.GenericView } });
                }
            }
            return mvd;
        }
        /// <summary>
        /// Only item taps are handled; other events passed here are not forwarded to the base
        /// class.
        /// </summary>
        protected override void DoSwitchContent(object sender, EventArgs e)
        {
            if (e is ItemTappedEventArgs)
            {
                immobilieListItem ePostItem = (immobilieListItem)((ItemTappedEventArgs)e).Item;
                // Tracking runs on its own task and its errors are only logged, so the switch to
                // the detail view below does not wait for it.
                new TaskFactory().StartNew(() =>
                {
                    try
                    {
                        if (Tools.piwikTracker != null)
                        {
                            StringBuilder builder = new StringBuilder();
                            builder.AppendFormat("&onr={0}", ePostItem.onrAsInt);
                            // E.g. onrAsInt 17 gives "v1?view=immobilie&onr=17".
                            string viewName = "v1?view=" + Data.Gem2GoHttpConnection.Gem2GoFunktion.immobilie.ToString() + builder.ToString();

                            System.Collections.Generic.List<string> asCustomVariables = new System.Collections.Generic.List<string>() { "Immobilien Ansicht", ePostItem.Bezeichnung, Tools.instanceConfig.MobileName + " GEM2GO" };
                            Tools.piwikTracker.trackExtraAction(42, viewName, asCustomVariables, null, ePostItem.DetailUrl);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        QuaroRix.Data.Logger.Log("Tracking not successful: " + ex.ToString());
                    }
                });

                base.DoSwitchContent(sender, e);
            }
        }
    }
}
