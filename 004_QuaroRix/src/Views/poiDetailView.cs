/*
 * Shows the detail page for a point of interest inside the master/detail base view, and supplies
 * the map pins and tap navigation for it. When a poiItem is the source, loadDetailData fetches the
 * full record over the connection, or falls back to the source item if nothing comes back. For
 * Schnitzeljagd POIs it then marks matching user point entries as solved and reports them, before
 * building the page blocks. getOnMapClickData returns a single pin for the loaded poiItem, or,
 * while none is loaded, up to 25 pins from the category list filtered by selFilterVal and
 * selFilterValThema.
 */
using Microsoft.Maui.Controls;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.Data;
using System.Collections.Generic;
using System;
using System.Linq;
using Microsoft.Maui.Layouts;
using QuaroRix.BelraZo;
using QuaroRix.Events;
using Microsoft.Maui.Controls.Shapes;
using DevExpress.Maui.CollectionView;
using Color = Microsoft.Maui.Graphics.Color;

namespace QuaroRix.Views
{
    public class poiDetailView : MasterDetailView
    {
        /// <summary>
        /// Only read in getOnMapClickData, and only while poiItem is null; its pois list is queried
        /// directly there.
        /// </summary>
        private poiKat poiKat { get; set; }
        private App.GpsLocation gpsLocation = null;
        /// <summary>
        /// Null disables this filter; otherwise a pin is kept only if its onrGnrAsInt appears in
        /// the list.
        /// </summary>
        private List<int> selFilterVal = null;
        /// <summary>
        /// Zero disables the theme filter; otherwise a pin needs at least one theme whose katid
        /// converts to this value.
        /// </summary>
        private int selFilterValThema = 0;
        private AbsoluteLayout overlayPopUp = null;
        /// <summary>
        /// Set by loadDetailData; once set, the map shows only this item.
        /// </summary>
        private poiItem poiItem { get; set; }

        public poiDetailView() : base(false, null, true, false)
        {
        }

        public override bool CanShare()
        {
            return true;
        }

        public override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press, so a visible popup is closed first and a
            // second press navigates back.
            if (overlayPopUp != null && overlayPopUp.IsVisible)
            {
                overlayPopUp.IsVisible = false;
                return true;
            }
            else 
            { 
               return base.OnBackButtonPressed();
            }
        }

        public override mapViewData getOnMapClickData()
        {
            var ret = new mapViewData();
            if (poiItem != null)
            {
                ret.Pins = new List<mapViewDataPin>();
                // The single pin carries no click action, unlike the list pins built below.
                ret.Pins.Add(new mapViewDataPin() { PinTitle = poiItem.Title, Latitude = poiItem.Latitude, Longitude = poiItem.Longitude, PinFoto = poiItem.foto, PinIcon = poiItem.mapIcon, PinIconDesc = poiItem.mapIconDesc });
            }
            else
            {
                // Drops POIs with NaN coordinates or an empty bez, then applies both filters; with
                // selFilterVal [3, 7], a POI whose onrGnrAsInt is 5 is excluded. Take(25) keeps
                // the first 25 matches in list order.
                ret.Pins = poiKat.pois.Where(pi => !double.IsNaN(pi.Latitude) && !double.IsNaN(pi.Longitude) && !string.IsNullOrEmpty(pi.bez) &&
                (selFilterVal == null || selFilterVal.Any(a => a == pi.onrGnrAsInt)) &&(selFilterValThema == 0 || (pi.themen != null && pi.themen.Any(b => Convert.ToInt32(b.katid) == selFilterValThema)))).Select(pi =>
                new mapViewDataPin()
                {
                    PinTitle = pi.bez,
                    Latitude = pi.Latitude,
                    Longitude = pi.Longitude,
                    PinFoto = pi.foto,
                    PinDescription = pi.text,
                    PinIcon = pi.mapIcon,
                    PinIconDesc = pi.mapIconDesc,
                    ClickInfo = pi.text,
                    ClickActionData = new LoadContentEventArgs()
                    {
                        TargetFunktion = Data.Gem2GoHttpConnection.Gem2GoFunktion.poi,
                        SourceItemData = pi,
                        Target = Events.LoadContentEventArgs.SwitchTarget.GenericView
                    }
                }).Take(25).ToList();
            }
            return ret;
        }

        protected override void DoSwitchContent(object sender, EventArgs e)
        {
            // Only item taps navigate; any other event args are ignored.
            if (e is ItemTappedEventArgs)
            {
                poiItem p = (poiItem)((ItemTappedEventArgs)e).Item;
                var ed = new LoadContentEventArgs()
                {
                    Target = Events.LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.poi,
                    SourceItemData = p,
                };
                // A GELBESEITE cross-reference opens the gelbeseite function instead of the poi
                // detail.
                if (p.querverweisobjekttyp == "GELBESEITE")
                {
                    ed.TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite;
                };
                OnSwitchContent(sender, ed);
            }
        }

        protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
        {
            if (data.SourceItem is poiItem)
            {
                // Blocks on Result until the request finishes, passing onrAsInt as detailonr and
                // onrGnrAsInt as onrgnr; only the first returned element is used.
                var jList = connection.getDataList<jsonPoiListItem>(data.Funktion.ToString(), new KeyValuePair<string, string>("detailonr", ((poiItem)data.SourceItem).onrAsInt.ToString()), new KeyValuePair<string, string>("onrgnr", ((poiItem)data.SourceItem).onrGnrAsInt.ToString())).Result;
                if (jList != null && jList.Count > 0)
                {
                    poiItem = new poiItem();
                    poiItem.loadFromJson(connection.Gnr, false, jList[0]);
                    if (((poiItem)data.SourceItem) != null)
                    {
                        // A non-empty mapIcon from the source item overrides the one in the
                        // freshly loaded record.
                        if (!string.IsNullOrEmpty(((poiItem)data.SourceItem).mapIcon))
                        {
                            poiItem.mapIcon = ((poiItem)data.SourceItem).mapIcon;
                        }
                    }
                }
                else
                {
                    // With no server data, the tapped list item itself is shown.
                    poiItem = (poiItem)data.SourceItem;
                }
                // Holds the last entry credited below; it stays null unless at least one entry is
                // credited.
                schnitzeljagdUserPunkteItem spi = null;
                // Prüfen ob der POI dieser Schnitzeljagd (wenn es eine sein sollte) im User punkteDB vorhanden ist
                if (data.Schnitzeljagd)
                {
                    var u = SqlDatabase.SchnitzelJagdList(poiItem.Gnr, SqlDatabase.getSetting<string>(0, userSetting.SettingType.SNUser, ""), SqlDatabase.getSetting<string>(0, userSetting.SettingType.SNEmail, ""));
                    // Continues only if an active, unsent entry exists for this POI's onr.
                    if (u != null && u.Any(a => a.aktiv && !a.sent && a.poiOnr == poiItem.onrAsInt))
                    {
                        // Candidates are non-quiz entries and quiz entries not yet solved.
                        var prevSPis = u.Where(a => a.aktiv && !a.sent && ((a.isQuiz == false) || (a.isQuiz && a.quizSolved==false)) && a.poiOnr == poiItem.onrAsInt);
                        foreach (var prs in prevSPis)
                        {
                            // Non-quiz entries are credited on any visit, quiz entries only when
                            // SenderOnr > 0; a quiz entry opened with SenderOnr 0 is left
                            // untouched.
                            if (prs.isQuiz == false || (prs.isQuiz && data.SenderOnr > 0))
                            {
                                // Grants the full points and flags the entry as solved and sent;
                                // the state is then reported to the server and written back to the
                                // local database.
                                prs.userpunkte = prs.punkte;
                                prs.quizSolved = true;
                                prs.sent = true;
                                spi = prs;
                                connection.setSchnitzelJagdGeraetePoi(spi.poiOnr, SqlDatabase.getSetting<string>(0, userSetting.SettingType.SNUser, ""), SqlDatabase.getSetting<string>(0, userSetting.SettingType.SNEmail, ""));
                                if (!string.IsNullOrEmpty(prs.instanceId))
                                {
                                    // The beacon report happens only for entries that carry an
                                    // instanceId.
                                    connection.setBeaconDiscovered(prs.instanceId, float.MinValue, true);
                                }
                                SqlDatabase.SchnitzelJagdUpdate(prs);
                            }
                        }
                        if(data.SenderOnr > 0)
                        {
                            // Reloads the entries, keeps the unsolved ones belonging to SenderOnr,
                            // and orders them by reihung; the first one's poiOnr becomes
                            // App.nextPoi, and int.MinValue marks that none remain.
                            u = SqlDatabase.SchnitzelJagdList(connection.Gnr, SqlDatabase.getSetting<string>(0, userSetting.SettingType.SNUser, ""), SqlDatabase.getSetting<string>(0, userSetting.SettingType.SNEmail, ""));
                            u = u.Where(w => w.onrAsInt == data.SenderOnr && w.quizSolved == false).OrderBy(o=>o.reihung).ToList();
                            if (u != null && u.Any())
                            {
                                App.nextPoi = u.FirstOrDefault().poiOnr;
                            }
                            else
                            {
                                App.nextPoi = int.MinValue;
                            }
                        }
                        if (Tools.instanceMenuItems != null)
                        {
                            if (Tools.instanceMenuItems.Any(a => a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.award))
                            {
                                var t = Tools.instanceMenuItems.FirstOrDefault(f => f.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.award);
                            }
                        }
                    }
                }
                // A credited quiz entry gets an action bar item leading to the quiz.
                if (spi != null && spi.isQuiz)
                {
                    addActionBarItem(ActionType.NextSnPoi, spi, AppResourceTexts.lblZumQuiz);
                }
                var hasRating = (poiItem.ratings != null);
                // Runs after the action bar item is added, so hasActionBarItems() already reflects
                // it.
                LoadStartElements(poiItem.Image, poiItem.Title, null, !hasActionBarItems(), true);
                addActionsGrid();
                // Opening hours are shown when hours text exists or when the status is anything
                // other than open.
                if (!string.IsNullOrEmpty(poiItem.Oeffnungszeiten) || poiItem.eOeffnungsstatus != itemBase.Oeffnungsstatus.open)
                {
                    addOeffnungsZeiten(poiItem, poiItem.Oeffnungszeitenue, null);
                }
                addContactBlock(new ContactBlockData() { Header = AppResourceTexts.contactAdress, Plz = poiItem.plz, Ort = poiItem.ort, Strasse = poiItem.strasse, Hausnummer = poiItem.hnr, Telefon1 = poiItem.tel, EMail = poiItem.mail, Web = poiItem.web, Latitude = poiItem.Latitude, Longitude = poiItem.Longitude }, ContactBlockVerwendung.Adresse);
                // The HTML body is shown in a full-width web view only when text is present.
                if (!string.IsNullOrEmpty(poiItem.text))
                {
                    var wv = new TorreviaWebView(false, false, true);
                    wv.HtmlBodyContent = poiItem.text;
                    addContainer(ContainerType.FullWidth, wv);
                }
                if(spi != null && spi.isQuiz)
                {
                    if(App.nextPoi == int.MinValue)
                    {
                        var l = AppResourceTexts.lblFinishedQuiz;
                    }
                    else
                    {
                        var nPoi = AppResourceTexts.lblNextPoint;
                    }
                }
            }
        }
    }
}
