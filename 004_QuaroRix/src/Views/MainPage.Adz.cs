/*
 * Holds the callbacks that the main page wires into dialogs, views and menu lookups. They include
 * menu-item predicates, message-box result handlers, busy-indicator switches, layout and
 * accessibility-size toggles, a bottom-bar rebuild and several list loaders. Nearly every member
 * acts through the shared gnx object and reads its request context from lcd. The loaders block on
 * a synchronous list request, then post UI work through MainThread.BeginInvokeOnMainThread. On
 * failure or fallback they clear gnx._userTapped. Delegates posted repeatedly are created once
 * with ??= and cached in fields, so later posts reuse the same instance.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using ImageEditorOperations.Behaviors;
using ImageEditorOperations.PropertyControl;
using ImageEditorOperations.PropertyControl.Typography;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Formats.Asn1;
using System.Linq;
using static QuaroRix.App;
using static QuaroRix.BelraZo.ViewContainer;
using static QuaroRix.BelraZo.gemeindeFilterView;
using static QuaroRix.BelraZo.gemeindeStartView;
using static QuaroRix.BelraZo.IconImage;
using static QuaroRix.BelraZo.kioskView;
using static QuaroRix.BelraZo.mitteilungenView;
using static QuaroRix.BelraZo.profilView;
using static QuaroRix.BelraZo.remindersStartView;
using static QuaroRix.BelraZo.splashScreenView;
using static QuaroRix.BelraZo.SucheView;
using static QuaroRix.BelraZo.TourismusNewsView;
using static QuaroRix.BelraZo.UnwetterView;
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace QuaroRix.Views
{
    public partial class MainPage : ContentPage
    {
        private sealed partial class adz
        {
            /// <summary>
            /// Menu-item predicate that matches the tile whose KachelId equals the MenuKachelId of
            /// the start parameters. The cast requires lcd.SourceItemData to be an
            /// App.AppStartParameter, otherwise it throws InvalidCastException.
            /// </summary>
            internal bool gos(menuItem item)
            {
                return item.KachelId == ((App.AppStartParameter)lcd.SourceItemData).MenuKachelId;
            }

            /// <summary>
            /// Message-box result handler that hands the contact in ale.ActionValue to
            /// App.GetContactManager when the confirming button was clicked. The expected button is
            /// picked per platform by DeviceExtensions.OnPlatform, so a platform that shows only an
            /// Ok button still confirms.
            /// </summary>
            internal void got(object sb, App.MessageBoxResult eb)
            {
                if (eb.ButtonClicked == DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes, App.MessageBoxButtons.Yes, App.MessageBoxButtons.Ok))
                {
                    App.GetContactManager((ContactData)ale.ActionValue);
                }
            }

            /// <summary>
            /// Opens the FileUrl of the FileData stored in ale.ActionValue, but only when the user
            /// answered Yes. Any other button leaves the file unopened.
            /// </summary>
            internal void gou(object sb, App.MessageBoxResult eb)
            {
                if (eb.ButtonClicked == App.MessageBoxButtons.Yes)
                {
                    App.GetUriLauncher(((FileData)ale.ActionValue).FileUrl);
                }
            }

            /// <summary>
            /// Parameterless busy-indicator switches, handed out where a plain action is needed:
            /// gov shows the indicator and gow hides it.
            /// </summary>
            internal void gov()
            {
                gnx.busyIndicator.setLoading(true);
            }

            internal void gow()
            {
                gnx.busyIndicator.setLoading(false);
            }

            /// <summary>
            /// Re-runs the municipality switch for the number that is already active, with
            /// ShowLogoutMessage as the completion callback. The two trailing false flags are
            /// passed through unchanged.
            /// </summary>
            internal void goy()
            {
                gnx.MainPage_OnGemeindeSwitch(gnx.instanceHttpConnection.Gnr, new Action(ShowLogoutMessage), null, false, false);
            }

            /// <summary>
            /// Runs after the switch in goy completes. It navigates home first and then shows the
            /// success sheet, so the message appears on top of the start view. AutoHide lets the
            /// sheet close by itself.
            /// </summary>
            internal void ShowLogoutMessage()
            {
                gnx.TapEvent_Tapped(IconImage.TapImageType.HomeButton, lcd);
                LoadBottomInfoSheetEventArgs infoSheet = new LoadBottomInfoSheetEventArgs
                {
                    Meldung = AppResourceTexts.lblSuccessAbgemeldet,
                    FAMeldungIcon = FontAwesome.FACheckCircle,
                    AutoHide = true
                };
                gnx.MainPage_SwitchContent(gnx, infoSheet);
            }

            /// <summary>
            /// Event handler that only hides the busy indicator; the other handlers in this class
            /// that just call setLoading(false) behave the same way.
            /// </summary>
            internal void gpa(object s, EventArgs ef)
            {
                gnx.busyIndicator.setLoading(false);
            }

            /// <summary>
            /// Event handler that forwards to the page's back navigation, like the other handlers
            /// here that call SendBackButton.
            /// </summary>
            internal void gpb(object s, EventArgs ef)
            {
                gnx.SendBackButton();
            }

            internal void gpc(object s, EventArgs ef)
            {
                gnx.busyIndicator.setLoading(false);
            }

            internal void gpd(object s, EventArgs ef)
            {
                gnx.SendBackButton();
            }

            internal void gpe(object s, EventArgs ef)
            {
                gnx.busyIndicator.setLoading(false);
            }

            /// <summary>
            /// Predicate for finding the menu tile whose KachelId equals the kiosk's
            /// exitScreensaverKachelId; gpg applies the same test.
            /// </summary>
            internal bool gpf(menuItem item)
            {
                return item.KachelId == gnx.kiosk.exitScreensaverKachelId;
            }

            internal bool gpg(menuItem item)
            {
                return item.KachelId == gnx.kiosk.exitScreensaverKachelId;
            }

            /// <summary>
            /// Resets the root grid to the container size without the reduce factor and removes any
            /// translation. The inner layout is stretched to the whole area, since proportional
            /// bounds (0,0,1,1) with AbsoluteLayoutFlags.All fill the parent.
            /// </summary>
            internal void gph()
            {
                gnx.rootGrid.WidthRequest = LayoutDimensions.Instance.appContainerWidthWithoutFaktor;
                gnx.rootGrid.HeightRequest = LayoutDimensions.Instance.appContainerHeightWithoutFaktor;
                gnx.rootGrid.TranslationX = 0d;
                gnx.rootGrid.TranslationY = 0d;
                AbsoluteLayout.SetLayoutBounds(gnx.innerLayout, new Rect(0d, 0d, 1d, 1d));
                AbsoluteLayout.SetLayoutFlags(gnx.innerLayout, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);
                // The bottom info sheet is closed only when the kiosk is in landscape and the
                // factor is already at full screen, before the factor is set and the whole layout
                // is reloaded.
                if (LayoutDimensions.Instance.isKioskLandscape && LayoutDimensions.Instance.reduzeFaktor == Tools.KioskFullScreenFaktor)
                {
                    gnx.CloseBottomInfoSheet();
                }
                LayoutDimensions.Instance.reduzeFaktor = Tools.KioskFullScreenFaktor;
                gnx.ForceReloadCompleteLayout(true);
            }

            internal void gpi(object s, EventArgs em)
            {
                gnx.busyIndicator.setLoading(false);
            }

            /// <summary>
            /// Routes a click-action payload. A LoadContentEventArgs is passed straight to
            /// MainPage_SwitchContent and reports true. A LoadContentByUrlEventArgs is turned into
            /// a GenericView request but still returns false, as does any other payload.
            /// </summary>
            internal bool gpj(object pcSender, EventArgs clickActionData)
            {
                if (clickActionData is LoadContentEventArgs)
                {
                    gnx.MainPage_SwitchContent(sender, clickActionData);
                    return true;
                }
                if (clickActionData is LoadContentByUrlEventArgs urlArgs)
                {
                    // The URL is prefixed with the app's scheme so that Tools.GetStartParameter
                    // can parse it. The parsed numeric Onr and OnrGnr are then copied into their
                    // string fields, for example 123 becomes "123".
                    App.AppStartParameter startParameter = Tools.GetStartParameter("gem2go://" + urlArgs.Url);
                    startParameter.onr = startParameter.Onr.ToString();
                    startParameter.onrgnr = startParameter.OnrGnr.ToString();
                    gnx.MainPage_SwitchContent(gnx, new LoadContentEventArgs(LoadContentEventArgs.SwitchTarget.GenericView, startParameter));
                }
                return false;
            }

            /// <summary>
            /// Closes the bottom external sheet, passing 0u to CloseBottomExternalSheet.
            /// </summary>
            internal void gpk()
            {
                gnx.CloseBottomExternalSheet(0u);
            }

            /// <summary>
            /// Logs the open to the tracker and to App.LogEvent, then builds a view and shows it in
            /// a bottom external sheet.
            /// </summary>
            internal void gpl()
            {
                Tools.piwikTracker.trackAction(null, "Teltevia aufrufen", null, null, int.MinValue);
                Dictionary<string, string> eventData = new Dictionary<string, string>();
                eventData.Add("openTeltevia", "1");
                App.LogEvent("teltevia", eventData);

                // The view height is the current container height minus one top and one bottom
                // bar. On iOS the bottom safe-area inset is also subtracted, so for example 800 -
                // 2*60 = 680, and with a 34 inset the height becomes 646.
                double viewHeight = LayoutDimensions.Instance.appContainerHeightCurrent - 2d * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.TopBottomBar);
                if (Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.iOS && Tools.safeArea.Bottom > 0d)
                {
                    viewHeight -= Tools.safeArea.Bottom;
                }

                // The start address stays empty unless the requested function is
                // telteviahandyparken, in which case the view gets a fixed start request.
                string startUrl = "";
                if (lcd.TargetFunktion == Gem2GoHttpConnection.Gem2GoFunktion.telteviahandyparken)
                {
                    startUrl = "gem2go://vas-request?code=https://go.teltevia.com/app/YOUR_TELTEVIA_APP_ID";
                }

                telteviaView view = new telteviaView(viewHeight, startUrl);
                view.HeightRequest = viewHeight;
                // The view's navigation requests are routed into the page's own content switcher.
                // _userTapped is cleared before the sheet opens so the next tap is accepted again.
                view.SwitchContent += gnx.MainPage_SwitchContent;
                gnx.busyIndicator.setLoading(false);
                view.ContentLoaded += (s, em) => { };
                view.LoadDetailData(gnx.instanceHttpConnection);
                gnx._userTapped = false;
                gnx.MainPage_SwitchContent(gnx, new LoadBottomExternalSheetEventArgs
                {
                    Meldung = AppResourceTexts.lblTeltevia,
                    Content = view,
                    DisableScrollView = true
                });
                gnx.busyIndicator.setLoading(false);
            }

            /// <summary>
            /// Toggles the accessibility size. If the reduce factor is at full screen it becomes
            /// ReduceSize/100, so 80 gives 0.8. Otherwise it returns to KioskFullScreenFaktor. The
            /// border is then hidden and the accessibility view is loaded.
            /// </summary>
            internal void gpm(object s, TappedEventArgs e)
            {
                gnx.barriereFreiheitsBorder.IsVisible = false;
                if (LayoutDimensions.Instance.reduzeFaktor == Tools.KioskFullScreenFaktor)
                {
                    LayoutDimensions.Instance.reduzeFaktor = Tools.instanceConfig.ReduceSize / 100d;
                }
                else
                {
                    LayoutDimensions.Instance.reduzeFaktor = Tools.KioskFullScreenFaktor;
                }
                gnx.MainPage_SwitchContent(gnx, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.BarriereFreiheitsView });
            }

            /// <summary>
            /// Posts the icon refresh to the UI thread. The delegate is created once and kept in
            /// goe.
            /// </summary>
            internal void gpn(object s, EventArgs e)
            {
                MainThread.BeginInvokeOnMainThread(goe ??= new Action(UpdateAccessibilityIcon));
            }

            /// <summary>
            /// Cycles the accessibility icon. A wheelchair glyph becomes plus when the reduce
            /// factor is below 1 and minus otherwise, and any other glyph goes back to the
            /// wheelchair. The font size comes from a freshly built bottom-bar IconImage scaled by
            /// 1.3 and truncated, so 17 becomes 22. Any exception is swallowed, leaving the icon as
            /// it was.
            /// </summary>
            internal void UpdateAccessibilityIcon()
            {
                try
                {
                    string iconText = gnx.imgBarrierefreiheit.fIcon.Text == FontAwesome.FAWheelchair
                        ? (LayoutDimensions.Instance.reduzeFaktor < 1d ? FontAwesome.FAPlus : FontAwesome.FAMinus)
                        : FontAwesome.FAWheelchair;
                    IconImage icon = new IconImage(iconText, LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeRegularBottomBar, IconImage.TapImageType.BarrierefreiheitsView);
                    gnx.imgBarrierefreiheit.fIcon.FontSize = (int)(icon.fIcon.FontSize * 1.3);
                    gnx.imgBarrierefreiheit.fIcon.Text = icon.fIcon.Text;
                }
                catch (Exception)
                {
                }
            }

            internal void gpp(object s, EventArgs em)
            {
                gnx.busyIndicator.setLoading(false);
            }

            /// <summary>
            /// Permission callback: the QR scanner opens only when access was granted, with an
            /// empty menuItem as its source. A refusal does nothing.
            /// </summary>
            internal void gpq(bool allowed)
            {
                if (allowed)
                {
                    gnx.MainPage_SwitchContent(null, new LoadContentEventArgs
                    {
                        Target = LoadContentEventArgs.SwitchTarget.QrScanner,
                        SourceItemData = new menuItem()
                    });
                }
            }

            /// <summary>
            /// Posts the back navigation to the UI thread so it can be raised from any thread. The
            /// delegate is cached in gof.
            /// </summary>
            internal void gpr(object s, EventArgs ef)
            {
                MainThread.BeginInvokeOnMainThread(gof ??= new Action(SendBackOnMainThread));
            }

            internal void SendBackOnMainThread()
            {
                gnx.SendBackButton();
            }

            internal void gpu(object s, EventArgs em)
            {
                gnx.busyIndicator.setLoading(false);
            }

            /// <summary>
            /// Full refresh: reloads the start view and the message template if they exist,
            /// rebuilds the bottom bar, clears the view container, and reloads the municipality
            /// config with true before forcing a complete layout reload. gqc and gqd each perform
            /// part of this sequence.
            /// </summary>
            internal void gpw()
            {
                if (gnx.gemeindeStartView != null)
                {
                    gnx.gemeindeStartView.ReloadLayout();
                }
                if (gnx.mitteilungenStartView != null)
                {
                    gnx.mitteilungenStartView.ResetTemplate();
                }
                RebuildBottomBar();
                gnx.cleanViewContainer(false);
                gnx.reloadGmdConfig(true);
                gnx.ForceReloadCompleteLayout(true);
            }

            /// <summary>
            /// Detaches the bottom bar from both grids and re-creates it for the current
            /// orientation. Removing it first prevents the same view from being placed in two
            /// parents.
            /// </summary>
            private void RebuildBottomBar()
            {
                menuItem amtstafelMenuItem = null;
                // An amtstafel tile is looked up only in kiosk mode (KioskGnr > 0) with a
                // non-empty menu. It is the first tile whose function is amtstafellist or
                // amtstafellistfromkat, or null if there is none.
                if (App.KioskGnr > 0 && Tools.instanceMenuItems.Any())
                {
                    amtstafelMenuItem = Tools.instanceMenuItems.FirstOrDefault(item =>
                        item.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.amtstafellist ||
                        item.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.amtstafellistfromkat);
                }

                Grid mainGrid = (Grid)gnx.mainLayout.Content;
                mainGrid.Remove(gnx.BotBar);
                if (gnx.leftSideLayout != null)
                {
                    ((Grid)gnx.leftSideLayout.Content).Remove(gnx.BotBar);
                }

                double botBarHeight = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar);
                // In portrait the bar sits in row 1 of the main grid at bar height, and the left
                // side grid's bar row is collapsed to 0.
                if (!LayoutDimensions.Instance.isLandscape)
                {
                    gnx.BotBar = gnx.BotBarController.GetView(amtstafelMenuItem, false);
                    mainGrid.RowDefinitions[1].Height = botBarHeight;
                    mainGrid.Add(gnx.BotBar, 0, 1);
                    if (gnx.leftSideLayout != null)
                    {
                        ((Grid)gnx.leftSideLayout.Content).RowDefinitions[1].Height = 0d;
                    }
                }
                else
                {
                    // In landscape the bar goes into the left side grid, so leftSideLayout must
                    // exist on this path. Kiosk landscape gets its own view with the amtstafel
                    // tile, while normal landscape gets no tile.
                    if (LayoutDimensions.Instance.isKioskLandscape)
                    {
                        gnx.BotBar = gnx.BotBarController.GetViewKioskLandscape(amtstafelMenuItem);
                    }
                    else
                    {
                        gnx.BotBar = gnx.BotBarController.GetView(null, LayoutDimensions.Instance.isLandscape);
                    }
                    Grid leftGrid = (Grid)gnx.leftSideLayout.Content;
                    // The left grid's content row takes the remaining height, for example 1080 -
                    // 90 = 990, and the main grid's bar row is collapsed to 0.
                    leftGrid.RowDefinitions[0].Height = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - botBarHeight;
                    leftGrid.RowDefinitions[1].Height = botBarHeight;
                    leftGrid.Add(gnx.BotBar, 0, 1);
                    mainGrid.RowDefinitions[1].Height = 0d;
                }
            }

            /// <summary>
            /// Loads the notice-board list for the item in lcd. It shows the busy indicator first,
            /// then blocks on .Result until the request finishes, so the UI work it needs is posted
            /// to the main thread.
            /// </summary>
            internal void gpx()
            {
                try
                {
                    aek amtstafelData = new aek();
                    amtstafelData.grx = this;
                    MainThread.BeginInvokeOnMainThread(goh ??= new Action(StartLoadingAmtstafel));

                    int detailOnr = lcd.SourceItemData.onrAsInt;
                    int onrGnr = lcd.SourceItemData.onrGnrAsInt;
                    // When the item carries no positive onr and is exactly a dateiItem, the ids of
                    // the item it was opened from are used instead. If that senderItem is null,
                    // the original values are kept.
                    if (detailOnr <= 0 && lcd.SourceItemData.GetType() == typeof(dateiItem))
                    {
                        itemBase senderItem = ((dateiItem)lcd.SourceItemData).senderItem;
                        if (senderItem != null)
                        {
                            detailOnr = senderItem.onrAsInt;
                            onrGnr = senderItem.onrGnrAsInt;
                        }
                    }

                    amtstafelData.amtstafellist = gnx.instanceHttpConnection.getDataList<jsonAmtstafelListItem>(lcd.TargetFunktion.ToString(), new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string, string>("detailonr", detailOnr.ToString()),
                        new KeyValuePair<string, string>("onrgnr", onrGnr.ToString())
                    }).Result;

                    // A direct file open happens only for exactly one entry with a file name and
                    // an extension containing "pdf" in any case, such as "PDF". Everything else,
                    // including an empty or null list, opens the detail view instead.
                    if (amtstafelData.amtstafellist != null && amtstafelData.amtstafellist.Count == 1
                        && !string.IsNullOrEmpty(amtstafelData.amtstafellist[0].datei)
                        && !string.IsNullOrEmpty(amtstafelData.amtstafellist[0].dateiextension)
                        && amtstafelData.amtstafellist[0].dateiextension.Contains("pdf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        amtstafelData.aItem = new amtstafelItem();
                        amtstafelData.aItem.loadFromJson(gnx.instanceHttpConnection.Gnr, false, amtstafelData.amtstafellist[0]);
                        MainThread.BeginInvokeOnMainThread(new Action(amtstafelData.gry));
                    }
                    else
                    {
                        gnx._userTapped = false;
                        MainThread.BeginInvokeOnMainThread(goi ??= new Action(OpenAmtstafelDetail));
                    }
                }
                catch (Exception ex)
                {
                    gnx._userTapped = false;
                    MainThread.BeginInvokeOnMainThread(goj ??= new Action(StopLoadingAmtstafel));
                    Logger.Log(ex.ToString());
                    MainThread.BeginInvokeOnMainThread(ace.gcw ??= new Action(ace.gbv.gfh));
                }
            }

            internal void StartLoadingAmtstafel()
            {
                gnx.busyIndicator.setLoading(true);
            }

            /// <summary>
            /// Opens a GenericView for a new amtstafelItem that carries over onr, Gnr, onrgnr and
            /// id. The header is the KachelName only when the source is exactly a feedItem, since
            /// GetType equality does not match subclasses.
            /// </summary>
            internal void OpenAmtstafelDetail()
            {
                gnx.MainPage_SwitchContent(gnx, new LoadContentEventArgs
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.amtstafel,
                    SourceItemData = new amtstafelItem
                    {
                        onr = lcd.SourceItemData.onr,
                        Gnr = lcd.SourceItemData.Gnr,
                        onrgnr = lcd.SourceItemData.onrgnr,
                        id = lcd.SourceItemData.id
                    },
                    Header = lcd.SourceItemData.GetType() == typeof(feedItem) ? ((feedItem)lcd.SourceItemData).KachelName : null
                });
            }

            internal void StopLoadingAmtstafel()
            {
                gnx.busyIndicator.setLoading(false);
            }

            /// <summary>
            /// In kiosk mode this only shows an error dialog. Otherwise an amtswegeItem with a
            /// non-empty Externallink is launched on the UI thread, if a launcher is set. Other
            /// sources do nothing. The finally block clears _userTapped on every path, including
            /// exceptions.
            /// </summary>
            internal void gqb()
            {
                try
                {
                    if (App.KioskGnr > 0)
                    {
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.lblCouldNotOpenLinkKiosk, App.MessageBoxButtons.Ok, null);
                    }
                    else if (lcd != null && lcd.SourceItemData != null && lcd.SourceItemData is amtswegeItem amtswegeEntry)
                    {
                        string amtswegeFormularLink = amtswegeEntry.Externallink;
                        if (!string.IsNullOrEmpty(amtswegeFormularLink))
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                if (App.GetUriLauncher != null)
                                {
                                    App.GetUriLauncher(amtswegeFormularLink);
                                }
                            });
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex.ToString());
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.dlgErrCouldNotLoadData, App.MessageBoxButtons.Ok, null);
                    });
                }
                finally
                {
                    gnx._userTapped = false;
                }
            }

            /// <summary>
            /// Event-driven parts of gpw: gqc refreshes the start view and message template, while
            /// gqd rebuilds the bar and clears the container. gqd passes true to reloadGmdConfig
            /// only in kiosk mode and does not force a full layout reload.
            /// </summary>
            internal void gqc(object s, EventArgs eF)
            {
                if (gnx.gemeindeStartView != null)
                {
                    gnx.gemeindeStartView.ReloadLayout();
                }
                if (gnx.mitteilungenStartView != null)
                {
                    gnx.mitteilungenStartView.ResetTemplate();
                }
            }

            internal void gqd(object s, EventArgs eF)
            {
                RebuildBottomBar();
                gnx.cleanViewContainer(false);
                bool isKiosk = App.KioskGnr > 0;
                gnx.reloadGmdConfig(isKiosk);
            }

            /// <summary>
            /// Fetches the file list for the item in lcd and blocks on the result. Exactly one
            /// entry with a file name posts dateiData.gsb. Any other result only clears
            /// _userTapped, with no indicator change or message.
            /// </summary>
            internal void gqe()
            {
                try
                {
                    aem dateiData = new aem();
                    dateiData.gsa = this;
                    dateiData.dateilist = gnx.instanceHttpConnection.getDataList<jsonDateiListItem>(lcd.TargetFunktion.ToString(), new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string, string>("detailonr", lcd.SourceItemData.onrAsInt.ToString()),
                        new KeyValuePair<string, string>("onrgnr", lcd.SourceItemData.onrGnrAsInt.ToString())
                    }).Result;
                    if (dateiData.dateilist != null && dateiData.dateilist.Count == 1 && !string.IsNullOrEmpty(dateiData.dateilist[0].datei))
                    {
                        MainThread.BeginInvokeOnMainThread(new Action(dateiData.gsb));
                    }
                    else
                    {
                        gnx._userTapped = false;
                    }
                }
                catch (Exception ex)
                {
                    gnx._userTapped = false;
                    Logger.Log(ex.ToString());
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.dlgErrCouldNotLoadData, App.MessageBoxButtons.Ok, null);
                    });
                }
            }

            /// <summary>
            /// Switches to the given municipality. The callback runs after the switch, navigates
            /// home if redirectToStartPage is set, and then shows the optional info sheet.
            /// </summary>
            internal void gqf(int gnr, bool redirectToStartPage, LoadBottomInfoSheetEventArgs bottomInfoSheet)
            {
                gnx.MainPage_OnGemeindeSwitch(gnr, () =>
                {
                    if (redirectToStartPage)
                    {
                        gnx.TapEvent_Tapped(IconImage.TapImageType.HomeButton, lcd);
                    }
                    if (bottomInfoSheet != null)
                    {
                        gnx.MainPage_SwitchContent(sender, bottomInfoSheet);
                    }
                }, null, false, false);
            }

            internal void gqg()
            {
                gnx.BotBarController.SetBarButtons(IconImage.TapImageType.Profil);
            }

            internal void gqi()
            {
                gnx.TapEvent_Tapped(IconImage.TapImageType.Mitteilungen, lcd);
            }

            /// <summary>
            /// Loads the newspaper list in the same way as gpx: the indicator is posted first, the
            /// request blocks, and the outcome is posted to the UI thread.
            /// </summary>
            internal void gqj()
            {
                try
                {
                    aeo zeitungData = new aeo();
                    zeitungData.gse = this;
                    MainThread.BeginInvokeOnMainThread(gol ??= new Action(StartLoadingZeitung));

                    // The request uses objLinkAsInt when it is positive and otherwise onrAsInt.
                    // For example, objLink 0 with onr 42 sends "42".
                    string detailOnr = lcd.SourceItemData.objLinkAsInt > 0
                        ? lcd.SourceItemData.objLinkAsInt.ToString()
                        : lcd.SourceItemData.onrAsInt.ToString();
                    zeitungData.zeitunglist = gnx.instanceHttpConnection.getDataList<jsonZeitungListItem>(lcd.TargetFunktion.ToString(), new KeyValuePair<string, string>[]
                    {
                        new KeyValuePair<string, string>("detailonr", detailOnr),
                        new KeyValuePair<string, string>("onrgnr", lcd.SourceItemData.onrGnrAsInt.ToString())
                    }).Result;

                    // Only exactly one entry with a file name is opened, through zeitungData.gsf.
                    // An empty, longer or null list clears the tap lock and shows the not-found
                    // dialog.
                    if (zeitungData.zeitunglist != null && zeitungData.zeitunglist.Count == 1 && !string.IsNullOrEmpty(zeitungData.zeitunglist[0].datei))
                    {
                        MainThread.BeginInvokeOnMainThread(new Action(zeitungData.gsf));
                    }
                    else
                    {
                        gnx._userTapped = false;
                        MainThread.BeginInvokeOnMainThread(gom ??= new Action(ShowZeitungNotFound));
                    }
                }
                catch (Exception ex)
                {
                    gnx._userTapped = false;
                    MainThread.BeginInvokeOnMainThread(gon ??= new Action(StopLoadingZeitung));
                    Logger.Log(ex.ToString());
                    MainThread.BeginInvokeOnMainThread(ace.gdh ??= new Action(ace.gbv.gfs));
                }
            }

            internal void StartLoadingZeitung()
            {
                gnx.busyIndicator.setLoading(true);
            }

            /// <summary>
            /// Hides the indicator before the dialog, because the not-found path never reaches
            /// another stop call.
            /// </summary>
            internal void ShowZeitungNotFound()
            {
                gnx.busyIndicator.setLoading(false);
                App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.lblCouldNotOpenFile, App.MessageBoxButtons.Ok, null);
            }

            internal void StopLoadingZeitung()
            {
                gnx.busyIndicator.setLoading(false);
            }

            /// <summary>
            /// Back-navigation event handlers wired to views that request a return.
            /// </summary>
            internal void gqn(object s, EventArgs ef)
            {
                gnx.SendBackButton();
            }

            internal void gqo(object s, EventArgs ef)
            {
                gnx.SendBackButton();
            }
        }
    }
}
