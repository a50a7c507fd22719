/*
 * Builds the detail screen for one bonus coupon. loadDetailData fetches the coupon, picks the
 * listed shop nearest to the device's GPS position (or else the first one), reloads that shop's
 * record, and then lays out the redeem bar, the availability and validity boxes, the opening
 * times, the contact blocks and the text sections. Tapping redeem sends setCashCoupon on a
 * background task, stores the redemption locally through ticketEingeloestAdd, and switches on the
 * main thread to ShowCouponEingeloest. That sheet shows the active coupon with a countdown bound
 * to the status bar's ticket item. itemData and gsItemData are filled only by loadDetailData and
 * read later by getOnMapClickData and ShowCouponEingeloest. UnternehmenTemplate renders the shop
 * row inside that sheet and opens the shop's own view when the row is tapped.
 */
using QuaroRix.Converters;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using System;
using System.Collections.Generic;
using static QuaroRix.Data.Gem2GoHttpConnection;
using static QuaroRix.Data.SqlDatabase;

namespace QuaroRix.Views;

/// <summary>
/// Keeps the loaded coupon and its chosen shop between loading and the later map, redeem and cancel
/// actions. The constructor only stores the busy indicator and the user agent, so no coupon data
/// exists until loadDetailData has run.
/// </summary>
public class bonusweltCouponDetailView : MasterDetailView
{
    /// <summary>
    /// Coupon built by loadFromJson after the shop selection, distance and flags have been written
    /// to the server record. It stays null until loadDetailData receives at least one coupon.
    /// </summary>
    private bonusCouponItem itemData { get; set; }
    /// <summary>
    /// First entry of itemData.GelbeSeiteList, which is the reloaded record of the selected shop.
    /// It stays null when the coupon lists no shop, and then neither a map pin nor shop contact
    /// blocks are produced.
    /// </summary>
    private gelbeseiteItem? gsItemData { get; set; }
    /// <summary>
    /// Read only outside kiosk mode (App.KioskGnr == 0) and with location permission granted. When
    /// it is null, the nearest-shop search is skipped and the first listed shop is used.
    /// </summary>
    private App.GpsLocation? gpsLocation;
    /// <summary>
    /// Local favorites for the connection's Gnr. They mark both the coupon itself and its selected
    /// shop as favorites.
    /// </summary>
    private List<favoritObjektItem>? favObj;
    /// <summary>
    /// Points from the local user record. They are left unchanged (0 on a fresh view) when no
    /// record exists, and are copied into the coupon before loadFromJson.
    /// </summary>
    private int userPunkte;
    /// <summary>
    /// Switched on when a redemption request starts and off again on the main thread once the
    /// response has been handled, whatever the outcome.
    /// </summary>
    private busyIndicatorView biv;
    /// <summary>
    /// Passed unchanged to setCashCoupon with each redemption request.
    /// </summary>
    private string userAgent;

    public bonusweltCouponDetailView(busyIndicatorView biv, string userAgent) : base(false)
    {
        this.biv = biv;
        this.userAgent = userAgent;
    }

    /// <summary>
    /// Sharing is offered regardless of whether any coupon has been loaded yet.
    /// </summary>
    public override bool CanShare()
    {
        return true;
    }

    /// <summary>
    /// Returns null only while no coupon is loaded. Otherwise it returns map data with zero or one
    /// pin. The pin uses the shop's coordinates with the coupon's title and photo, and it is left
    /// out when there is no shop or either coordinate is NaN.
    /// </summary>
    public override mapViewData? getOnMapClickData()
    {
        if (this.itemData == null)
        {
            return null;
        }

        mapViewData mapView = new mapViewData()
        {
            Pins = new List<mapViewDataPin>(),
        };

        if (this.gsItemData != null && !(double.IsNaN(this.gsItemData.Latitude) || double.IsNaN(this.gsItemData.Longitude)))
        {
            mapView.Pins.Add(new mapViewDataPin
            {
                Latitude = this.gsItemData.Latitude,
                Longitude = this.gsItemData.Longitude,
                PinTitle = this.itemData.Title,
                PinFoto = this.itemData.Foto
            });
        }

        return mapView;
    }

