/*
 * Shows the detail page of a stamp pass. The server pass is combined with the participating shop
 * nearest to the device and with local database state: favourites and an already redeemed ticket.
 * loadDetailData builds the header, stamp grid, shop hours, contacts and texts, then offers a
 * redeem sheet, a collect action or the redeemed sheet. Stamps are collected through
 * CollectStempelPass, either from an app start parameter during loading or from the QR scanner
 * that LoadStempelSammeln builds. itemData, connection and slAnzahlUndDatum are filled during
 * loading and read later by the other methods, and work from background tasks reaches the UI
 * through the main thread.
 */
using FFImageLoading.Maui;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.BelraZo;
using QuaroRix.Helpers;
using QuaroRix.Converters;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel;
using System.Text.RegularExpressions;
using Button = Microsoft.Maui.Controls.Button;
using DataTemplate = Microsoft.Maui.Controls.DataTemplate;

namespace QuaroRix.Views
{
    /// <summary>
    /// A MasterDetailView subclass whose public ShowStempelEingeloest, LoadStempelSammeln and
    /// UnternehmenTemplate build bottom-sheet content and list rows. They read itemData and
    /// connection, so they are only meaningful after loadDetailData has run with a non-empty
    /// result.
    /// </summary>
    public class bonusweltStempelpassDetailView : MasterDetailView
    {
        /// <summary>
        /// Pass currently shown. It is null until loadDetailData receives at least one list entry.
        /// getOnMapClickData checks it for null, while FillStempel, ShowStempelEingeloest and
        /// LoadStempelSammeln read it directly.
        /// </summary>
        private bonusStempelpassItem itemData { get; set; }
        /// <summary>
        /// First entry of itemData.GelbeSeiteList after loading, that is, the shop whose hours,
        /// contacts and map pin are shown. It stays null when that list is null or empty, and then
        /// those blocks and the pin are skipped.
        /// </summary>
        private gelbeseiteItem? gsItemData { get; set; }

        /// <summary>
        /// GPS Koordinaten des Geraetes, wenn vorhanden
        /// </summary>
        private App.GpsLocation? gpsLocation;

        /// <summary>
        /// Liste mit Favoriten, wenn vorhanden
        /// </summary>
        private List<favoritObjektItem> favObj;

        /// <summary>
        /// Busy-Indicator der zum Laden genutzt wird
        /// </summary>
        private busyIndicatorView biv;

        /// <summary>
        /// Benutzer-Agent des Android-/Apple-Geraetes welches mit übermittelt werden soll
        /// </summary>
        private string? userAgent;

        /// <summary>
        /// Created again on every ShowStempelEingeloest call, so it refers to the label of the most
        /// recently built redeemed sheet.
        /// </summary>
        public TextLabel lblStempelpassTime;
        /// <summary>
        /// Holds the validity date and the stamp grid. It is created in loadDetailData before the
        /// first FillStempel call, and each FillStempel call clears and refills it.
        /// </summary>
        private StackLayout slAnzahlUndDatum;
        /// <summary>
        /// Kept from loadDetailData because the QR scanner handler in LoadStempelSammeln needs a
        /// connection for CollectStempelPass after loading has finished.
        /// </summary>
        private Data.Gem2GoHttpConnection connection;

        /// <summary>
        /// biv is switched on and off around the redeem and collect requests, and userAgent is
        /// passed along with those server calls.
        /// </summary>
        public bonusweltStempelpassDetailView(busyIndicatorView biv, string? userAgent) : base(false, null, true, false)
        {
            this.biv = biv;
            this.userAgent = userAgent;
        }

        public override bool CanShare()
        {
            return true;
        }

        /// <summary>
        /// Returns null before a pass is loaded. Otherwise it returns one pin for the chosen shop,
        /// titled and pictured with the pass's title and photo. If there is no shop, or its
        /// latitude or longitude is NaN, the returned data has an empty pin list rather than null.
        /// </summary>
        public override mapViewData? getOnMapClickData()
        {
            if (itemData == null)
            {
                return null;
            }

            mapViewData returnData = new mapViewData();
            returnData.Pins = new List<mapViewDataPin>();

            if (gsItemData != null)
            {
                if (!double.IsNaN(gsItemData.Latitude) && !double.IsNaN(gsItemData.Longitude))
                {
                    returnData.Pins.Add(new mapViewDataPin()
                    {
                        Latitude = gsItemData.Latitude,
                        Longitude = gsItemData.Longitude,
                        PinTitle = itemData.Title,
                        PinFoto = itemData.Foto,
                    });
                }
            }

            return returnData;
        }

        /// <summary>
        /// Runs in order: an optional stamp collection, the pass request, the nearest-shop choice,
        /// a second request for that shop's details, local state flags, action bar items, then the
        /// content blocks. Requests are awaited with .Result, so this method blocks until each
        /// server answer arrives.
        /// </summary>
        protected override void loadDetailData(Gem2GoHttpConnection connection, MasterDetailView.DetailLoadingData data)
        {
            this.connection = connection;


            List<jsonBonusStempelpasslist>? pbs;

                // A start parameter of type App.AppStartParameter with this collect function means
                // a stamp should be collected before the pass is shown. Its SenderOnr is the QR
                // number; values of zero or below skip the collection.
                if (data.Funktion == Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpasscollect &&
                    data.SourceItem != null &&
                    data.SourceItem.GetType() == typeof(App.AppStartParameter))
                {
                    int qrOnr = ((App.AppStartParameter)data.SourceItem).SenderOnr;
                    if (qrOnr > 0)
                    {
                        // refreshStempelPass stays false here, so CollectStempelPass does not
                        // touch the local count. Waiting on .Result only waits for the server
                        // call, because its sheet is posted to the main thread. The pass data is
                        // requested right after.
                        _ = CollectStempelPass(connection, qrOnr, data.DetailOnrGnr).Result;
                    }

                }


                // The function is overwritten on the caller's data object, so the pass request
                // always uses bonusweltstempelpass, whatever function arrived.
                data.Funktion = Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpass;
                pbs = connection.getDataList<jsonBonusStempelpasslist>(data.Funktion.ToString(),
                new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
                new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())
                ).Result;

