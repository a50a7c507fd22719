/*
 * Prepares the page for switching to the community with the given number. On the UI thread it
 * first clears transient view containers and extra layout children and makes sure a connection
 * exists. Then, off the UI thread, it loads that community's configuration, chooses or creates its
 * favorite, and sets up the kiosk bottom bar, theme, worlds and tracking. Last it loads the start
 * view and waits for it to signal. The two AutoResetEvents make the calling thread wait for the
 * queued UI work. Shared state such as instanceHttpConnection, Tools.currentFav/currentFavs, the
 * start-view loaded flags, pushNeedResync and isGemeindeLoading is updated along the way.
 */
using CommunityToolkit.Maui.Views;
using DevExpress.Maui.CollectionView;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Platforms;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using static QuaroRix.Events.ActionLoadEventArgs;
using static QuaroRix.Events.LoadContentEventArgs;

namespace QuaroRix.Views;

public partial class MainPage : ContentPage
{
    /// <summary>
    /// afterPrepareOnUiThread is queued on the main thread once the start view has signalled.
    /// forceNewList forces full preparation even for the current community. isRedirect stops the
    /// bonus-world neighbor redirect from happening a second time.
    /// </summary>
    private async Task OnGemeindeSwitchPrepareAsync(int gnr, System.Action afterPrepareOnUiThread, App.AppStartParameter @params, bool forceNewList, bool isRedirect)
    {
        bool isPrepared = false;
        bool pushHandled = false;
        
        // The community counts as prepared only when the existing connection already points at the
        // same number; forceNewList overrides this.
        isPrepared = (instanceHttpConnection != null && instanceHttpConnection.Gnr == gnr);
        if (forceNewList) isPrepared = false;
        AutoResetEvent ares3;
        // Lets this method wait until the UI cleanup and any new connection exist, so the code
        // below sees the connection assigned on the UI thread.
        AutoResetEvent ares1 = new AutoResetEvent(false);
        MainThread.BeginInvokeOnMainThread(() => {
            if (!busyIndicator.IsLoading) busyIndicator.setLoading(true);
            while (viewContainers.Any(vc => vc.ContentType != MainPageViewContainer.ViewContentType.GemeindeStart && vc.ContentType != MainPageViewContainer.ViewContentType.Erkunden && vc.ContentType != MainPageViewContainer.ViewContentType.KioskErkunden && vc.ContentType != MainPageViewContainer.ViewContentType.Mitteilungen && vc.ContentType != MainPageViewContainer.ViewContentType.Profil)) removeViewContainer(viewContainers.FirstOrDefault(vc => vc.ContentType != MainPageViewContainer.ViewContentType.GemeindeStart && vc.ContentType != MainPageViewContainer.ViewContentType.Erkunden && vc.ContentType != MainPageViewContainer.ViewContentType.KioskErkunden && vc.ContentType != MainPageViewContainer.ViewContentType.Mitteilungen && vc.ContentType != MainPageViewContainer.ViewContentType.Profil)); 
            int index = 0;
            // The index only advances when a child is kept, because RemoveAt shifts later children
            // down. For [A, mainLayout, B]: A is removed, mainLayout at 0 is kept (index 1), then
            // B is removed.
            while (index < rootGrid.Children.Count)
            {    
                if (rootGrid.Children[index] != (View)mainLayout) rootGrid.Children.RemoveAt(index); else index++;
            } 
            if (rootMainLayout != null)
            {
                while (index < rootMainLayout.Children.Count)
                {    
                    // Only the left border, the center layout and the right border survive in
                    // rootMainLayout.
                    if (rootMainLayout.Children[index] != (View)leftSideLayoutBorder && rootMainLayout.Children[index] != (View)alRoot && rootMainLayout.Children[index] != (View)rightSideLayoutBorder) rootMainLayout.Children.RemoveAt(index); else index++;
                } 
            }
            // With animations disabled, opacity is set directly; otherwise FadeTo with a duration
            // of 0 applies it at once.
            if (!App.IsAnimationEnabled())
                mainLayout.Opacity = 1;
            else
                mainLayout.FadeTo(1, 0, null);
            innerLayout.viewMove(MainPageViewContainer.ViewParking.Right, true, true);
            if (!isPrepared) instanceHttpConnection = new Gem2GoHttpConnection(gnr, (int)App.CurrentLanguage, Tools.instanceRootDomain);
            ares1.Set();
        });
        ares1.WaitOne();
        // Full preparation runs for a new positive number, and also whenever the start parameters
        // mark a push, a list campaign or an instance id, even if the community is already
        // prepared.
        if ((isPrepared == false && gnr > 0) || @params != null && (@params.isPush || @params.IsListCampain || !string.IsNullOrEmpty(@params.InstanceId)))
        {
            await new GemeindeData(App.IndependentGnr).LoadGmdConfig(gnr, false);
            // Makes sure the requested number has a favorite. If it is not in the list yet, it is
            // built from the stored community list with LastUsed set to now, and the list is
            // reloaded. If it is already a favorite, it is simply selected.
            if (Tools.currentFav.Gnr!=gnr)
            {
                if (Tools.currentFavs != null && !Tools.currentFavs.Any(a => a.Gnr == gnr))
                {
                    List<gemeindeListItem> glm = SqlDatabase.gemeindeListItemGetList();
                    if (glm!=null && glm.Any(g=>g.Gnr == gnr))
                    {
                        gemeindeFavorite gf = new gemeindeFavorite() { LastUsed = DateTime.UtcNow, Gnr = gnr }; 
                        var gli = glm.FirstOrDefault(g=>g.Gnr == gnr);
                        gf.Name = gli.Name; 
                        gf.FavImage = gli.FavImage;
                        SqlDatabase.gemeindeFavoriteAddFavorite(gf);
                        Tools.currentFav = gf;
                    }
                    Tools.currentFavs = SqlDatabase.gemeindeFavoriteGetList();
                }
                else
                {
                    if (Tools.currentFavs != null) Tools.currentFav = Tools.currentFavs.FirstOrDefault(a => a.Gnr == gnr);   
                }
            }    
            // Handles a loaded configuration whose number differs from the requested one. If no
            // favorite exists for the configured number, the favorite and its push tags are moved
            // to it. Example: requesting 100 with a configuration of 200 deletes favorite 100,
            // re-adds it as 200, rewrites positive tag numbers to 200, and continues with gnr =
            // 200.
            if (Tools.currentFav.Gnr== gnr && gnr != Tools.instanceConfig.Gnr)
            {
                if (!Tools.currentFavs.Any(a => a.Gnr == Tools.instanceConfig.Gnr))
                {
                    // The favorite is deleted under its old number before its number is changed
                    // and it is added again.
                    SqlDatabase.gemeindeFavoriteDelFavorite(Tools.currentFav);
                    Tools.currentFav.Gnr = Tools.instanceConfig.Gnr;
                    SqlDatabase.gemeindeFavoriteAddFavorite(Tools.currentFav);
                    Tools.currentFavs = SqlDatabase.gemeindeFavoriteGetList();
                    foreach (pushTags pt in SqlDatabase.gemeindePushList(gnr))
                    {
                        if (pt.Gnr > 0) pt.Gnr = Tools.instanceConfig.Gnr;
                        if (pt.OnrGnr > 0) pt.OnrGnr = Tools.instanceConfig.Gnr;
                        SqlDatabase.gemeindePushTagAdd(pt);
                    }
                    gnr = Tools.instanceConfig.Gnr;
                    Tools.currentFav = Tools.currentFavs.FirstOrDefault(a=>a.Gnr == Tools.instanceConfig.Gnr);
                }
            }    
            // Recreated even when prepared, so it uses the possibly redirected number.
            instanceHttpConnection = new Gem2GoHttpConnection(gnr, (int)App.CurrentLanguage, Tools.instanceRootDomain);
            Tools.currentFav.CustomFontSize = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelInstanceHeader).FontSize;
            // Only this one kiosk/player combination gets a factor of 0.9; every other case uses
            // 1.
            if (App.KioskGnr == 3147 && instanceHttpConnection != null && instanceHttpConnection.PlayerOnr == 226231417)
            {
                Tools.KioskFullScreenFaktor = 0.9;
            }
            else
            {
                Tools.KioskFullScreenFaktor = 1;
            }
            // In kiosk mode, when a notice-board list item exists or the layout is landscape, the
            // bottom bar is rebuilt. Portrait puts it in row 1 of the main layout and collapses
            // the left side's row. Landscape puts it in the left side layout, whose row 0 gets the
            // container height minus the bar height, and collapses the main layout's row 1.
            if (App.KioskGnr > 0)
            {
                var kioskMenuItem = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.amtstafellist || a.KachelFunktion == QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.amtstafellistfromkat);
                if (kioskMenuItem != null || LayoutDimensions.Instance.isKioskLandscape)
                {
                    MainThread.BeginInvokeOnMainThread(() => {
                        ((Grid)mainLayout.Content).Remove(BotBar);
                        if (leftSideLayout != null)  ((Grid)leftSideLayout.Content).Remove(BotBar);
                       double Botbar = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar);
                        if (!LayoutDimensions.Instance.isKioskLandscape)
                        {
                            BotBar = BotBarController.GetView(kioskMenuItem);
                            ((Grid)mainLayout.Content).RowDefinitions[1].Height = Botbar;
                            ((Grid)mainLayout.Content).Add(BotBar,0,1);
                            if (leftSideLayout != null) ((Grid)leftSideLayout.Content).RowDefinitions[1].Height = 0;
                        }
                        else
                        {
                            BotBar = BotBarController.GetViewKioskLandscape(kioskMenuItem);
                            ((Grid)leftSideLayout.Content).RowDefinitions[0].Height = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - Botbar;
                            ((Grid)leftSideLayout.Content).RowDefinitions[1].Height = Botbar;
                            ((Grid)leftSideLayout.Content).Add(BotBar,0,1);
                            ((Grid)mainLayout.Content).RowDefinitions[1].Height = 0;
                        }
                    });
                }
            }
            MainThread.BeginInvokeOnMainThread(() => {
                ThemeColor.Instance.ChangeMode(ThemeColor.Instance.eThemeMode, true, false, false);
            });
            // A push carrying a message or push id but no Onrs is treated as already handled for
            // the push-resync decision.
            if (instanceHttpConnection != null && (@params != null && (@params.MsgId != Guid.Empty || @params.PushId > 0)) && string.IsNullOrEmpty(@params.Onrs)) 
            {
                pushHandled = true;
            }
            if (Tools.IsBonusWorld && Tools.instanceConfig.HasBonusWelt)
            {
                var neighbor = Tools.GetBonusNeighborsGemeinde();
                // When the neighbor differs and this is not already a redirect, the switch
                // restarts for the neighbor with isRedirect true. It returns early, so the start
                // view, callback and tracking below are left to that call.
                if (neighbor!=gnr && !isRedirect)
                {
                    isGemeindeLoading = false;
                    MainPage_OnGemeindeSwitch(neighbor, afterPrepareOnUiThread, @params, forceNewList, true);
                    return;
                }
                Tools.instanceConfig.HasWikitude = true;
            }
            else if (Tools.IsTalberexWorld && Tools.instanceConfig.HasTalberexWelt)
            {

            }
            else
            {
                // Every world other than bonus and the second special world falls back to Default.
                Tools.eWorlds = Tools.Worlds.Default;
            }
   
            // The language id for the tracker depends on the app variant. The SOLNOREN variant has
            // one id for German and another for every other language.
            int langPiwik = App.ApplicationRunAs switch 
            {
                App.AppRunAs.Gem2GoDefault => 1511,
                App.AppRunAs.Gem2GoSOLNOREN => App.CurrentLanguage==App.Language.German?1934:1935,
                App.AppRunAs.Gem2GoBelverix => 5,
                App.AppRunAs.Gem2GoWorld => 5,
                App.AppRunAs.Gem2GoLife => 5,
                App.AppRunAs.Gem2GoCity => 5,
                _ => 1511,
            };
            // A push takes precedence over an instance id for the tracking label; without
            // parameters no label is sent.
            string track = null;
            if (@params!=null)
            {
                if (@params.isPush) track = "Push Aufruf";
                else if (!string.IsNullOrEmpty(@params.InstanceId)) track = "Beacon Aufruf";
            }
            // The world name is passed to the tracker only when it is not Default.
            Tools.piwikTracker.setupTracker(Tools.instanceConfig.MobileName, Tools.instanceConfig.MobilePiwikId, Tools.instanceConfig.Domain, (int)LayoutDimensions.Instance.appContainerWidth, (int)LayoutDimensions.Instance.appContainerHeight, Gem2GoHttpConnection.UserAgent, langPiwik, track, false, null, Tools.eWorlds!=Tools.Worlds.Default?Tools.eWorlds.ToString():null, Tools.instanceConfig.Gnr);
            // Offers the beacon list only on a plain start (no parameters), when the scanner
            // setting is on and no popup is showing.
            if (@params==null && SqlDatabase.getSetting<bool>(0, userSetting.SettingType.Beaconscannerstarted) && !App.PopUpVisible)
            {
                var mi = Tools.instanceMenuItems.FirstOrDefault(x => x.KachelFunktion == QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.beaconlist);
                if (mi!=null)
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        // PopUpVisible is set before the dialog and cleared after any answer, so a
                        // second prompt cannot stack on top. OnPlatform picks the platform's
                        // button set and the matching accepting button.
                        App.PopUpVisible = true;
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitleNote,AppResourceTexts.lblBeaconscanneraktiviert,DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Yes | App.MessageBoxButtons.No, App.MessageBoxButtons.Cancel | App.MessageBoxButtons.Ok),(sender,e)=>{
                            if (e.ButtonClicked==DeviceExtensions.OnPlatform(App.MessageBoxButtons.Yes, App.MessageBoxButtons.Yes, App.MessageBoxButtons.Ok))
                            {
                                MainPage_SwitchContent(this, new LoadContentEventArgs() { Target = SwitchTarget.GenericView, TargetFunktion = mi.KachelFunktion, SourceItemData = mi });
                            }
                            App.PopUpVisible = false;
                        });
                        });
                }
            }
            Tools.SetFavorit(Tools.instanceConfig.Gnr);
        }
        else
        {
            Logger.Log("no Tools.instanceConfig loader!!!");
            // For a number of 0 the busy indicator is hidden here; otherwise it stays until the
            // start-view step below.
            if (gnr == 0) busyIndicator.setLoading(false);
        }
        // Signalled either by gemeindeStartView.LoadData or directly in the prepared branch, so
        // the wait below ends in both cases.
        ares3 = new AutoResetEvent(false);
        Tools.piwikTracker.trackAction("v1?view=home", "Startseite");
        // Clearing these flags makes the other start views load again for the new community.
        if (!isPrepared || @params == null)
        {
            erkundenStartViewLoaded = false;
            mitteilungenStartViewLoaded = false;
            profilStartViewLoaded = false;
            kioskErkundenStartViewLoaded = false;
        }
        if (instanceHttpConnection != null && (@params != null && (@params.MsgId != Guid.Empty || @params.PushId > 0)) && string.IsNullOrEmpty(@params.Onrs)) 
        {
            pushHandled = true;
            // In the background, a valid push token gets an on-time window of 00:00 to 23:59, and
            // then the push tag sync is signalled.
            Task.Factory.StartNew(async () => {
                PushConfiguration pc = await App.GetPushConfigurationAboAsync();
                if (pc != null && pc.PushToken != null && pc.PushToken.IsValidMicrosoftToken())
                {
                    await App.SetPushAppOnOffZeit(pc.PushToken, new TimeSpan(0, 0, 0), new TimeSpan(23, 59, 0));
                    if (Tools.arePushTagSync!=null) Tools.arePushTagSync.Set();
                }
            });
        }
        MainThread.BeginInvokeOnMainThread(() =>
        {
            Logger.Log("Params: " + @params);
            Logger.Log("startView loading ("+Tools.instanceConfig.Gnr+")...");
            if (!viewContainers.Any(a => a == gemeindeStartViewViewContainer)) viewContainers.Add(gemeindeStartViewViewContainer);
            // A prepared community opened with parameters keeps its start view; the event and the
            // busy indicator are then handled directly.
            if (!isPrepared || @params == null) gemeindeStartView.LoadData(instanceHttpConnection,true,false,ares3,busyIndicator,true);
            else
            {
                if (ares3!=null) ares3.Set();
                busyIndicator?.setLoading(false);
            }
            ReloadStatusBar();
            Logger.Log("DBG: "+viewContainers.Count+" ("+DateTime.Now+")");
        });
        // Blocks until the start view has loaded or the prepared branch has signalled.
        ares3.WaitOne();
        if (afterPrepareOnUiThread != null) MainThread.BeginInvokeOnMainThread(afterPrepareOnUiThread);
        // A resync is requested only when no push-specific handling happened above.
        pushNeedResync = !pushHandled;
        if (Tools.arePushTagSync != null) Tools.arePushTagSync.Set();
        Task.Factory.StartNew(() =>
        {
            if ((isPrepared == false && gnr > 0) || (@params != null && @params.isPush))
            {
                Dictionary<string,string> splitEvent = new Dictionary<string, string>();
                splitEvent.Add("gemeinde", Tools.instanceConfig.MobileName);
                App.LogEvent("startCommunity",splitEvent);
                // The tracking choice is reported once: after logging it, the marker setting is
                // set back to "0".
                if (DeviceInfo.Platform == DevicePlatform.iOS && SqlDatabase.getSetting<string>(0, userSetting.SettingType.IOSTranparentTrackingTrack) == "1")
                {
                    bool appTransparentTracking = SqlDatabase.getSetting<bool>(0, userSetting.SettingType.IOSTranparentTracking); 
                    Dictionary<string,string> splitEvent2 = new Dictionary<string, string>();
                    splitEvent2.Add("enabled", appTransparentTracking?"1":"0");
                    App.LogEvent("iosAppTracking",splitEvent2);
                    Tools.piwikTracker.trackAction(null,"App Tracking Transparency "+(appTransparentTracking?"akzeptiert":"abgelehnt"));
                    SqlDatabase.setSetting<string>(0, userSetting.SettingType.IOSTranparentTrackingTrack,"0");
                }
            }
        });
        Task.Factory.StartNew(async () =>
        {
            // The data source list loads in the background and is not awaited.
            LoadDatenquellenList();
        });
        Logger.Log("OnGemeindeSwitch finish!");
        // Cleared at the end, just as it is before the bonus-world redirect.
        isGemeindeLoading = false;
    }
}
