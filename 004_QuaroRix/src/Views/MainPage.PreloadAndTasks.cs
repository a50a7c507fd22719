/*
 * Preloads the page's start views and runs two background loops: one keeps the server's push
 * subscription in step with local tags and the user's interests, the other counts down kiosk
 * inactivity and rotates kiosk playlists. ResumeTasks starts each loop at most once, guarded by
 * the AutoResetEvent it stores in Tools (arePushTagSync, areIdleTimer). StopTasks wakes the loops
 * through the same events and nulls them, so a later ResumeTasks can start fresh loops. The
 * PushTag* methods only raise pushNeedResync and signal the sync loop. The loop then does the work
 * on its own thread. UI changes from either loop are sent to the main thread with
 * MainThread.BeginInvokeOnMainThread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using QuaroRix.Json;
using QuaroRix.Data;
using QuaroRix.Sql;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Controls;
using QuaroRix.Events;
using System.Runtime.CompilerServices;

namespace QuaroRix.Views;

public partial class MainPage : ContentPage
{
    #region Preload initial Views
    /// <summary>
    /// Can be called again: each view is built and given its handlers only while its field is null,
    /// so repeat calls reuse it and never attach a second handler. LoadData runs on every call.
    /// Which views load depends on App.KioskGnr (0 means no kiosk) and on LayoutDimensions.
    /// </summary>
    private void PreloadStartViews()
    {
        // The loaded flags are cleared on a worker thread, and view work is then queued to the
        // main thread. A flag therefore stays false from this call until that view raises
        // ContentLoaded again.
        Task.Factory.StartNew(async () =>
        {

            erkundenStartViewLoaded = false;
            mitteilungenStartViewLoaded = false;
            profilStartViewLoaded = false;

            // Kiosk
            kioskErkundenStartViewLoaded = false;

            
                // View construction, handler wiring and Grid changes must run on the UI thread, so
                // all of it is queued here.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Erkunden-View
                    #region erkundenStartView laden
                    if (!LayoutDimensions.Instance.isKioskLandscape)
                    {
                        // In kiosk landscape only the kiosk explore view loads; otherwise the
                        // normal one does. Each sets its own loaded flag.
                        if (erkundenStartView == null)
                        {
                            erkundenStartView = new ErkundenStartView();
                            erkundenStartView.ContentLoaded += (s, ef) =>
                            {
                                erkundenStartViewLoaded = true;
                                Logger.Log.Invoke("Erkunden loaded");
                            };
                        }

                        // Reloads the data on every preload, even when the view already existed.
                        erkundenStartView.LoadData(instanceHttpConnection, Tools.instanceMenuGroups);
                    }
                    else
                    {
                        // The kiosk landscape branch uses its own view and its own flag,
                        // kioskErkundenStartViewLoaded.
                        if(kioskErkundenStartView == null)
                        {
                            kioskErkundenStartView = new KioskLandscapeErkundenStartView();
                            kioskErkundenStartView.ContentLoaded += (s, ef) =>
                            {
                                kioskErkundenStartViewLoaded = true;
                                Logger.Log.Invoke("Kiosk Erkunden loaded");
                            };
                        }

                        kioskErkundenStartView.LoadData(instanceHttpConnection, Tools.instanceMenuGroups);
                    }
                    #endregion

                #region mitteilungenStartView laden
                // Messages load only when no kiosk is set (KioskGnr 0). In kiosk mode
                // mitteilungenStartViewLoaded stays false after the reset above.
                if (App.KioskGnr == 0)
                    {
                        if (mitteilungenStartView == null)
                        {
                            mitteilungenStartView = new MitteilungenStartView();
                            mitteilungenStartView.ContentLoaded += (s, ef) =>
                            {
                                mitteilungenStartViewLoaded = true;
                                Logger.Log.Invoke("Mitteilungen loaded");
                            };
                        }

                        mitteilungenStartView.LoadData(instanceHttpConnection);
                    }
                    #endregion

                    #region profilStartView laden
                    // The profile view loads in every mode, kiosk or not.
                    if (profilStartView == null)
                    {
                        profilStartView = new ProfilStartView();
                        profilStartView.ContentLoaded += (s, ef) =>
                        {
                            profilStartViewLoaded = true;
                            Logger.Log.Invoke("Profil loaded");
                        };
                    }

                    // The second argument differs from the kiosk and landscape start views, which
                    // pass false here.
                    profilStartView.LoadData(instanceHttpConnection, true);
                    #endregion
                    #region Kiosk
                    // The kiosk start and nav views exist only when a kiosk Gemeinde is set. They
                    // are placed into the side layouts only when first created.
                    if (App.KioskGnr != 0)
                {
                    #region Kiosk Startview
                    if (kioskStartView == null)
                    {
                        kioskStartView = new KioskLandscapeStartView();
                        kioskStartView.SwitchContent += (s, e) =>
                        {
                            // Navigation clears the view container first, except when the target
                            // is ResetIdleTimeout, which leaves the UI as it is. Args of any other
                            // type are forwarded without the clean.
                            if (e is LoadContentEventArgs && ((LoadContentEventArgs)e).Target != LoadContentEventArgs.SwitchTarget.ResetIdleTimeout)
                            {
                                cleanViewContainer(); // UI-relevanter Clean => erst bei resetIdleTimeout!
                            }

                            MainPage_SwitchContent(s, e);
                        };
                        kioskStartView.ContentLoaded += (s, ef) =>
                        {
                            Logger.Log.Invoke("Kiosk Startview loaded");
                        };

                        // Kiosk: +++++++++++++++++++++++++++++++++++++++++++++++++++++
                        if (leftSideLayout != null)
                        {
                            ((Grid)leftSideLayout.Content).Add(kioskStartView, 0, 0);
                        }
                    }
                    #endregion
                    // Reloads on every preload, so placing the view in leftSideLayout happens only
                    // once, at creation.
                    kioskStartView.LoadData(instanceHttpConnection, false);

                    #region Kiosk Navview
                    if (kioskNavView == null)
                    {
                        kioskNavView = new KioskLandscapeNavView();
                        // Navigation from the nav view goes straight to MainPage_SwitchContent,
                        // with no container clean first.
                        kioskNavView.SwitchContent += MainPage_SwitchContent;
                        kioskNavView.ContentLoaded += (s, ef) =>
                        {
                            Logger.Log.Invoke("Kiosk Erkunden loaded");
                        };

                        // Kiosk: +++++++++++++++++++++++++++++++++++++++++++++++++++++
                        if (rightSideLayout != null)
                        {
                            ((Grid)rightSideLayout.Content).Clear();
                            ((Grid)rightSideLayout.Content).Add(kioskNavView, 0, 0);
                        }
                    }
                    #endregion

                    // The right side Grid is cleared only when the nav view is first created.
                    // Later calls just reload its data.
                    kioskNavView.LoadData(instanceHttpConnection);
                    }
                    #endregion

                #region landscape
                    // The landscape start view applies only outside kiosk mode and only in a
                    // landscape layout.
                    if (App.KioskGnr == 0 && LayoutDimensions.Instance.isLandscape)
                    {
                        if (landscapeStartView == null)
                        {
                            landscapeStartView = new LandscapeStartView();
                            // A Gemeinde switch from this view reloads the start view and then
                            // switches the Gemeinde. When a bottomInfoSheet was passed, it is
                            // opened in the callback that runs after the switch.
                            landscapeStartView.GemeindeSwitch += (gnr, redirectToStartPage, bottomInfoSheet) =>
                            {
                                MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                    LoadStartView();
                                    MainPage_OnGemeindeSwitch(gnr, () =>
                                    {
                                        if (bottomInfoSheet != null)
                                        {
                                            MainPage_SwitchContent(this, bottomInfoSheet);
                                        }


                                    }, null, false, false);
                                });
                            };
                            landscapeStartView.SwitchContent += (s, e)
                            => {
                                // Same rule as the kiosk start view: clean the container before
                                // navigating, unless the target is ResetIdleTimeout.
                                if (e is LoadContentEventArgs && ((LoadContentEventArgs)e).Target != LoadContentEventArgs.SwitchTarget.ResetIdleTimeout)
                                    {
                                        cleanViewContainer(); // UI-relevanter Clean => erst bei resetIdleTimeout!
                                    }

                                    MainPage_SwitchContent(s, e);

                                };
                            landscapeStartView.ContentLoaded += (s, ef) =>
                            {
                                Logger.Log.Invoke("Landscape Startview loaded");
                            };

                            // im "normalen" Mode diese SW sauber ins Layout einfügen
                            if (leftSideLayout != null)
                            {
                                ((Grid)leftSideLayout.Content).Add(landscapeStartView, 0, 0);
                            }
                        }

                        // Reloads on every call, like the other views. Placing it in
                        // leftSideLayout happens only on first creation.
                        landscapeStartView.LoadData(instanceHttpConnection, false);
                    }
                    #endregion

                // Runs on the main thread after all the view loads above have been started, not
                // after they finish.
                if (LayoutDimensions.Instance.showShowCase)
                {
                    AskUserForLandscapeUse();
                }
            });
        });
    }
    #endregion

    #region Preload Views
    private async void LoadDatenquellenList()
    {
        Tools.GetDatenquelleList(instanceHttpConnection, int.MinValue);
    }
    #endregion

    #region Task: PushTags Sync

    /// <summary>
    /// Setzen der Variable pushNeedResync z.B nach dem Wechsel
    /// der Gemeinde. Sie führt sobald die Taskschleife den nächsten
    /// Durchlauf macht zum PushSync
    /// </summary>
    private void PushTagSync()
    {
        // The flag must be set before the event. The loop tests pushNeedResync right after it
        // wakes, and would go back to an unbounded wait if it still read false. If the loop is not
        // running (event null), the flag stays set and the first pass after ResumeTasks picks it
        // up.
        this.pushNeedResync = true;
        if (Tools.arePushTagSync != null)
        {
            Tools.arePushTagSync.Set();
        }
    }

    private void PushTagAdd()
    {
        // Same two steps as PushTagSync: mark a resync and wake the loop if it exists.
        this.pushNeedResync = true;
        if (Tools.arePushTagSync != null)
        {
            Tools.arePushTagSync.Set();
        }
    }

    private void PushTagDel()
    {
        // Same two steps as PushTagSync. The deletion itself is not done here.
        this.pushNeedResync = true;
        if (Tools.arePushTagSync != null)
        {
            Tools.arePushTagSync.Set();
        }
    }

    /// <summary>
    /// Setzen der Injection-Variable pushNeedResync um außerhalb der Schleife
    /// den Sync durchzuführen. Die Funktion wird aufgerufen wenn außerhalb
    /// der Schleife Push-Tags angepasst (Favoriten) wurden bzw. nachträglich 
    /// Interessens-Typos addiert wurden (InteressenView)
    /// </summary>
    /// <param name="gnrsToSync"></param>
    private void PushTagSyncNeighbor(List<int>? gnrsToSync)
    {
        // Runs on a worker thread and handles the Gemeinden one after another, blocking on each
        // setPush result. A null list does nothing, and pushNeedResync is not touched.
        Task.Factory.StartNew(() =>
        {
            if (gnrsToSync != null)
            {
                foreach (int gnr in gnrsToSync)
                {
                    var pushTags = QuaroRix.Data.SqlDatabase.gemeindePushList(gnr);
                    // Overwritten on each pass, so afterwards Tools.pushTagsGemeinde holds the
                    // tags of the last gnr in the list.
                    Tools.pushTagsGemeinde = pushTags;

                    // Unlike the main loop, this call passes the gnr explicitly and does not
                    // change isInitialRegister or pushNeedReset afterwards.
                    bool updateSync = instanceHttpConnection.setPush(pushTags, this.isInitialRegister, this.pushNeedReset, gnr).Result;

                    Logger.Log.Invoke("Tags: " + pushTags.Count.ToString() + " - Update: " + updateSync.ToString());
                }
            }
        });
    }
    #endregion

    /// <summary>
    /// Methode wird immer ausgeführt wenn die MainPage aus dem Hintergrund (Background) 
    /// geholt wird. Jede Funktionalität, die "back to life" gebracht werden soll, muss hier beschrieben sein (Tasks z.B.)
    /// </summary>
    public void ResumeTasks()
    {
        // 1. Checkroutine
        //    Wohnortwechsel und Push-Fav werden hier überprüft. Läuft wieder im Hintergrund, muss bei Start der Mainpage übernommen werden.
        if (App.KioskGnr == 0 && Tools.arePushTagSync == null)
        {
            // Creating the event also marks the loop as running: the check above prevents a second
            // loop until StopTasks nulls it. Kiosk mode (KioskGnr not 0) never starts this loop.
            Tools.arePushTagSync = new AutoResetEvent(false);
            // StopTasks signals this event and then waits on this task. That wait finishes only
            // after the loop ends, which happens once App.appIsSleeping is true.
            this.taskPushTagSync = Task.Factory.StartNew(() =>
            {
                var lastSyncFailed = false;
                while (!App.appIsSleeping)
                {
                    if (this.pushNeedResync)
                    {
                        // Starts pessimistic. If the Gnr or registration check below fails, the
                        // value stays true and pushNeedResync stays set. The loop then retries
                        // every 5 seconds until, for example, a DeviceRegistrationId is available.
                        lastSyncFailed = true;

                        #region pushNeedResync
                        // A sync needs a device registration id, plus either a selected Gemeinde
                        // (Gnr > 0) or a pending reset.
                        if ((Tools.instanceConfig.Gnr > 0 || this.pushNeedReset) &&
                            !string.IsNullOrEmpty(Gem2GoHttpConnection.DeviceRegistrationId))
                        {
                            // Cleared before the work starts, so a PushTag* call made during this
                            // sync sets the flag again and causes one more pass.
                            this.pushNeedResync = false;

                            bool updateSync = false;
                            try
                            {

                                // When no connection exists and a reset is requested, a connection
                                // for Gemeinde 0 is built so the reset can still be sent.
                                if (instanceHttpConnection == null && pushNeedReset)
                                {
                                    instanceHttpConnection = new Gem2GoHttpConnection(
                                        0,
                                        (int)App.CurrentLanguage,
                                        Tools.instanceRootDomain,
                                        false
                                    );
                                }


                                // The interest reconciliation needs a session. Without one, the
                                // sync below still sends the stored tags as they are.
                                if (!string.IsNullOrEmpty(instanceHttpConnection.SessionId))
                                {
                                    List<jsonInteressenItem> lsInteressen = instanceHttpConnection.getDataList<jsonInteressenItem>(
                                        "userinteressen", [ new("useronr", instanceHttpConnection.UserOnr.ToString())]).Result;

                                    if (lsInteressen != null)
                                    {
                                        // Im ersten Schritt A) fehlende Push-Tags hinzufügen, B) Nur Typo-Pushs übrig lassen im zweiten Schritt (Deaktivierung 
                                        var gemeindePushTags = SqlDatabase.gemeindePushList(Tools.instanceConfig.Gnr);
                                        // A null tag list is treated as empty, so every interest
                                        // then becomes a new tag.
                                        if (gemeindePushTags == null) gemeindePushTags = new List<Sql.pushTags>();

                                        // The stale candidates are every typo-based tag plus the
                                        // standard tag: Onr < 1, FunktionTypId < 1, and no TypoOnr
                                        // or HnrId. Tags bound to an Onr, a FunktionTypId or an
                                        // HnrId without a TypoOnr are never candidates, so this
                                        // loop never deletes them. Each tag still backed by an
                                        // interest is removed from the list below, and whatever
                                        // remains is deleted. Example: stored typo tags A and B
                                        // plus the standard tag, with interests standard and A,
                                        // leaves only B to delete.
                                        var lStalePushTags = gemeindePushTags.Where(w => !string.IsNullOrEmpty(w.TypoOnr) || (w.Onr < 1 && w.FunktionTypId < 1 && string.IsNullOrEmpty(w.TypoOnr) && string.IsNullOrEmpty(w.HnrId))).ToList();
                                        List<Sql.pushTags> newPushTags = new List<Sql.pushTags>();

                                        // Used only to look up gsonr for new typo tags. If the
                                        // list is null or has no matching onr, the new tag gets
                                        // Onr 0.
                                        var lInteressenList = instanceHttpConnection.getDataList<jsonInteressenItem>("interessenlistvereine").Result;

                                        foreach(var interesse in lsInteressen)
                                        {
                                            if (interesse.isStandard)
                                            {
                                                var stdInteresse = gemeindePushTags.Where(x => x.Onr < 1 && x.FunktionTypId < 1 && string.IsNullOrEmpty(x.TypoOnr) && string.IsNullOrEmpty(x.HnrId)).FirstOrDefault();
                                                if (stdInteresse == null)
                                                {
                                                    // Onr 0 and FunktionTypId int.MinValue both satisfy
                                                    // the standard test (< 1 with no TypoOnr or HnrId).
                                                    // The next pass therefore finds this tag as the
                                                    // existing standard tag instead of adding another.
                                                    stdInteresse = new Sql.pushTags()
                                                    {
                                                        Gnr = instanceHttpConnection.Gnr,
                                                        Onr = 0,
                                                        FunktionTypId = int.MinValue
                                                    };
                                                    newPushTags.Add(stdInteresse);
                                                }
                                                else
                                                {
                                                    // The standard interest still exists, so its tag is
                                                    // kept.
                                                    lStalePushTags.Remove(stdInteresse);
                                                }
                                            }
                                            else
                                            {
                                                // Typo interests are matched on TypoOnr against the
                                                // interest's onr. A match keeps the tag; no match
                                                // creates a new one.
                                                var pushInteresse = gemeindePushTags.Where(x => x.TypoOnr == interesse.onr).FirstOrDefault();
                                                if (pushInteresse == null)
                                                {
                                                    var vereinInteresse = lInteressenList != null ? lInteressenList.Where(f => f.onr == interesse.onr).FirstOrDefault() : null;
                                                    pushInteresse = new Sql.pushTags()
                                                    {
                                                        Gnr = instanceHttpConnection.Gnr,
                                                        TypoOnr = interesse.onr,
                                                        Onr = vereinInteresse != null ? vereinInteresse.gsonr:0
                                                    };
                                                    newPushTags.Add(pushInteresse);
                                                }
                                                else
                                                {
                                                    lStalePushTags.Remove(pushInteresse);
                                                }
                                            }
                                        }

                                        // Löschen der nicht mehr vorhandenen Push-Tags
                                        foreach(var item in lStalePushTags)
                                        {
                                            // Deletes the stored tags whose interest is gone.
                                            SqlDatabase.gemeindePushTagDel(item);
                                        }

                                        // Hinzufügen neuer Push-Tags
                                        foreach (var item in newPushTags)
                                        {
                                            // Each new tag goes through gemeindePushTagDel before
                                            // gemeindePushTagAdd.
                                            SqlDatabase.gemeindePushTagDel(item);
                                            SqlDatabase.gemeindePushTagAdd(item);
                                        }
                                    }
                                }

                                // Push Sync
                                var pushTags = SqlDatabase.gemeindePushList(Tools.instanceConfig.Gnr);
                                // The stored list is read again after the changes above, so the
                                // server receives the reconciled tags. The result is also
                                // published in Tools.pushTagsGemeinde.
                                Tools.pushTagsGemeinde = pushTags;
                                // Blocks this loop thread on the request. A false result, like an
                                // exception, leaves updateSync false and leads to a retry after 5
                                // seconds.
                                updateSync = instanceHttpConnection.setPush(pushTags, this.isInitialRegister, this.pushNeedReset).Result;

                                Logger.Log.Invoke("Tags: " + pushTags.Count.ToString() + " - Update: " + updateSync.ToString());

                                // With no tags, the next sync counts as an initial registration. A
                                // successful update resets this to false further down. So it
                                // carries over only when the request failed: 0 tags and updateSync
                                // false means a retry 5 s later with isInitialRegister true.
                                if(pushTags.Count == 0)
                                {
                                    this.isInitialRegister = true;
                                }

                                // Logging runs as a separate task so it does not hold up the loop.
                                // pushEnabled is "1" for at least one tag and "0" for none.
                                Task.Factory.StartNew(() =>
                                {
                                    Dictionary<string, string> eventPush = new Dictionary<string, string>();
                                    eventPush.Add("pushEnabled", pushTags.Count>0?"1":"0");

                                    App.LogEvent.Invoke("pushSubscribed", eventPush);
                                });
                            }
                            catch (Exception ex)
                            {
                                // On any failure updateSync stays false, so the resync flag is set
                                // again below.
                                Logger.Log.Invoke(ex.ToString());
                            }

                            // A reset request is used for one attempt only, whether or not that
                            // attempt succeeded.
                            pushNeedReset = false;
                            if (!updateSync)
                            {
                                pushNeedResync = true;
                            } else
                            {
                                // Success is the only path that switches to an unbounded wait, so
                                // the loop then sleeps until a PushTag* call signals it.
                                lastSyncFailed = false;
                                this.isInitialRegister = false;
                            }


                        }
                        #endregion
                    }
                    else
                    {
                        // Nothing to do, so the loop waits without a timeout.
                        lastSyncFailed = false;
                    }

                    if (Tools.arePushTagSync != null)
                    {
                        // -1 waits without a timeout, until Set is called. After a failed sync the
                        // wait ends after 5000 ms, so the retry happens at most 5 seconds later.
                        // Reset drops a signal still pending when the wait ended.
                        Tools.arePushTagSync.WaitOne(lastSyncFailed ? 5000: -1);
                        Tools.arePushTagSync.Reset();
                    }
                }
            });
        }

        // Intro-Start: Animationsende abwarten
        if(this.introGrid != null && this.introViewContainers != null && this.introViewContainers.Count == 1)
        {
            // Only a single intro container with a Default intro page has its media resumed.
            // StopTasks pauses the same case.
            var introPage = ((IntroStartView)(this.introViewContainers[0]).Content).itemData.IntroPage;
            if(introPage == introItem.eIntroPage.Default)
            {
                ((IntroStartView)(this.introViewContainers[0]).Content).PlayMedia();
            }
        }

        // Logs whether an idle timer already exists, which decides whether a new timer loop is
        // started below.
        Logger.Log.Invoke("AREIDLETIMEOUT " + (Tools.areIdleTimer != null ? "NICHT NULL" : "NULL"));
        // 2. Checkroutine
        // Idle-Timeout für erkunden Page checken (wird im Hintergrund sonst nicht arbeiten)
        if (Tools.areIdleTimer == null && App.KioskGnr > 0)
        {
            // Der Idle-Timer wird gestoppt, sobald die Ansicht in den Vordergrund kommt, den Klick-Event
            // jedoch im Hintergrund lässt, daher bei jedem Aufruf von ResumeTasks neu anlegen

            if(tgrGlobalKlick == null || this.Content.GestureRecognizers.Count == 0)
            {
                #region TGR - Tap Event
                // Global-Tap auf MainPage auslösen und jeweils Timer resetten sowie andere "AutoResets" setzen
                tgrGlobalKlick = new TapGestureRecognizer();

                // A tap while a photo, PDF or kiosk view is on top and the countdown has reached 0
                // (the kiosk is idle) leaves the idle state. It switches back to the kiosk
                // Gemeinde, optionally opens the configured exit tile, and calls ResetIdleTimeout.
                // Any other tap just restarts the countdown.
                tgrGlobalKlick.Tapped += (s, e) =>
                {
                    if (DeviceInfo.Platform == DevicePlatform.Android) App.CloseKeyboard();

                    var origResetIdleTimeout = aMain.Children.Last() is fotoView || aMain.Children.Last() is PdfFullscreenView || rootGrid.Children.Last() is kioskView || (rootMainLayout != null && rootMainLayout.Children.Last() is kioskView);
                    if (origResetIdleTimeout)
                    {
                        if (Tools.idleTimeout == 0)
                        {
                            cleanViewContainer();
                            MainPage_OnGemeindeSwitch(App.KioskGnr, () =>
                            {
                                #region OnExitScreensaver
                                // Idle-Timer läuft ab ohne daß das Kiosk-Modul sein eigenes Timeout-Handling 
                                // anbietet, dann muß statt resetting, switchen auf eine Kachel gemacht werden
                                if (kiosk != null && kiosk.exitScreensaverKachelId > 0 && Tools.instanceMenuItems != null && Tools.instanceMenuItems.Any( a => a.KachelId == kiosk.exitScreensaverKachelId))
                                {
                                    // The Any check above guarantees a match here, so mi is not
                                    // null.
                                    var mi = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelId == kiosk.exitScreensaverKachelId);

                                    this.MainPage_SwitchContent(this, new LoadContentEventArgs()
                                    {
                                        Target = LoadContentEventArgs.SwitchTarget.GenericView,
                                        TargetFunktion = mi.KachelFunktion,
                                        SourceItemData = mi
                                    });
                                }
                                #endregion
                            }, null, true, false);
                            ResetIdleTimeout();
                            return;
                        }
                    }

                    resetIdleTimer();
                };
                // The recognizer sits on the page content. The condition above rebuilds it when
                // the content has no recognizers any more, for example after the content was
                // replaced.
                this.Content.GestureRecognizers.Add(tgrGlobalKlick);
            #endregion
        }

        // Each start gets its own event. The loop runs only while Tools.areIdleTimer is still this
        // event, so replacing or nulling the event ends an older loop.
        var idleTimerEvent = new AutoResetEvent(false);
        Tools.areIdleTimer = idleTimerEvent;

            this.taskIdleTimer = Task.Factory.StartNew(() =>
            {

                // A stored player id above 0 loads that player's playlist. The first entry becomes
                // kiosk, which supplies inactivityTime and the playlists used below.
                int _kioskPlayerId = QuaroRix.Data.SqlDatabase.getSetting<int>( 0, userSetting.SettingType.KioskPlayerOnr);
                if (_kioskPlayerId > 0)
                {
                    #region Get Kiosk Playerdetails
                    try
                    {
                        Gem2GoHttpConnection loc_httpCon = new Gem2GoHttpConnection(App.KioskGnr, (int)App.CurrentLanguage,
                            Tools.instanceRootDomain, false);

                        var t = loc_httpCon.getDataList<jsonKiosk>(Gem2GoHttpConnection.Gem2GoFunktion.kioskplaylist.ToString(),
                          [
                            new("detailonr", _kioskPlayerId.ToString())
                          ]);

                        var _kioskList = t.Result;
                        if (_kioskList != null && _kioskList.Any())
                        {
                            kiosk = _kioskList[0];
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log.Invoke("Error getting Playlist: " + ex.ToString());
                        // On failure kiosk is cleared, so resetIdleTimer falls back to 300 and no
                        // playlist rotation takes place.
                        this.kiosk = null;
                    }
                    #endregion
                }

                // Called after kiosk is loaded so that its inactivityTime, if above 0, becomes the
                // first countdown.
                resetIdleTimer();
                jsonKioskPlaylist currentPlayList = null;

                // StopTasks sets this to true to end the loop. It is cleared here so that an
                // earlier stop does not end this new loop.
                Tools.KioskEndTask = false;
                while (!App.appIsSleeping && !Tools.KioskEndTask && Tools.areIdleTimer == idleTimerEvent)
                {
                    if (Tools.idleTimeout > 0)
                    {
                        // One decrement per pass, and each pass waits up to 1 second. With the
                        // default of 300, the idle branch runs about five minutes after the last
                        // reset, sooner if the event is signaled.
                        if ((--Tools.idleTimeout) == 0)
                        {
                            // IdleTimeout um nächste Playlist laden falls vorhanden
                            bool playListFound = false;
                            try
                            {
                                if (this.kiosk != null && this.kiosk.playlist != null)
                                {
                                    if (this.kiosk.playlist.Any(a => a.isInTime))
                                    {
                                        currentPlayList = currentPlayList != null ? currentPlayList : null;

                                        if (currentPlayList != null)
                                        {
                                            bool playlistFound1 = false;
                                            // Picks the next in-time playlist after the current
                                            // one. If none follows, the search below restarts at
                                            // the first in-time entry. Example: P1 and P3 are in
                                            // time, P2 is not. From P1 the next is P3; from P3 the
                                            // choice wraps back to P1.
                                            foreach (var item in this.kiosk.playlist.Skip(this.kiosk.playlist.IndexOf(currentPlayList) + 1))
                                            {
                                                if (item.isInTime)
                                                {
                                                    currentPlayList = item;
                                                    playlistFound1 = true;
                                                    break;
                                                }
                                            }

                                            if (!playlistFound1)
                                            {
                                                currentPlayList = null;
                                            }
                                        }

                                        if (currentPlayList == null)
                                        {
                                            currentPlayList = this.kiosk.playlist.Where(w => w.isInTime).FirstOrDefault();
                                        }

                                        playListFound = true;

                                        MainThread.BeginInvokeOnMainThread(() =>
                                        {
                                            // When a kiosk view is already on top of rootGrid or
                                            // rootMainLayout, only its playlist is switched in
                                            // place and the rest of the UI is left alone.
                                            if (rootGrid.Children.Last() is kioskView)
                                            {
                                                ((kioskView)rootGrid.Children.Last()).initialize = false;
                                                ((kioskView)rootGrid.Children.Last()).SwitchPlaylist(currentPlayList, kiosk);
                                                return;
                                            }

                                            if (rootMainLayout != null && rootMainLayout.Children.Last() is kioskView)
                                            {
                                                ((kioskView)rootMainLayout.Children.Last()).initialize = false;
                                                ((kioskView)rootMainLayout.Children.Last()).SwitchPlaylist(currentPlayList, kiosk);
                                                return;
                                            }

                                            // Idle: Alles andere, auch FotoView wird gekillt!!! (Bug im MAUI-Framework beim CarouselView)
                                            #region Idle-Else
                                            if (DeviceInfo.Platform == DevicePlatform.Android) App.CloseKeyboard();

                                            // Otherwise the UI is torn down to the start view
                                            // before the kiosk view is opened with the chosen
                                            // playlist.
                                            this.CloseAllBottomInfoSheets();

                                            // Löschen der ViewContainer via Flag kann aus undefienierten Umständen die Vollbilder
                                            // bleiben
                                            var i = 0;
                                            if (aMain != null)
                                            {
                                                while (i < aMain.Children.Count)
                                                {
                                                    if (aMain.Children[i] is ViewContainer)
                                                    {
                                                        aMain.Children.RemoveAt(i);
                                                    } else
                                                    {
                                                        i++;
                                                    }
                                                }
                                            }
                                            #endregion

                                            this.LoadStartView();

                                            this.MainPage_SwitchContent(null, new kioskView.LoadContentKioskEventArgs()
                                            {
                                                CurrentPlayList = currentPlayList,
                                                Target = LoadContentEventArgs.SwitchTarget.KioskView
                                            });
                                        });
                                    }
                                }
                                
                                // No playlist is in time but a kiosk view is on top, so a back
                                // action is sent on the main thread to leave it.
                                if(!playListFound && ((rootMainLayout != null && rootMainLayout.Children.Last() is kioskView) || rootGrid.Children.Last() is kioskView))
                                {
                                    // Keine Playlist oder nicht verfügbar:
                                    // Sollte neben der KioskView auch "was darüber" liegen rausballern bzw auf
                                    // "initialize" warten lassen, ansonsten eventuell dick im Weg;

                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        this.SendBackButton();
                                    });
                                }
                            }
                            catch(Exception ex)
                            {
                                Logger.Log.Invoke("Playlist Init: "  + ex.ToString());
                                // Playlist errors end this task. The task was started through
                                // ResumeTasks, and ResetIdleTimeout is called before the return.
                                ResetIdleTimeout();
                                return;
                            }
                            
                            // Still idle with no playlist. If the kiosk has no playlists at all,
                            // the task ends via ResetIdleTimeout. If playlists exist but none is
                            // in time, the countdown restarts and the next expiry tries again.
                            if (!playListFound && Tools.idleTimeout == 0)
                            {
                                if(kiosk == null || kiosk.playlist == null || !kiosk.playlist.Any())
                                {
                                    ResetIdleTimeout();
                                    return;
                                }

                                resetIdleTimer();
                            }


                        }
                    }

                    // While the countdown stays at 0 and a kiosk view is on top, that view's
                    // IdleTimer is called once per pass, roughly every second.
                    if (Tools.idleTimeout == 0 && rootGrid.Children.Last() is kioskView)
                    {
                        try
                        {
                            ((kioskView)rootGrid.Children.Last()).IdleTimer();
                        }
                        catch(Exception ex)
                        {
                            Logger.Log.Invoke("IdleTimer: " + ex.ToString());
                            // An error in the kiosk view's idle handling ends this loop, the same
                            // way as a playlist error.
                            ResetIdleTimeout();
                            return;
                        }
                    }

                    else if (Tools.idleTimeout == 0 && rootMainLayout != null && rootMainLayout.Children.Last() is kioskView)
                    {
                        try
                        {
                            ((kioskView)rootMainLayout.Children.Last()).IdleTimer();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Invoke("IdleTimer: " + ex.ToString());
                            ResetIdleTimeout();
                            return;
                        }
                    }
                    Logger.Log.Invoke("IdleTimer: " + Tools.idleTimeout.ToString());

                    if (Tools.areIdleTimer != null)
                    {
                        // The wait sets the tick of about 1 second. StopTasks calls Set so the
                        // loop can wake early and see its stop conditions.
                        idleTimerEvent.WaitOne(1000);
                        idleTimerEvent.Reset();
                    }
                }

                // Set only when this task still owns the current event. A newer loop with its own
                // event would otherwise be told to stop by an older one.
                if (Tools.areIdleTimer == idleTimerEvent)
                {
                    Tools.KioskEndTask = true;
                }
                return;

            });
        }
    }

    private void resetNextFotoTimer()
    {
        Logger.Log.Invoke("FotoTimer: Next");
        Tools.nextFotoTimer = 15;
    }

    /// <summary>
    /// Starts the countdown at the kiosk's inactivityTime when it is above 0, otherwise at 300
    /// passes of the idle loop.
    /// </summary>
    private void resetIdleTimer()
    {
        Logger.Log.Invoke("IdleTimer: RESET");
        Tools.idleTimeout = this.kiosk != null && this.kiosk.inactivityTime > 0 ? this.kiosk.inactivityTime : 300;
    }

    /// <summary>
    /// Methode um alle Tasks vorm Sleepen oder komplettem 
    /// Neustart zu stoppen.
    /// </summary>
    public void StopTasks(bool OnlyTasksAndAutoReset = false)
    {
        // The idle loop is not waited for. Setting KioskEndTask and waking its event lets it leave
        // its loop on the next check. Nulling Tools.areIdleTimer below also breaks its ownership
        // test.
        if (Tools.areIdleTimer != null)
        {
            Tools.KioskEndTask = true;

            Tools.areIdleTimer.Set();

            if (this.taskIdleTimer != null)
            {
                this.taskIdleTimer = null;
            }
        }

        Tools.areIdleTimer = null;
        this.areKioskGuard = null;
        this.taskIdleTimer = null;

        // Unlike the idle loop, the caller blocks here until the push loop has finished. The loop
        // ends only once App.appIsSleeping is true.
        if (Tools.arePushTagSync != null)
        {
            Tools.arePushTagSync.Set();

            if (this.taskPushTagSync != null)
            {
                this.taskPushTagSync.Wait();
            }

        }
        Tools.arePushTagSync = null;
        // Passing true stops the tasks but keeps the App.autoSwitched and App.solvingQuiz flags.
        if (!OnlyTasksAndAutoReset)
        {
            App.autoSwitched = false;
            App.solvingQuiz = false;
        }

        // Intro-Stop: Animationen anhalten
        if (this.introGrid != null && this.introViewContainers != null && this.introViewContainers.Count == 1)
        {
            // Pauses the intro media in the same single-container Default case where ResumeTasks
            // plays it.
            var introPage = ((IntroStartView)(this.introViewContainers[0]).Content).itemData.IntroPage;
            if (introPage == introItem.eIntroPage.Default)
            {
                ((IntroStartView)(this.introViewContainers[0]).Content).PauseMedia();
            }
        }
        // In kiosk mode, stops whichever background downloaders are still running.
        if(App.KioskGnr > 0)
        {
            if(this.kioskBackgroundDownloader != null)
            {
                if (kioskBackgroundDownloader.IsRunning)
                {
                    kioskBackgroundDownloader.Stop();
                }
            }

            if (MainPage.offlineDownloader != null)
            {
                if (offlineDownloader.isRunning)
                {
                    offlineDownloader.Stop();
                }
            }
        }
    }


    public void OnAppStart()
    {

    }

}