            // A null or empty list leaves itemData null and builds no content and no action bar
            // items.
            if (pbs != null && pbs.Count > 0)
            {
                favObj = SqlDatabase.favoritObjektGetList(this.connection.Gnr);

                jsonBonusStempelpasslist pb;
                if (App.KioskGnr == 0 &&
                    App.CheckPermission(new App.AppPermission[] { App.AppPermission.Location }, false))
                {
                    gpsLocation = App.GetGpsLocation(false);
                }

                // Only the first entry of the returned list is used.
                pb = pbs[0];

                if (pb.gslist != null && pb.gslist.Any())
                {
                    string gsBez = null;
                    int gsOnr = Int32.MinValue;
                    int gsOnrGnr = Int32.MinValue;
                    // Keeps the shop with the smallest distance. double.MinValue marks "nothing
                    // found yet", and double.MaxValue from Distance2Postition is skipped as
                    // unusable. Example: distances 3.2 and 1.4 km give 1.4, and the distance text
                    // becomes the localized label followed by " ~1.4km", with the decimal
                    // separator taken from the current culture.
                    if (gpsLocation != null)
                    {
                        double calculatedDistance = double.MinValue;
                        foreach (jsonGelbeSeiteListItem item in pb.gslist)
                        {
                            double dist = gpsTools.Distance2Postition(gpsLocation.lat, gpsLocation.lng, item.latitude, item.longitude);
                            if (dist != double.MaxValue)
                            {
                                if (calculatedDistance == double.MinValue || calculatedDistance > dist)
                                {
                                    calculatedDistance = dist;
                                    gsBez = item.bez;
                                    gsOnr = item.onrAsInt;
                                    gsOnrGnr = item.onrGnrAsInt;
                                }
                            }
                        }

                        if (calculatedDistance != double.MinValue)
                        {
                            pb.GelbeseiteName = gsBez;
                            pb.GelbeseiteOnr = gsOnr;
                            pb.GelbeseiteOnrGnr = gsOnrGnr;
                            pb.Distance = string.Format(AppResourceTexts.lblDistance + " ~{0:F1}km", calculatedDistance);
                        }
                    }

                    // Each value not set by the distance search falls back to the first gslist
                    // entry. This covers a missing GPS fix as well as every distance being
                    // skipped.
                    if (gsBez == null)
                    {
                        pb.GelbeseiteName = pb.gslist.FirstOrDefault().bez;
                    }

                    if (gsOnr == Int32.MinValue)
                    {
                        pb.GelbeseiteOnr = pb.gslist.FirstOrDefault().onrAsInt;
                    }

                    if (gsOnrGnr == Int32.MinValue)
                    {
                        pb.GelbeseiteOnrGnr = pb.gslist.FirstOrDefault().onrGnrAsInt;
                    }

                    // Narrows the shop list to entries whose onr equals the chosen one, so the
                    // detail request below uses the chosen shop's onr and onrgnr.
                    pb.gslist = pb.gslist.Where(w => w.onrAsInt == pb.GelbeseiteOnr).ToList();

                    // Requests the full shop record with isBonus set to "true". The narrowed list
                    // is replaced only when the answer is non-null and non-empty; otherwise the
                    // entries from the pass response stay.
                    List<KeyValuePair<string, string>> keyValuePairs = new List<KeyValuePair<string, string>>();
                    keyValuePairs.Add(new KeyValuePair<string, string>("detailonr", pb.gslist.FirstOrDefault().onrAsInt.ToString()));
                    keyValuePairs.Add(new KeyValuePair<string, string>("onrgnr", pb.gslist.FirstOrDefault().onrGnrAsInt.ToString()));
                    keyValuePairs.Add(new KeyValuePair<string, string>("isBonus", "true"));

                    var l_arrayGelbeSeiteListItem = this.connection.getDataList<jsonGelbeSeiteListItem>(
                    Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite.ToString(), keyValuePairs.ToArray()
                    ).Result;

                    if (l_arrayGelbeSeiteListItem != null)
                    {
                        if (l_arrayGelbeSeiteListItem.Any())
                        {
                            pb.gslist = l_arrayGelbeSeiteListItem;
                        }
                    }
                }


                // A favourite needs both onr and onrgnr to match the pass.
                pb.IsFavorit = favObj != null && favObj.Any(f => f.onrAsInt == pb.onrAsInt &&
                               f.onrGnrAsInt == pb.onrGnrAsInt);

                // Only one redeemed ticket per Gnr is read from the database, so the pass counts
                // as active only when that stored ticket belongs to exactly this pass.
                bonusTicketEingeloestItem aktuellerStempelpass = SqlDatabase.ticketEingeloestGet(this.connection.Gnr);
                pb.IsStempelAktiv = aktuellerStempelpass != null &&
                                    aktuellerStempelpass.onrAsInt == pb.onrAsInt && aktuellerStempelpass.onrGnrAsInt == pb.onrGnrAsInt;

                // The shop's onrgnr is used when it is above zero; otherwise the pass's own onrgnr
                // stands in for the comparison.
                pb.IsGelbeseiteFavorit = favObj != null && favObj.Any(
                        a => a.onrAsInt == pb.GelbeseiteOnr && a.onrGnrAsInt == (pb.GelbeseiteOnrGnr > 0 ? pb.GelbeseiteOnrGnr : pb.onrGnrAsInt));

                favoritObjektItem fi = SqlDatabase.favoritObjektGet(data.DetailOnr.ToString(), data.DetailOnrGnr.ToString(), connection.Gnr);

                // loadFromJson turns the prepared JSON entry, with its chosen shop, distance and
                // flags, into the item that all later steps read.
                this.itemData = new bonusStempelpassItem();
                this.itemData.loadFromJson(connection.Gnr, false, pb);

                // Without an active ticket, an action is offered only while the pass is valid.
                // DateTime.MinValue means no end date; otherwise the end date converted to local
                // time must not be in the past.
                if (!itemData.IsStempelAktiv)
                {
                    if (pb.gueltigBis == DateTime.MinValue || (pb.gueltigBis != DateTime.MinValue && pb.gueltigBis.ToLocalTime() >= DateTime.Now))
                    {
                        // When the user can cash the pass, a purple sheet with the pass name, a
                        // time hint and a redeem button is prepared and attached to the action bar
                        // item. Otherwise a collect item without content is added.
                        if (itemData.CanBenutzerCashStempelpass)
                        {
                            LoadBottomInfoSheetEventArgs aItem = new LoadBottomInfoSheetEventArgs()
                            {
                                FAMeldungIcon = FontAwesome.FAStamp,
                                EStatus = LoadBottomInfoSheetEventArgs.Status.Lila,
                                AutoHide = false,
                            };

                            aItem.Meldung = AppResourceTexts.lblBonusStempelpassEinloesen.ToUpper();

                            StackLayout l_layout = new StackLayout()
                            {
                                Spacing = 10d
                            };

                            StackLayout l_layoutProcessorNr = new StackLayout()
                            {
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop),
                                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot))
                            };

                            TextLabel l_sceneInfoLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder);
                            l_sceneInfoLabel.Text = itemData.Bezeichnung;
                            l_sceneInfoLabel.VerticalTextAlignment = TextAlignment.Center;
                            l_sceneInfoLabel.HorizontalTextAlignment = TextAlignment.Center;
                            AutomationProperties.SetIsInAccessibleTree(l_sceneInfoLabel, false);

                            l_layoutProcessorNr.Children.Add(l_sceneInfoLabel);

                            var l_busyIndicatorBorder = new SelveRo()
                            {
                                VerticalOptions = LayoutOptions.Center,
                                Thickness = 1,
                                Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                                Padding = 0,
                                Content = l_layoutProcessorNr
                            };

