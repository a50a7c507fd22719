/*
 * Routes content-switch requests into two view stacks: an intro stack shown in a grid overlay
 * above the main layout, and the external bottom sheet stack. Each switch handler passes any event
 * that is not exactly a LoadContentEventArgs on to MainPage_SwitchContent. Otherwise it builds a
 * view, wires the view's events back into the same handler, and starts its load. A background task
 * then waits on an AutoResetEvent that the view's ContentLoaded signals, and shows the view on the
 * main thread, keeping backButtonBlocked true while it waits. Municipality switches tear the intro
 * or sheet down and call MainPage_OnGemeindeSwitch, and the rating prompt keeps its counters in
 * SqlDatabase settings.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using static QuaroRix.Json.jsonGmdKonfig;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using Microsoft.Maui.Layouts;
using static QuaroRix.ThemeColor;
using ZXing.Common;

namespace QuaroRix.Views;


public partial class MainPage : ContentPage
{

    /// <summary>
    /// Starteinstieg, hier beginnt alle, hier wird der Kopfbereich, das Hauptmenu und die Startseite aufgebaut 
    /// </summary>
    #region Intro
    private void Intro_SwitchContent(object sender, EventArgs e)
    {
        // The check compares exact types, so an event of a class derived from LoadContentEventArgs
        // also goes to MainPage_SwitchContent instead of opening an intro view.
        if (e.GetType() != typeof(LoadContentEventArgs))
        {
            MainPage_SwitchContent(sender, e);
            return;
        }

        // One indicator serves every nested intro view; it is nulled when a municipality is
        // chosen, so the next intro session creates a fresh one.
        if (introBusyIndicator == null)
        {
            introBusyIndicator = new busyIndicatorView();
        }
        introBusyIndicator.setLoading(true);

        LoadContentEventArgs lcd = e as LoadContentEventArgs;
        // The top of the intro stack before this push; null on the first intro step, in which case
        // nothing is parked to the left and no title is inherited.
        MainPageViewContainer currentViewContainer = introViewContainers.Any() ? introViewContainers.Last() : null;
        MainPageViewContainer nextViewContainer = null;

        // ContentLoaded sets this on success and on failure; the task started below does not show
        // the view until it is set.
        AutoResetEvent areContentLoaded = new AutoResetEvent(false);

        // Every intro step builds an IntroStartView; what it shows is decided only by the
        // TargetFunktion and source data passed to LoadDetailData below.
        MasterDetailView dv = new IntroStartView();
        // Subscribing the intro handler itself keeps navigation started inside an intro view in
        // the intro stack instead of the main one.
        dv.SwitchContent += Intro_SwitchContent;

        // Runs when the user picks a municipality in the intro: the busy indicator is shown, media
        // is torn down, and the start view and municipality switch run on the main thread, with
        // the completion action removing the whole intro overlay.
        dv.GemeindeSwitch += (int gnr, bool redirectToStartPage, LoadBottomInfoSheetEventArgs bottomInfoSheet) =>
        {
            if (introBusyIndicator != null)
            {
                introBusyIndicator.setLoading(true);
            }
            try
            {
                // Exceptions from DestroyMedia are swallowed so that a failure there cannot stop
                // the municipality switch.
                DestroyMedia();
            }
            catch (Exception)
            {
            }

            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Load new Start View and Load Menu for new GNR -> Do not navigate back to initial intro
                LoadStartView();

                // The lambda is handed to MainPage_OnGemeindeSwitch as its completion action; it
                // clears the intro and then sends the follow-up requests.
                MainPage_OnGemeindeSwitch(gnr, () =>
                {
                    // Puts the main grid back to its unshifted position before the overlay above
                    // it is removed.
                    rootGrid.TranslationX = 0;

                    // LoadMainMenu - Animation
                    if (introGrid != null)
                    {
                        // Removing the grid and indicator from aMain and nulling both fields makes
                        // the next Intro_SwitchContent build a new overlay, because it only
                        // creates the grid when introGrid is null.
                        this.aMain.Children.Remove(introGrid); //elegantere Lösung gefunden! 
                        introGrid = null;
                    }
                    if (introBusyIndicator != null)
                    {
                        this.aMain.Children.Remove(introBusyIndicator);
                        introBusyIndicator = null;
                    }

                    // Kill Intro Navigation
                    introViewContainers.Clear();
                    // The optional info sheet is sent before the PushTagSync action, so both
                    // requests reach MainPage_SwitchContent in that order.
                    if (bottomInfoSheet != null)
                    {
                        MainPage_SwitchContent(this, bottomInfoSheet);
                    }
                    MainPage_SwitchContent(this, new ActionLoadEventArgs { TypeOfAction = ActionType.PushTagSync });

                    if (!LayoutDimensions.Instance.showShowCase)
                    {
                        ShowIntro();
                    }
                });
            });
        };

        // The view's own back control behaves exactly like the device back key.
        dv.GoBack += (object s, EventArgs ef) =>
        {
            SendBackButton();
        };

        // Runs once the intro view has loaded or failed: it settles the page title, releases the
        // waiting task, then either offers a retry or records the view in tracking.
        dv.ContentLoaded += (object s, EventArgs ef) =>
        {
            // master menü einträge müssen vom Titel der Ihm zugeornet ist speichern. Ansonsten wird bei Caption Übergabe z.B. der Kachelname gespeichert. 
            if (string.IsNullOrEmpty(dv.getPageTitle()) && currentViewContainer != null && currentViewContainer.Content != null && currentViewContainer.Content is ViewContainer)
            {
                string strTitle = ((ViewContainer)currentViewContainer.Content).getPageTitle(); //wenn es einen dv.MasterViewTitle gibt wird das angezeigt
                if (!string.IsNullOrEmpty(strTitle))
                {
                    dv.SetPageTitle(strTitle);
                }
            }
            else if (!string.IsNullOrEmpty(dv.getPageTitle()))
            {
                // Re-applies the view's own title through SetPageTitle.
                dv.SetPageTitle(dv.getPageTitle());
            }

            // Set before any failure handling, so the view is shown even when loading failed and
            // the error dialog appears on top of it.
            areContentLoaded.Set();
            // Only a ContentLoadedEventArgs with loadSuccess false counts as a failure; any other
            // args are tracked. The tracking label is built from the sender's type name: for
            // IntroStartView the first letter is upper-cased and "Detail" and "View" are removed,
            // giving "Detail / IntroStart / " plus the tracking title, and TrimEnd strips trailing
            // spaces and slashes.
            if (ef is MasterDetailView.ContentLoadedEventArgs && !((MasterDetailView.ContentLoadedEventArgs)ef).loadSuccess)
            {
                //Retry and offline handling that was not performed in MasterDetailView already
                try
                {
                    _userTapped = false;

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        // Retry is offered only when the failed event carries both the connection
                        // and the loading data, because the retry reuses exactly those. OnPlatform
                        // gets the same value for all three platforms, so every platform gets Ok
                        // and Retry.
                        if (((MasterDetailView.ContentLoadedEventArgs)ef).connection != null && ((MasterDetailView.ContentLoadedEventArgs)ef).data != null)
                        {
                            App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError,
                                                             HttpRequest.EnableOfflineMode ? AppResourceTexts.lblOfflineModeEnabled : AppResourceTexts.dlgErrCouldNotLoadData,
                                                             DeviceExtensions.OnPlatform<App.MessageBoxButtons>(App.MessageBoxButtons.Ok | App.MessageBoxButtons.Retry, App.MessageBoxButtons.Ok | App.MessageBoxButtons.Retry, App.MessageBoxButtons.Ok | App.MessageBoxButtons.Retry), (se, em) =>
                                                             {
                                                                 if (em.ButtonClicked == DeviceExtensions.OnPlatform<App.MessageBoxButtons>(App.MessageBoxButtons.Retry, App.MessageBoxButtons.Retry, App.MessageBoxButtons.Retry))
                                                                 {
                                                                     // The retry reloads the same view with the
                                                                     // connection and loading data of the failed attempt,
                                                                     // passing true as the last argument, whereas the
                                                                     // first load passes nothing there.
                                                                     introBusyIndicator.setLoading(true);
                                                                     dv.LoadDetailData(((MasterDetailView.ContentLoadedEventArgs)ef).connection, (MasterDetailView.DetailLoadingData)((MasterDetailView.ContentLoadedEventArgs)ef).data, true);
                                                                 }
                                                             });
                        }
                        else
                        {
                            App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError,
                                                         AppResourceTexts.dlgErrCouldNotLoadData,
                                                         App.MessageBoxButtons.Ok, null);
                        }
                    });
                }
                catch (Exception ex)
                {
                    // Errors while showing the dialog are only logged; the indicator is still
                    // cleared below.
                    Logger.Log($"Could not load data: {ex.Message}");
                }
            }

            else
            {
                //Betonung des Tracking, weniger der MätrixPrameter
                Tools.piwikTracker.trackAction(
                    $"v1?view={lcd.TargetFunktion.ToString()}{(s is MasterDetailView ? ((MasterDetailView)s).getUrlParameter() : "")}",
                    $"Detail / {(s != null ? s.GetType().Name.Substring(0, 1).ToUpper() + s.GetType().Name.Substring(1).Replace("Detail", "").Replace("View", "") + " / " : "")}{(s is MasterDetailView ? ((MasterDetailView)s).getTrackingTitle() : "-unknown(2)-")}".TrimEnd(new char[] { ' ', '/' })
                );
            }

            // Reached on both paths. On failure the dialog is only queued, so the indicator goes
            // off before the user answers it, and a retry turns it on again.
            introBusyIndicator.setLoading(false);
            _userTapped = false;

        };

        // The container starts at opacity 0 and is faded in once the view is shown, so the
        // half-built view is not visible during loading.
        nextViewContainer = new MainPageViewContainer
        {
            ViewStackClearParents = false,
            Content = dv,
            ContentType = MainPageViewContainer.ViewContentType.Content,
            ParkPosition = MainPageViewContainer.ViewParking.Visible,
            Opacity = 0
        };

        // Added to the stack before loading starts, so the check after the fade can tell whether
        // this container is still the topmost one.
        introViewContainers.Add(nextViewContainer);

        // Each intro step gets its own connection, built with 0, the current language and the
        // instance root domain, instead of reusing instanceHttpConnection as the sheet does.
        Gem2GoHttpConnection instance = new Gem2GoHttpConnection(0, (int)App.CurrentLanguage, Tools.instanceRootDomain);

        // Without a source item, DetailOnr and DetailOnrGnr fall back to 0; the remaining fields
        // are copied from the request unchanged.
        dv.LoadDetailData(instance, new MasterDetailView.DetailLoadingData
        {
            DetailOnr = lcd.SourceItemData != null ? lcd.SourceItemData.onrAsInt : 0,
            DetailOnrGnr = lcd.SourceItemData != null ? lcd.SourceItemData.onrGnrAsInt : 0,
            Funktion = lcd.TargetFunktion,
            SourceItem = lcd.SourceItemData,
            KachelPosition = lcd.KachelPosition,
            KachelGuid = lcd.KachelGid,
            HnrId = lcd.HnrId,
            ProviderId = lcd.ProviderId,
            LebenslageTypId = lcd.LebenslageTypId,
            LebenslagePageLk = lcd.LebenslagePageLk,
            LebenslagePageContentId = lcd.LebenslagePageContentId,
            SenderItem = lcd.SenderItem,
            SenderItems = lcd.SenderItems,
            Capiton = lcd.Header
        });

        // Proportional bounds of 0, 0, 1, 1 with all flags proportional make the view fill its
        // absolute-layout parent completely.
        AbsoluteLayout.SetLayoutBounds(dv, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(dv, AbsoluteLayoutFlags.All);

        // The wait runs off the UI thread so loading is not blocked; the back button stays blocked
        // from here until the view has been faded in.
        Task.Factory.StartNew(() =>
        {
            backButtonBlocked = true;
            areContentLoaded.WaitOne();

            MainThread.BeginInvokeOnMainThread(() =>
                   {

                       // The overlay grid is created only once per intro session; later intro
                       // steps add their containers to the existing grid.
                       if (introGrid == null)
                       {
                           introGrid = new Grid
                           {
                               ColumnDefinitions =
                           {
                               new ColumnDefinition{Width = GridLength.Star},
                           },
                               RowDefinitions = {
                               new RowDefinition{Height=GridLength.Star},
                           },
                               ColumnSpacing = 0,
                           };

                           // In landscape the grid takes the orientation-based width and the
                           // current height; in portrait it takes both dimensions with the layout
                           // factor applied.
                           if (LayoutDimensions.Instance.isLandscape)
                           {
                               introGrid.WidthRequest = LayoutDimensions.Instance.appContainerWidthFromOrientation;
                               introGrid.HeightRequest = LayoutDimensions.Instance.appContainerHeightCurrent;
                           }
                           else
                           {
                               introGrid.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor;
                               introGrid.HeightRequest = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor;
                           }
                           AbsoluteLayout.SetLayoutBounds(introBusyIndicator, new Rect(0, 0, 1, 1));
                           AbsoluteLayout.SetLayoutFlags(introBusyIndicator, AbsoluteLayoutFlags.All);

                           // Places the overlay directly above rootMainLayout with the indicator
                           // on top of the grid. Example: children [rootMainLayout, X] give index
                           // 0 < 1; inserting the indicator at 1 and then the grid at 1 yields
                           // [rootMainLayout, grid, indicator, X]. When rootMainLayout is the last
                           // child, both are appended in the same order.
                           int childrenCounter = aMain.Children.Count;
                           int mainLayoutIndex = aMain.Children.IndexOf(this.rootMainLayout);
                           if (mainLayoutIndex < childrenCounter - 1)
                           {
                               aMain.Children.Insert(mainLayoutIndex + 1, introBusyIndicator);
                               aMain.Children.Insert(mainLayoutIndex + 1, introGrid);
                           }
                           else
                           {
                               aMain.Children.Add(introGrid);
                               aMain.Children.Add(introBusyIndicator);
                           }


                       }

                       // Every intro container goes into the single cell 0,0, so later containers
                       // lie on top of earlier ones.
                       introGrid.Add(nextViewContainer, 0, 0);

                       // With animation the container fades in over 250 ms, and the continuation
                       // returns to the UI thread through the Dispatcher before touching views.
                       if (App.IsAnimationEnabled())
                       {
                           nextViewContainer.FadeTo(1, App.IsAnimationEnabled() ? (uint)250 : 0).ContinueWith(t => Dispatcher.Dispatch(() =>
                           {
                               // The previous view is parked left only if the new one is still
                               // visible and still the top of the stack; if another view was
                               // pushed during the fade, the earlier one is left in place.
                               if (nextViewContainer.ParkPosition == MainPageViewContainer.ViewParking.Visible && nextViewContainer == introViewContainers.LastOrDefault() && currentViewContainer != null)
                               {
                                   currentViewContainer.viewMove(MainPageViewContainer.ViewParking.Left);
                               }
                               backButtonBlocked = false;

                               tools.printViewContainerInfo("add/clean", introViewContainers);

                           }));

                       }
                       else
                       {
                           // Without animation the same steps run at once: the container is made
                           // opaque, the previous view parked and the back button released.
                           nextViewContainer.Opacity = 1;
                           if (nextViewContainer.ParkPosition == MainPageViewContainer.ViewParking.Visible && nextViewContainer == introViewContainers.Last() && currentViewContainer != null)
                           {
                               currentViewContainer.viewMove(MainPageViewContainer.ViewParking.Left);
                           }
                           backButtonBlocked = false;

                           tools.printViewContainerInfo("add/clean", introViewContainers);
                       }

                   });
            // Runs on the background task after the show has been queued on the main thread, not
            // after it has finished.
            GC.Collect();
        });


    }
    #endregion // Intro



    /// <summary>A Talberex detail screen with its view model, which loads it and switches back to the start when the login is gone.</summary>
    MasterDetailView TalberexDetail(MasterDetailView view, ViewModels.Base.ViewModelBase viewModel, ViewContainer.SwitchGemeinde gemeindeSwitch)
    {
        // The view model's five-argument municipality switch is mapped onto the sheet's
        // three-argument switch: only the municipality number is kept, with true for the
        // start-page redirect and no info sheet.
        viewModel.GemeindeSwitch += (gnr, afterPrepare, startParameter, reload, isRedirect) => gemeindeSwitch(gnr, true, null);
        // Content switches from the view model stay inside the bottom sheet.
        viewModel.SwitchContent += BottomSheet_SwitchContent;
        view.BindingContext = viewModel;
        view.ShowBotNavigationBar = true;
        return view;
    }

    /// <summary>
    /// Inhalte werden im BottomSheet, side by side angezeigt. Bsp: aktuelles im Kiosk mode Karte daneben die Kacheln 
    /// </summary>
    #region Bottom Sheet View
    public void BottomSheet_SwitchContent(object sender, EventArgs e)
    {
        // Same exact-type rule as the intro handler: any other event type, derived classes
        // included, is handled by MainPage_SwitchContent.
        if (e.GetType() != typeof(LoadContentEventArgs))
        {
            MainPage_SwitchContent(sender, e);
            return;
        }

        try
        {
            // The sheet uses the page's main busy indicator, not the intro one; every return path
            // below either clears it or leaves it to the view's ContentLoaded.
            busyIndicator.setLoading(true);

            LoadContentEventArgs lcd = e as LoadContentEventArgs;
            // The view on top of the sheet stack, or null when the sheet is empty; it supplies the
            // inherited title and the bottom-bar setting.
            ViewContainer currentViewContainer = bottomSheetExternal.externalViewContainers.Any() ? bottomSheetExternal.externalViewContainers.Last() : null;
            ViewContainer nextViewContainer = null;

            AutoResetEvent areContentLoaded = new AutoResetEvent(false);

            // Only the three start views with their own tile menu fill this name; list and detail
            // views are tracked from their ContentLoaded instead.
            string piwikPageTrackingName = "";
            MasterDetailView? masterDetailView = null;
            MasterListView? masterListView = null;
            ViewContainer? viewContainer = null;

            // A ListMap request opens no new view: it shows a map inside the list view that is
            // already on top of the sheet.
            if (lcd.Target == LoadContentEventArgs.SwitchTarget.ListMap)
            {
                // Hanlde MapView
                if (currentViewContainer == null || !(currentViewContainer is MasterListView))
                {
                    // Without a list view on top there is nothing to attach a map to, so the
                    // request is dropped.
                    busyIndicator.setLoading(false);
                    _userTapped = false;
                    return;
                }

                MasterListView list = (MasterListView)currentViewContainer;
                MapView map = list.Map;
                if (map == null)
                {
                    // The map is created once per list and stored with AddMap, so later ListMap
                    // requests reuse it and only load new map data.
                    map = new MapView(instanceHttpConnection, busyIndicator, Tools.instanceConfig.HasWikitude, Tools.instanceConfig.HasBaseMap);
                    map.SwitchContent += MainPage_SwitchContent;
                    list.AddMap(map);
                }
                list.ShowMap();

                map.ContentLoaded += delegate (object s, EventArgs ef) { };
                // A pin tap that carries a LoadContentEventArgs shows the pin info.
                map.LoadDetailData(lcd.MapData, null, (pinSender, clickActionData) =>
                {
                    // When tap is performed
                    if (clickActionData is LoadContentEventArgs)
                    {
                        // When short click is finished => Show Pin Info
                        list.ShowPinInfo((LoadContentEventArgs)clickActionData);
                        // The callback returns true only for click data that is a
                        // LoadContentEventArgs, which opens the pin info in the list; any other
                        // click data returns false.
                        return true;

                    }
                    return false;

                }, true);

                // Do not handle content change any further
                _userTapped = false;

                // Returns before the background task, so nothing is pushed onto the sheet stack;
                // the finally block still resets _userTapped.
                return;
            }
            else if (lcd.Target == LoadContentEventArgs.SwitchTarget.FullscreenFotoView)
            {
                // A fullscreen photo is not opened inside the sheet; the request goes to
                // MainPage_SwitchContent after the sheet's indicator is cleared.
                busyIndicator.setLoading(false);
                _userTapped = false;

                MainPage_SwitchContent((object)sender, e);

                return;
            }

            // The access-control worlds open as a start view with their own tiles; their list and
            // detail screens and the in-app web view open as list or detail views in the sheet.
            ViewContainer.SwitchGemeinde gemeindeSwitch = (int gnr, bool redirectToStartPage, LoadBottomInfoSheetEventArgs bottomInfoSheet) =>
            {
                // The sheet's municipality switch closes the sheet and empties its stack, which
                // also restores the screen orientation, before switching; an info sheet passed
                // along is shown once the switch completes.
                CloseBottomExternalSheet(0);
                ClearBottomSheetExternalViewContainers();
                MainPage_OnGemeindeSwitch(gnr, () =>
                {
                    if (bottomInfoSheet != null)
                        MainPage_SwitchContent(this, bottomInfoSheet);
                });
            };
            // Each handled function sets exactly one of masterDetailView, masterListView or
            // viewContainer; undefined and any unlisted function return without opening anything.
            switch (lcd.TargetFunktion)
            {
                case Gem2GoHttpConnection.Gem2GoFunktion.htmlView:
                    masterDetailView = new htmlDetailView();
                    // The HTML view shows the bottom bar when it is the first view in the sheet,
                    // and otherwise takes over the setting of the view it was opened from.
                    masterDetailView.ShowBotNavigationBar = currentViewContainer is null || currentViewContainer.ShowBotNavigationBar;
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.talberexwelt:
                {
                    // The Talberex start view gets the shared Talberex API instance, and switches
                    // raised by its view model also come back into this handler.
                    Views.Xaml.Talberex.TalberexStartViewXaml talberexView = new Views.Xaml.Talberex.TalberexStartViewXaml(busyIndicator, Tools.TalberexApiInstance);
                    ((ViewModels.Base.ViewModelBase)talberexView.BindingContext).SwitchContent += BottomSheet_SwitchContent;
                    talberexView.MenuItemClicked += BottomSheet_SwitchContent;
                    piwikPageTrackingName = "Talberex";
                    talberexView.SetPageTitle(lcd.Header);
                    talberexView.ShowBotNavigationBar = true;
                    // The configuration path is passed as a lambda so it is evaluated inside
                    // GetWorldMenuItems' try block; a missing world or group list is logged there
                    // and yields an empty menu.
                    List<menuItem> talberexMenuItems = GetWorldMenuItems(() => Tools.jsonConfig.worlds[0].talberexwelt[0].gruppen, true);
                    // The view now has two MenuItemClicked handlers, BottomSheet_SwitchContent and
                    // the one built from these items, and both run for each click in subscription
                    // order.
                    talberexView.MenuItemClicked += CreateTalberexMenuItemClickedHandler(talberexMenuItems);
                    // The last argument is true when the app runs as either SOLNOREN variant, or
                    // when no LastAskedPush date is stored for the municipality, since the setting
                    // then returns its DateTime.MinValue default.
                    talberexView.LoadData(instanceHttpConnection, Tools.instanceConfig, talberexMenuItems, null, App.ApplicationRunAs == App.AppRunAs.Gem2GoSOLNOREN || App.ApplicationRunAs == App.AppRunAs.Gem2GoSOLNORENShell || SqlDatabase.getSetting<DateTime>(Tools.instanceConfig.Gnr, userSetting.SettingType.LastAskedPush, DateTime.MinValue) == DateTime.MinValue);
                    viewContainer = talberexView;
                    break;
                }
                case Gem2GoHttpConnection.Gem2GoFunktion.talberexweltprofil:
                    // The three Talberex detail screens are built through TalberexDetail, which
                    // binds the view model and routes its switches into the sheet.
                    masterDetailView = TalberexDetail(new Views.Xaml.Talberex.Detail.TalberexProfilDetailView(), new ViewModels.Detail.TalberexProfileViewModel(busyIndicator, Tools.TalberexApiInstance), gemeindeSwitch);
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.talberexweltbuchungen:
                    masterDetailView = TalberexDetail(new Views.Xaml.Talberex.Detail.TalberexTransactionsDetailView(), new ViewModels.Detail.TalberexTransactionsViewModel(busyIndicator, Tools.TalberexApiInstance), gemeindeSwitch);
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.talberexwelttarife:
                    masterDetailView = TalberexDetail(new Views.Xaml.Talberex.Detail.TalberexProductsDetailView(), new ViewModels.Detail.TalberexProductsViewModel(busyIndicator, Tools.TalberexApiInstance), gemeindeSwitch);
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.asutwelt:
                {
                    // The Telsarix start view subscribes its SwitchContent here, and its tile
                    // clicks are handled by a handler built from the sender and the tiles.
                    TelsarixStartView telsarixView = new TelsarixStartView();
                    telsarixView.SwitchContent += BottomSheet_SwitchContent;
                    piwikPageTrackingName = "Zutritt-Telsarix";
                    telsarixView.SetPageTitle(lcd.Header);
                    telsarixView.ShowBotNavigationBar = true;
                    List<menuItem> telsarixMenuItems = GetWorldMenuItems(() => Tools.jsonConfig.worlds[0].telsarix[0].gruppen, false);
                    telsarixView.MenuItemClicked += CreateTelsarixMenuItemClickedHandler(sender, telsarixMenuItems);
                    // The shared Telsarix API instance is given its base-URL flag and the instance
                    // connection before LoadData runs.
                    Tools.TelsarixApiInstance.InitBaseUrl = true;
                    Tools.TelsarixApiInstance.connection = instanceHttpConnection;
                    telsarixView.LoadData(instanceHttpConnection, Tools.instanceConfig, telsarixMenuItems);
                    viewContainer = telsarixView;
                    break;
                }
                case Gem2GoHttpConnection.Gem2GoFunktion.asutpermissions:
                    // Permission and history lists open as list views with the bottom bar; their
                    // data is loaded further down.
                    masterListView = new telsarixPermissionListView();
                    masterListView.ShowBotNavigationBar = true;
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.asuthistory:
                    masterListView = new telsarixHistoryListView();
                    masterListView.ShowBotNavigationBar = true;
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.gemcardwelt:
                {
                    // Unlike the Telsarix and Jalravo views, the GemCard start view gets no
                    // SwitchContent subscription here; it is wired in the start-view branch below
                    // instead.
                    GemCardStartView gemCardView = new GemCardStartView();
                    piwikPageTrackingName = "GemCard";
                    gemCardView.SetPageTitle(lcd.Header);
                    gemCardView.ShowBotNavigationBar = true;
                    List<menuItem> gemCardMenuItems = GetWorldMenuItems(() => Tools.jsonConfig.worlds[0].gemcard[0].gruppen, false);
                    gemCardView.MenuItemClicked += CreateGemCardMenuItemClickedHandler(sender, gemCardMenuItems);
                    // The shared GemCard API instance is configured the same way before LoadData
                    // runs.
                    Tools.GemCardApiInstance.InitBaseUrl = true;
                    Tools.GemCardApiInstance.connection = instanceHttpConnection;
                    gemCardView.LoadData(instanceHttpConnection, Tools.instanceConfig, gemCardMenuItems);
                    viewContainer = gemCardView;
                    break;
                }
                case Gem2GoHttpConnection.Gem2GoFunktion.gemcardtransactionen:
                    masterListView = new gemCardHistoryListView();
                    masterListView.ShowBotNavigationBar = true;
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.gemcardbookings:
                    masterListView = new gemCardBookingsListView();
                    masterListView.ShowBotNavigationBar = true;
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.jalravowelt:
                {
                    // The Jalravo view receives the original event args in LoadData, unlike the
                    // other start views.
                    JalravoStartView jalravoView = new JalravoStartView(busyIndicator);
                    jalravoView.SwitchContent += BottomSheet_SwitchContent;
                    piwikPageTrackingName = "Jalravo";
                    jalravoView.SetPageTitle(lcd.Header);
                    jalravoView.ShowBotNavigationBar = true;
                    jalravoView.LoadData(instanceHttpConnection, Tools.instanceConfig, false, e);
                    viewContainer = jalravoView;
                    break;
                }
                case Gem2GoHttpConnection.Gem2GoFunktion.jalravoscanlist:
                    masterListView = new jalravoScansListView();
                    masterListView.ShowBotNavigationBar = true;
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.jalravoscandetail:
                    masterDetailView = new jalravoScansDetailView();
                    masterDetailView.ShowBotNavigationBar = true;
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpass:
                case Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpasscollect:
                    // Both stamp-pass functions open the same detail view, built with the busy
                    // indicator and the connection's user agent; the bottom bar is not set for it.
                    masterDetailView = new bonusweltStempelpassDetailView(busyIndicator, Gem2GoHttpConnection.UserAgent);
                    _userTapped = false;
                    break;
                case Gem2GoHttpConnection.Gem2GoFunktion.zusatzseite:
                    masterDetailView = new zusatzseiteDetailView(true);
                    _userTapped = false;
                    masterDetailView.ShowBotNavigationBar = true;
                    break;
                // Nothing opens for an undefined function. The default branch below does not reset
                // _userTapped itself, but the finally block does so on every return path.
                case Gem2GoHttpConnection.Gem2GoFunktion.undefined:
                    _userTapped = false;
                    busyIndicator.setLoading(false);
                    return;
                default:
                    busyIndicator.setLoading(false);
                    return;
            }

            // The new view is stacked on the sheet's containers; the sheet is shown once it has
            // loaded (a start view counts as loaded at once).
            if (masterListView is not null)
            {
                // List views report their switches and back presses to the sheet, and
                // ContentLoaded goes through SheetContentLoaded.
                masterListView.SwitchContent += BottomSheet_SwitchContent;
                masterListView.GoBack += MainPage_OnGoBack;
                // The retry closure reloads the list with the connection and loading data carried
                // by the failed event, passing true as the last argument.
                masterListView.ContentLoaded += (s, ce) => SheetContentLoaded(s, ce, masterListView, lcd, currentViewContainer, areContentLoaded,
                    () => masterListView.LoadListData(((ViewContainer.ContentLoadedEventArgs)ce).connection, (MasterListView.ListLoadingData)((ViewContainer.ContentLoadedEventArgs)ce).data, true));
                nextViewContainer = masterListView;
                // Pushed onto the sheet stack before its load starts, so it is already the top of
                // the stack when its ContentLoaded arrives.
                bottomSheetExternal.externalViewContainers.Add(masterListView);
                // TypoId clamps zero and negative type ids to 0, so -1 becomes 0, and the caption
                // is the source item's title or null when there is no source item.
                masterListView.LoadListData(instanceHttpConnection, new MasterListView.ListLoadingData
                {
                    Funktion = lcd.TargetFunktion,
                    KachelId = lcd.KachelId,
                    KachelGuid = lcd.KachelGid,
                    Capiton = lcd.SourceItemData != null ? lcd.SourceItemData.Title : null,
                    TypoId = lcd.TypId > 0 ? lcd.TypId : 0,
                    ShowAdditionalFilter = lcd.ShowAdditionalFilter,
                    ListItems = lcd.SourceItemData,
                    SenderItem = lcd.SenderItem,
                    SenderItems = lcd.SenderItems
                }, false);
            }
            else if (masterDetailView is not null)
            {
                // Detail views are wired like list views; their retry reloads the detail data of
                // the failed attempt.
                masterDetailView.SwitchContent += BottomSheet_SwitchContent;
                masterDetailView.GoBack += MainPage_OnGoBack;
                masterDetailView.ContentLoaded += (s, ce) => SheetContentLoaded(s, ce, masterDetailView, lcd, currentViewContainer, areContentLoaded,
                    () => masterDetailView.LoadDetailData(((ViewContainer.ContentLoadedEventArgs)ce).connection, (MasterDetailView.DetailLoadingData)((ViewContainer.ContentLoadedEventArgs)ce).data, true));
                nextViewContainer = masterDetailView;
                bottomSheetExternal.externalViewContainers.Add(masterDetailView);
                // Filled like the intro's loading data; without a source item both order numbers
                // are 0.
                masterDetailView.LoadDetailData(instanceHttpConnection, new MasterDetailView.DetailLoadingData
                {
                    DetailOnr = lcd.SourceItemData != null ? lcd.SourceItemData.onrAsInt : 0,
                    DetailOnrGnr = lcd.SourceItemData != null ? lcd.SourceItemData.onrGnrAsInt : 0,
                    Funktion = lcd.TargetFunktion,
                    SourceItem = lcd.SourceItemData,
                    KachelPosition = lcd.KachelPosition,
                    LebenslageTypId = lcd.LebenslageTypId,
                    LebenslagePageLk = lcd.LebenslagePageLk,
                    LebenslagePageContentId = lcd.LebenslagePageContentId,
                    KachelGuid = lcd.KachelGid,
                    HnrId = lcd.HnrId,
                    ProviderId = lcd.ProviderId,
                    SenderItem = lcd.SenderItem,
                    SenderItems = lcd.SenderItems,
                    Capiton = lcd.Header
                }, false);
            }
            else if (viewContainer is not null)
            {
                // Views whose HasSwitchContentEvent is already true are not subscribed a second
                // time here.
                if (!viewContainer.HasSwitchContentEvent)
                {
                    viewContainer.SwitchContent += BottomSheet_SwitchContent;
                }
                viewContainer.GemeindeSwitch += gemeindeSwitch;
                viewContainer.GoBack += MainPage_OnGoBack;
                // Start views count as loaded at once: the event is signalled, the title settled,
                // the page tracked under its name, and the indicator cleared before the sheet is
                // shown.
                areContentLoaded.Set();
                SetSheetPageTitle(viewContainer, currentViewContainer);
                if (!string.IsNullOrEmpty(piwikPageTrackingName))
                {
                    // Start views are tracked only by their tracking name, with null for the
                    // remaining arguments and int.MinValue as the last one.
                    Tools.piwikTracker.trackAction(null, piwikPageTrackingName, null, null, int.MinValue);
                }
                busyIndicator.setLoading(false);
                _userTapped = false;
                nextViewContainer = viewContainer;
                bottomSheetExternal.externalViewContainers.Add(viewContainer);
            }
            // Every branch that reaches this point has set nextViewContainer. The task waits for
            // the load signal and then opens the sheet with the new view and its title, keeping
            // the back button blocked until then.
            Task.Factory.StartNew(() =>
            {
                backButtonBlocked = true;
                areContentLoaded.WaitOne();
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // The sheet's message is the new view's page title, and the sheet's own scroll
                    // view is disabled.
                    ShowBottomExternalscreenSheet(this, new LoadBottomExternalSheetEventArgs
                    {
                        Content = nextViewContainer,
                        Meldung = nextViewContainer.getPageTitle(),
                        DisableScrollView = true
                    });
                    backButtonBlocked = false;
                });
                GC.Collect();
            });
        }
        catch (Exception ex)
        {
            // Any exception while building the view is logged, and the indicator and tap flag are
            // reset so the page stays usable.
            Logger.Log(ex.ToString());
            busyIndicator.setLoading(false);
            _userTapped = false;
        }
        finally
        {
            // Resets the flag on every exit, including the early returns above.
            _userTapped = false;
        }
    }

    /// <summary>
    /// The tiles of an access-control world from the municipality's configuration, in the order of
    /// their groups, only tiles with a function; the Talberex world takes each tile once.
    /// </summary>
    private List<menuItem> GetWorldMenuItems(Func<List<KachelItemGruppe>> gruppen, bool talberexGroups)
    {
        // Returns only the items built so far when an exception occurs, so a broken configuration
        // leads to a shorter or empty menu.
        List<menuItem> menuItems = new List<menuItem>();
        try
        {
            // Groups are numbered 1, 2, 3 in reihung order, but only groups whose loaded Reihung
            // is above 0 get a number; with Reihung values 0, 3 and 5 the last two get 1 and 2 and
            // the first keeps its default.
            int groupOrder = 1;
            HashSet<int> addedTileIds = new HashSet<int>();
            // gruppen is called again for the loop, so the configuration path is evaluated twice.
            if (gruppen() != null)
            {
                foreach (KachelItemGruppe groupConfig in gruppen().OrderBy(g => g.reihung))
                {
                    menuGroup group = talberexGroups ? new menuGroupTalberex() : new menuGroup();
                    group.loadFromJson(instanceHttpConnection.Gnr, true, groupConfig);
                    if (group.Reihung > 0)
                    {
                        group.GruppeReihung = groupOrder++;
                    }
                    foreach (KachelGruppeItem tile in groupConfig.funktionen)
                    {
                        // For Talberex the id is recorded before the function check: a tile
                        // without a function still claims its kachelId, and a later tile with the
                        // same id is skipped. For other worlds the set is not touched and only
                        // tiles with a default function are dropped.
                        if ((!talberexGroups || addedTileIds.Add(tile.kachelId)) && tile.getFunktion != default)
                        {
                            menuItem item = new menuItem();
                            item.loadFromJson(instanceHttpConnection.Gnr, true, tile);
                            // Items take the group's Reihung and onr, not the consecutive number
                            // assigned above.
                            item.GruppeReihung = group.Reihung;
                            item.GroupId = group.onrAsInt;
                            menuItems.Add(item);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Logged and swallowed, so callers always get a list, never null.
            Logger.Log($"Error building world menu: {ex}");
        }
        return menuItems;
    }

    /// <summary>
    /// A sheet view without a title of its own takes the title of the view it was opened from.
    /// </summary>
    private static void SetSheetPageTitle(ViewContainer view, ViewContainer currentViewContainer)
    {
        // A view with an empty title takes the title of the view it was opened from; a view with
        // its own title re-applies it through SetPageTitle.
        if (string.IsNullOrEmpty(view.getPageTitle()) && currentViewContainer is not null)
        {
            string title = currentViewContainer.getPageTitle();
            if (!string.IsNullOrEmpty(title))
            {
                view.SetPageTitle(title);
            }
        }
        else if (!string.IsNullOrEmpty(view.getPageTitle()))
        {
            view.SetPageTitle(view.getPageTitle());
        }
    }

    /// <summary>
    /// A list or detail view in the sheet has loaded: lets the sheet show, offers a retry when
    /// loading failed, and otherwise tracks the page.
    /// </summary>
    private void SheetContentLoaded(object sender, EventArgs e, ViewContainer view, LoadContentEventArgs lcd, ViewContainer currentViewContainer, AutoResetEvent areContentLoaded, Action retry)
    {
        // The title is settled before the event is set, so the sheet opened by the waiting task
        // already uses the final title as its message.
        SetSheetPageTitle(view, currentViewContainer);
        areContentLoaded.Set();
        // Only a failed ContentLoadedEventArgs leads to the error dialog; successful list and
        // detail loads are tracked, and any other view type is not tracked.
        if (e is ViewContainer.ContentLoadedEventArgs loadedArgs && !loadedArgs.loadSuccess)
        {
            _userTapped = false;
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Retry is offered only when the failed event carries both connection and data,
                // because the retry action reloads from exactly those.
                if (loadedArgs.connection != null && loadedArgs.data != null)
                {
                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, HttpRequest.EnableOfflineMode ? AppResourceTexts.lblOfflineModeEnabled : AppResourceTexts.dlgErrCouldNotLoadData, App.MessageBoxButtons.Ok | App.MessageBoxButtons.Retry, new App.MessageBoxButtonCallback((object dialogSender, App.MessageBoxResult result) =>
                    {
                        if (result.ButtonClicked == App.MessageBoxButtons.Retry)
                        {
                            busyIndicator.setLoading(true);
                            retry();
                        }
                    }));
                    // Returns from the dialog lambda only, so the plain Ok dialog below is
                    // skipped; the indicator has already been cleared at the end of this method.
                    return;
                }
                App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.dlgErrCouldNotLoadData, App.MessageBoxButtons.Ok, null);
            });
        }
        else if (view is MasterListView listView)
        {
            // Deep links from the app linker are tracked as "Direkt" and other lists as "Liste",
            // followed by the list's tracking title or "-unknown-" when that is null.
            Tools.piwikTracker.trackAction("v1?view=" + lcd.TargetFunktion.ToString() + listView.getUrlParameter(), (lcd.DeepLinkFromAppLinker ? "Direkt" : "Liste") + " / " + (listView.getTrackingTitle() ?? "-unknown-"), null, null, int.MinValue);
        }
        else if (view is MasterDetailView detailView)
        {
            string typeName = detailView.GetType().Name;
            // For jalravoScansDetailView the first letter is upper-cased and "Detail" and "View"
            // are removed, giving "JalravoScans / "; with an empty tracking title, TrimEnd removes
            // the trailing " / ".
            string viewPart = typeName.Substring(0, 1).ToUpper() + typeName.Substring(1).Replace("Detail", "").Replace("View", "") + " / ";
            Tools.piwikTracker.trackAction("v1?view=" + lcd.TargetFunktion.ToString() + detailView.getUrlParameter(), ("Detail / " + viewPart + detailView.getTrackingTitle()).TrimEnd(' ', '/'), null, null, int.MinValue);
        }
        // Runs on both paths; after a failure the dialog is only queued, so the indicator goes off
        // before the user answers and a retry turns it on again.
        busyIndicator.setLoading(false);
        _userTapped = false;
    }

    /// <summary>
    /// A view's own back button goes back like the device's back key.
    /// </summary>
    private void MainPage_OnGoBack(object sender, EventArgs e)
    {
        // Shared by every list, detail and start view in the sheet.
        SendBackButton();
    }

    #endregion // Bottom Sheet View

    #region Rating and in App Dialogs
    /// <summary>
    /// Runs at startup. Outside kiosk mode, and while the stored ShowRating setting is true (true
    /// when unset), it counts this launch, so 3 stored launches become 4, and resets the menu
    /// counter to 0. In kiosk mode the prompt is switched off and stored as off. When the stored
    /// setting is false, nothing changes.
    /// </summary>
    public void InitRating()
    {
        if (App.KioskGnr == 0 && SqlDatabase.getSetting(0, userSetting.SettingType.ShowRating, true))
        {
            Tools.ShowRating = true;
            int launch = SqlDatabase.getSetting(0, userSetting.SettingType.RatingLaunchTimes, 0);
            SqlDatabase.setSetting(0, userSetting.SettingType.RatingLaunchTimes, ++launch);

            SqlDatabase.setSetting(0, userSetting.SettingType.RatingMenuCount, 0);
        }
        else if (App.KioskGnr > 0)
        {
            Tools.ShowRating = false;
            SqlDatabase.setSetting(0, userSetting.SettingType.ShowRating, false);
        }
    }

    /// <summary>
    /// Emptying the sheet stack also fixes the screen orientation again to the user's landscape
    /// choice.
    /// </summary>
    private void ClearBottomSheetExternalViewContainers()
    {
        bottomSheetExternal.externalViewContainers.Clear();
        App.SetFixedScreenOrientation(LayoutDimensions.Instance.isUserLandscape);
    }
    /// <summary>
    /// The prompt is due only outside kiosk mode, with the flag on, after at least one earlier menu
    /// check, after more than 4 launches on iOS or more than 3 elsewhere, and once any remind date
    /// has passed.
    /// </summary>
    private bool ShouldShowRating()
    {
        bool showRating = false;
        if (App.KioskGnr == 0 && Tools.ShowRating)
        {
            int count = SqlDatabase.getSetting(0, userSetting.SettingType.RatingMenuCount, 0);
            int launch = SqlDatabase.getSetting(0, userSetting.SettingType.RatingLaunchTimes, 0);

            DateTime nextRemind = SqlDatabase.getSetting(0, userSetting.SettingType.RatingNextRemindDate, DateTime.MinValue);
            showRating = (count > 0 && launch > (DeviceInfo.Platform == DevicePlatform.iOS ? 4 : 3) && nextRemind < DateTime.Now);

            // A container wider than it is tall counts as landscape, and no prompt is shown there.
            if (LayoutDimensions.Instance.appContainerWidthCurrent > LayoutDimensions.Instance.appContainerHeightCurrent)
            {
                //Do not Rate on Landscape
                showRating = false;
            }

            if (!showRating)
            {
                // The counter only grows while no prompt is due. The first check after startup
                // sees 0 and returns false, so the prompt can appear from the second check of a
                // launch onward.
                SqlDatabase.setSetting(0, userSetting.SettingType.RatingMenuCount, ++count);
            }
        }
        return showRating;
    }
    /// <summary>
    /// Builds the rating info sheet: an image, the rating text, five stars and two buttons, sent
    /// through MainPage_SwitchContent with AutoHide off.
    /// </summary>
    private void ShowRatingOverlay()
    {
        Tools.piwikTracker.trackAction(null, "Bewertung Overlay");

        var theme = "ColorWhite";

        LoadBottomInfoSheetEventArgs infoSheet = new LoadBottomInfoSheetEventArgs
        {
            Meldung = Title,
            FAMeldungIcon = FontAwesome.FACheckCircle,
            AutoHide = false,
            EStatus = LoadBottomInfoSheetEventArgs.Status.Green
        };
        StackLayout content = new StackLayout
        {
            Spacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop),
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
        };

        // The alt text gets the image-for prefix on every platform except iOS.
        TaggedImage icon = new TaggedImage
        {
            Source = ImageSource.FromFile("rating.png"),
            AltText = $"{(DeviceInfo.Platform == DevicePlatform.iOS ? "" : AppResourceTexts.sprbildfor + " ")}{string.Format(AppResourceTexts.lblRatingText, AppResourceTexts.appTitle)}",
            HorizontalOptions = LayoutOptions.Center
        };

        // Size settings for rating icon images
        double desiredHeight = LayoutDimensions.Instance.appContainerHeightCurrent / 2.5;
        // The icon's width is 40 percent of the container height, but not more than the width left
        // between the left and right content spacing; a 1000-high, 360-wide container with 20 on
        // each side gives 400, cut down to 320.
        if (desiredHeight > LayoutDimensions.Instance.appContainerWidthCurrent - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight))
        {
            desiredHeight = LayoutDimensions.Instance.appContainerWidthCurrent - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) - LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight);
        }
        icon.WidthRequest = desiredHeight;
        // The icon keeps a 5 to 4 ratio, so a width of 320 gives a height of 256.
        icon.HeightRequest = icon.WidthRequest * 0.8;

        content.Children.Add(icon);

        TextLabel lblMeldung = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionInfoSheetMeldung, isDynamicColor: false);
        lblMeldung.Text = $"{string.Format(AppResourceTexts.lblRatingText, AppResourceTexts.appTitle)}";
        lblMeldung.VerticalTextAlignment = TextAlignment.Center;
        lblMeldung.HorizontalTextAlignment = TextAlignment.Center;
        content.Children.Add(lblMeldung);

        TextLabel lblStars = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelRatingSolidStar, isDynamicColor: false);
        // The stars get a brighter yellow in dark mode and a darker olive in light mode so they
        // stay readable on either background.
        if (ThemeColor.Instance.eThemeMode == ThemeColor.ThemeMode.Dark)
        {
            lblStars.TextColor = Color.FromRgb(255, 195, 0);
        }
        else
        {
            lblStars.TextColor = Color.FromRgb(120, 120, 0);
        }
        lblStars.Text = FontAwesome.FAStar + FontAwesome.FAStar + FontAwesome.FAStar + FontAwesome.FAStar + FontAwesome.FAStar;
        lblStars.HorizontalOptions = LayoutOptions.Center;
        lblStars.HorizontalTextAlignment = TextAlignment.Center;
        content.Children.Add(lblStars);

        // Two equal star-sized columns place the rate and later buttons side by side in one
        // auto-height row.
        Grid layout = new Grid()
        {
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            ColumnSpacing = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing12) / 2
        };
        layout.ColumnDefinitions = new ColumnDefinitionCollection();
        layout.RowDefinitions = new RowDefinitionCollection();

        layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

        layout.ColumnDefinitions.Add(new ColumnDefinition
        {
            Width = new GridLength(0.5, GridUnitType.Star)
        });
        layout.ColumnDefinitions.Add(new ColumnDefinition
        {
            Width = new GridLength(0.5, GridUnitType.Star)
        });

        // Rating turns the prompt off both in the stored setting and in Tools.ShowRating, logs the
        // store redirect, calls RateApp when one is set, and then sends an empty info-sheet
        // request.
        BottomInfoSheetButton btn1 = new BottomInfoSheetButton(AppResourceTexts.lblRatingBewerten, FontAwesome.FAChevronRight, theme);
        btn1.Tapped += (object s, EventArgs e) =>
        {
            Tools.piwikTracker.trackAction(null, "Bewertung Weiterleitung zum Store");
            SqlDatabase.setSetting(0, userSetting.SettingType.ShowRating, false);
            Tools.ShowRating = false;

            Dictionary<string, string> eventParams = new Dictionary<string, string>();
            eventParams.Add("redirectToStore", "1");
            App.LogEvent("rateApp", eventParams);

            App.RateApp?.Invoke();
            MainPage_SwitchContent(this, new LoadBottomInfoSheetEventArgs());
        };

        BottomInfoSheetButton btn2 = new BottomInfoSheetButton(AppResourceTexts.lblRatingLater, FontAwesome.FAChevronRight, theme);
        // Later keeps the prompt enabled but stores a remind date five days ahead, which
        // ShouldShowRating compares with the current time.
        btn2.Tapped += (object s, EventArgs e) =>
        {
            SqlDatabase.setSetting(0, userSetting.SettingType.RatingNextRemindDate, DateTime.Now.AddDays(5));

            Dictionary<string, string> eventParams = new Dictionary<string, string>();
            eventParams.Add("closeDialog", "1");
            App.LogEvent("rateApp", eventParams);
            MainPage_SwitchContent(this, new LoadBottomInfoSheetEventArgs());
        };


        layout.Add(btn1, 0, 0);
        layout.Add(btn2, 1, 0);

        content.Children.Add(layout);

        infoSheet.Content = content;

        // The overlay is shown through the main switch as an info sheet whose content is the
        // layout built above.
        MainPage_SwitchContent(this, infoSheet);
    }
    #endregion

}
