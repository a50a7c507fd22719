using CommunityToolkit.Maui.Core;

using DevExpress.Maui.Charts;

using QuaroRix.DevEx;
using QuaroRix.Helper;
using QuaroRix.HisOsi;
using QuaroRix.NonPages;
using QuaroRix.NonPages.DevEx;
using QuaroRix.Properties.Drawable;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Views.Controls;
using QuaroRix.Views.Flyouts;
using QuaroRix.Views.Kiosk;
using QuaroRix.Views.Pages;

using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

using Plugin.NFC;

using Syncfusion.Maui.Picker;

using static Microsoft.Maui.ApplicationModel.Permissions;
using static Microsoft.Maui.Controls.Brush;

namespace QuaroRix.Views;

using Controls;

using QuaroRix.Data;
using QuaroRix.BelraZo.DonutIcons;

using Microsoft.Maui.Controls;

using System.Collections.Concurrent;

public partial class MainPage : ContentPage
{


    /// <summary>
    /// Applies the current LayoutDimensions to every container that exists; null checks let this
    /// run before the page has built all parts. Translations and the bottom bar are only rebuilt
    /// when force is set.
    /// </summary>
    public void ReloadLayout(bool force = false, bool loadStartView = false)
    {
        if (introGrid != null)
        {
            // Landscape uses the orientation width and the plain current height. Portrait uses the
            // values already scaled by the reduce factor.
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
        }

        if (rootMainLayout != null && mainLayout != null)
        {
            if (rootGrid != null)
            {
                // Only kiosk landscape gets a 5-unit top gap. The clip below subtracts this
                // padding, so the padding must be set before the clip is compared or built.
                rootGrid.Padding = new(0, LayoutDimensions.Instance.isKioskLandscape ? 5 : 0, 0, 0);
            }

            if (LayoutDimensions.Instance.isKioskLandscape)
            {
                // The clip is rebuilt only when it is missing or its size no longer matches, to
                // avoid a new geometry on every call. For example, a height of 1000 with a top
                // padding of 5 gives a clip rect 995 high. Only the top corners are rounded.
                if (mainLayout.Clip == null || (((RoundRectangleGeometry)mainLayout.Clip).Rect.Height != LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - rootGrid.Padding.Top
                 || ((RoundRectangleGeometry)mainLayout.Clip).Rect.Width != LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor))
                    mainLayout.Clip = new RoundRectangleGeometry()
                    {
                        CornerRadius = new CornerRadius(16 * LayoutDimensions.Instance.reduzeFaktor, 16 * LayoutDimensions.Instance.reduzeFaktor, 0, 0),
                        Rect = new Rect(0, 0, LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor, LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - rootGrid.Padding.Top),
                    };
            }
            else if (!LayoutDimensions.Instance.isKioskLandscape)
            {
                // Outside kiosk landscape the main area must not be clipped, so any old rounded
                // clip is dropped.
                mainLayout.Clip = null;
            }
        }

        if (rootGrid != null)
        {
            rootGrid.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor;
            rootGrid.HeightRequest = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor;
        }

        if (leftSideLayoutBorder != null)
        {
            // Side containers are widened by the kiosk side padding, which is then split evenly as
            // left and right padding below.
            leftSideLayoutBorder.WidthRequest = LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor + LayoutDimensions.Instance.kioskLandscapeSidePadding;
            leftSideLayoutBorder.HeightRequest = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor;

            // Half of the side padding goes on each side. For example, a padding of 20 gives 10
            // left and 10 right, and zero or a negative value gives none.
            double handyPadding = LayoutDimensions.Instance.kioskLandscapeSidePadding > 0 ? LayoutDimensions.Instance.kioskLandscapeSidePadding / 2 : 0;

            // Padding and corner radius of the side borders are changed only on kiosk terminals.
            // Phones keep whatever the borders already had.
            if (App.KioskGnr > 0)
            {
                leftSideLayoutBorder.Padding = new Thickness(handyPadding, 5, handyPadding, 0);

                if (LayoutDimensions.Instance.isKioskLandscape)
                {
                    leftSideBorder.Radius = new CornerRadius(16 * LayoutDimensions.Instance.reduzeFaktor, 16 * LayoutDimensions.Instance.reduzeFaktor, 0, 0);
                }
                else if (!LayoutDimensions.Instance.isKioskLandscape)
                {
                    leftSideBorder.Radius = new CornerRadius(0, 0, 0, 0);
                }
            }
        }

        if (rightSideLayoutBorder != null)
        {
            rightSideLayoutBorder.WidthRequest = LayoutDimensions.Instance.appSideContainerNavWidthCurrentWithFaktor + LayoutDimensions.Instance.kioskLandscapeSidePadding;
            rightSideLayoutBorder.HeightRequest = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor;

            double handyPadding = LayoutDimensions.Instance.kioskLandscapeSidePadding > 0 ? LayoutDimensions.Instance.kioskLandscapeSidePadding / 2 : 0;

            if (App.KioskGnr > 0)
            {
                rightSideLayoutBorder.Padding = new Thickness(handyPadding, 5, handyPadding, 0);

                if (LayoutDimensions.Instance.isKioskLandscape)
                {
                    rightSideBorder.Radius = new CornerRadius(16 * LayoutDimensions.Instance.reduzeFaktor, 16 * LayoutDimensions.Instance.reduzeFaktor, 0, 0);
                }
                else if (!LayoutDimensions.Instance.isKioskLandscape)
                {
                    rightSideBorder.Radius = new CornerRadius(0, 0, 0, 0);
                }
            }
        }

        if (force)
        {
            // A reduce factor below 1 means the app is drawn scaled down inside the screen. Every
            // container and sheet is then shifted by the main translation so they stay aligned.
            if (LayoutDimensions.Instance.reduzeFaktor < 1)
            {
                if (rightSideLayoutBorder != null)
                {
                    rightSideLayoutBorder.TranslationX = 0;
                    rightSideLayoutBorder.TranslationY = LayoutDimensions.Instance.MainTranslationY;
                }

                rootGrid.TranslationX = bottomFullscreenSheet.TranslationX = bottomSheetExternal.TranslationX = bottomFilterSheet.TranslationX = bottomInfoSheetContent.TranslationX = bottomInfoSheet.TranslationX = LayoutDimensions.Instance.MainTranslationX;
                // The bottom sheets get the same X shift as the root grid. They sit one full
                // container height lower, so they start below the visible area until shown.
                bottomInfoSheet.TranslationY = bottomInfoSheetContent.TranslationY = bottomFilterSheet.TranslationY = bottomFullscreenSheet.TranslationY = bottomSheetExternal.TranslationY = LayoutDimensions.Instance.MainTranslationY + LayoutDimensions.Instance.appContainerHeight;

                rootGrid.TranslationY = LayoutDimensions.Instance.MainTranslationY;

                if (leftSideLayoutBorder != null)
                {
                    // This moves the left border so its right edge meets the end of column 0. For
                    // example, a column width of 400 and a border width of 300 shift it 100 to the
                    // right of the root grid.
                    leftSideLayoutBorder.TranslationX = rootGrid.TranslationX + (rootMainLayout.ColumnDefinitions[0].Width.Value - leftSideLayoutBorder.WidthRequest);
                    leftSideLayoutBorder.TranslationY = LayoutDimensions.Instance.MainTranslationY;
                }

                // The main layout is pushed right by the width of the right side border.
                rootMainLayout.TranslationX = rightSideLayoutBorder.WidthRequest;
            }
            else
            {
                // At full scale all shifts return to zero. The sheets still start one container
                // height down, below the visible area.
                bottomSheetExternal.TranslationX = bottomFullscreenSheet.TranslationX = bottomFilterSheet.TranslationX = bottomInfoSheetContent.TranslationX = bottomInfoSheet.TranslationX = 0;

                rootGrid.TranslationY = 0;
                bottomInfoSheet.TranslationY = bottomInfoSheetContent.TranslationY = bottomFilterSheet.TranslationY = bottomFullscreenSheet.TranslationY = bottomSheetExternal.TranslationY = LayoutDimensions.Instance.appContainerHeight;

                rootGrid.TranslationX = 0;

                if (leftSideLayoutBorder != null)
                {
                    leftSideLayoutBorder.TranslationX = 0;
                    leftSideLayoutBorder.TranslationY = 0;
                }

                if (rightSideLayoutBorder != null)
                {
                    rightSideLayoutBorder.TranslationX = 0;
                    rightSideLayoutBorder.TranslationY = 0;
                }

                if (rootMainLayout != null)
                {
                    rootMainLayout.TranslationX = 0;
                }
            }

            // The start views rebuild their own layout only on request, since this is costly and
            // not needed for a plain size update.
            if (loadStartView)
            {
                if (gemeindeStartView != null)
                {
                    gemeindeStartView.ReloadLayout();
                }
                if (kioskStartView != null)
                {
                    kioskStartView.ReloadLayout();
                }
                if (landscapeStartView != null)
                {
                    landscapeStartView.ReloadLayout();
                }
                if (kioskNavView != null)
                {
                    kioskNavView.ReloadLayout();
                }
            }

            // Kiosk terminals with a loaded menu build the bottom bar around the first office
            // board list item, if there is one. All other cases get the standard bar.
            if (App.KioskGnr > 0 && Tools.instanceMenuItems.Any())
            {
                menuItem kioskMenuItem = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.amtstafellist || a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.amtstafellistfromkat);

                // Grid changes must run on the UI thread. The old bar is removed from both
                // possible parents first, so the new one is never added while a bar still sits in
                // the other grid.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    (mainLayout.Content as Grid).Remove(BotBar);
                    if (leftSideLayout != null)
                    {
                        (leftSideLayout.Content as Grid).Remove(BotBar);
                    }

                    var h = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar);

                    // In kiosk portrait the bar goes in row 1 of the main layout, and the left
                    // side row is collapsed to height 0.
                    if (!LayoutDimensions.Instance.isKioskLandscape)
                    {
                        BotBar = this.BotBarController.GetView(kioskMenuItem);

                        (mainLayout.Content as Grid).RowDefinitions[1].Height = h;
                        (mainLayout.Content as Grid).Add(BotBar, 0, 1);

                        if (leftSideLayout != null)
                        {
                            (leftSideLayout.Content as Grid).RowDefinitions[1].Height = 0;
                        }
                    }
                    else
                    {
                        // In kiosk landscape the bar moves to the left side column. Row 0 takes
                        // the remaining height, so both rows add up to the container height, and
                        // the main layout's bar row is set to 0.
                        BotBar = this.BotBarController.GetViewKioskLandscape(kioskMenuItem);

                        if (leftSideLayout != null)
                        {
                            (leftSideLayout.Content as Grid).RowDefinitions[0].Height = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - h;
                            (leftSideLayout.Content as Grid).RowDefinitions[1].Height = h;
                            (leftSideLayout.Content as Grid).Add(BotBar, 0, 1);
                        }

                        (mainLayout.Content as Grid).RowDefinitions[1].Height = 0;
                    }
                });
            }
            else
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    (mainLayout.Content as Grid).Remove(BotBar);
                    if (leftSideLayout != null)
                    {
                        (leftSideLayout.Content as Grid).Remove(BotBar);
                    }

                    var h = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar);
                    // Landscape is passed so the controller can build the bar shape for the side
                    // column.
                    BotBar = this.BotBarController.GetView(null, LayoutDimensions.Instance.isLandscape);

                    if (!LayoutDimensions.Instance.isLandscape)
                    {
                        (mainLayout.Content as Grid).RowDefinitions[1].Height = h;
                        (mainLayout.Content as Grid).Add(BotBar, 0, 1);

                        if (leftSideLayout != null)
                        {
                            (leftSideLayout.Content as Grid).RowDefinitions[1].Height = 0;
                        }
                    }
                    else
                    {
                        if (leftSideLayout != null)
                        {
                            (leftSideLayout.Content as Grid).RowDefinitions[0].Height = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - h;
                            (leftSideLayout.Content as Grid).RowDefinitions[1].Height = h;
                            (leftSideLayout.Content as Grid).Add(BotBar, 0, 1);
                        }

                        (mainLayout.Content as Grid).RowDefinitions[1].Height = 0;
                    }
                });
            }
        }
    }

    /// <summary>
    /// Switches to another municipality. A gnr of 0 falls back to the kiosk number first, then the
    /// saved favourite, and gives up if neither is set.
    /// </summary>
    private void MainPage_OnGemeindeSwitch(int gnr, Action afterPrepareOnUiThread = null, App.AppStartParameter Params = null, bool ForceNewList = false, bool IsRedirect = false)
    {
        if (gnr==0)
        {
            if (App.KioskGnr > 0)
            {
                gnr = App.KioskGnr;
            }
            else if (Tools.currentFav.Gnr>0)
            {
                gnr = Tools.currentFav.Gnr;
            }
            else
            {
                // Nothing can be loaded here, so the URL loading flag is cleared. Otherwise it
                // would stay set.
                isUrlLoading = false;
                return; 
            }
        }

        // Only one load runs at a time. A second request waits for the running one instead of
        // starting in parallel.
        if (!isGemeindeLoading)
        {
            isGemeindeLoading = true;

            LoadGemeinde(gnr, afterPrepareOnUiThread, Params, ForceNewList, IsRedirect);
        }
        else
        {
            // The wait is bounded by retryLoadGemeinde. LoadGemeinde sets it to 30, so with 500 ms
            // steps a caller waits at most about 15 seconds and then loads anyway, even if the
            // earlier load has not finished.
            Task.Factory.StartNew(async () =>
            {
                while (isGemeindeLoading && retryLoadGemeinde>0)
                {
                    Logger.Log("Waiting For Gemeinde Loading");
                    await Task.Delay(500);
                    retryLoadGemeinde--;
                }

                // The flag is set again because the loop may have ended through the retry limit
                // rather than through the flag being cleared.
                isGemeindeLoading = true;

                LoadGemeinde(gnr, afterPrepareOnUiThread, Params, ForceNewList, IsRedirect);
            });
        }
    }

    private void LoadGemeinde(int gnr, Action afterPrepareOnUiThread = null, App.AppStartParameter Params = null, bool ForceNewList = false, bool IsRedirect = false)
    {
        // Refills the wait budget that a queued switch spends.
        retryLoadGemeinde = 30;

        Logger.Log("OnGemeindeSwitch(" + gnr + ")");

        Task.Factory.StartNew(async () =>
        {
            // Preprocessing of points of interest is told to stop, and every running task is
            // awaited in 200 ms steps. The task list is cleared only after that, so no task still
            // writes data of the old municipality.
            Gem2GoPoiPreprocessor.instance.stopPreprocessing = true;
            foreach (var pretask in Gem2GoPoiPreprocessor.instance.tasks)
            {
                if (!pretask.IsCompleted)
                {
                    while (!pretask.IsCompleted)
                    {
                        Logger.Log("Waiting Pre Process");
                        pretask.Wait(200);
                    }
                }
            }

            Gem2GoPoiPreprocessor.instance.stopPreprocessing = false;
            Gem2GoPoiPreprocessor.instance.tasks.Clear();


            // A start point with positive coordinates marks a start with parameters.
            if (Params?.point?.CenterLatitude > 0 && Params?.point?.CenterLongitude > 0)
            {
                Tools.startWithParams = true;
            }

            if (Params == null)
            {
                // Without parameters, the requested municipality becomes the target kgnr.
                Params = new() { kgnr = gnr };
            }

            // Switching away from a set favourite on a phone clears the stored favourite and the
            // favourite number in the parameters. Kiosks never change the favourite here.
            if (gnr != Tools.currentFav.Gnr && Tools.currentFav.Gnr > 0 && App.KioskGnr <= 0)
            {
                Preferences.Set("setfavGem", false);
                Preferences.Set("setfavGnr", 0);
                Params.gnr = 0;
            }
            else
            {
                // A positive favourite number in the parameters is stored as the favourite.
                // Otherwise the current favourite is copied in.
                if (Params.gnr > 0)
                {
                    Preferences.Set("setfavGem", true);
                    Preferences.Set("setfavGnr", gnr);
                }
                else
                {
                    Params.gnr = Tools.currentFav.Gnr;
                }
            }

            // A map point that belongs to another municipality than the target is dropped.
            if (Params.point != null && Params.point.Gnr != Params.kgnr)
            {
                Params.point = null;
            }

            Controls.Routing.RoutingHandler.instance.hideMetaLoadingPage();

            if (Tools.instanceMenuItems != null)
            {
                Tools.instanceMenuItems.Clear();
            }

            // The cached menu is read first. If that is missing, the cached menus are tried: the
            // last menu wins, except on kiosks, where the first menu is used and also becomes the
            // current menu.
            Tools.menuItems = await DataCache.ReadMenuCache((int)gnr);

            if (Tools.menuItems == null)
            {
                var menees = await DataCache.ReadMenusCache((int)gnr);

                if (menees != null)
                {
                    foreach (Sql.Menu men in menees)
                    {
                        Tools.menuItems = men.MenuItems;

                        if (App.KioskGnr > 0)
                        {
                            Tools.currentMenu = men;
                            break;
                        }
                    }
                }
            }

            if (App.KioskGnr > 0)
            {
                // Kiosks build one list entry per office board item. Pnr is set to -1 and the list
                // function is used, so these entries open the office board list.
                var sts = await Gem2GoHttpConnection.Gem2GoDbRequest<List<amt>>(Gem2GoHttpConnection.Gem2GoDbTable.amtstafel, "");

                if (sts != null)
                {
                    Tools.kioskAmtMenuItems = new();

                    foreach (amt x in sts)
                    {
                        Tools.kioskAmtMenuItems.Add(new menuItem()
                        {
                            amt = x,
                            MenuItemID = x.amtId,
                            Gnr = x.gnr,
                            Pnr = -1,
                            KachelFunktion = Gem2GoHttpConnection.Gem2GoFunktion.amtstafellist,
                            KachelTitel = x.name
                        });
                    }
                }
            }

            (var loadUser, bool gnrOnly) = await MainPage.VerifyUserAccess((int)gnr);

            // Saved user settings are loaded from the offline store only when access is granted
            // and the user chose to stay signed in with both name and password present. With
            // gnrOnly set, the settings of all users for this municipality are loaded instead.
            if (loadUser && Preferences.Get("userStayLoggedIn", false))
            {
                string uname = Preferences.Get("signedInUser", null);
                string upwd = Preferences.Get("signedInUserPw", null);
                if (!string.IsNullOrWhiteSpace(uname) & !string.IsNullOrWhiteSpace(upwd))
                {
                    if (gnrOnly)
                    {
                        await DataCache.LoadUserSettingsOfflineAll((int)gnr);
                    }
                    else
                    {
                        await DataCache.LoadUserSettingsOffline((int)gnr, uname, upwd);
                    }
                }
            }

            Gem2GoHttpConnection.Gem2GoDbTable parameter;
            // Phones use the mobile menu table only when DataCache asks for it. Every other
            // platform uses the full menu table.
            if (Device.RuntimePlatform == Device.iOS || Device.RuntimePlatform == Device.Android)
            {
                if (DataCache.menuItemsMobile)
                {
                    parameter = Gem2GoHttpConnection.Gem2GoDbTable.menueMobil;
                }
                else
                {
                    parameter = Gem2GoHttpConnection.Gem2GoDbTable.menue;
                }
            }
            else
            {
                parameter = Gem2GoHttpConnection.Gem2GoDbTable.menue;
            }

            Tools.menuItemsGnr = gnr;


            // The settings, municipality and menu requests are started together, so they run in
            // parallel. Each one is awaited only where its result is needed.
            var tset = new Task<Menu[]>(() => Gem2GoHttpConnection.Gem2GoDbRequest<Menu[]>(Gem2GoHttpConnection.Gem2GoDbTable.gemeindeSettings, "gnr=" + gnr).GetAwaiter().GetResult());
            tset.Start();

            var tgem = new Task<Gemeinde[]>(() => Gem2GoHttpConnection.Gem2GoDbRequest<Gemeinde[]>(Gem2GoHttpConnection.Gem2GoDbTable.gemeinde, "gnr=" + gnr).GetAwaiter().GetResult());
            tgem.Start();

            var tmenu = new Task<menuItem[]>(() => Gem2GoHttpConnection.Gem2GoDbRequest<menuItem[]>(parameter, "gnr=" + gnr).GetAwaiter().GetResult());
            tmenu.Start();

            Tools.currentMenu = await tset;

            // Without menu items in the settings, the fetched menu is used. Every item, its
            // office, its category items and its POI list are stamped with this gnr so later
            // lookups match the municipality.
            if (Tools.currentMenu?.MenuItems == null)
            {
                Tools.menuItems = await tmenu;

                foreach (menuItem item in Tools.menuItems)
                {
                    item.Gnr = (int)gnr;

                    if (item.amt != null)
                    {
                        item.amt.gnr = (int)gnr;
                        if(item.amt.Kategorie!=null)
                        {
                            foreach (menuItem iam in item.amt.Kategorie)
                            {
                                iam.Gnr = (int)gnr;
                                if (iam.amt != null)
                                {
                                    iam.amt.gnr = (int)gnr;
                                }
                            }
                        }
                    }
                    else if (item.POIListe != null)
                    {
                        item.POIListe.gnr = (int)gnr;
                    }
                }

                // On the kiosk's own municipality the menu is also kept as the kiosk menu.
                if (Tools.menuItems != null && App.KioskGnr == gnr)
                {
                    Tools.kioskMenuItems = new();
                    Tools.kioskMenuItems = Tools.menuItems;
                }
                else if (Tools.menuItems != null && Tools.currentMenu?.gnr != 0
                    && App.KioskGnr != Tools.currentMenu?.gnr
                    && Tools.currentMenu?.gnr != Tools.currentMenu?.Gnr)
                {
                    Tools.menuItems = null;
                }
            }
            else
            {
                if (Tools.currentMenu?.MenuItems != null)
                {
                    Tools.menuItems = Tools.currentMenu.MenuItems;

                    if (App.KioskGnr == gnr)
                    {
                        Tools.kioskMenuItems = new();
                        Tools.kioskMenuItems = Tools.menuItems;
                    }
                }
                else
                {
                    Tools.menuItems = null;
                }
            }

            // An empty or missing menu is filled from the menu request and saved locally. A
            // non-empty menu is saved back to the settings when its gnr is positive or both gnr
            // fields match.
            if (Tools.currentMenu != null)
            {
                if (Tools.menuItems == null || !Tools.menuItems.Any())
                {
                    if (Tools.menuItems == null)
                    {
                        Tools.currentMenu.MenuItems = await tmenu;

                        foreach (menuItem item in Tools.currentMenu.MenuItems)
                        {
                            item.Gnr = (int)gnr;
                        }
                    }

                    Tools.menuItems = Tools.currentMenu.MenuItems;

                    if (Tools.currentMenu != null)
                    {
                        Tools.currentMenu.Gnr = (uint)gnr;
                        Tools.currentMenu.Save().SaveLocalToDB();
                    }
                }
                else if (Tools.currentMenu?.gnr > 0 || Tools.currentMenu?.gnr == Tools.currentMenu?.Gnr)
                {
                    Tools.currentMenu.MenuItems = Tools.menuItems;
                    Tools.currentMenu.Save().SaveLocalToDB();
                }

                // Only a menu that passes the same gnr test becomes the instance menu.
                if (Tools.currentMenu?.gnr > 0 || Tools.currentMenu?.gnr == Tools.currentMenu?.Gnr)
                {
                    Tools.instanceMenu = Tools.currentMenu;
                }
            }

            Tools.instanceGemeinde = await tgem;

            (int x, int y) = LayoutSettings.getViewMaxWidthHeight();

            if (gemeindeStartView != null)
            {
                if (ForceNewList)
                {
                    // For a forced new list, the list switch waits up to 5 seconds, in 1-second
                    // steps, for the list view to exist. It then switches to the requested point,
                    // page and sort.
                    afterPrepareOnUiThread = async () =>
                    {
                        int howLong = 0;
                        while(gemeindeStartView.PoiTemplatedListView == null && howLong<5000)
                        {
                            await Task.Delay(1000);
                            howLong += 1000;
                        }

                        await gemeindeStartView.PoiTemplatedListView.SwithcListAsyc(Params.point, Params.page, Params.item, Params.pbkm, Params.psort);
                    };
                }

                gemeindeStartView.ReloadLayout(afterPrepareOnUiThread, Params);

                if (!IsRedirect && leftSideLayout == null)
                    gemeindeStartView.PoiTemplatedListView.AddPOIDetailContainerHorizontalView();

                if (IsRedirect && leftSideLayout == null)
                    gemeindeStartView.PoiTemplatedListView.AddPOIDetailContainerHorizontalView();

                // On kiosks the start view replaces the kiosk and landscape views in cell 0,0.
                if (App.KioskGnr > 0)
                {
                    (rootMainLayout.Content as Grid).Remove(kioskStartView);
                    (rootMainLayout.Content as Grid).Remove(landscapeStartView);
                    (rootMainLayout.Content as Grid).Add(gemeindeStartView, 0, 0);

                    // This is true only when the view, followed through ContentView and Border
                    // content, ends in a CollectionView.
                    static bool recursiveNonNullCheck(View v)
                    {
                        switch (v)
                        {
                            case CollectionView cv:
                                return true;
                            case ContentView cv:
                                return recursiveNonNullCheck(cv.Content);
                            case Border cv:
                                return recursiveNonNullCheck(cv.Content);
                            default:
                                return false;
                        }
                    }

                    // Polls once a second for up to 10 seconds until the POI list is ready. It
                    // then lays out every cached item again with its own layout order, or the app
                    // default, and stops after one pass.
                    Task.Factory.StartNew(async () =>
                    {
                        int howLong = 0;
                        while (howLong < 10000)
                        {
                            if (gemeindeStartView.PoiTemplatedListView?.POIListCollectionView != null
                                && recursiveNonNullCheck(gemeindeStartView.PoiTemplatedListView.POIListCollectionView))
                            {
                                var items = gemeindeStartView.PoiTemplatedListView.POIListCollectionView.ItemCache.Childs;

                                foreach (POIListItem poi in items)
                                {
                                    // An item whose relayout does not succeed on the call stack is
                                    // disposed.
                                    if (!await Tools.DoOnCallStack(() =>
                                    {
                                        var lo = poi.POIListItemLayout?.POIListLayoutOrder ?? App.PoiListLayoutOrder;
                                        poi.ReLayout(lo, true);
                                        return Task.CompletedTask;
                                    }))
                                    {
                                        poi.Dispose();
                                    }
                                }

                                break;
                            }

                            howLong += 1000;
                            await Task.Delay(1000);
                        }
                    });
                }
                else
                {
                    (rootMainLayout.Content as Grid).Remove(kioskStartView);
                    (rootMainLayout.Content as Grid).Remove(landscapeStartView);
                    (rootMainLayout.Content as Grid).Add(gemeindeStartView, 0, 0);
                }
            }

            // The start button's target is set here. On the mobile menu it is replaced below by a
            // pop back, with a back arrow icon instead of the menu icon.
            BotItem item1 = this.BotBarController.BotBar.strategy.Items.FirstOrDefault(item => item.strategy.name == "start");
            item1.strategy.destination = () => StartCommand();

            if (DataCache.menuItemsMobile)
            {
                item1.SetIconBackTranslated();

                if (item1.Icon != null)
                {
                    item1.Icon.Text = "arrow_back";
                }
            }
            else
            {
                item1.SetIconTranslated();

                if (item1.Icon != null)
                {
                    item1.Icon.Text = "menu";
                }
            }

            if (DataCache.menuItemsMobile)
                item1.strategy.destination = () => NavigationCommands.PopBack(this);

            bool sett = LayoutDimensions.Instance.isLandscape;

            // The bottom bar is rebuilt on the UI thread for the current orientation, the same way
            // as in ReloadLayout.
            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
            {
                if (BotBar != null)
                {
                    (mainLayout.Content as Grid).Remove(BotBar);

                    if (leftSideLayout != null)
                    {
                        (leftSideLayout.Content as Grid).Remove(BotBar);
                    }
                }

                BotBar = this.BotBarController.GetView(null, LayoutDimensions.Instance.isLandscape);
                var h = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar);

                if (!LayoutDimensions.Instance.isLandscape)
                {
                    (mainLayout.Content as Grid).RowDefinitions[1].Height = h;
                    (mainLayout.Content as Grid).Add(BotBar, 0, 1);

                    if (leftSideLayout != null)
                    {
                        (leftSideLayout.Content as Grid).RowDefinitions[1].Height = 0;
                    }
                }
                else
                {
                    if (leftSideLayout != null)
                    {
                        (leftSideLayout.Content as Grid).RowDefinitions[0].Height = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - h;
                        (leftSideLayout.Content as Grid).RowDefinitions[1].Height = h;
                        (leftSideLayout.Content as Grid).Add(BotBar, 0, 1);
                    }

                    (mainLayout.Content as Grid).RowDefinitions[1].Height = 0;
                }
            });

            // Both flags are cleared only at the end, which releases any switch waiting in
            // MainPage_OnGemeindeSwitch.
            isUrlLoading = false;
            isGemeindeLoading = false;
        });
    }
}
