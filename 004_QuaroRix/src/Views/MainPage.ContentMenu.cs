/*
 * Partial MainPage logic that logs the user out, refreshes the municipality list, opens file and
 * QR-code content, and turns list, detail and newspaper or notice-board requests into views on the
 * page's view stack. Most methods start on a short delay or a background task, switch the shared
 * busy indicator on, and switch it off again on their completion or failure paths, usually
 * resetting _userTapped with it. Work that touches the UI is marshalled through
 * MainThread.BeginInvokeOnMainThread. The bottom sheet is shared through bottomSheetExternal and
 * bottomSheetPresented, and all network access goes through instanceHttpConnection. Successful
 * list and detail loads report a page view to the tracker, and failed ones show an error dialog.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.ViewModels;
using Microsoft.Maui.Controls;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Web;
using static QuaroRix.BelraZo.IconImage;

namespace QuaroRix.Views;



public partial class MainPage : ContentPage
{
    #region Login
    /// <summary>
    /// Logs out on a background task, then clears the local login and returns the page to the login
    /// view. The returned task completes once the background work has posted the UI switch, not
    /// once that switch has run.
    /// </summary>
    private Task DoLogout()
    {
        return Task.Run(async delegate
        {
            // The busy indicator stays on through the server call. Only the catch below turns it
            // off in this method.
            busyIndicator.setLoading(true);
            try
            {
                // background: false makes the server logout part of this flow. The local login is
                // deleted only after this await returns without throwing.
                await instanceHttpConnection.setLogout(background: false);
                SqlDatabase.userLoginDel(instanceHttpConnection.Gnr);
                // These assignments reset the connection to its logged-out values: no session,
                // UserOnr at int.MinValue, the fixed bonus status type, and no edit rights for the
                // bonus system.
                instanceHttpConnection.SessionId = null;
                instanceHttpConnection.UserOnr = int.MinValue;
                instanceHttpConnection.BonusStatusTypId = 3901;
                instanceHttpConnection.IsValidToEditBonussystem = false;
                Tools.ClearBonusNeighborsGemeinde(instanceHttpConnection.Gnr);
                // Everything that changes controls is posted to the UI thread, because this code
                // runs inside Task.Run.
                MainThread.BeginInvokeOnMainThread(delegate
                {
                    LoadContentEventArgs e = new LoadContentEventArgs
                    {
                        Target = LoadContentEventArgs.SwitchTarget.Login
                    };
                    // Raising the switch with a TITLE icon and SwitchTarget.Login shows the login
                    // content in place of the current view.
                    MainPage_SwitchContent(new IconImage(IconImage.ContentType.TITLE, "Login", null), e);
                    // Both sheet flags are cleared so that no sheet left from the logged-in
                    // session stays open over the login view.
                    bottomSheetPresented = false;
                    loginSheetPresented = false;
                    if (Tools.instanceConfig != null)
                    {
                        IndexEntry menu = Tools.GetMenu(Tools.instanceConfig.Gnr);
                        // The side menu is collapsed only when the current configuration uses a
                        // split view that is not meant to start open. This matches the state a
                        // fresh start would show.
                        if (menu != null && menu.IsSplitView && !menu.StartInSplitViewOpen && leftSwipeMenu != null)
                        {
                            leftSwipeMenu.CollapseToMinimal(animated: false);
                        }
                    }
                });
            }
            catch (Exception)
            {
                // If any step fails (the server logout, the local delete or the bonus cleanup),
                // the login view is never posted, and only the spinner is cleared.
                busyIndicator.setLoading(false);
            }
        });
    }
    #endregion

    #region Update Gemeinden & App Config

    /// <summary>
    /// Downloads the municipality list again and re-applies the current favourite so that dependent
    /// state picks up the new data.
    /// </summary>
    private Task PopGemeindenFromInitialInst()
    {
        return Task.Run(async delegate
        {
            // The 5 ms delay lets the caller's current work on the UI thread finish before the
            // spinner is requested.
            await Task.Delay(5);
            busyIndicator.setLoading(isLoading: true);
            GemeindeData instance = new GemeindeData();
            List<gemeindeListItem> list = await instance.UpdateGemeindeList();
            // A null result, for example from a failed update, keeps the previous Tools.gemeinden
            // list rather than clearing it.
            if (list != null)
            {
                Tools.gemeinden = list;
            }
            // Only the first favourite is re-applied. With no favourites nothing is changed.
            if (Tools.currentFavs != null && Tools.currentFavs.Any())
            {
                Tools.ChangeCurrentFav(Tools.currentFavs.FirstOrDefault());
            }
            MainThread.BeginInvokeOnMainThread(delegate
            {
                busyIndicator.setLoading(isLoading: false);
            });
        });
    }
    #endregion

    #region ContentPages
    /// <summary>
    /// Shows a dialog for a file entry with Detail, Download, Open and Ok buttons. What each button
    /// does is handled in the callback.
    /// </summary>
    private void OpenPDFViewer(AbstractView e)
    {
        // The cast assumes the tapped function carries FileData, and it throws for any other
        // payload.
        FileData fileData = (FileData)e.Function.Data;
        busyIndicator.setLoading(isLoading: false);
        _userTapped = false;
        // Reads the PDF viewer path from the settings store under instance -1, with null as the
        // default.
        string filename = SqlDatabase.getSetting<string>(-1, userSetting.SettingType.PDFViewerFilename, null);
        var messageBoxButtons = App.MessageBoxButtons.Detail | App.MessageBoxButtons.Download | App.MessageBoxButtons.Open | App.MessageBoxButtons.Ok;
        // If no viewer exists at that path, the Open flag is masked out. For example,
        // Detail|Download|Open|Ok becomes Detail|Download|Ok, so the dialog cannot offer a launch
        // that would fail.
        if (!File.Exists(filename))
        {
            messageBoxButtons &= ~App.MessageBoxButtons.Open;
        }
        App.GetMessageBoxDialog(fileData.FileBez, fileData.FileUrl, messageBoxButtons, delegate (object sb, App.MessageBoxResult eb)
        {
            if (eb.ButtonClicked == App.MessageBoxButtons.Download)
            {
                // Download hands the URL to the platform URI launcher instead of fetching the file
                // itself.
                App.GetUriLauncher(fileData.FileUrl);
            }
            else if (eb.ButtonClicked == App.MessageBoxButtons.Open)
            {
                // Open starts the configured viewer executable and passes the file URL as its
                // argument string.
                System.Diagnostics.Process.Start(filename, fileData.FileUrl);
            }
            else if (eb.ButtonClicked == App.MessageBoxButtons.Detail)
            {
                // Detail opens the file's own item in the generic view and keeps the header of the
                // view that raised the tap.
                MainPage_SwitchContent(this, new LoadContentEventArgs
                {
                    TargetFunktion = fileData.TargetFunktion,
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    SourceItemData = fileData.Item,
                    Header = e.Header
                });
            }
        });
    }

    /// <summary>
    /// Shows the kiosk item's link as a QR code in the external bottom sheet and clears the sheet
    /// once the renderer is destroyed.
    /// </summary>
    private async Task openListingCodePage(AbstractView e)
    {
        await Task.Delay(5);
        busyIndicator.setLoading(isLoading: true);
        // The function payload must be a kioskItem, because the cast throws otherwise.
        kioskItem kItem = (kioskItem)e.Function.Data;
        TelteviaRender telteviaRender = null;
        // The sheet calls this delegate with its canvas. The renderer is created only at that
        // moment, which is why telteviaRender starts as null.
        bottomSheetExternal.sheetItemContent = delegate (Canvas t)
        {
            // The render width scales with the horizontal DPI relative to 325. For example,
            // DpiPixelsX 650 gives 300 * 2 = 600.
            telteviaRender = new TelteviaRender(t, null, 0.2f, 0f, 300f * (App.DpiPixelsX / 325f))
            {
                QrCodeValue = kItem.AndroidLink
            };
            telteviaRender.qRGenerator.Margin = 5;
            telteviaRender.CreateAssets();
        };
        // The current menu's items are preferred, with the listing menu items used when none are
        // available.
        List<menuItem> itemsListingCode = Tools.GetCurrentMenuItems() ?? menuItemListing;
        // Looks up the tile that the kiosk item names as its exit tile, so that the sheet can show
        // that tile's icon and title.
        menuItem kachelContainer = itemsListingCode.FirstOrDefault((menuItem a) => a.KachelId == kItem.ExitScreensaverKachelId);
        // The defaults are a finger pointer icon and an empty title. They remain when no matching
        // tile is found.
        bottomSheetExternal.IconImageData = new IconImage(IconImage.ContentType.PNG, KachelHelper.GetImagePathForMenuDefaults(Web.MenuIconDefaults.finger, isPointerIcon: true), null);
        bottomSheetExternal.contentTitle = "";
        if (kachelContainer != null)
        {
            IconImage iconImage = kachelContainer.imageToShow;
            // The tile's icon is recoloured with the page's item foreground colour before it is
            // placed on the sheet.
            iconImage.BaseColor = itemIconFore;
            bottomSheetExternal.IconImageData = iconImage;
            bottomSheetExternal.contentTitle = kachelContainer.Text;
        }
        // Setting this flag shows the sheet, which in turn runs sheetItemContent.
        bottomSheetPresented = true;
        // The watcher starts only after 500 ms. This gives the sheet a chance to run
        // sheetItemContent and assign telteviaRender, which the watcher's loop depends on.
        await Task.Delay(500);
        // This watcher is not awaited, so the method returns right after the 500 ms delay. It
        // polls every 25 ms until the renderer reports Destroyed, then clears the sheet content
        // and busy state. If the sheet has not yet built its content, telteviaRender is still
        // null, so the loop ends at once and the content is cleared straight away.
        Task.Run(async delegate
        {
            // Reads the shared telteviaRender variable that the sheet delegate assigned. Polling
            // every 25 ms keeps the delay between the renderer's destruction and the cleanup
            // short.
            while (telteviaRender != null && !telteviaRender.Destroyed)
            {
                await Task.Delay(25);
            }
            // Clears the renderer and the sheet content from this background task, before the UI
            // thread is involved.
            telteviaRender = null;
            bottomSheetExternal.sheetItemContent = null;
            busyIndicator.setLoading(isLoading: false);
            MainThread.BeginInvokeOnMainThread(delegate
            {
                // The close is done only if the sheet is still marked as presented. If something
                // else has already closed it, only the cleanup above runs.
                if (bottomSheetPresented)
                {
                    // The second post runs after work already queued on the UI thread. It closes
                    // the sheet, then waits 75 ms before clearing its content and busy state
                    // again.
                    MainThread.BeginInvokeOnMainThread(async delegate
                    {
                        bottomSheetPresented = false;
                        await Task.Delay(75);
                        bottomSheetExternal.sheetItemContent = null;
                        busyIndicator.setLoading(isLoading: false);
                    });
                }
            });
        });
    }
    #endregion

    #region Connection/Content Retrieval
    /// <summary>
    /// Builds a MasterListView for the tapped menu entry and does all further work in its
    /// ContentLoaded handler: view stack insertion, page title, tracking, error dialog and an
    /// optional push offer.
    /// </summary>
    private void ContentMenu_Tapped(object sender, LoadContentEventArgs lcd)
    {
        MasterListView _masterListView = new MasterListView(sender, lcd);
        _masterListView.ContentLoaded += delegate (object s, EventArgs ef)
        {
            // ContentLoaded can fire more than once. InTreeView makes sure the view is wrapped in
            // a container and added to the stack only on the first firing.
            if (!_masterListView.InTreeView)
            {
                // The container starts fully transparent and parked as visible. addViewContainer
                // then replaces the current containers with it.
                nextViewContainer = new MainPageViewContainer
                {
                    ViewStackClearParents = false,
                    Content = _masterListView,
                    ContentType = MainPageViewContainer.ViewContentType.Content,
                    ParkPosition = MainPageViewContainer.ViewParking.Visible,
                    Opacity = 0.0
                };
                addViewContainer(nextViewContainer, andRemoveCurrents: true);
                _masterListView.InTreeView = true;
            }
            // A view with no title of its own borrows the title of the current ViewContainer if
            // that title is not empty. The app title is used only when the view has no title and
            // the current content is not a ViewContainer.
            if (string.IsNullOrEmpty(_masterListView.getPageTitle()) && currentViewContainer != null && currentViewContainer.Content != null && currentViewContainer.Content is ViewContainer viewContainer)
            {
                string text = viewContainer.getPageTitle();
                if (!string.IsNullOrEmpty(text))
                {
                    _masterListView.SetPageTitle(text);
                }
            }
            else if (!string.IsNullOrEmpty(_masterListView.getPageTitle()))
            {
                _masterListView.SetPageTitle(_masterListView.getPageTitle());
            }
            else
            {
                _masterListView.SetPageTitle(AppResourceTexts.appTitle);
            }
            // areContentLoaded is signalled after the view is in the stack and titled, whether the
            // load succeeded or not.
            areContentLoaded.Set();
            // Only ContentLoadedEventArgs can report a failure. Plain EventArgs are treated as
            // success and go to the tracking branch.
            if (ef is ViewContainer.ContentLoadedEventArgs && !((ViewContainer.ContentLoadedEventArgs)ef).loadSuccess)
            {
                try
                {
                    _userTapped = false;
                    MainThread.BeginInvokeOnMainThread(delegate
                    {
                        ViewContainer.ContentLoadedEventArgs obj = (ViewContainer.ContentLoadedEventArgs)ef;
                        // The error text comes from the connection carried in the event if there
                        // is one, and from the page's shared connection otherwise.
                        if (obj.connection != null)
                        {
                            App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, Tools.GetErrorTextForStatusCode(obj.connection), App.MessageBoxButtons.Ok, null);
                        }
                        else
                        {
                            App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, Tools.GetErrorTextForStatusCode(instanceHttpConnection), App.MessageBoxButtons.Ok, null);
                        }
                    });
                }
                catch (Exception ex)
                {
                    Logger.Log("Could not load List: " + ex.Message);
                }
            }
            else
            {
                // Builds the tracking label. For example, a list tile titled "Events" opened from
                // the menu gives "Liste / Events", and the same tile opened through an app link
                // gives "Direkt / Events".
                StringBuilder stringBuilder = new StringBuilder(((lcd.DeepLinkFromAppLinker) ? "Direkt" : "Liste") + " / ");
                if (miTapped != null && miTapped.Title != null)
                {
                    stringBuilder.Append(miTapped.Title);
                }
                else
                {
                    // Without a tapped menu item, the sender's own tracking title is used, or
                    // "-unknown-" when that is null.
                    stringBuilder.Append((s as ViewContainer).getTrackingTitle() ?? "-unknown-");
                }
                // The tracked URL is "v1?view=" plus the target function, followed by the list's
                // URL parameters when the sender is a MasterListView.
                Tools.piwikTracker.trackAction("v1?view=" + lcd.TargetFunktion + ((s is MasterListView) ? ((MasterListView)s).getUrlParameter() : ""), stringBuilder.ToString());
                // The push offer applies only outside kiosk mode (KioskGnr 0), for a tapped tile
                // marked SendPush whose function counts as a push tile, and only once the
                // municipality's push tags are loaded.
                if (App.KioskGnr == 0 && miTapped != null && miTapped.SendPush && Tools.IsPushKachel(miTapped.KachelFunktion) && Tools.pushTagsGemeinde != null)
                {
                    // Searches for an existing subscription to the whole tile, meaning one with no
                    // Onr, no TypoOnr and no HnrId. A match means the user already receives this
                    // tile's pushes.
                    pushTags pushTag = Tools.pushTagsGemeinde.Where((pushTags x) => x.Onr == 0 && string.IsNullOrEmpty(x.TypoOnr) && x.KachelGid == miTapped.KachelGid && string.IsNullOrEmpty(x.HnrId)).FirstOrDefault();
                    // The offer is shown only if no such subscription exists, the tile has not
                    // been asked about before and it has a positive function type.
                    if (pushTag == null && !Tools.DidAskedForListPush(miTapped.KachelGid) && miTapped.KachelFunktionTypId > 0)
                    {
                        // The tile gid is appended to a semicolon-separated setting before the
                        // sheet is shown. For example, "12;" becomes "12;34;" for gid 34.
                        SqlDatabase.setSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.ListPushDialogs, SqlDatabase.getSetting<string>(Tools.instanceConfig.Gnr, userSetting.SettingType.ListPushDialogs, "") + miTapped.KachelGid + ";");
                        _userTapped = false;
                        // The tag to subscribe covers the whole tile: Onr 0, with the tile's gid,
                        // function type and text.
                        pushTag = new pushTags
                        {
                            Gnr = instanceHttpConnection.Gnr,
                            KachelGid = miTapped.KachelGid,
                            Onr = 0,
                            FunktionTypId = miTapped.KachelFunktionTypId,
                            Bez = miTapped.Text
                        };
                        MainThread.BeginInvokeOnMainThread(async delegate
                        {
                            // Both texts replace %n with the tile name.
                            bottomSheetExternal.contentTitle = AppResourceTexts.txtNewsletterTitle.Replace("%n", pushTag.Bez);
                            bottomSheetExternal.contentDescription = AppResourceTexts.txtNewsletterSubTitle.Replace("%n", pushTag.Bez);
                            // Button id 1 is the positive subscribe action and id 0 is "not now".
                            // The callback receives these ids.
                            bottomSheetExternal.AddButton(1, AppResourceTexts.btnChangeNewsletter, SheetBottomExternal.ButtonRault.Positive);
                            bottomSheetExternal.AddButton(0, AppResourceTexts.btnNotNow, SheetBottomExternal.ButtonRault.Normal);
                            bottomSheetExternal.AdvancedCallback = delegate (int cb)
                            {
                                bottomSheetPresented = false;
                                _userTapped = false;
                                // The subscription is saved only for button 1, and only when the
                                // push registration's municipality differs from the current
                                // configuration's municipality.
                                if (cb == 1 && Tools.PushInupGnr != instanceConfig.Gnr)
                                {
                                    // Looks up the current municipality among the favourites
                                    // stored under the push municipality. Nothing is saved if it
                                    // is not a favourite there.
                                    gemeindeFavorite favSelected = SqlDatabase.favoritesGetAll(Tools.PushInupGnr).FirstOrDefault((gemeindeFavorite fav) => fav.Gnr == instanceConfig.Gnr);
                                    if (favSelected != null)
                                    {
                                        if (!_userTapped)
                                        {
                                            Tools.ChangeCurrentFav(favSelected);
                                        }
                                        // The push request runs on a background task, and the
                                        // spinner is switched on and off through the UI thread
                                        // around it.
                                        Task.Run(async delegate
                                        {
                                            MainThread.BeginInvokeOnMainThread(delegate
                                            {
                                                busyIndicator.setLoading(isLoading: true);
                                            });
                                            PushService pushService = new PushService(ZenteRo.mobileIdentificationID, ZenteRo.mobileAuthToken);
                                            // A failed save is logged only when internet access is
                                            // available, so failures while offline stay silent.
                                            if (!await pushService.SetPushSettings(Tools.instanceConfig.Gnr, true, pushTag) && HttpRequest.HasInetAccess())
                                            {
                                                Logger.Log("Could not save push settings");
                                            }
                                            MainThread.BeginInvokeOnMainThread(delegate
                                            {
                                                busyIndicator.setLoading(isLoading: false);
                                            });
                                        });
                                    }
                                }
                                bottomSheetExternal.ResponseCallback = null;
                                bottomSheetPresented = false;
                                _userTapped = false;
                            };
                            Logger.Log("Show bs item, cur filter: " + SqlDatabase.getSetting<int>(instanceConfig.Gnr, userSetting.SettingType.MenuFilter));
                            // _userTapped is set while the sheet is being prepared. The sheet is
                            // presented 500 ms after the spinner is cleared.
                            _userTapped = true;
                            busyIndicator.setLoading(isLoading: false);
                            await Task.Delay(500);
                            bottomSheetPresented = true;
                        });
                    }
                }
            }
            // Runs on every firing of the handler, including after the push sheet has been posted.
            busyIndicator.setLoading(isLoading: false);
            _userTapped = false;
        };
    }

    /// <summary>
    /// Builds a MasterDetailView for the target function's response path. Its ContentLoaded handler
    /// inserts it into the view stack, sets the title, and either tracks the view or shows an error
    /// with an optional retry.
    /// </summary>
    private void MasterDetailView_ContentLoaded(object sender, LoadContentEventArgs lcd)
    {
        MasterDetailView _masterDetailView = new MasterDetailView(Web.GetResponsePath(lcd.TargetFunktion), sender, lcd);
        _masterDetailView.ContentLoaded += delegate (object s, EventArgs ef)
        {
            // InTreeView guards against adding the same view to the stack twice when ContentLoaded
            // fires again, for example after a retry.
            if (!_masterDetailView.InTreeView)
            {
                nextViewContainer = new MainPageViewContainer
                {
                    ViewStackClearParents = false,
                    Content = _masterDetailView,
                    ContentType = MainPageViewContainer.ViewContentType.Content,
                    ParkPosition = MainPageViewContainer.ViewParking.Visible,
                    Opacity = 0.0
                };
                addViewContainer(nextViewContainer, andRemoveCurrents: true);
                _masterDetailView.InTreeView = true;
            }
            // The title is chosen with the same fallback order as for list views: the view's own
            // title, then the current ViewContainer's title, then the app title.
            if (string.IsNullOrEmpty(_masterDetailView.getPageTitle()) && currentViewContainer != null && currentViewContainer.Content != null && currentViewContainer.Content is ViewContainer viewContainer)
            {
                string text = viewContainer.getPageTitle();
                if (!string.IsNullOrEmpty(text))
                {
                    _masterDetailView.SetPageTitle(text);
                }
            }
            else if (!string.IsNullOrEmpty(_masterDetailView.getPageTitle()))
            {
                _masterDetailView.SetPageTitle(_masterDetailView.getPageTitle());
            }
            else
            {
                _masterDetailView.SetPageTitle(AppResourceTexts.appTitle);
            }
            areContentLoaded.Set();
            if (ef is ViewContainer.ContentLoadedEventArgs && !((ViewContainer.ContentLoadedEventArgs)ef).loadSuccess)
            {
                try
                {
                    _userTapped = false;
                    MainThread.BeginInvokeOnMainThread(delegate
                    {
                        // Retry is offered only when the event carries both the connection and the
                        // detail loading data, because the retry needs both. Otherwise only Ok is
                        // shown, with the shared connection's error text.
                        if (((ViewContainer.ContentLoadedEventArgs)ef).connection != null && ((ViewContainer.ContentLoadedEventArgs)ef).data != null)
                        {
                            // In offline mode the dialog states that offline mode is active
                            // instead of showing an HTTP status text.
                            App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, (HttpRequest.EnableOfflineMode) ? AppResourceTexts.lblOfflineModeEnabled : Tools.GetErrorTextForStatusCode(((ViewContainer.ContentLoadedEventArgs)ef).connection), App.MessageBoxButtons.Ok | App.MessageBoxButtons.Retry, delegate (object se, App.MessageBoxResult em)
                            {
                                if (em.ButtonClicked == App.MessageBoxButtons.Retry)
                                {
                                    busyIndicator.setLoading(isLoading: true);
                                    // The retry reloads with the same connection and loading data
                                    // and skips the memory check. When it completes, it raises
                                    // ContentLoaded again into this same handler.
                                    _masterDetailView.LoadDetailData(((ViewContainer.ContentLoadedEventArgs)ef).connection, (MasterDetailView.DetailLoadingData)((ViewContainer.ContentLoadedEventArgs)ef).data, skipMemoryCheck: true);
                                }
                            });
                        }
                        else
                        {
                            App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, Tools.GetErrorTextForStatusCode(instanceHttpConnection), App.MessageBoxButtons.Ok, null);
                        }
                    });
                }
                catch (Exception ex)
                {
                    Logger.Log("Could not load data: " + ex.Message);
                }
            }
            else
            {
                // Builds a label from the sender's type name. For a MasterDetailView sender,
                // "MasterDetailView" loses "Detail" and "View" and becomes "Master", giving
                // "Detail / Master / <tracking title>". Trailing spaces and slashes are trimmed,
                // so an empty title gives "Detail / Master". A null sender gives "Detail /
                // -unknown(2)-".
                Tools.piwikTracker.trackAction("v1?view=" + lcd.TargetFunktion + ((s is MasterDetailView) ? ((MasterDetailView)s).getUrlParameter() : ""), "Detail / " + ((s != null) ? (s.GetType().Name.Substring(0, 1).ToUpper() + s.GetType().Name.Substring(1).Replace("Detail", "").Replace("View", "") + " / ") : "") + ((s is MasterDetailView) ? ((MasterDetailView)s).getTrackingTitle() : "-unknown(2)-").TrimEnd(' ', '/'));
            }
            busyIndicator.setLoading(isLoading: false);
            _userTapped = false;
        };
    }

    /// <summary>
    /// Opens a newspaper tile. A cached entry either opens a single issue as a file directly or
    /// fetches that issue's child list. Without a cached entry, the full list is requested from the
    /// API.
    /// </summary>
    private async Task openZeitungJsonZeitungList(AbstractView av, LoadContentEventArgs lcd)
    {
        await Task.Delay(5);
        busyIndicator.setLoading(isLoading: true);
        ListKachel listKachel = null;
        // The function payload must be a jFuncItem, because the cast throws otherwise.
        jFuncItem jFuncItem = (jFuncItem)av.Function.Data;
        List<listingJFuncItem> listingList = null;
        jsonZeitungListItem zeitungItem = null;
        if (HttpRequest.UseJsonDatabaseCache)
        {
            // The cache key is the feed item's file path with its last ".json" replaced by
            // "_<DataGid>.json". SourceItemData must be a feedItem here.
            listingList = instanceHttpConnection.GetCachedData<listingJFuncItem>(Tools.ReplaceLastOccurrence((lcd.SourceItemData as feedItem).Filepath, ".json", "_" + jFuncItem.DataGid + ".json"));
            if (listingList != null)
            {
                // Only the first cached entry is examined, and it is used only if it is tagged as
                // a newspaper.
                listingJFuncItem data = listingList[0];
                if (data.listingItemClass == "className:Zeitung")
                {
                    // The cached entry is turned into a list item. If the feed item has no date,
                    // the current time is used.
                    zeitungItem = new jsonZeitungListItem
                    {
                        titel = data.listingItemTitle,
                        datei = data.listingItemJson,
                        dateibez = data.listingItemTitle,
                        gid = data.listingItemGuid,
                        kachelfunktion = data.listingItemReturnKachel,
                        datum = string.IsNullOrEmpty((lcd.SourceItemData as feedItem).Datum) ? SmartDate.Now : SmartDate.GetDateTime((lcd.SourceItemData as feedItem).Datum)
                    };
                }
            }
        }
        if (zeitungItem != null)
        {
            List<jsonZeitungListItem> zeitunglist = new List<jsonZeitungListItem>();
            // A ChildZeitungAvail of 0 means there is a single issue, which opens straight away as
            // a file action without any network request.
            if (((feedItem)lcd.SourceItemData).Zeitung.ChildZeitungAvail == 0)
            {
                zeitunglist.Add(zeitungItem);
                MainThread.BeginInvokeOnMainThread(delegate
                {
                    busyIndicator.setLoading(isLoading: false);
                    // The header is the feed item's tile name when the source is a feedItem, and
                    // the request's header otherwise.
                    MainPage_SwitchContent(this, new ActionLoadEventArgs
                    {
                        Header = (lcd.SourceItemData != null && lcd.SourceItemData is feedItem) ? ((feedItem)lcd.SourceItemData).KachelName : lcd.Header,
                        TypeOfAction = ActionType.File,
                        ActionValue = new FileData
                        {
                            FileBez = zeitunglist[0].dateibez,
                            FileUrl = zeitunglist[0].datei,
                            FileSize = zeitunglist[0].dateisize,
                            FileExtension = zeitunglist[0].dateiextension,
                            SenderItem = lcd.SourceItemData,
                            TargetFunktion = lcd.TargetFunktion
                        }
                    });
                });
            }
            else
            {
                string responsePath = Tools.GetItemResponsePath(lcd.TargetFunktion);
                Dictionary<string, string> getValues = new Dictionary<string, string>
                {
                    { "hidePost", "true" }
                };
                // string.Replace changes every ".json" in the path. For example,
                // "data/zeitung.json" with gid "ab" becomes "data/zeitung_ab.json".
                string text = responsePath.Replace(".json", "_" + zeitungItem.gid + ".json");
                // This request uses POST with hidePost=true in the query and no body. The
                // notice-board variant uses GET for the same step.
                await instanceHttpConnection.APIRequest(HttpRequest.HttpMethodType.POST, text, getValues, null, delegate (IHttpRequestData[] connArray)
                {
                    if (connArray == null)
                    {
                        busyIndicator.setLoading(isLoading: false);
                        _userTapped = false;
                        string text2 = Tools.GetErrorTextForStatusCode(instanceHttpConnection);
                        List<jsonListingKachelItem> errorObj;
                        // For a status of 400 or higher with a parseable body, the first item's
                        // converted description replaces the generic status text in the dialog.
                        if (!string.IsNullOrEmpty(instanceHttpConnection.ReceivedString) && instanceHttpConnection.StatusCode >= HttpStatusCode.BadRequest && (errorObj = Json.GetJsonListingKachelItem(instanceHttpConnection.ReceivedString, out string _)?.ToList()) != null)
                        {
                            SmartText descriptionRaw = errorObj.FirstOrDefault()?.listingDescriptionRaw;
                            string item = ((descriptionRaw != null) ? descriptionRaw.HtmlConvertedString : null);
                            if (!string.IsNullOrEmpty(item))
                            {
                                text2 = item;
                            }
                        }
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, text2, App.MessageBoxButtons.Ok, null);
                    }
                    else
                    {
                        // A response served from cache means the request fell back to offline
                        // data. A list view is built only when that cached JSON matches the
                        // previous result, and the offline notice is shown either way.
                        if (HttpRequest.UseJsonDatabaseCache && connArray[0].IsResponseCached())
                        {
                            if (Json.IsJsonResultSame(connArray[0].GetReceivedString()))
                            {
                                listKachel = new ListKachel(this, lcd);
                            }
                            busyIndicator.setLoading(isLoading: false);
                            _userTapped = false;
                            App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.lblOfflineModeEnabled, App.MessageBoxButtons.Ok, null);
                        }
                        else
                        {
                            List<jsonZeitungListItem> data3 = Json.GetJsonZeitungList(connArray[0].GetReceivedString())?.ToList();
                            // A fresh response is parsed into newspaper items, and jFuncItem maps
                            // them into the new list view's items.
                            new ListKachel(this, lcd).ItemsSource = jFuncItem.LoadData(data3, lcd.TargetFunktion);
                            if (HttpRequest.UseJsonDatabaseCache)
                            {
                                // Records the fetch in the cache index with the municipality, the
                                // UTC time, the same derived cache path and the response ETag,
                                // which is null when the header is absent.
                                IndexEntry item2 = new IndexEntry
                                {
                                    InstanceId = instanceConfig.Gnr,
                                    LastUpdate = DateTime.Now.ToUniversalTime(),
                                    FilePath = Tools.ReplaceLastOccurrence((lcd.SourceItemData as feedItem).Filepath, ".json", "_" + jFuncItem.DataGid + ".json"),
                                    ETag = connArray[0].ReceivedHeaders.ETag?.Tag
                                };
                                Tools.UpdateIndexEntry(item2);
                            }
                            busyIndicator.setLoading(isLoading: false);
                            _userTapped = false;
                        }
                    }
                });
            }
        }
        else
        {
            // With no cached entry, the full list is requested with GET, sending the jFuncItem's
            // list post data.
            await instanceHttpConnection.APIRequest(HttpRequest.HttpMethodType.GET, Tools.GetItemResponsePath(lcd.TargetFunktion), new Dictionary<string, string>(), jFuncItem.GetListPostData(), delegate (IHttpRequestData[] connArray)
            {
                if (connArray == null)
                {
                    busyIndicator.setLoading(isLoading: false);
                    _userTapped = false;
                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, Tools.GetErrorTextForStatusCode(instanceHttpConnection), App.MessageBoxButtons.Ok, null);
                }
                else
                {
                    if (HttpRequest.UseJsonDatabaseCache && connArray[0].IsResponseCached())
                    {
                        if (Json.IsJsonResultSame(connArray[0].GetReceivedString()))
                        {
                            listKachel = new ListKachel(this, lcd);
                        }
                        busyIndicator.setLoading(isLoading: false);
                        _userTapped = false;
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.lblOfflineModeEnabled, App.MessageBoxButtons.Ok, null);
                    }
                    else
                    {
                        List<jsonZeitungListItem> data2 = Json.GetJsonZeitungList(connArray[0].GetReceivedString())?.ToList();
                        listKachel = new ListKachel(this, lcd)
                        {
                            ItemsSource = jFuncItem.LoadData(data2, lcd.TargetFunktion)
                        };
                        if (HttpRequest.UseJsonDatabaseCache)
                        {
                            IndexEntry item3 = new IndexEntry
                            {
                                InstanceId = instanceConfig.Gnr,
                                LastUpdate = DateTime.Now.ToUniversalTime(),
                                FilePath = Tools.ReplaceLastOccurrence((lcd.SourceItemData as feedItem).Filepath, ".json", "_" + jFuncItem.DataGid + ".json"),
                                ETag = connArray[0].ReceivedHeaders.ETag?.Tag
                            };
                            Tools.UpdateIndexEntry(item3);
                        }
                        busyIndicator.setLoading(isLoading: false);
                        _userTapped = false;
                    }
                }
            });
        }
    }

    /// <summary>
    /// Opens a notice-board tile by the same steps as the newspaper version. It differs in how the
    /// file action's item, sender and header are chosen, and it requests child lists with GET.
    /// </summary>
    private async Task openAmtstafelJsonAmtstafelList(AbstractView av, LoadContentEventArgs lcd)
    {
        await Task.Delay(5);
        busyIndicator.setLoading(isLoading: true);
        ListKachel listKachel = null;
        // SourceItemData is cast to amtstafelItem here, and it is also read as a feedItem further
        // down.
        amtstafelItem aItem = (amtstafelItem)lcd.SourceItemData;
        jFuncItem jFuncItem = (jFuncItem)av.Function.Data;
        List<listingJFuncItem> listingList = null;
        jsonAmtstafelListItem amtstafelListItem = null;
        if (HttpRequest.UseJsonDatabaseCache)
        {
            listingList = instanceHttpConnection.GetCachedData<listingJFuncItem>(Tools.ReplaceLastOccurrence((lcd.SourceItemData as feedItem).Filepath, ".json", "_" + jFuncItem.DataGid + ".json"));
            if (listingList != null)
            {
                listingJFuncItem data = listingList[0];
                // The cached entry is used only if it is tagged as a notice-board entry.
                if (data.listingItemClass == "className:Amtstafel")
                {
                    amtstafelListItem = new jsonAmtstafelListItem
                    {
                        titel = data.listingItemTitle,
                        datei = data.listingItemJson,
                        dateibez = data.listingItemTitle,
                        gid = data.listingItemGuid,
                        kachelfunktion = data.listingItemReturnKachel,
                        datum = string.IsNullOrEmpty((lcd.SourceItemData as feedItem).Datum) ? SmartDate.Now : SmartDate.GetDateTime((lcd.SourceItemData as feedItem).Datum)
                    };
                }
            }
        }
        if (amtstafelListItem != null)
        {
            List<jsonAmtstafelListItem> amtstafellist = new List<jsonAmtstafelListItem>();
            // ChildAmtstafelAvail 0 means a single notice, which opens directly as a file.
            if (((feedItem)lcd.SourceItemData).Amtstafel.ChildAmtstafelAvail == 0)
            {
                amtstafellist.Add(amtstafelListItem);
                MainThread.BeginInvokeOnMainThread(delegate
                {
                    busyIndicator.setLoading(isLoading: false);
                    _userTapped = false;
                    MainPage_SwitchContent(this, new ActionLoadEventArgs
                    {
                        TypeOfAction = ActionType.File,
                        ActionValue = new FileData
                        {
                            FileBez = amtstafellist[0].dateibez,
                            FileUrl = amtstafellist[0].datei,
                            FileSize = amtstafellist[0].dateisize,
                            FileExtension = amtstafellist[0].dateiextension,
                            Item = (!string.IsNullOrEmpty(aItem.Text) || !string.IsNullOrEmpty(aItem.KurzText)) ? aItem : null,
                            TargetFunktion = lcd.TargetFunktion,
                            SenderItem = (lcd.SourceItemData.GetType() == typeof(dateiItem)) ? aItem : lcd.SourceItemData
                        },
                        Header = (lcd.SourceItemData.GetType() == typeof(feedItem)) ? ((feedItem)lcd.SourceItemData).KachelName : null
                    });
                });
            }
            else
            {
                string responsePath = Tools.GetItemResponsePath(lcd.TargetFunktion);
                Dictionary<string, string> getValues2 = new Dictionary<string, string>
                {
                    { "hidePost", "true" }
                };
                // Each ".json" in the response path is replaced by "_<gid>.json" to address this
                // notice's child list.
                string text = responsePath.Replace(".json", "_" + amtstafelListItem.gid + ".json");
                await instanceHttpConnection.APIRequest(HttpRequest.HttpMethodType.GET, text, getValues2, null, delegate (IHttpRequestData[] connArray)
                {
                    if (connArray == null)
                    {
                        busyIndicator.setLoading(isLoading: false);
                        _userTapped = false;
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, Tools.GetErrorTextForStatusCode(instanceHttpConnection), App.MessageBoxButtons.Ok, null);
                    }
                    else if (HttpRequest.UseJsonDatabaseCache && connArray[0].IsResponseCached())
                    {
                        // For a cached response, a list view is built only when the result matches
                        // the previous one, and the offline notice is always shown.
                        if (Json.IsJsonResultSame(connArray[0].GetReceivedString()))
                        {
                            listKachel = new ListKachel(this, lcd);
                        }
                        busyIndicator.setLoading(isLoading: false);
                        _userTapped = false;
                        App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.lblOfflineModeEnabled, App.MessageBoxButtons.Ok, null);
                    }
                    else
                    {
                        // The status code returned by the parser is not used further here.
                        List<jsonAmtstafelListItem> data3 = Json.GetJsonAmtstafelList(connArray[0].GetReceivedString(), out string statusCode)?.ToList();
                        new ListKachel(this, lcd).ItemsSource = jFuncItem.LoadData(data3, lcd.TargetFunktion);
                        if (HttpRequest.UseJsonDatabaseCache)
                        {
                            // Records the fresh fetch in the cache index with the feed item's
                            // derived path, so later opens can read it through GetCachedData.
                            IndexEntry item = new IndexEntry
                            {
                                InstanceId = instanceConfig.Gnr,
                                LastUpdate = DateTime.Now.ToUniversalTime(),
                                FilePath = Tools.ReplaceLastOccurrence((lcd.SourceItemData as feedItem).Filepath, ".json", "_" + jFuncItem.DataGid + ".json"),
                                ETag = connArray[0].ReceivedHeaders.ETag?.Tag
                            };
                            Tools.UpdateIndexEntry(item);
                        }
                        busyIndicator.setLoading(isLoading: false);
                        _userTapped = false;
                    }
                });
            }
        }
        else
        {
            // Without a cached entry, the full notice-board list is requested with the jFuncItem's
            // list post data.
            await instanceHttpConnection.APIRequest(HttpRequest.HttpMethodType.GET, Tools.GetItemResponsePath(lcd.TargetFunktion), new Dictionary<string, string>(), jFuncItem.GetListPostData(), delegate (IHttpRequestData[] connArray)
            {
                if (connArray == null)
                {
                    busyIndicator.setLoading(isLoading: false);
                    _userTapped = false;
                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, Tools.GetErrorTextForStatusCode(instanceHttpConnection), App.MessageBoxButtons.Ok, null);
                }
                else if (HttpRequest.UseJsonDatabaseCache && connArray[0].IsResponseCached())
                {
                    if (Json.IsJsonResultSame(connArray[0].GetReceivedString()))
                    {
                        listKachel = new ListKachel(this, lcd);
                    }
                    busyIndicator.setLoading(isLoading: false);
                    _userTapped = false;
                    App.GetMessageBoxDialog(AppResourceTexts.dlgTitleError, AppResourceTexts.lblOfflineModeEnabled, App.MessageBoxButtons.Ok, null);
                }
                else
                {
                    List<jsonAmtstafelListItem> data2 = Json.GetJsonAmtstafelList(connArray[0].GetReceivedString())?.ToList();
                    listKachel = new ListKachel(this, lcd)
                    {
                        ItemsSource = jFuncItem.LoadData(data2, lcd.TargetFunktion)
                    };
                    if (HttpRequest.UseJsonDatabaseCache)
                    {
                        // The index entry has the same form as in the child-list branch:
                        // municipality, UTC time, derived path and optional ETag.
                        IndexEntry item = new IndexEntry
                        {
                            InstanceId = instanceConfig.Gnr,
                            LastUpdate = DateTime.Now.ToUniversalTime(),
                            FilePath = Tools.ReplaceLastOccurrence((lcd.SourceItemData as feedItem).Filepath, ".json", "_" + jFuncItem.DataGid + ".json"),
                            ETag = connArray[0].ReceivedHeaders.ETag?.Tag
                        };
                        Tools.UpdateIndexEntry(item);
                    }
                    busyIndicator.setLoading(isLoading: false);
                    _userTapped = false;
                }
            });
        }
    }
    #endregion
}