    /// <summary>
    /// Runs the whole load in a fixed order: fetch the coupon, then read local user, favorite and
    /// GPS data, select and reload the shop, set the flags, build itemData, and only then build the
    /// UI. The UI steps read itemData, so they must stay after loadFromJson. When the server
    /// returns null or an empty list, nothing is added to the view.
    /// </summary>
    protected override void loadDetailData(Gem2GoHttpConnection connection, DetailLoadingData data)
    {
        // Uses the detail's own function name with detailonr and onrgnr. .Result blocks this
        // method until the request finishes, so the rest of the method works with the data in
        // hand.
        List<jsonBonusCouponlist>? bonusCouponList = connection.getDataList<jsonBonusCouponlist>(data.Funktion.ToString(),
            new KeyValuePair<string, string>("detailonr", data.DetailOnr.ToString()),
            new KeyValuePair<string, string>("onrgnr", data.DetailOnrGnr.ToString())).Result;

        if (bonusCouponList != null && bonusCouponList.Count > 0)
        {
            // Only the first returned coupon is used; any further entries are ignored.
            var bonusCoupon = bonusCouponList[0];
            userBonus? user = userBonusGet(connection.Gnr, connection.UserOnr);
            if (user != null)
            {
                this.userPunkte = (int)user.Punkte;
            }

            this.favObj = favoritObjektGetList(connection.Gnr);

            // The location is requested with false for both the permission check and the GPS read.
            // A kiosk Gnr other than 0 disables distance sorting entirely.
            if (App.KioskGnr == 0 && App.CheckPermission(new App.AppPermission[] { App.AppPermission.Location }, false))
            {
                this.gpsLocation = App.GetGpsLocation(false);
            }

            if (bonusCoupon.gslist != null && bonusCoupon.gslist.Any())
            {
                //nächstgelegen
                String gsName = null;
                // int.MinValue marks "not chosen by distance", so the fallbacks below can fill
                // each value from the first shop.
                int gsOnr = int.MinValue;
                int gsOnrGnr = int.MinValue;

                if (this.gpsLocation != null)
                {
                    // double.MinValue serves as a "no distance yet" marker, because no real
                    // distance can equal it.
                    double distance = double.MinValue;

                    foreach (var gs in bonusCoupon.gslist)
                    {
                        // The search keeps the smallest computable distance. For example, shops at
                        // 3.2, unknown (MaxValue) and 1.7 km: the first sets 3.2, the second is
                        // skipped, the third replaces it, and the third shop is chosen.
                        var newDistance = gpsTools.Distance2Postition(this.gpsLocation.lat, this.gpsLocation.lng, gs.latitude, gs.longitude);
                        // A result of double.MaxValue is treated as an uncomputable distance, so
                        // that shop never competes.
                        if (newDistance != double.MaxValue)
                        {
                            // The comparison is strict, so on equal distances the shop listed
                            // earlier is kept.
                            if (distance == double.MinValue || distance > newDistance)
                            {
                                distance = newDistance;
                                gsName = gs.bez;
                                gsOnr = gs.onrAsInt;
                                gsOnrGnr = gs.onrGnrAsInt;
                            }
                        }
                    }

                    // These values are written only when at least one shop had a computable
                    // distance. Otherwise the fallbacks below take over.
                    if (distance != double.MinValue)
                    {
                        bonusCoupon.GelbeseiteName = gsName;
                        bonusCoupon.GelbeseiteOnr = gsOnr;
                        bonusCoupon.GelbeseiteOnrGnr = gsOnrGnr;
                        // F1 rounds to one decimal in the current culture, so 1.749 appears as
                        // "~1.7km" or "~1,7km" after the distance label.
                        bonusCoupon.Distance = $"{AppResourceTexts.lblDistance} ~{distance:F1}km";
                    }
                }

                // The three fallbacks are checked independently. Without GPS, or with no
                // computable distance, all three come from the first listed shop.
                if (gsName == null)
                {
                    bonusCoupon.GelbeseiteName = bonusCoupon.gslist.FirstOrDefault().bez;
                }
                if (gsOnr == int.MinValue)
                {
                    bonusCoupon.GelbeseiteOnr = bonusCoupon.gslist.FirstOrDefault().onrAsInt;
                }
                if (gsOnrGnr == int.MinValue)
                {
                    bonusCoupon.GelbeseiteOnrGnr = bonusCoupon.gslist.FirstOrDefault().onrGnrAsInt;
                }

                // Narrows the list to entries whose onr equals the chosen one. Only onr is
                // compared, so entries sharing that onr under different onrGnr values all remain.
                bonusCoupon.gslist = bonusCoupon.gslist.Where(w => w.onrAsInt == bonusCoupon.GelbeseiteOnr).ToList();


                // The first remaining entry's onr and onrGnr, plus the isBonus flag, are sent to
                // the gelbeseite function to fetch the full shop record.
                List<KeyValuePair<string, string>> parameter = new List<KeyValuePair<string, string>>();
                parameter.Add(new KeyValuePair<string, string>("detailonr", bonusCoupon.gslist.FirstOrDefault().onrAsInt.ToString()));
                parameter.Add(new KeyValuePair<string, string>("onrgnr", bonusCoupon.gslist.FirstOrDefault().onrGnrAsInt.ToString()));
                parameter.Add(new KeyValuePair<string, string>("isBonus", "true"));

                // Blocks with .Result like the coupon request above.
                List<jsonGelbeSeiteListItem> itemGS = connection.getDataList<jsonGelbeSeiteListItem>(Gem2GoFunktion.gelbeseite.ToString(), parameter.ToArray()).Result;

                // The shop list is replaced only when the request returns data. Otherwise the
                // filtered summary entries from the coupon stay in place.
                if (itemGS != null && itemGS.Any())
                {
                    bonusCoupon.gslist = itemGS;
                }
            }

            // The coupon counts as a favorite only if a stored favorite matches both its onr and
            // its onrGnr.
            bonusCoupon.IsFavorit = this.favObj != null && this.favObj.Any(f => f.onrAsInt == bonusCoupon.onrAsInt && f.onrGnrAsInt == bonusCoupon.onrGnrAsInt);

            bonusCoupon.UserPunkte = this.userPunkte;

            var eingeloest = ticketEingeloestGet(connection.Gnr);
            // ticketEingeloestGet returns the stored redemption for this Gnr. The coupon is active
            // only when that record's onr and onrGnr both match, so a running redemption of
            // another coupon does not mark this one.
            bonusCoupon.IsCouponAktiv = eingeloest != null && eingeloest.onrAsInt == bonusCoupon.onrAsInt && eingeloest.onrGnrAsInt == bonusCoupon.onrGnrAsInt;
            // Matches the shop's onr, and uses the shop's onrGnr when it is positive, otherwise
            // the coupon's. For example, a GelbeseiteOnrGnr of 0 with a coupon onrGnr of 7 is
            // compared against 7.
            bonusCoupon.IsGelbeseiteFavorit = this.favObj != null ? this.favObj.Any(f => f.onrAsInt.Equals(bonusCoupon.GelbeseiteOnr) && f.onrGnrAsInt.Equals((bonusCoupon.GelbeseiteOnrGnr > 0 ? bonusCoupon.GelbeseiteOnrGnr : bonusCoupon.onrGnrAsInt))) : false;
            favoritObjektItem? fav = SqlDatabase.favoritObjektGet(data.DetailOnr.ToString(), data.DetailOnrGnr.ToString(), connection.Gnr);

            this.itemData = new bonusCouponItem();
            // Built last so that the chosen shop, distance text, points and favorite and active
            // flags set above are all part of the record it reads.
            this.itemData.loadFromJson(connection.Gnr, false, bonusCoupon);

            // The redeem bar is shown only for an inactive coupon that has no expiry
            // (DateTime.MinValue) or whose expiry, converted to local time, is now or later. An
            // active coupon takes the else branch; an expired, inactive one gets no bar.
            if (!itemData.IsCouponAktiv && (bonusCoupon.gueltigBis == DateTime.MinValue || bonusCoupon.gueltigBis.ToLocalTime() >= DateTime.Now))
            {
                // Purple, not auto-hidden sheet holding the coupon name box, the timing info box
                // and the redeem button.
                LoadBottomInfoSheetEventArgs actionBar = new LoadBottomInfoSheetEventArgs
                {
                    FAMeldungIcon = FontAwesome.FACoins,
                    EStatus = Events.LoadBottomInfoSheetEventArgs.Status.Lila,
                    AutoHide = false,
                    Meldung = string.Format(AppResourceTexts.lblBonusCouponEinloesen).ToUpper(),
                };

                StackLayout bottomStack = new StackLayout() { Spacing = 10 };

                var couponNameBorder = new SelveRo() { VerticalOptions = LayoutOptions.Center, Thickness = 1 };
                couponNameBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorOutlineStroke)));
                couponNameBorder.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
                couponNameBorder.Padding = 0;