                            l_busyIndicatorBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.ColorOutlineStroke)));

                            SemanticProperties.SetDescription(l_busyIndicatorBorder, l_sceneInfoLabel.Text);
                            AutomationProperties.SetIsInAccessibleTree(l_busyIndicatorBorder, true);

                            l_layout.Children.Add(l_busyIndicatorBorder);

                            StackLayout l_layoutProcessorLng = new StackLayout()
                            {
                                VerticalOptions = LayoutOptions.CenterAndExpand,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop),
                                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot))
                            };

                            TextLabel l_processorLngLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder);
                            string l_timeInfoText = AppResourceTexts.lblBonusStempelpassTimeInfo;
                            // On iOS the hint text is wrapped in an HTML document with the theme
                            // web font, the label's font size and centred text in the theme white
                            // colour. The size is written as an integer formatted with the en-US
                            // culture.
                            if (DeviceInfo.Platform == DevicePlatform.iOS)
                            {
                                string l_textColor = ThemeColor.Instance.White.ToHex().Substring(3);
                                l_timeInfoText = "<html><head><style type =\"text/css\">" + ThemeFont.Instance.Webfont +
                                                 " html {{ font-family:" + ThemeFont.Instance.Regular +
                                                 "; line-height: 157%; font-size:" + ((int)l_processorLngLabel.FontSize).ToString(new CultureInfo("en-US")) +
                                                 "px; }}; body{ text-align:center; color:#" + l_textColor + ";}</style></head><body>" +
                                                 l_timeInfoText + "</body></html>";
                            }
                            l_processorLngLabel.Text = l_timeInfoText;
                            l_processorLngLabel.TextType = TextType.Html;
                            l_processorLngLabel.VerticalTextAlignment = TextAlignment.Center;
                            l_processorLngLabel.HorizontalTextAlignment = TextAlignment.Center;
                            AutomationProperties.SetIsInAccessibleTree(l_processorLngLabel, false);

                            l_layoutProcessorLng.Children.Add(l_processorLngLabel);

                            var l_processorLngBorder = new SelveRo()
                            {
                                VerticalOptions = LayoutOptions.Center,
                                Thickness = 1,
                                Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                                Padding = 0,
                                Content = l_layoutProcessorLng
                            };

                            l_processorLngBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.ColorOutlineStroke)));

                            // The accessibility description uses the plain resource text, not the
                            // HTML wrapper built for iOS.
                            SemanticProperties.SetDescription(l_processorLngBorder, AppResourceTexts.lblBonusStempelpassTimeInfo);
                            AutomationProperties.SetIsInAccessibleTree(l_processorLngBorder, true);

                            l_layout.Children.Add(l_processorLngBorder);

                            var l_busyLayout = new StackLayout()
                            {
                                Spacing = 0,
                                VerticalOptions = LayoutOptions.FillAndExpand,
                                HorizontalOptions = LayoutOptions.FillAndExpand
                            };

                            l_busyLayout.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.ColorWhite)));

                            var actionButton = new BottomInfoSheetButton(AppResourceTexts.lblBonusJetztEinloesen, FontAwesome.FAChevronRight, "ColorWhite", true);
                            // Redeeming runs off the UI thread. The busy indicator is switched on,
                            // and a red error sheet is prepared as the default. That default stays
                            // in place when the server returns null and is replaced or dropped
                            // depending on the answer.
                            actionButton.Tapped += (s, e) =>
                            {
                                biv.setLoading(true);
                                Task.Factory.StartNew(async () =>
                                {
                                    jsonStatusResponse l_cashResponse = await connection.setCashStempelpass(itemData.onrAsInt, itemData.onrGnrAsInt, userAgent);

                                    LoadBottomInfoSheetEventArgs l_resultItem = new LoadBottomInfoSheetEventArgs()
                                    {
                                        Meldung = AppResourceTexts.dlgErrCouldNotLoadData.ToUpper(),
                                        FAMeldungIcon = FontAwesome.FAExclamationCircle,
                                        AutoHide = true,
                                        EStatus = LoadBottomInfoSheetEventArgs.Status.Red
                                    };

                                    if (l_cashResponse != null)
                                    {
                                        // On success no result sheet is shown. Instead the local
                                        // count is reset to 0 and the grid is redrawn so every
                                        // stamp appears greyed again.
                                        if (l_cashResponse.success)
                                        {
                                            l_resultItem = null;
                                            itemData.AnzahlGesammelt = 0;

                                            MainThread.BeginInvokeOnMainThread(() =>
                                            {
                                                FillStempel();
                                            });

                                            // Stores the redemption locally with the current time
                                            // in ticks. ShowStempelEingeloest reads this record
                                            // for its time range, and loadDetailData uses it to
                                            // detect an active pass on the next load.
                                            SqlDatabase.ticketEingeloestAdd(new bonusTicketEingeloestItem()
                                            {
                                                onr = itemData.onr,
                                                Gnr = itemData.Gnr,
                                                onrgnr = itemData.onrgnr,
                                                Bezeichnung = itemData.Bezeichnung,
                                                TimeLeft = 300,
                                                RedeemTicks = DateTime.Now.Ticks,
                                                KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpass
                                            });

                                            // Shows the redeemed sheet and asks for a status bar
                                            // reload after the ticket row exists, so both see the
                                            // new ticket.
                                            MainThread.BeginInvokeOnMainThread(() =>
                                            {
                                                ShowStempelEingeloest();
                                                OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.ReloadStatusBar, IgnoreUserTapped = true });
                                            });
                                        }
                                        else
                                        {
                                            // A failed answer shows the server's message in upper
                                            // case, or the generic load error when the message is
                                            // empty.
                                            l_resultItem.Meldung = !string.IsNullOrEmpty(l_cashResponse.response) ? l_cashResponse.response.ToUpper() : AppResourceTexts.dlgErrCouldNotLoadData.ToUpper();
                                        }
                                    }

                                    // Runs in every case, so the busy indicator is always switched
                                    // off after the request has returned.
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        if (l_resultItem != null)
                                        {
                                            OnSwitchContent(this, l_resultItem);
                                        }

                                        biv.setLoading(false);
                                    });
                                });
                            };

                            l_layout.Children.Add(actionButton);

                            aItem.Content = l_layout;

                            // Action bar items must be added before LoadStartElements below,
                            // because that call receives !hasActionBarItems().
                            addActionBarItem(ActionType.StempelpassEinloesen, aItem, AppResourceTexts.lblBonusStempelpassEinloesen, null, null, false);
                        }
                        else
                        {
                            addActionBarItem(ActionType.StempelpassSammeln, null, AppResourceTexts.lblBonusStempelpassSammeln, null, null, false);
                        }
                    }
                }
                else if (itemData.IsStempelAktiv)
                {
                    // With an active ticket, the redeemed sheet is only sent once the view is in
                    // the visual tree. Presence is checked every 25 ms, and the sheet and status
                    // bar reload are then posted to the main thread.
                    Task.Factory.StartNew(async () =>
                    {
                        while (!InTreeView)
                        {
                            await Task.Delay(25);
                        }

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ShowStempelEingeloest();
                            OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.ReloadStatusBar, IgnoreUserTapped = true });
                        });
                    });
                }

                // Takes the header photo, title and extra photos from the loaded item. The fourth
                // argument is true only when no action bar item was added above.
                LoadStartElements(itemData.Foto, itemData.Title, null,
                    !hasActionBarItems(),
                    true, false, itemData.Fotos);

                this.addActionsGrid(false);

                // Has to exist before FillStempel, which clears and refills it. In kiosk mode it
                // is filled but never added to the page.
                slAnzahlUndDatum = new StackLayout()
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                FillStempel();

                if (App.KioskGnr == 0)
                {
                    this.addContainer(ContainerType.Content, slAnzahlUndDatum);
                }

                // The shop shown below and used for the map pin is the first entry of the list
                // built by loadFromJson.
                if (itemData.GelbeSeiteList != null && itemData.GelbeSeiteList.Any())
                {
                    gsItemData = itemData.GelbeSeiteList.FirstOrDefault();
                }

                if (gsItemData != null)
                {
                    // Opening hours are shown when there is an hours text or a known opening
                    // status. Otherwise a plain Zeiten text, if present, goes into an expandable
                    // web view.
                    if (!string.IsNullOrEmpty(gsItemData.Oeffnungszeiten) || gsItemData.eOeffnungsstatus != itemBase.Oeffnungsstatus.unknown)
                    {
                        addOeffnungsZeiten(gsItemData, gsItemData.Oeffnungszeitenue, gsItemData.Zeiten);
                    }
                    else if (!string.IsNullOrEmpty(gsItemData.Zeiten))
                    {
                        addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAClock, AppResourceTexts.lblNotdienstZeiten, gsItemData.Zeiten);
                    }

                    // The address block carries the shop's logo and a detail link built from its
                    // onr and onrgnr.
                    addContactBlock(new ContactBlockData()
                    {
                        Header = AppResourceTexts.contactAdress,
                        Plz = gsItemData.AdrPlz,
                        Ort = gsItemData.AdrOrt,
                        Hausnummer = gsItemData.AdrHNr,
                        Strasse = gsItemData.AdrStrasse,
                        EMail = gsItemData.AdrEmail,
                        Web = gsItemData.AdrLink,
                        WebBez = gsItemData.AdrLinkBez,
                        Telefon1 = gsItemData.AdrTel1,
                        Telefon2 = gsItemData.AdrTel2,
                        Latitude = gsItemData.Latitude,
                        Longitude = gsItemData.Longitude,
                        Bezeichnung = gsItemData.Title,
                        Link = "detailview?category=gelbeseite?onr=" + gsItemData.onr + "&gnr=" + gsItemData.onrgnr
                    },
                    ContactBlockVerwendung.Adresse,
                    gsItemData.Logo,
                    "Logo"
                    );

                    // Contact person blocks are skipped for shops with TypId "2".
                    if (gsItemData.TypId != "2")
                    {
                        // Each person block needs both a first and a last name. The header falls
                        // back to a generic label when no function is given.
                        if (!string.IsNullOrEmpty(gsItemData.VorVorname) && !string.IsNullOrEmpty(gsItemData.VorNachname))
                        {
                            addContactBlock(new ContactBlockData()
                            {
                                Header = !string.IsNullOrEmpty(gsItemData.VorFunktion) ? gsItemData.VorFunktion : AppResourceTexts.lblVorstand,
                                Vorname = gsItemData.VorVorname,
                                Nachname = gsItemData.VorNachname,
                                TitelVorangestellt = gsItemData.VorTitel,
                                TitelNachgestellt = gsItemData.VorHTitel,
                                Plz = gsItemData.VorPlz,
                                Ort = gsItemData.VorOrt,
                                Hausnummer = gsItemData.VorHNr,
                                Strasse = gsItemData.VorStrasse,
                                EMail = gsItemData.VorEmail,
                                Telefon1 = gsItemData.VorTel1
                            },
                            ContactBlockVerwendung.Ansprechperson);
                        }

                        if (!string.IsNullOrEmpty(gsItemData.KonVorname) && !string.IsNullOrEmpty(gsItemData.KonNachname))
                        {
                            addContactBlock(new ContactBlockData()
                            {
                                Header = !string.IsNullOrEmpty(gsItemData.KonFunktion) ? gsItemData.KonFunktion : AppResourceTexts.lblAnsprechperson,
                                Vorname = gsItemData.KonVorname,
                                Nachname = gsItemData.KonNachname,
                                TitelVorangestellt = gsItemData.KonTitel,
                                TitelNachgestellt = gsItemData.KonHTitel,
                                Plz = gsItemData.KonPlz,
                                Ort = gsItemData.KonOrt,
                                Hausnummer = gsItemData.KonHNr,
                                Strasse = gsItemData.KonStrasse,
                                EMail = gsItemData.KonEmail,
                                Telefon1 = gsItemData.KonTel1
                            },
                            ContactBlockVerwendung.Ansprechperson);
                        }

                        if (!string.IsNullOrEmpty(gsItemData.KonVorname2) && !string.IsNullOrEmpty(gsItemData.KonNachname2))
                        {
                            addContactBlock(new ContactBlockData()
                            {
                                Header = !string.IsNullOrEmpty(gsItemData.KonFunktion2) ? gsItemData.KonFunktion2 : AppResourceTexts.lblAnsprechperson,
                                Vorname = gsItemData.KonVorname2,
                                Nachname = gsItemData.KonNachname2,
                                TitelVorangestellt = gsItemData.KonTitel2,
                                TitelNachgestellt = gsItemData.KonHTitel2,
                                Plz = gsItemData.KonPlz2,
                                Ort = gsItemData.KonOrt2,
                                Hausnummer = gsItemData.KonHNr2,
                                Strasse = gsItemData.KonStrasse2,
                                EMail = gsItemData.KonEmail2,
                                Telefon1 = gsItemData.KonTel2
                            },
                            ContactBlockVerwendung.Ansprechperson);
                        }
                    }
                }

                // Description and disclaimer are only added when their text is non-empty. The
                // description is the only one of the two that passes true as the extra argument.
                if (!string.IsNullOrEmpty(itemData.Text))
                {
                    addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAInfoCircle, AppResourceTexts.lblBonusBeschreibung, itemData.Text, true);
                }

                if (!string.IsNullOrEmpty(itemData.Disclaimer))
                {
                    addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAExclamationCircle, AppResourceTexts.lblBonusDisclaimer, itemData.Disclaimer);
                }
            }
         }

        /// <summary>
        /// Rebuilds the date line and a five-column stamp grid from itemData. Collected stamps get
        /// the detail text colour, and the others get the deactivated colour. It must run on the
        /// main thread and after slAnzahlUndDatum exists.
        /// </summary>
        private void FillStempel()
        {
            slAnzahlUndDatum.Children.Clear();

            TextLabel l_datum = null;

            // A pass with DateTime.MinValue as its end date shows no date line. Otherwise the end
            // is shown in local time as dd.MM.yyyy and HH:mm, followed by the clock label.
            if (itemData.GueltigBis != DateTime.MinValue)
            {
                l_datum = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelDetailViewTextBold);
                l_datum.Text = AppResourceTexts.lblBonusGueltigBis + " " + itemData.GueltigBis.ToLocalTime().ToString("dd.MM.yyyy") + " " + itemData.GueltigBis.ToLocalTime().ToString("HH:mm") + " " + AppResourceTexts.lblClock;
                l_datum.HorizontalTextAlignment = TextAlignment.Start;
                slAnzahlUndDatum.Children.Add(l_datum);
            }

            Grid l_grid = new Grid()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) },
                    new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) }
                }
            };
            // Rows are the stamp count divided by 5, rounded up. Example: 12 stamps give 12 / 5 =
            // 2 plus one for the remainder 2, so 3 rows, and the last row holds 2 stamps.
            int rows = itemData.AnzahlStempel / 5;
            if (itemData.AnzahlStempel % 5 != 0)
            {
                rows++;
            }

            int currentStamp = 1;
            int currentStampLayout = 1;
            for (int i = 0; i < rows; i++)
            {
                l_grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
                for (int j  = 0; j < 5; j++)
                {
                    // Stops filling the last row once every stamp has a cell. currentStamp and
                    // currentStampLayout both start at 1 and grow together.
                    if (currentStampLayout > itemData.AnzahlStempel)
                    {
                        break;
                    }

                    var l_progresssIcon = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidAction);
                    l_progresssIcon.VerticalTextAlignment = TextAlignment.Center;
                    l_progresssIcon.HorizontalTextAlignment = TextAlignment.Center;
                    l_progresssIcon.FontSize = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBottomBarByOrientation) / 2;
                    // The first AnzahlGesammelt stamps are coloured. Example: with 4 collected,
                    // stamps 1 to 4 use the detail text colour and stamp 5 onward the deactivated
                    // colour. A count of 0 or less greys all of them.
                    if (itemData.AnzahlGesammelt > 0 && itemData.AnzahlGesammelt >= currentStamp)
                    {
                        l_progresssIcon.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.ColorBonusWeltMainDetailTextColor)));
                    }
                    else
                    {
                        l_progresssIcon.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.ColorDeactivated)));
                    }
                    l_progresssIcon.Text = FontAwesome.FAStamp;

                    var borderStamp = new SelveRo()
                    {
                        Content = l_progresssIcon,
                        Thickness = 1,
                        Radius = 5,
                        VerticalOptions = LayoutOptions.Center,
                        HorizontalOptions = LayoutOptions.Center,
                        Padding = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) / 2,
                        BackgroundColor = Colors.Transparent
                    };

                    borderStamp.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.ColorDetailText)));

                    AutomationProperties.SetIsInAccessibleTree(l_progresssIcon, false);
                    AutomationProperties.SetIsInAccessibleTree(borderStamp, false);

                    l_grid.Add(borderStamp, j, i);

                    currentStamp++;
                    currentStampLayout++;
                }
            }

            // With zero stamps no grid is added and the date line keeps its padding unchanged.
            // Otherwise the date line gets half the bottom detail spacing below it.
            if (rows > 0)
            {
                if (l_datum != null)
                {
                    l_datum.Padding = new Thickness(0, 0, 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot) / 2);
                }

                slAnzahlUndDatum.Children.Add(l_grid);
            }
        }

        /// <summary>
        /// Sends a green bottom sheet for a redeemed pass. It shows the stamp count with a check
        /// icon, the pass name, the redemption time range and a live remaining-time label, plus the
        /// shop card and a cancel button when a shop exists. IgnoreUserTapped is set, and the sheet
        /// does not hide itself.
        /// </summary>
        public void ShowStempelEingeloest()
        {
            LoadBottomInfoSheetEventArgs aItem = new LoadBottomInfoSheetEventArgs()
            {
                FAMeldungIcon = FontAwesome.FAStamp,
                EStatus = LoadBottomInfoSheetEventArgs.Status.Green,
                AutoHide = false,
                IgnoreUserTapped = true
            };
            aItem.Meldung = AppResourceTexts.lblBonusStempelpassEingeloestDialog.ToUpper();

            StackLayout l_layout = new StackLayout()
            {
                Spacing = 10d
            };

            Grid l_layoutBonusStamps = new Grid()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition() { Width = GridLength.Star },
                    new ColumnDefinition() { Width = GridLength.Auto },
                },
                RowDefinitions =
                {
                    new RowDefinition() { Height = GridLength.Auto }
                },
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop),
                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot)),
            };

            var l_labelInfos = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder);
            // The resource text is formatted with the total number of stamps on the pass, not the
            // collected count.
            l_labelInfos.Text = string.Format(AppResourceTexts.lblBonusStempelEingeloest, itemData.AnzahlStempel).ToUpper();
            l_labelInfos.VerticalTextAlignment = TextAlignment.Center;
            l_labelInfos.HorizontalTextAlignment = TextAlignment.Start;
            AutomationProperties.SetIsInAccessibleTree(l_labelInfos, false);

            l_layoutBonusStamps.Add(l_labelInfos, 0, 0);

            TextLabel taskIcon = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder);
            taskIcon.VerticalTextAlignment = TextAlignment.Center;
            taskIcon.CustomFont = TextLabel.FontStyle.FontAwesomeRegular;
            taskIcon.Text = FontAwesome.FACheckCircle;
            AutomationProperties.SetIsInAccessibleTree(taskIcon, false);

            l_layoutBonusStamps.Add(taskIcon, 1, 0);

            var l_busyIndicatorBorder = new SelveRo()
            {
                VerticalOptions = LayoutOptions.Center,
                Thickness = 1,
                Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                Padding = 0,
                Content = l_layoutBonusStamps
            };

            l_busyIndicatorBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.ColorOutlineStroke)));

            SemanticProperties.SetDescription(l_busyIndicatorBorder, l_labelInfos.Text);
            AutomationProperties.SetIsInAccessibleTree(l_busyIndicatorBorder, true);

            l_layout.Children.Add(l_busyIndicatorBorder);

            StackLayout l_layoutProcessorNr = new StackLayout()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop),
                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot))
            };

            TextLabel l_sceneInfoLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder);
            l_sceneInfoLabel.Text = itemData.Bezeichnung;
            l_sceneInfoLabel.VerticalTextAlignment = TextAlignment.Center;
            l_sceneInfoLabel.HorizontalTextAlignment = TextAlignment.Center;
            AutomationProperties.SetIsInAccessibleTree(l_sceneInfoLabel, false);

            l_layoutProcessorNr.Children.Add(l_sceneInfoLabel);

            l_busyIndicatorBorder = new SelveRo()
            {
                VerticalOptions = LayoutOptions.Center,
                Thickness = 1,
                Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                Padding = 0,
                Content = l_layoutProcessorNr
            };

            l_busyIndicatorBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.ColorOutlineStroke)));

            SemanticProperties.SetDescription(l_busyIndicatorBorder, l_sceneInfoLabel.Text);
            AutomationProperties.SetIsInAccessibleTree(l_busyIndicatorBorder, true);

            l_layout.Children.Add(l_busyIndicatorBorder);

            StackLayout l_layoutProcessorLng = new StackLayout()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop),
                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot))
            };

            // The range comes from the stored ticket: the start is RedeemTicks and the end is 300
            // seconds later. Example: redeemed at 14:10, the label shows today's date with 14:10
            // and 14:15. No ticket, or zero ticks, leaves the label out.
            bonusTicketEingeloestItem ticket = SqlDatabase.ticketEingeloestGet(itemData.Gnr);
            if (ticket != null)
            {
                if (ticket.RedeemTicks > 0)
                {
                    var expireDateTimeLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder);
                    expireDateTimeLabel.VerticalTextAlignment = TextAlignment.Center;
                    expireDateTimeLabel.HorizontalTextAlignment = TextAlignment.Center;
                    expireDateTimeLabel.Text = string.Format(AppResourceTexts.lblBonusStempelpassGuelitgDatum,
                    DateTime.Now.Date.ToString("dd.MM.yyyy"),
                    new DateTime(ticket.RedeemTicks).ToString("HH:mm"),
                    new DateTime(ticket.RedeemTicks).AddSeconds(300).ToString("HH:mm"));

                    l_layoutProcessorLng.Children.Add(expireDateTimeLabel);
                }
            }

            var l_stampLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder);
            l_stampLabel.Text = AppResourceTexts.lblBonusGueltigFuer.ToUpper();
            l_stampLabel.VerticalTextAlignment = TextAlignment.Center;
            l_stampLabel.HorizontalTextAlignment = TextAlignment.Center;
            l_layoutProcessorLng.Children.Add(l_stampLabel);

            // Its text is bound to TimeLeftString of the shared TorreviaStatusBar.bonusTicketItem.
            // The displayed value therefore comes from that object, not from this view.
            lblStempelpassTime = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder);
            lblStempelpassTime.BindingContext = TorreviaStatusBar.bonusTicketItem;
            lblStempelpassTime.SetBinding(Label.TextProperty, "TimeLeftString");
            lblStempelpassTime.VerticalTextAlignment = TextAlignment.Center;
            lblStempelpassTime.HorizontalTextAlignment = TextAlignment.Center;

            l_layoutProcessorLng.Children.Add(lblStempelpassTime);

            var l_processorLngBorder = new SelveRo()
            {
                VerticalOptions = LayoutOptions.Center,
                Thickness = 1,
                Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                Padding = 0,
                Content = l_layoutProcessorLng
            };

            l_processorLngBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.ColorOutlineStroke)));

            l_layout.Children.Add(l_processorLngBorder);

            gelbeseiteItem? l_gsItemData = null;

            // The shop card is rendered through BindableLayout with a one-item collection and
            // UnternehmenTemplate, so tapping it opens that shop's detail view.
            if (itemData.GelbeSeiteList != null && itemData.GelbeSeiteList.FirstOrDefault() != null)
            {
                l_gsItemData = itemData.GelbeSeiteList.FirstOrDefault();

                RangeObservableCollection<gelbeseiteItem> ap1 = new RangeObservableCollection<gelbeseiteItem>();
                ap1.Add(l_gsItemData);
                var layoutCrdAdR = new VerticalStackLayout();
                layoutCrdAdR.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.ColorWhite)));
                BindableLayout.SetItemTemplate(layoutCrdAdR, UnternehmenTemplate());
                BindableLayout.SetItemsSource(layoutCrdAdR, ap1);

                var label_ShopHinweis = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionInfoSheetMeldung);
                label_ShopHinweis.Text = AppResourceTexts.lblBonusStempelpassEinloesenShopHinweis.ToUpper();
                l_layout.Children.Add(label_ShopHinweis);
                l_layout.Children.Add(layoutCrdAdR);
            }

            var cancelActionButton = new BottomInfoSheetButton(AppResourceTexts.lblBonusCancelStempelpass, FontAwesome.FAChevronRight, "ColorWhite", true);
            // Opens a second sheet asking for confirmation. Only the confirm button deletes the
            // stored ticket for this Gnr, then requests a status bar reload and sends an empty
            // sheet argument.
            cancelActionButton.Tapped += (s, e) =>
            {
                LoadBottomInfoSheetEventArgs aItem = new LoadBottomInfoSheetEventArgs()
                {
                    FAMeldungIcon = FontAwesome.FAExclamationCircle,
                    AutoHide = false,
                };
                aItem.Meldung = AppResourceTexts.lblBonusCancelStempelpassMessage;
                var actionButton = new BottomInfoSheetButton(AppResourceTexts.lblBonusActionSheetBestaetigen, FontAwesome.FAChevronRight, "ColorWhite", true);
                actionButton.Tapped += (object c, EventArgs d) =>
                {
                    SqlDatabase.ticketEingeloestDel(itemData.Gnr);

                    OnSwitchContent(this, new LoadContentEventArgs() { Target = LoadContentEventArgs.SwitchTarget.ReloadStatusBar, IgnoreUserTapped = true });
                    OnSwitchContent(this, new LoadBottomInfoSheetEventArgs());
                };

                aItem.Content = actionButton;
                OnSwitchContent(this, aItem);
            };

            l_layout.Children.Add(cancelActionButton);

            aItem.Content = l_layout;

            OnSwitchContent(this, aItem);
        }

        /// <summary>
        /// Sends one stamp collection for the scanned QR number and reports the outcome in a bottom
        /// sheet: red with an error by default, green on success. refreshStempelPass also updates
        /// the local count and grid, and triggerLoading switches the busy indicator off. The sheet
        /// work is posted to the main thread, so the method returns before it appears, and it
        /// returns true in every case.
        /// </summary>
        private async Task<bool> CollectStempelPass(Data.Gem2GoHttpConnection connection, int qrOnr, int onrGnr, bool refreshStempelPass = false, bool triggerLoading = false)
        {
            LoadBottomInfoSheetEventArgs aItem = new LoadBottomInfoSheetEventArgs()
            {
                Meldung = AppResourceTexts.dlgErrCouldNotLoadData.ToUpper(),
                FAMeldungIcon = FontAwesome.FAExclamationCircle,
                AutoHide = true,
                EStatus = LoadBottomInfoSheetEventArgs.Status.Red
            };

            bool isRightStempel = true;
            // When refreshing, a code belonging to a different stamp pass is rejected without
            // contacting the server. That happens when the pass has its own QrCodeOnr above zero
            // and it differs from the scanned number.
            if (refreshStempelPass && itemData != null && itemData.QrCodeOnr > 0 && itemData.QrCodeOnr != qrOnr)
            {
                isRightStempel = false;
            }

            jsonStatusResponse statusResponse = null;
            if (isRightStempel)
            {
                statusResponse = await connection.setCollectStempelpass(qrOnr, onrGnr, userAgent);
            }
            else
            {
                // A rejected code gets a new response object instead of a server answer, so the
                // shared message logic below still runs.
                statusResponse = new jsonStatusResponse();
            }

            MainThread.BeginInvokeOnMainThread(() =>
              {
                  if (statusResponse != null)
                  {
                      if (statusResponse.success)
                      {
                          // Only scanner-triggered collections raise the local count by one. The
                          // grid is redrawn when the pass has no QR number of its own or it equals
                          // the scanned one.
                          if (refreshStempelPass)
                          {
                              if (itemData != null)
                              {
                                  itemData.AnzahlGesammelt += 1;
                              }

                              if (itemData.QrCodeOnr <= 0 || (itemData.QrCodeOnr > 0 && itemData.QrCodeOnr == qrOnr))
                              {
                                  FillStempel();
                              }
                          }

                          aItem.EStatus = LoadBottomInfoSheetEventArgs.Status.Green;
                          aItem.FAMeldungIcon = FontAwesome.FACheckCircle;
                      }
                      else if (!isRightStempel)
                      {
                          // Replaces the message of a rejected code with the hint to scan this
                          // pass's QR code.
                          statusResponse.response = AppResourceTexts.txtScanQrCodeStempelpass.ToUpper();
                      }

                      // The server's message wins when it is non-empty. Otherwise the text is the
                      // collected label on success or the generic error, always in upper case.
                      aItem.Meldung = !string.IsNullOrEmpty(statusResponse.response) ? statusResponse.response.ToUpper() : (statusResponse.success ? AppResourceTexts.lblBonusStempelCollected.ToUpper() : AppResourceTexts.dlgErrCouldNotLoadData.ToUpper());
                  }

                  if (aItem != null)
                  {
                      this.OnSwitchContent(this, aItem);
                  }

                  if (triggerLoading)
                  {
                      biv.setLoading(false);
                  }
              });
            return true;
        }

        /// <summary>
        /// Builds the collect sheet containing the pass name, instructions and a QR camera view,
        /// and returns it without sending it. It needs itemData and the connection field from
        /// loadDetailData.
        /// </summary>
        public LoadBottomInfoSheetEventArgs LoadStempelSammeln()
        {
            LoadBottomInfoSheetEventArgs aItem = new LoadBottomInfoSheetEventArgs()
            {
                FAMeldungIcon = FontAwesome.FAStamp,
                EStatus = LoadBottomInfoSheetEventArgs.Status.Lila,
                AutoHide = false,
            };
            aItem.Meldung = AppResourceTexts.lblBonusStempelpassSammeln.ToUpper();

            StackLayout l_layout = new StackLayout()
            {
                Spacing = 10d
            };

            StackLayout l_layoutProcessorNr = new StackLayout()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop),
                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot))
            };

            TextLabel l_sceneInfoLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder);
            l_sceneInfoLabel.Text = itemData.Bezeichnung;
            l_sceneInfoLabel.VerticalTextAlignment = TextAlignment.Center;
            l_sceneInfoLabel.HorizontalTextAlignment = TextAlignment.Center;
            AutomationProperties.SetIsInAccessibleTree(l_sceneInfoLabel, false);

            l_layoutProcessorNr.Children.Add(l_sceneInfoLabel);

            var l_busyIndicatorBorder = new SelveRo()
            {
                VerticalOptions = LayoutOptions.Center,
                Thickness = 1,
                Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                Padding = 0,
                Content = l_layoutProcessorNr
            };

            l_busyIndicatorBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.ColorOutlineStroke)));

            SemanticProperties.SetDescription(l_busyIndicatorBorder, l_sceneInfoLabel.Text);
            AutomationProperties.SetIsInAccessibleTree(l_busyIndicatorBorder, true);

            l_layout.Children.Add(l_busyIndicatorBorder);

            StackLayout l_layoutProcessorLng = new StackLayout()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop),
                        LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight),
                        LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot))
            };

            TextLabel l_processorLngLabel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder);
            l_processorLngLabel.Text = AppResourceTexts.lblBonusScanQrAndCollectStamps;
            l_processorLngLabel.VerticalTextAlignment = TextAlignment.Center;
            l_processorLngLabel.HorizontalTextAlignment = TextAlignment.Center;
            AutomationProperties.SetIsInAccessibleTree(l_processorLngLabel, false);

            l_layoutProcessorLng.Children.Add(l_processorLngLabel);

            var l_processorLngBorder = new SelveRo()
            {
                VerticalOptions = LayoutOptions.Center,
                Thickness = 1,
                Radius = 14 * LayoutDimensions.Instance.reduzeFaktor,
                Padding = 0,
                Content = l_layoutProcessorLng
            };

            l_processorLngBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.ColorOutlineStroke)));

            SemanticProperties.SetDescription(l_processorLngBorder, AppResourceTexts.lblBonusStempelpassTimeInfo);
            AutomationProperties.SetIsInAccessibleTree(l_processorLngBorder, true);

            l_layout.Children.Add(l_processorLngBorder);

            BarcodeScanning.CameraView qrScanner = new BarcodeScanning.CameraView();
            qrScanner.BarcodeSymbologies = BarcodeScanning.BarcodeFormats.QRCode;
            qrScanner.IsVisible = true;
            qrScanner.CameraEnabled = true;
            qrScanner.HorizontalOptions = LayoutOptions.Center;

            // The camera square is 1/2.5 of the current container height, capped at the container
            // width minus left and right spacing. Example: a height of 800 gives 320; with a width
            // of 360 and spacing of 16 on each side the cap is 328, so 320 is kept.
            double immoSqare = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor / 2.5;
            if (immoSqare > LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor -
                            LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) -
                            LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight))
            {
                immoSqare = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor -
                            LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) -
                            LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight);
            }

            qrScanner.WidthRequest = immoSqare;
            qrScanner.HeightRequest = immoSqare;
            qrScanner.VerticalOptions = LayoutOptions.FillAndExpand;
            // Captured flag that lets only the first detection with results be handled. An event
            // without results clears it again so scanning continues, and after a handled code the
            // camera is also switched off.
            bool detection = false;
            qrScanner.OnDetectionFinished += (s, e) =>
            {
                if (!detection)
                {
                    detection = true;
                    if (e != null && e.BarcodeResults != null && e.BarcodeResults.Count > 0)
                    {
                        var firstBarrcode = e.BarcodeResults.FirstOrDefault();
                        if (firstBarrcode != null && !string.IsNullOrEmpty(firstBarrcode.RawValue))
                        {
                            qrScanner.CameraEnabled = false;
                            int qrOnr = Int32.MinValue;
                            // The raw value must end in "/qr/" followed by digits, matched
                            // case-insensitively, and group 2 holds the digits. Example: a value
                            // ending in "/qr/123" gives qrOnr 123. A number of zero or below, or
                            // no match, falls through to the error sheet.
                            var onrMatch = System.Text.RegularExpressions.Regex.Match(firstBarrcode.RawValue, @"/(qr/(\d+)$)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
                            if (onrMatch.Success && onrMatch.Groups != null && onrMatch.Groups.Count >= 3 && Int32.TryParse(onrMatch.Groups[2].Value, out qrOnr) && qrOnr > 0)
                            {
                                biv.setLoading(true);
                                // Collection runs off the UI thread with refresh and
                                // triggerLoading set, so the grid updates and the busy indicator
                                // switched on just before is switched off again.
                                Task.Factory.StartNew(async () =>
                                {
                                    await CollectStempelPass(connection, qrOnr, itemData.onrGnrAsInt, true, true);
                                });
                            }
                            else
                            {
                                MainThread.BeginInvokeOnMainThread(() =>
                                  {
                                      LoadBottomInfoSheetEventArgs aItem = new LoadBottomInfoSheetEventArgs()
                                      {
                                          Meldung = AppResourceTexts.dlgErrCouldNotLoadData.ToUpper(),
                                          FAMeldungIcon = FontAwesome.FAExclamationCircle,
                                          AutoHide = true,
                                          EStatus = LoadBottomInfoSheetEventArgs.Status.Red
                                      };
                                      this.OnSwitchContent(this, aItem);
                                  });
                            }
                        }
                    }
                    else
                    {
                        detection = false;
                    }
                }
            };

            l_layout.Children.Add(qrScanner);

            aItem.Content = l_layout;

            return aItem;
        }

        /// <summary>
        /// Row template for a shop item: an image column, a title stack with subtitle, status and
        /// municipality lines, and a chevron column. Tapping a row sends an empty sheet argument,
        /// then opens the shop's generic detail view.
        /// </summary>
        public DataTemplate UnternehmenTemplate()
        {
            return new DataTemplate(() =>
            {
                FontAwesomeIconTextLabel l_imageFontAwesome = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);

                // Column widths: ListImage for the picture, the rest for text, and the chevron's
                // font size truncated to an integer times 1.1. Example: a font size of 20.6 gives
                // 20 * 1.1 = 22.
                var itemRowContent = new Grid()
                {
                    RowSpacing = 0,
                    ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition()
                        {
                            Width = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage),
                        },
                        new ColumnDefinition()
                        {
                            Width = GridLength.Star
                        },
                        new ColumnDefinition()
                        {
                            Width = (int)l_imageFontAwesome.FontSize * 1.1,
                        },
                    },
                    RowDefinitions = new RowDefinitionCollection()
                    {
                        new RowDefinition()
                        {
                            Height = GridLength.Auto
                        }
                    },
                    ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12)
                };
                itemRowContent.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding(nameof(ThemeColor.Instance.ColorWhite)));
                itemRowContent.Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16),
                                                       0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));

                var cachedImage = new CachedImageFF(false, true);

                var tmpRoundImg = new SelveRo();
                var roundImg = new RoundRectangleCachedImage(cachedImage, (CornerRadius)(8 * LayoutDimensions.Instance.reduzeFaktor));

                var label_head_Col1 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderBaseTemplate);

                // The title width is the container width minus the row padding, both fixed
                // columns, two column spacings and the content spacing on each side.
                var titleStack = new VerticalStackLayout()
                {
                    Spacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing),
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = LayoutDimensions.Instance.appContainerWidth -
                              itemRowContent.Padding.HorizontalThickness -
                              itemRowContent.ColumnDefinitions[0].Width.Value -
                              itemRowContent.ColumnDefinitions[2].Width.Value -
                              itemRowContent.ColumnSpacing -
                              itemRowContent.ColumnSpacing -
                              LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) -
                              LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight)
                };

                // When HasImage turns the image invisible, the image column collapses to 0. The
                // title is widened by the image width plus one column spacing and shifted left by
                // that spacing, so the text starts at the row edge.
                roundImg.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName == VisualElement.IsVisibleProperty.PropertyName)
                    {
                        if (!roundImg.IsVisible)
                        {
                            itemRowContent.ColumnDefinitions[0].Width = 0;
                            titleStack.WidthRequest = titleStack.WidthRequest + (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage) + itemRowContent.ColumnSpacing;
                            titleStack.Margin = new Thickness(-itemRowContent.ColumnSpacing, 0, 0, 0);
                        }
                    }
                };

                // The converter gets the list image size as its preferred size. The cached image
                // is given the same size and fits its content with AspectFit.
                var l_imageSourceConverter = new ImageSourceValueConverter()
                {
                    PreferedWidth = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage),
                    PreferedHeight = (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ListImage)
                };
                cachedImage.Aspect = Microsoft.Maui.Aspect.AspectFit;
                cachedImage.WidthRequest = l_imageSourceConverter.PreferedWidth;
                cachedImage.HeightRequest = l_imageSourceConverter.PreferedHeight;

                cachedImage.SetBinding(CachedImageFF.CacheUrlSource, "Image", mode: BindingMode.OneWay, converter: l_imageSourceConverter);
                roundImg.SetBinding(IsVisibleProperty, "HasImage");

                roundImg.VerticalOptions = LayoutOptions.Center;
                roundImg.HorizontalOptions = LayoutOptions.Center;
                AutomationProperties.SetIsInAccessibleTree(roundImg, false);
                itemRowContent.Add(roundImg, 0, 0);

                label_head_Col1.LineBreakMode = LineBreakMode.TailTruncation;
                label_head_Col1.MaxLines = 2;
                label_head_Col1.SetBinding(Label.TextProperty, "Title");
                titleStack.Children.Add(label_head_Col1);

                TextLabel label_SubTitle_Col1 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate);
                label_SubTitle_Col1.MaxLines = 1;
                label_SubTitle_Col1.LineBreakMode = LineBreakMode.TailTruncation;
                label_SubTitle_Col1.SetBinding(Label.TextProperty, "SubTitle");
                label_SubTitle_Col1.SetBinding(IsVisibleProperty, "SubTitleVisible");
                titleStack.Children.Add(label_SubTitle_Col1);

                TextLabel label_Kategory_Col1 = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate);
                label_Kategory_Col1.MaxLines = 3;
                label_Kategory_Col1.VerticalTextAlignment = TextAlignment.Center;
                label_Kategory_Col1.VerticalOptions = LayoutOptions.Center;
                label_Kategory_Col1.LineBreakMode = LineBreakMode.TailTruncation;
                label_Kategory_Col1.SetBinding(Label.FormattedTextProperty, "FormattedStatus");
                label_Kategory_Col1.SetBinding(IsVisibleProperty, "FormattedStatusVisible");
                titleStack.Children.Add(label_Kategory_Col1);

                TextLabel label_Address = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItemItalic);
                label_Address.SetBinding(Label.FormattedTextProperty, "GemeindeName");
                label_Address.SetBinding(IsVisibleProperty, "GemeindeNameVisible");
                titleStack.Children.Add(label_Address);

                itemRowContent.Add(titleStack, 1, 0);

                l_imageFontAwesome.Text = FontAwesome.FAChevronRight;
                l_imageFontAwesome.VerticalOptions = LayoutOptions.Center;
                l_imageFontAwesome.HorizontalOptions = LayoutOptions.End;
                l_imageFontAwesome.VerticalTextAlignment = TextAlignment.Center;
                l_imageFontAwesome.HorizontalTextAlignment = TextAlignment.End;
                AutomationProperties.SetIsInAccessibleTree(l_imageFontAwesome, false);
                itemRowContent.Add(l_imageFontAwesome, 2, 0);

                // The command parameter is bound to the row's own item, so e.Parameter is the
                // gelbeseiteItem that is passed on as the navigation source.
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                tap.Tapped += (s, e) =>
                {
                    OnSwitchContent(s, new LoadBottomInfoSheetEventArgs());
                    OnSwitchContent(s, new LoadContentEventArgs()
                    {
                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite,
                        SourceItemData = (gelbeseiteItem)e.Parameter
                    });
                };
                itemRowContent.GestureRecognizers.Add(tap);

                return itemRowContent;
            });
        }
    }
}
