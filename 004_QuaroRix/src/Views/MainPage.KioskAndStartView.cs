/*
 * Kiosk-mode and start-screen behaviour of the main page: message box redirects, the linker
 * overlay, idle-timeout resets, a watchdog task, periodic alive reports, hourly background
 * downloads, rebuilding the community start view and accessibility scaling. StartKioskGuard runs a
 * background loop that coordinates with ResetIdleTimeout through the shared Tools.KioskEndTask
 * flag and wait handles. It also starts two repeating timers at most once each, guarded by Tools
 * flags. LoadStartView reorders both mainContainer's children and viewContainers so that the start
 * container ends up visible, with the other containers parked to the left.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using static QuaroRix.Sql.userSetting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static QuaroRix.Data.SqlDatabase;
using static QuaroRix.Json.jsonGmdKonfig;
using static QuaroRix.BelraZo.IconImage;
using static QuaroRix.Texts.AppResourceTexts;
using Microsoft.Maui.Layouts;

namespace QuaroRix.Views
{
    public partial class MainPage : ContentPage
    {
        #region Fields

        /// <summary>
        /// Static, so it is shared by every MainPage instance; the hourly kiosk tick creates it
        /// lazily and reuses it, so a download that is still running is not restarted.
        /// </summary>
        public static OfflineDownloader offlineDownloader= null;

        #endregion Fields
        #region Methods

        /// <summary>
        /// The content switches to the bottom info sheet first. The callback then runs on a
        /// background task with the clicked button wrapped in a MessageBoxResult, so this method
        /// returns without waiting for the callback.
        /// </summary>
        public void MessageBoxDialogRedirect(App.MessageBoxButtonCallback callback, App.MessageBoxButtons ButtonClicked)
        {
            this.MainPage_SwitchContent(this, new LoadBottomInfoSheetEventArgs());
            if (callback != null) { Task.Factory.StartNew(async delegate { callback(this, new App.MessageBoxResult() { ButtonClicked = ButtonClicked }); }); }
        }

        public void ShowLinkerPanel(string HeaderText, string Link)
        {
            // Only one linker overlay exists at a time; calls made while one is shown are ignored.
            if (overlayKioskLinker != null)
                return;
            overlayKioskLinker = new OverlayKioskLinker(HeaderText, Link, instanceHttpConnection);
            // Closing goes through RemoveLinkerPanel, which clears the field so that a later
            // ShowLinkerPanel call can create a new overlay.
            overlayKioskLinker.CloseOverlay += () => { RemoveLinkerPanel(); };
            // Inserting at the busy indicator's index puts the overlay just below it in child
            // order, so the indicator still draws on top.
            this.alRoot.Children.Insert(this.alRoot.Children.IndexOf(this.busyIndicator), overlayKioskLinker);
            overlayKioskLinker.AnimateEmailAndQrCode();
        }

        public void RemoveLinkerPanel()
        {
            if (overlayKioskLinker != null)
            {
                this.alRoot.Children.Remove(overlayKioskLinker);
            }

            // The field is cleared even if it was already null, so the guard in ShowLinkerPanel
            // always passes afterwards.
            overlayKioskLinker = null;
        }

        /// <summary>
        /// Bindable bool with default false and two-way binding mode.
        /// </summary>
        public static readonly BindableProperty RemovePanGestureRecognizerProperty =
            BindableProperty.Create("RemovePanGestureRecognizer", typeof(bool), typeof(MainPage), false, BindingMode.TwoWay, null);
        void reloadGmdConfig(bool forceNewList = false)
        {
            // The connection is dropped before switching to the configured community number;
            // forceNewList is passed through unchanged.
            instanceHttpConnection = null;
            this.MainPage_OnGemeindeSwitch(Tools.instanceConfig.Gnr, delegate
            {
                // Completion callback: stops the busy indicator and refreshes its label.
                this.busyIndicator.setLoading(false);
                this.busyIndicator.UpdateTextLabel();
            }, null, forceNewList);
        }

        #endregion Methods
        #region Constructors

        public void DestroyMedia()
        {
            if( introViewContainers != null && introViewContainers.Count>0)
            {
                // Media is destroyed only when the first intro container holds an IntroStartView
                // whose item has IntroPage 0; other intro pages are left alone.
                if (introViewContainers[0].Content != null && ((IntroStartView)introViewContainers[0].Content).itemData.IntroPage == 0)
                {
                    ((IntroStartView)introViewContainers[0].Content).DestroyMedia();
                }
            }
            
        }

        public void ResetIdleTimeout()
        {
            if (Tools.areIdleTimer != null)
            {
                // The flag is set before signalling, so a thread woken by Set sees that the
                // session was ended.
                Tools.KioskEndTask = true;
                Tools.areIdleTimer.Set();
                if (taskIdleTimer != null)
                {
                    taskIdleTimer = null;
                }
            }
            // The idle wait handle is discarded, so a new idle timer has to create its own handle
            // before it can be signalled again.
            Tools.areIdleTimer = null;
            ResumeTasks();
        }

        public void StartKioskGuard()
        {
            // START KIOSK WATCHDOG
            if (App.KioskGnr > 0)
            {
                // The previous guard task and wait handle are dropped and replaced; the loop below
                // keeps running only while areKioskGuard is non-null and the app is not sleeping.
                Logger.Log("GUARD STARTED");
                taskGuard = null;
                areKioskGuard = null;
                areKioskGuard = new AutoResetEvent(false);
                try
                {
                    taskGuard = Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            int Ticker = 0;
                            while (!App.appIsSleeping && areKioskGuard != null)
                            {
                                Logger.Log("GUARD RUNNING " + Ticker);
                                // Waits up to 2000 ms per pass unless the handle is signalled
                                // earlier, so Ticker counts roughly two-second steps.
                                areKioskGuard.WaitOne(2000);
                                Ticker++;
                                // While an ended session is flagged, every 5 ticks (5 × 2 s = 10
                                // s) the tasks are stopped and resumed and the count restarts.
                                // Without the flag, the loop exits after 5 ticks and the guard
                                // stops.
                                if (Tools.KioskEndTask)
                                {
                                    // TIMEOUT, SESSION LÄUFT
                                    if (Ticker >= 5) // 10 Sekunden Guard
                                    {
                                        StopTasks(true);
                                        ResumeTasks();
                                        Ticker = 0;
                                    }
                                }
                                else
                                {
                                    // KEIN TIMEOUT,IDLE TIMER LÄUFT NICHT
                                    if (Ticker >= 5)
                                    {
                                        break;
                                    }
                                }
                            }
                            Logger.Log("GUARD STOPPED");
                        }
                        catch (Exception e)
                        {
                        }
                    });
                }
                catch (Exception s)
                {
                }
                // SEND TG ALIVE 
                if (!Tools.aliveTrigger)
                {
                    int tgnr = getSetting(0, SettingType.KioskPlayerOnr, 0);
                    if (tgnr > 0)
                    {
                        Tools.aliveTrigger = true;
                        // Fires every 5 minutes; returning true keeps the timer repeating.
                        Device.StartTimer(TimeSpan.FromMinutes(5), () =>
                        {
                            Task.Factory.StartNew(async () =>
                            {
                                int tlogOnr = int.MinValue;
                                try
                                {
                                    // The number is read again on each tick, so a cleared setting
                                    // (0) stops the reports without stopping the timer; errors
                                    // from the report are ignored.
                                    tlogOnr = getSetting(0, SettingType.KioskPlayerOnr, 0);
                                    if (tlogOnr > 0)
                                    {
                                        await this.instanceHttpConnection.setKioskLastSeen(tlogOnr, App.KioskGnr);
                                    }
                                }
                                catch (Exception e)
                                {
                                }
                            });
                            return true;
                        });
                    }
                }
                // Same once-only pattern for the background prefill, guarded by
                // Tools.preFillTrigger and the same player-number setting.
                if (!Tools.preFillTrigger)
                {
                    int tgnr = getSetting(0, SettingType.KioskPlayerOnr, 0);
                    if (tgnr > 0)
                    {
                        Tools.preFillTrigger = true;
                        kioskBackgroundDownloader = this.Dispatcher.CreateTimer();
                        // 3600 seconds, so the tick runs hourly on the page dispatcher.
                        kioskBackgroundDownloader.Interval = TimeSpan.FromSeconds(3600);
                        kioskBackgroundDownloader.Tick += (s, e) =>
                        {
                            Task.Factory.StartNew(async () =>
                            {
                                // Nothing is downloaded while the app is sleeping.
                                if (App.appIsSleeping)
                                    return;
                                // A new run starts only when no downloader exists or the existing
                                // one is not running.
                                if (offlineDownloader == null || !offlineDownloader.isRunning)
                                {
                                    if (offlineDownloader == null) offlineDownloader = new OfflineDownloader(instanceHttpConnection);
                                    offlineDownloader.DownloadFotos = true;
                                    offlineDownloader.filterKachelList = true;
                                    // Any earlier map download token is cancelled and the
                                    // downloader stopped before a fresh token is set for this run.
                                    if (offlineDownloader.ctsMapDownload != null)
                                        offlineDownloader.ctsMapDownload.Cancel();
                                    offlineDownloader.Stop();
                                    offlineDownloader.ctsMapDownload = new CancellationTokenSource();
                                    bool front = false;
                                    DateTime lastDownload = getSetting(0, SettingType.LastMapDownload, DateTime.MinValue);
                                    // Map coordinates are passed only when no map download is
                                    // recorded or the last one is more than 300 days old. Example:
                                    // a download 400 days ago gives a date 100 days ago, which is
                                    // before now, so front is true and today is stored. Otherwise
                                    // both coordinates are double.MinValue.
                                    if (lastDownload == DateTime.MinValue || lastDownload.AddDays(300) < DateTime.Now)
                                    {
                                        front = true;
                                        setSetting(0, SettingType.LastMapDownload, DateTime.Now);
                                    }
                                    offlineDownloader.Start(false, front ? Tools.instanceConfig.Latitude : double.MinValue, front ? Tools.instanceConfig.Longitude : double.MinValue);
                                }

                            });
                        };
                        kioskBackgroundDownloader.Start();
                    }
                }
            }
        }
        private void LoadStartView()
        {
            cleanViewContainer(false);
            // Without any containers, the start view is not built and the bottom bar is left
            // unchanged.
            if (this.viewContainers.Any())
            {


                // get the gemeindstart container or create one
                MainPageViewContainer loadingPage = null;
                bool isAlreadyOnStartPage = false;
                if (!this.viewContainers.Any(a => a.ContentType == MainPageViewContainer.ViewContentType.GemeindeStart))
                {
                    // A new start container is created visible-parked but fully transparent, so it
                    // does not flash before it is moved into place.
                    MainPageViewContainer gemeindeStartContainer = new MainPageViewContainer
                    {
                        Content = gemeindeStartView,
                        ContentType = MainPageViewContainer.ViewContentType.GemeindeStart,
                        ParkPosition = MainPageViewContainer.ViewParking.Visible,
                        Opacity = 0,
                    };
                    loadingPage = gemeindeStartContainer;
                    addViewContainer(gemeindeStartContainer, true);

                }
                else
                {
                    loadingPage = this.viewContainers.FirstOrDefault(f => f.ContentType == MainPageViewContainer.ViewContentType.GemeindeStart);
                    isAlreadyOnStartPage = true;
                }

                // if rederict from og container, rediret to first page and play animation to gemeinde startpage
                if (loadingPage != null && loadingPage.Content != null)
                {
                    // Hidden when newly created, or when an existing start container is parked
                    // off-screen.
                    if (!isAlreadyOnStartPage || loadingPage.ParkPosition != MainPageViewContainer.ViewParking.Visible)
                        loadingPage.Opacity = 0;

                    // Removing and re-adding puts the start container above the other children
                    // with innerLayout on top of it, and moves it to the end of viewContainers.
                    mainContainer.Children.Remove(innerLayout);
                    mainContainer.Children.Remove(loadingPage);
                    this.viewContainers.Remove(loadingPage);

                    mainContainer.Children.Add(loadingPage);
                    mainContainer.Children.Add(innerLayout);
                    this.viewContainers.Add(loadingPage);

                    // Back navigation is blocked while the containers are moved.
                    loadingPage.viewMove(MainPageViewContainer.ViewParking.Visible, false, true);
                    backButtonBlocked = true;
                    loadingPage.Opacity = 1;

                    // Once the start container is visible, every other container is parked to the
                    // left.
                    if (loadingPage.ParkPosition == MainPageViewContainer.ViewParking.Visible)
                    {
                        foreach (MainPageViewContainer otherViewContainers in this.viewContainers)
                        {
                            if (otherViewContainers != loadingPage)
                                otherViewContainers.viewMove(MainPageViewContainer.ViewParking.Left, false, true);
                        }
                    }
                    backButtonBlocked = false;
                }

                // The bottom bar switches to the home button layout.
                this.BotBarController.SetBarButtons(TapImageType.HomeButton);
            }
        }

        #endregion Constructors
        public void InitHandicappedView(gemeindeKonfig gmdKonfig)
        {
            // The background image is shown only in kiosk mode with a handicapped background photo
            // configured; in every other case an existing visible background is cleared and
            // hidden.
            if (App.KioskGnr > 0 && gmdKonfig != null && !String.IsNullOrEmpty(gmdKonfig.HandicappedBgFoto))
            {
                alBgImg.Children.Clear();
                alBgImg.IsVisible = true;
                CachedImageFF bgImg = new CachedImageFF(false, true) { Aspect = Aspect.Fill, BackgroundColor = Colors.Transparent };
                Converters.ImageSourceValueConverter imgConverter = new Converters.ImageSourceValueConverter()
                {
                    PreferedWidth = (int)LayoutDimensions.Instance.appContainerWidthCurrent,
                    PreferedHeight = (int)LayoutDimensions.Instance.appContainerHeightCurrent
                };
                // The image is requested at the current app container width and height.
                bgImg.UrlSource = imgConverter.getResizedImageUrl(gmdKonfig.HandicappedBgFoto, imgConverter.PreferedWidth, imgConverter.PreferedHeight, true, false);
                // With SizeProportional, width and height 1 mean the full layout size, while x and
                // y stay absolute at 0.
                AbsoluteLayout.SetLayoutBounds(bgImg, new Rect(0, 0, 1, 1));
                AbsoluteLayout.SetLayoutFlags(bgImg, AbsoluteLayoutFlags.SizeProportional);
                alBgImg.Children.Add(bgImg);
                // Kept out of the accessibility tree so screen readers skip the decorative
                // background.
                AutomationProperties.SetIsInAccessibleTree(bgImg, false);
            }
            else
            {
                // destroy image
                if (alBgImg != null && alBgImg.IsVisible)
                {
                    alBgImg.Children.Clear();
                    alBgImg.IsVisible = false;
                }
            }
        }
        public void InitHandicappedStartupScreen(gemeindeKonfig gmdKonfig)
        {
            if (App.KioskGnr > 0 && gmdKonfig != null)
            {
                // ReduceSize is a percentage; for example, 80 gives a factor of 0.8.
                if (gmdKonfig.EnableHandicappedScreenStartup)
                {
                    // percentage accesability as %
                    LayoutDimensions.Instance.reduzeFaktor = ((double)gmdKonfig.ReduceSize) / 100;

                }
                else if (Tools.KioskFullScreenFaktor < 1)
                {
                    // on FullScreen startup prescale app
                    LayoutDimensions.Instance.reduzeFaktor = Tools.KioskFullScreenFaktor;
                }
                // With a factor below 1 the background becomes black behind the scaled content,
                // then the layout is reloaded and the view containers are cleaned.
                if (LayoutDimensions.Instance.reduzeFaktor < 1)
                {
                    if (LayoutDimensions.Instance.reduzeFaktor < 1)
                    {
                        this.Content.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("Black"));
                    }
                    else
                        this.Content.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
                    ReloadLayout(true);
                    cleanViewContainer(true);
                }
            }
        }
    }
}