                StackLayout couponNameStack = new StackLayout()
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot))
                };
                TextLabel lblCouponName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder, null);
                lblCouponName.Text = itemData.Bezeichnung;
                lblCouponName.VerticalTextAlignment = TextAlignment.Center;
                lblCouponName.HorizontalTextAlignment = TextAlignment.Center;

                // The label is hidden from the accessibility tree and its surrounding box carries
                // the same text as its description, so screen readers announce it once, as one
                // element.
                AutomationProperties.SetIsInAccessibleTree(lblCouponName, false);

                couponNameStack.Children.Add(lblCouponName);
                couponNameBorder.Content = couponNameStack;
                SemanticProperties.SetDescription(couponNameBorder, lblCouponName.Text);
                AutomationProperties.SetIsInAccessibleTree(couponNameBorder, true);

                bottomStack.Children.Add(couponNameBorder);

                var infoTextBorder = new SelveRo() { VerticalOptions = LayoutOptions.Center, Thickness = 1 };
                infoTextBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorOutlineStroke)));
                infoTextBorder.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
                infoTextBorder.Padding = 0;
                StackLayout infoTextStack = new StackLayout()
                {
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot))
                };

                TextLabel lblCouponInfoText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder, null);

                var txtLblText = AppResourceTexts.lblBonusCouponTimeInfo;
                // On iOS the info text is wrapped in an HTML document with inline CSS for font,
                // 157% line height, centered text, white color and a pixel font size. The font
                // size comes from the label's FontSize, truncated to an int and formatted with the
                // en-US culture.
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    var whiteHex = ThemeColor.Instance.White.ToHex().Substring(3);
                    txtLblText = "<html><head><style type =\"text/css\">" + ThemeFont.Instance.Webfont + " html {{ font-family:" + ThemeFont.Instance.Regular + "; line-height: 157%; font-size:" + ((int)lblCouponInfoText.FontSize).ToString(System.Globalization.CultureInfo.GetCultureInfo("en-US")) + "px; }}; body{ text-align:center; color:#" + whiteHex + ";}</style></head><body>" + txtLblText + "</body></html>";
                }

                lblCouponInfoText.Text = txtLblText;
                lblCouponInfoText.TextType = TextType.Html;
                lblCouponInfoText.VerticalTextAlignment = TextAlignment.Center;
                lblCouponInfoText.HorizontalTextAlignment = TextAlignment.Center;

                AutomationProperties.SetIsInAccessibleTree(lblCouponInfoText, false);

                infoTextStack.Children.Add(lblCouponInfoText);
                infoTextBorder.Content = infoTextStack;
                // The description uses the plain resource text rather than txtLblText, so on iOS
                // the screen reader does not get the HTML wrapper.
                SemanticProperties.SetDescription(infoTextBorder, AppResourceTexts.lblBonusCouponTimeInfo);
                AutomationProperties.SetIsInAccessibleTree(infoTextBorder, true);

                bottomStack.Children.Add(infoTextBorder);

                BottomInfoSheetButton btnCouponEinloesen = new BottomInfoSheetButton(AppResourceTexts.lblBonusJetztEinloesen, FontAwesome.FAChevronRight, nameof(ThemeColor.Instance.ColorWhite), true);
                // Shows the busy indicator at once and then sends the request off the UI thread.
                // Every UI change after the response is sent back to the main thread.
                btnCouponEinloesen.Tapped += (s, e) =>
                {
                    this.biv.setLoading(true);

                    // The async lambda is started through StartNew and its task is discarded, so
                    // the tap handler returns immediately and nothing waits for the request.
                    _ = Task.Factory.StartNew(async () =>
                    {
                        jsonStatusResponse? ret = await connection.setCashCoupon(this.itemData.onrAsInt, this.itemData.onrGnrAsInt, userAgent);

                        // Prepared as a red, auto-hiding error sheet. It stays as is when the
                        // response is null.
                        LoadBottomInfoSheetEventArgs? aItem = new LoadBottomInfoSheetEventArgs()
                        {
                            Meldung = AppResourceTexts.dlgErrCouldNotLoadData.ToUpper(),
                            FAMeldungIcon = FontAwesome.FAExclamationCircle,
                            AutoHide = true,
                            EStatus = Events.LoadBottomInfoSheetEventArgs.Status.Red,
                        };

                        // Three outcomes: null keeps the generic error; success clears aItem and
                        // switches to the active view; failure keeps the red sheet but shows the
                        // server's response text uppercased, or the generic error if that text is
                        // empty.
                        if (ret != null)
                        {
                            if (ret.success)
                            {
                                aItem = null;
                                // Stores the redemption locally with TimeLeft 300 and RedeemTicks
                                // taken from local time now. ShowCouponEingeloest adds the same
                                // 300 seconds to RedeemTicks to show the end time.
                                ticketEingeloestAdd(new bonusTicketEingeloestItem()
                                {
                                    onr = this.itemData.onr,
                                    Gnr = this.itemData.Gnr,
                                    onrgnr = this.itemData.onrgnr,

                                    Bezeichnung = this.itemData.Bezeichnung,
                                    TimeLeft = 300,
                                    RedeemTicks = DateTime.Now.Ticks,
                                    KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.bonusweltcoupon
                                });

                                // ShowCouponEingeloest builds views, so it runs on the main
                                // thread, followed by a status bar reload that ignores user taps.
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    this.ShowCouponEingeloest();
                                    this.OnSwitchContent(this, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.ReloadStatusBar, IgnoreUserTapped = true });
                                });
                            }
                            else
                            {
                                aItem.Meldung = !string.IsNullOrEmpty(ret.response) ? ret.response.ToUpper() : AppResourceTexts.dlgErrCouldNotLoadData.ToUpper();
                            }
                        }
                        // Runs after every outcome. It shows the error sheet only when aItem is
                        // still set, and it always turns the busy indicator off.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            if (aItem != null) this.OnSwitchContent(this, aItem);
                            this.biv.setLoading(false);
                        });
                    });
                };

                bottomStack.Children.Add(btnCouponEinloesen);
                actionBar.Content = bottomStack;

                // Registers the sheet as the CouponEinloesen action, labelled with the same redeem
                // text.
                this.addActionBarItem(ActionType.CouponEinloesen, actionBar, AppResourceTexts.lblBonusCouponEinloesen);
            }
            else if (itemData.IsCouponAktiv)
            {
                // For an already active coupon the green sheet is raised after loading. The task
                // polls InTreeView every 25 ms, so the sheet appears only once this view has been
                // placed in the visual tree.
                _ = Task.Factory.StartNew(async () =>
                {
                    while (!InTreeView)
                    {
                        await Task.Delay(25);
                    }
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        this.ShowCouponEingeloest();
                        this.OnSwitchContent(this, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.ReloadStatusBar, IgnoreUserTapped = true });
                    });
                });
            }

            // The fourth argument is true exactly when no action bar item was registered above,
            // which is the case for active and for expired coupons.
            this.LoadStartElements(itemData.Foto, itemData.Title, null, !this.hasActionBarItems(), true, false, itemData.Fotos);

            if (!string.IsNullOrEmpty(itemData.GelbeseiteName))
            {
                // Appends the selected shop's name to the title, for example " (Shop A)".
                this.additionalTitle = " (" + itemData.GelbeseiteName + ")";
            }

            this.addActionsGrid(false);

            // A single row with two equal star columns and 6 units between them: availability on
            // the left, validity on the right.
            Grid grd = new Grid();
            grd.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Star });
            grd.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.5, GridUnitType.Star) });
            grd.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.5, GridUnitType.Star) });
            grd.RowSpacing = 0;
            grd.ColumnSpacing = 6;
            grd.Padding = new Thickness(0, (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), 0, 0);

            StackLayout pktStack = new StackLayout()
            {
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) / 2, (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot)),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 3,
            };
            TextLabel lblCouponGueltigFuerPers = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder, null);
            lblCouponGueltigFuerPers.CustomFont = TextLabel.FontStyle.PoppinsBold;
            lblCouponGueltigFuerPers.Text = AppResourceTexts.lblBonusNochVerfuegbar;
            lblCouponGueltigFuerPers.HorizontalTextAlignment = TextAlignment.Start;

            pktStack.Children.Add(lblCouponGueltigFuerPers);

            TextLabel lblCouponGueltigFuerPersAnzahl = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder, null);
            // Picks the singular text only for exactly 1; for example 5 gives "5 " followed by the
            // plural text.
            lblCouponGueltigFuerPersAnzahl.Text = itemData.Anzahl.ToString() + " " + (itemData.Anzahl == 1 ? AppResourceTexts.lblBonusDetailCoupon : AppResourceTexts.lblBonusDetailCoupons);
            lblCouponGueltigFuerPersAnzahl.HorizontalTextAlignment = TextAlignment.Start;


            // The personal remaining count is AnzahlProBenutzer minus AnzahlEingeloest, clamped to
            // 0..Anzahl. For example, 3 − 1 with 10 in total gives 2; 3 − 5 gives −2, which
            // becomes 0; 5 − 0 with only 4 in total becomes 4.
            var rest = itemData.AnzahlProBenutzer - itemData.AnzahlEingeloest;
            if (rest < 0)
            {
                rest = 0;
            }
            if (rest > itemData.Anzahl)
            {
                rest = itemData.Anzahl;
            }
            TextLabel lblCouponGueltigFuerPersEigene = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder, null);
            lblCouponGueltigFuerPersEigene.Text = rest.ToString() + "x " + AppResourceTexts.lblBonusEinloesbar;
            lblCouponGueltigFuerPersEigene.HorizontalTextAlignment = TextAlignment.Start;

            pktStack.Children.Add(lblCouponGueltigFuerPersAnzahl);
            pktStack.Children.Add(lblCouponGueltigFuerPersEigene);

            var pktBorder = new SelveRo() { VerticalOptions = LayoutOptions.Center, Thickness = 1 };
            pktBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorOutlineStroke)));
            pktBorder.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
            pktBorder.Padding = 0;
            pktBorder.Content = pktStack;

            grd.Add(pktBorder, 0, 0);

            // The validity column is added only when an expiry exists; otherwise the right half of
            // the grid stays empty.
            if (itemData.GueltigBis != DateTime.MinValue)
            {
                var datumStack = new StackLayout()
                {
                    Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) / 2, (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot)),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 3,
                };
                TextLabel lblCouponGueltigBisTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder, null);
                lblCouponGueltigBisTitle.CustomFont = TextLabel.FontStyle.PoppinsBold;
                lblCouponGueltigBisTitle.Text = AppResourceTexts.lblBonusGueltigBis;
                lblCouponGueltigBisTitle.HorizontalTextAlignment = TextAlignment.Start;

                datumStack.Children.Add(lblCouponGueltigBisTitle);

                // The date and the time are both converted to local time, formatted as dd.MM.yyyy
                // and HH:mm, with the clock text appended to the time.
                TextLabel lblCouponGueltigBisDate = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder, null);
                lblCouponGueltigBisDate.Text = (itemData.GueltigBis != DateTime.MinValue ? itemData.GueltigBis.ToLocalTime().ToString("dd.MM.yyyy") : AppResourceTexts.lblBonusAbgelaufen);
                lblCouponGueltigBisDate.HorizontalTextAlignment = TextAlignment.Start;

                datumStack.Children.Add(lblCouponGueltigBisDate);

                TextLabel lblCouponGueltigBisTime = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder, null);
                lblCouponGueltigBisTime.Text = itemData.GueltigBis.ToLocalTime().ToString("HH:mm") + AppResourceTexts.lblClock;
                lblCouponGueltigBisTime.HorizontalTextAlignment = TextAlignment.Start;
                datumStack.Children.Add(lblCouponGueltigBisTime);

                var datumBorder = new SelveRo() { VerticalOptions = LayoutOptions.Center, Thickness = 1 };
                datumBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorOutlineStroke)));
                datumBorder.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
                datumBorder.Padding = 0;
                datumBorder.Content = datumStack;

                grd.Add(datumBorder, 1, 0);
            }

            this.addContainer(ContainerType.Content, grd);

            // gsItemData is assigned only here, from the first shop entry. It then drives the
            // opening times, the contact blocks and getOnMapClickData.
            if (itemData.GelbeSeiteList != null && itemData.GelbeSeiteList.Any())
            {
                this.gsItemData = itemData.GelbeSeiteList.FirstOrDefault();
            }

            if (this.gsItemData != null)
            {
                // The full opening hours block is added when there is a text or a known opening
                // status. Otherwise, if only Zeiten is filled, that text is shown in a collapsible
                // web view under the times label.
                if (!string.IsNullOrEmpty(this.gsItemData.Oeffnungszeiten) || this.gsItemData.eOeffnungsstatus != itemBase.Oeffnungsstatus.unknown)
                {
                    this.addOeffnungsZeiten(this.gsItemData, this.gsItemData.Oeffnungszeitenue, this.gsItemData.Zeiten);
                }
                else if (!string.IsNullOrEmpty(this.gsItemData.Zeiten))
                {
                    addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAClock, AppResourceTexts.lblNotdienstZeiten, this.gsItemData.Zeiten);
                }

                // Address block with the shop's logo. Its link carries the shop's onr and onrgnr
                // so that the address can lead to the shop detail.
                this.addContactBlock(new ContactBlockData
                {
                    Header = AppResourceTexts.contactAdress,
                    Plz = this.gsItemData.AdrPlz,
                    Ort = this.gsItemData.AdrOrt,
                    Hausnummer = this.gsItemData.AdrHNr,
                    Strasse = this.gsItemData.AdrStrasse,
                    EMail = this.gsItemData.AdrEmail,
                    Web = this.gsItemData.AdrLink,
                    WebBez = this.gsItemData.AdrLinkBez,
                    Telefon1 = this.gsItemData.AdrTel1,
                    Telefon2 = this.gsItemData.AdrTel2,
                    Latitude = this.gsItemData.Latitude,
                    Longitude = this.gsItemData.Longitude,
                    Bezeichnung = this.gsItemData.Title,
                    Link = "detailview?category=gelbeseite?onr=" + this.gsItemData.onr + "&gnr=" + this.gsItemData.onrgnr
                }, ContactBlockVerwendung.Adresse, this.gsItemData.Logo, "Logo");

                // Person blocks are skipped when TypId is "2". Each of the three blocks needs both
                // a first and a last name, and its header falls back to the default role text when
                // no function is given.
                if (this.gsItemData.TypId != "2")
                {
                    if (!string.IsNullOrEmpty(this.gsItemData.VorVorname) && !string.IsNullOrEmpty(this.gsItemData.VorNachname))
                    {
                        this.addContactBlock(new ContactBlockData
                        {
                            Header = !string.IsNullOrEmpty(this.gsItemData.VorFunktion) ? this.gsItemData.VorFunktion : AppResourceTexts.lblVorstand,
                            Vorname = this.gsItemData.VorVorname,
                            Nachname = this.gsItemData.VorNachname,
                            TitelVorangestellt = this.gsItemData.VorTitel,
                            TitelNachgestellt = this.gsItemData.VorHTitel,
                            Plz = this.gsItemData.VorPlz,
                            Ort = this.gsItemData.VorOrt,
                            Hausnummer = this.gsItemData.VorHNr,
                            Strasse = this.gsItemData.VorStrasse,
                            EMail = this.gsItemData.VorEmail,
                            Telefon1 = this.gsItemData.VorTel1,
                        }, ContactBlockVerwendung.Ansprechperson);
                    }
                    if (!string.IsNullOrEmpty(this.gsItemData.KonVorname) && !string.IsNullOrEmpty(this.gsItemData.KonNachname))
                    {
                        this.addContactBlock(new ContactBlockData
                        {
                            Header = !string.IsNullOrEmpty(this.gsItemData.KonFunktion) ? this.gsItemData.KonFunktion : AppResourceTexts.lblAnsprechperson,
                            Vorname = this.gsItemData.KonVorname,
                            Nachname = this.gsItemData.KonNachname,
                            TitelVorangestellt = this.gsItemData.KonTitel,
                            TitelNachgestellt = this.gsItemData.KonHTitel,
                            Plz = this.gsItemData.KonPlz,
                            Ort = this.gsItemData.KonOrt,
                            Hausnummer = this.gsItemData.KonHNr,
                            Strasse = this.gsItemData.KonStrasse,
                            EMail = this.gsItemData.KonEmail,
                            Telefon1 = this.gsItemData.KonTel1,
                        }, ContactBlockVerwendung.Ansprechperson);
                    }
                    if (!string.IsNullOrEmpty(this.gsItemData.KonVorname2) && !string.IsNullOrEmpty(this.gsItemData.KonNachname2))
                    {
                        this.addContactBlock(new ContactBlockData
                        {
                            Header = !string.IsNullOrEmpty(this.gsItemData.KonFunktion2) ? this.gsItemData.KonFunktion2 : AppResourceTexts.lblAnsprechperson,
                            Vorname = this.gsItemData.KonVorname2,
                            Nachname = this.gsItemData.KonNachname2,
                            TitelVorangestellt = this.gsItemData.KonTitel2,
                            TitelNachgestellt = this.gsItemData.KonHTitel2,
                            Plz = this.gsItemData.KonPlz2,
                            Ort = this.gsItemData.KonOrt2,
                            Hausnummer = this.gsItemData.KonHNr2,
                            Strasse = this.gsItemData.KonStrasse2,
                            EMail = this.gsItemData.KonEmail2,
                            Telefon1 = this.gsItemData.KonTel2,
                        }, ContactBlockVerwendung.Ansprechperson);
                    }
                }
            }

            // Description and disclaimer each appear only when non-empty; only the description
            // passes the extra true flag.
            if (!string.IsNullOrEmpty(itemData.Text))
            {
                this.addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAInfoCircle, AppResourceTexts.lblBonusBeschreibung, itemData.Text, true);
            }
            if (!string.IsNullOrEmpty(itemData.Disclaimer))
            {
                this.addContainerExpanderWebView(ContainerType.Content, FontAwesome.FAExclamationCircle, AppResourceTexts.lblBonusDisclaimer, itemData.Disclaimer);
            }
        }
    }

    /// <summary>
    /// Replaced on every call of ShowCouponEingeloest. Its text follows the status bar's ticket
    /// item, not this view.
    /// </summary>
    public TextLabel lblCouponTime;

    /// <summary>
    /// Builds the green, not auto-hidden sheet for a running redemption: the name box, the validity
    /// box with countdown, the optional discount code, the shop row and a cancel button. It reads
    /// itemData, so it is called only after loading, from the redeem success path and from the
    /// active branch of loadDetailData.
    /// </summary>
    public void ShowCouponEingeloest()
    {
        LoadBottomInfoSheetEventArgs actionBar = new LoadBottomInfoSheetEventArgs
        {
            FAMeldungIcon = FontAwesome.FACoins,
            EStatus = Events.LoadBottomInfoSheetEventArgs.Status.Green,
            AutoHide = false,
            IgnoreUserTapped = true,
            Meldung = AppResourceTexts.lblBonusCouponEingeloestDialog.ToUpper(),
        };

        StackLayout bottomStack = new StackLayout() { Spacing = 10 };

        StackLayout couponNameStack = new StackLayout()
        {
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot)),
        };
        TextLabel lblCouponName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder, null);
        lblCouponName.Text = itemData.Bezeichnung;
        lblCouponName.VerticalTextAlignment = TextAlignment.Center;
        lblCouponName.HorizontalTextAlignment = TextAlignment.Center;

        AutomationProperties.SetIsInAccessibleTree(lblCouponName, false);

        couponNameStack.Children.Add(lblCouponName);

        var couponNameBorder = new SelveRo() { VerticalOptions = LayoutOptions.Center, Thickness = 1 };
        couponNameBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorOutlineStroke)));
        couponNameBorder.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
        couponNameBorder.Padding = 0;
        couponNameBorder.Content = couponNameStack;
        SemanticProperties.SetDescription(couponNameBorder, lblCouponName.Text);
        AutomationProperties.SetIsInAccessibleTree(couponNameBorder, true);

        bottomStack.Children.Add(couponNameBorder);

        StackLayout couponInfoStack = new StackLayout()
        {
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot)),
            BackgroundColor = ThemeColor.Instance.ColorGreen,
        };

        // The validity line is shown only when a local redemption record with ticks above 0
        // exists. Its arguments are today's date, the redemption time and that time plus 300
        // seconds; for example, a redemption at 14:03 gives 14:03 and 14:08. The date comes from
        // DateTime.Now, not from RedeemTicks.
        var eingeloestCoupon = ticketEingeloestGet(itemData.Gnr);
        if (eingeloestCoupon != null && eingeloestCoupon.RedeemTicks > 0)
        {
            TextLabel lblCouponEingeloestInfo = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder, null);
            lblCouponEingeloestInfo.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.White)));
            lblCouponEingeloestInfo.VerticalTextAlignment = TextAlignment.Center;
            lblCouponEingeloestInfo.HorizontalTextAlignment = TextAlignment.Center;
            lblCouponEingeloestInfo.Text = string.Format(AppResourceTexts.lblBonusCouponGuelitgDatum, DateTime.Now.Date.ToString("dd.MM.yyyy"), new DateTime(eingeloestCoupon.RedeemTicks).ToString("HH:mm"), new DateTime(eingeloestCoupon.RedeemTicks).AddSeconds(300).ToString("HH:mm"));
            couponInfoStack.Children.Add(lblCouponEingeloestInfo);
        }

        TextLabel lblCouponGueltigFuer = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder, null);
        lblCouponGueltigFuer.Text = AppResourceTexts.lblBonusGueltigFuer.ToUpper();
        lblCouponGueltigFuer.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.White)));
        lblCouponGueltigFuer.VerticalTextAlignment = TextAlignment.Center;
        lblCouponGueltigFuer.HorizontalTextAlignment = TextAlignment.Center;

        couponInfoStack.Children.Add(lblCouponGueltigFuer);

        // Binds the text to TimeLeftString of TorreviaStatusBar.bonusTicketItem, so the countdown
        // updates as that shared item changes.
        lblCouponTime = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder, null);
        lblCouponTime.BindingContext = TorreviaStatusBar.bonusTicketItem;
        lblCouponTime.SetBinding(Label.TextProperty, nameof(bonusTicketEingeloestItem.TimeLeftString));
        lblCouponTime.SetBinding(Label.TextColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.White)));
        lblCouponTime.VerticalTextAlignment = TextAlignment.Center;
        lblCouponTime.HorizontalTextAlignment = TextAlignment.Center;

        couponInfoStack.Children.Add(lblCouponTime);

        var couponInfoBorder = new SelveRo() { VerticalOptions = LayoutOptions.Center, Thickness = 1 };
        couponInfoBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorOutlineStroke)));
        couponInfoBorder.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
        couponInfoBorder.Padding = 0;
        couponInfoBorder.Content = couponInfoStack;
        bottomStack.Children.Add(couponInfoBorder);

        // The discount code box is added only when the coupon has a non-empty Rabattcode. The code
        // label is hidden from accessibility, and the box carries the code as its description.
        if (!string.IsNullOrEmpty(itemData.Rabattcode))
        {
            StackLayout couponRabattcodeStack = new StackLayout()
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot)),
            };
            TextLabel lblCouponRabattcodeTitel = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder, null);
            lblCouponRabattcodeTitel.Text = AppResourceTexts.lblBonusRabattCode.ToUpper();
            lblCouponRabattcodeTitel.VerticalTextAlignment = TextAlignment.Center;
            lblCouponRabattcodeTitel.HorizontalTextAlignment = TextAlignment.Center;

            couponRabattcodeStack.Children.Add(lblCouponRabattcodeTitel);

            TextLabel lblCouponRabattcode = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelOutlineBorder, null);
            lblCouponRabattcode.Text = itemData.Rabattcode;
            lblCouponRabattcode.VerticalTextAlignment = TextAlignment.Center;
            lblCouponRabattcode.HorizontalTextAlignment = TextAlignment.Center;

            AutomationProperties.SetIsInAccessibleTree(lblCouponRabattcode, false);

            couponRabattcodeStack.Children.Add(lblCouponRabattcode);

            var couponRabattcodeBorder = new SelveRo() { VerticalOptions = LayoutOptions.Center, Thickness = 1 };
            couponRabattcodeBorder.SetBinding(Border.StrokeProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorOutlineStroke)));
            couponRabattcodeBorder.Radius = 14 * LayoutDimensions.Instance.reduzeFaktor;
            couponRabattcodeBorder.Padding = 0;
            couponRabattcodeBorder.Content = couponRabattcodeStack;
            SemanticProperties.SetDescription(couponRabattcodeBorder, lblCouponRabattcode.Text);
            AutomationProperties.SetIsInAccessibleTree(couponRabattcodeBorder, true);

            bottomStack.Children.Add(couponRabattcodeBorder);
        }

        //shops

        gelbeseiteItem? gsItem = null;
        // Shows the first shop through UnternehmenTemplate inside a bindable layout fed by a
        // one-item collection, headed by the shop hint text.
        if (itemData.GelbeSeiteList != null && itemData.GelbeSeiteList.FirstOrDefault() != null)
        {
            gsItem = itemData.GelbeSeiteList.FirstOrDefault();

            RangeObservableCollection<gelbeseiteItem> gsItemList = new RangeObservableCollection<gelbeseiteItem>();
            gsItemList.Add(gsItem);

            VerticalStackLayout bottomGelbeSeiteListStack = new VerticalStackLayout();
            bottomGelbeSeiteListStack.SetBinding(VerticalStackLayout.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
            BindableLayout.SetItemTemplate(bottomGelbeSeiteListStack, UnternehmenTemplate());
            BindableLayout.SetItemsSource(bottomGelbeSeiteListStack, gsItemList);

            TextLabel lblShopAngabe = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionInfoSheetMeldung, null);
            lblShopAngabe.Text = AppResourceTexts.lblBonusCouponEinloesenShopHinweis.ToUpper();
            bottomStack.Children.Add(lblShopAngabe);

            bottomStack.Children.Add(bottomGelbeSeiteListStack);
        }

        BottomInfoSheetButton btnCancelCoupon = new BottomInfoSheetButton(AppResourceTexts.lblBonusCancelCoupon, FontAwesome.FAChevronRight, nameof(ThemeColor.Instance.ColorWhite), true);
        // Cancelling takes two taps: the first replaces the sheet with a confirmation sheet, and
        // only its button removes the redemption.
        btnCancelCoupon.Tapped += (s, e) =>
        {
            LoadBottomInfoSheetEventArgs cancelActionBar = new LoadBottomInfoSheetEventArgs
            {
                FAMeldungIcon = FontAwesome.FAExclamationCircle,
                AutoHide = false,
                Meldung = AppResourceTexts.lblBonusCancelCouponMessage
            };

            BottomInfoSheetButton btnCancelCouponReally = new BottomInfoSheetButton(AppResourceTexts.lblBonusActionSheetBestaetigen, FontAwesome.FAChevronRight, nameof(ThemeColor.Instance.ColorWhite), true);
            btnCancelCouponReally.Tapped += (c, d) =>
            {
                // Removes the local redemption record for the coupon's Gnr; no request is sent
                // here. The status bar is then reloaded and an empty sheet args object is sent.
                ticketEingeloestDel(itemData.Gnr);
                this.OnSwitchContent(this, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.ReloadStatusBar, IgnoreUserTapped = true });
                this.OnSwitchContent(this, new LoadBottomInfoSheetEventArgs());
            };

            cancelActionBar.Content = btnCancelCouponReally;
            this.OnSwitchContent(this, cancelActionBar);
        };

        bottomStack.Children.Add(btnCancelCoupon);
        actionBar.Content = bottomStack;

        this.OnSwitchContent(this, actionBar);
    }

    /// <summary>
    /// Returns a template for one shop row: a rounded image, a column of title, subtitle, status
    /// and municipality labels, and a chevron. Each part binds to itemBase properties of the row's
    /// item.
    /// </summary>
    public DataTemplate UnternehmenTemplate()
    {
        return new DataTemplate(() =>
        {
            var arrw = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeSolidArrow);

            Grid itemRowContent = new Grid()
            {
                RowSpacing = 0,
            };
            itemRowContent.SetBinding(Grid.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
            itemRowContent.Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16));
            itemRowContent.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition() { Width = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage) },
                new ColumnDefinition() { Width = GridLength.Star},
                new ColumnDefinition() { Width = (int)arrw.FontSize * 1.1},
            };
            itemRowContent.RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition() { Height = GridLength.Auto },
            };
            itemRowContent.ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12);

            CachedImageFF image = new CachedImageFF(false);
            SelveRo imgBrd = new SelveRo();
            RoundRectangleCachedImage roundImg = new RoundRectangleCachedImage(image, 8 * LayoutDimensions.Instance.reduzeFaktor);

            TextLabel name = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderBaseTemplate);
            VerticalStackLayout titleStack = new VerticalStackLayout() { Spacing = LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.Spacing), VerticalOptions = LayoutOptions.Center };
            // The width of the text column is computed by hand: container width minus horizontal
            // padding (0 here), the image and arrow columns, two column spacings, and the left and
            // right content spacing. For example, 400 − 80 − 22 − 12 − 12 − 16 − 16 = 242.
            titleStack.WidthRequest = LayoutDimensions.Instance.appContainerWidth - itemRowContent.Padding.HorizontalThickness
                                            - itemRowContent.ColumnDefinitions[0].Width.Value - itemRowContent.ColumnDefinitions[2].Width.Value
                                            - itemRowContent.ColumnSpacing - itemRowContent.ColumnSpacing
                                            - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft)
                                            - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight);

            // When HasImage turns the image invisible, column 0 collapses to 0. The text column
            // gains the image width plus one spacing, and a negative left margin cancels the
            // spacing still left before the empty column. For example, with an image width of 80
            // and spacing of 12, the width grows by 92 and the margin is −12.
            roundImg.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == RoundRectangleCachedImage.IsVisibleProperty.PropertyName)
                {
                    if (!roundImg.IsVisible)
                    {
                        itemRowContent.ColumnDefinitions[0].Width = 0;
                        titleStack.WidthRequest += (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage) + itemRowContent.ColumnSpacing;
                        titleStack.Margin = new Thickness(-itemRowContent.ColumnSpacing, 0, 0, 0);
                    }
                }
            };


            // The converter asks for images at the list image width and height, and the image view
            // requests the same size.
            var convImageSource = new ImageSourceValueConverter()
            {
                PreferedWidth = (int)LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ListImage),
                PreferedHeight = (int)LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.ListImage)
            };

            image.Aspect = Aspect.AspectFit;
            image.WidthRequest = convImageSource.PreferedWidth;
            image.HeightRequest = convImageSource.PreferedHeight;
            image.SetBinding(CachedImageFF.CacheUrlSource, nameof(itemBase.Image), BindingMode.OneWay, convImageSource);
            roundImg.SetBinding(RoundRectangleCachedImage.IsVisibleProperty, nameof(itemBase.HasImage));

            roundImg.VerticalOptions = LayoutOptions.Center;
            roundImg.HorizontalOptions = LayoutOptions.Center;
            AutomationProperties.SetIsInAccessibleTree(roundImg, false);
            itemRowContent.Add(roundImg, 0, 0);

            name.LineBreakMode = LineBreakMode.TailTruncation;
            name.MaxLines = 2;
            name.SetBinding(TextLabel.TextProperty, nameof(itemBase.Title));
            titleStack.Children.Add(name);

            TextLabel subTitle = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate);
            subTitle.MaxLines = 1;
            subTitle.LineBreakMode = LineBreakMode.TailTruncation;
            subTitle.SetBinding(TextLabel.TextProperty, nameof(itemBase.SubTitle));
            subTitle.SetBinding(TextLabel.IsVisibleProperty, nameof(itemBase.SubTitleVisible));
            titleStack.Children.Add(subTitle);

            TextLabel status = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelSubTitleBaseTemplate);
            status.MaxLines = 3;
            status.VerticalTextAlignment = TextAlignment.Center;
            status.VerticalOptions = LayoutOptions.Center;
            status.LineBreakMode = LineBreakMode.TailTruncation;
            status.SetBinding(TextLabel.FormattedTextProperty, nameof(itemBase.FormattedStatus));
            status.SetBinding(TextLabel.IsVisibleProperty, nameof(itemBase.FormattedStatusVisible));
            titleStack.Children.Add(status);

            TextLabel subName = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelListSubItemItalic);
            subName.SetBinding(TextLabel.FormattedTextProperty, nameof(itemBase.GemeindeName));
            subName.SetBinding(TextLabel.IsVisibleProperty, nameof(itemBase.GemeindeNameVisible));
            titleStack.Children.Add(subName);

            itemRowContent.Add(titleStack, 1, 0);

            arrw.Text = FontAwesome.FAChevronRight;
            arrw.VerticalOptions = LayoutOptions.Center;
            arrw.HorizontalOptions = LayoutOptions.End;
            arrw.VerticalTextAlignment = TextAlignment.Center;
            arrw.HorizontalTextAlignment = TextAlignment.End;

            AutomationProperties.SetIsInAccessibleTree(arrw, false);
            itemRowContent.Add(arrw, 2, 0);

            TapGestureRecognizer gestureImage = new TapGestureRecognizer();
            // Binding the command parameter to "." makes the tapped row's own item arrive in
            // e.Parameter, which is then cast to gelbeseiteItem.
            gestureImage.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            gestureImage.Tapped += (s, e) =>
            {
                // An empty sheet args object is sent first, then a switch to the generic view for
                // the gelbeseite function with the tapped shop as source data.
                this.OnSwitchContent(s, new LoadBottomInfoSheetEventArgs());
                this.OnSwitchContent(s, new LoadContentEventArgs
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.gelbeseite,
                    SourceItemData = (gelbeseiteItem)e.Parameter,
                });
            };
            itemRowContent.GestureRecognizers.Add(gestureImage);

            return itemRowContent;
        });
    }

}
