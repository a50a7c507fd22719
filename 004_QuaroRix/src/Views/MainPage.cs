/*
 * Sizes and positions the page's grids, side borders and bottom sheets from the values in
 * LayoutDimensions.Instance, and rebuilds BotBar into either the main grid or the left-side grid
 * depending on kiosk mode and orientation. It also switches the page to another Gnr. A flag and a
 * retry counter make a second request wait for the first, and the loading itself runs in a
 * background task. Entries tapped in a list are fetched again by detailonr/onrgnr and passed to
 * MainPage_SwitchContent, which shows them in the PDF view or the generic view. The shared fields
 * isGemeindeLoading, retryLoadGemeinde, isUrlLoading and _userTapped link these paths.
 */
using CommunityToolkit.Maui.Core;

using DevExpress.Maui.Charts;

using QuaroRix.BelraZo;
using QuaroRix.Sql;

using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

using Plugin.NFC;

using Syncfusion.Maui.Picker;

using static Microsoft.Maui.ApplicationModel.Permissions;
using static Microsoft.Maui.Controls.Brush;

namespace QuaroRix.Views;


using QuaroRix.Data;

using Microsoft.Maui.Controls;

using System.Collections.Concurrent;

public partial class MainPage : ContentPage
{


    /// <summary>
    /// Without force, only sizes, padding, corner radii and the clip are updated. With force,
    /// translations are also reset and BotBar is rebuilt on the main thread. loadStartView
    /// additionally lets every start view and kioskNavView that exists reload its own layout, but
    /// only when force is set.
    /// </summary>
    public void ReloadLayout(bool force = false, bool loadStartView = false)
    {
        if (introGrid != null)
        {
            // In landscape the intro grid takes the orientation-based width and the plain current
            // height; in portrait it takes both values scaled with the factor.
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
                // The padding has to be set before the clip below is computed, because the clip
                // height subtracts rootGrid.Padding.Top.
                rootGrid.Padding = new(0, LayoutDimensions.Instance.isKioskLandscape ? 5 : 0, 0, 0);
            }

            if (LayoutDimensions.Instance.isKioskLandscape)
            {
                // The clip is replaced only when there is none yet or its size no longer matches.
                // For example, a width of 800, a factor-scaled height of 600 and a top padding of
                // 5 give a 800 x 595 rectangle with only its top two corners rounded. A clip that
                // already matches is kept as it is.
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
                // Outside kiosk landscape the clip is always removed.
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
            leftSideLayoutBorder.WidthRequest = LayoutDimensions.Instance.appSideContainerWidthCurrentWithFaktor + LayoutDimensions.Instance.kioskLandscapeSidePadding;
            leftSideLayoutBorder.HeightRequest = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor;

            // Half of the side padding goes on each side, so 40 becomes 20 left and 20 right; a
            // value of 0 or less gives no padding.
            double handyPadding = LayoutDimensions.Instance.kioskLandscapeSidePadding > 0 ? LayoutDimensions.Instance.kioskLandscapeSidePadding / 2 : 0;

            // Padding and corner radius are touched only when KioskGnr is positive; otherwise they
            // keep whatever they had before.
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

            // Same split as on the left side, applied to the navigation-width border.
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
            // With reduzeFaktor below 1 the content is shifted by MainTranslationX/Y. The bottom
            // sheets are placed one appContainerHeight below MainTranslationY, so they start below
            // the visible container.
            if (LayoutDimensions.Instance.reduzeFaktor < 1)
            {
                if (rightSideLayoutBorder != null)
                {
                    rightSideLayoutBorder.TranslationX = 0;
                    rightSideLayoutBorder.TranslationY = LayoutDimensions.Instance.MainTranslationY;
                }

                // rootGrid and all five bottom sheets share the same horizontal offset so that
                // they stay aligned.
                rootGrid.TranslationX = bottomFullscreenSheet.TranslationX = bottomSheetExternal.TranslationX = bottomFilterSheet.TranslationX = bottomInfoSheetContent.TranslationX = bottomInfoSheet.TranslationX = LayoutDimensions.Instance.MainTranslationX;
                bottomInfoSheet.TranslationY = bottomInfoSheetContent.TranslationY = bottomFilterSheet.TranslationY = bottomFullscreenSheet.TranslationY = bottomSheetExternal.TranslationY = LayoutDimensions.Instance.MainTranslationY + LayoutDimensions.Instance.appContainerHeight;

                rootGrid.TranslationY = LayoutDimensions.Instance.MainTranslationY;

                if (leftSideLayoutBorder != null)
                {
                    // The left border is pushed to the right edge of the first column. With a
                    // column width of 300 and a border width of 260, it sits 40 to the right of
                    // rootGrid.TranslationX.
                    leftSideLayoutBorder.TranslationX = rootGrid.TranslationX + (rootMainLayout.ColumnDefinitions[0].Width.Value - leftSideLayoutBorder.WidthRequest);
                    leftSideLayoutBorder.TranslationY = LayoutDimensions.Instance.MainTranslationY;
                }

                // rootMainLayout is moved right by exactly the width requested for the right
                // border.
                rootMainLayout.TranslationX = rightSideLayoutBorder.WidthRequest;
            }
            else
            {
                // At full size every horizontal offset is 0, while the sheets are still parked
                // appContainerHeight below the top.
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

            // Each start view is reloaded only if it has already been created.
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

            // In kiosk mode with loaded menu items, the bar is built around the first item whose
            // KachelFunktion is amtstafellist or amtstafellistfromkat. If none matches, that item
            // is null.
            if (App.KioskGnr > 0 && Tools.instanceMenuItems.Any())
            {
                menuItem kioskMenuItem = Tools.instanceMenuItems.FirstOrDefault(a => a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.amtstafellist || a.KachelFunktion == Gem2GoHttpConnection.Gem2GoFunktion.amtstafellistfromkat);

                // The old BotBar is removed from both grids before a new one is assigned, so a bar
                // never stays attached to the grid that no longer shows it.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    (mainLayout.Content as Grid).Remove(BotBar);
                    if (leftSideLayout != null)
                    {
                        (leftSideLayout.Content as Grid).Remove(BotBar);
                    }

                    // h is the bar's height. In landscape, row 0 of the left grid gets the rest of
                    // the container; for example, 700 - 60 leaves 640.
                    var h = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar);

                    // Kiosk mode decides by isKioskLandscape, while the non-kiosk branch below
                    // decides by isLandscape.
                    if (!LayoutDimensions.Instance.isKioskLandscape)
                    {
                        // In kiosk portrait the bar sits in row 1 of the main grid, and row 1 of
                        // the left grid is collapsed to 0.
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
                        // In kiosk landscape the bar moves to row 1 of the left grid and row 1 of
                        // the main grid is collapsed. If there is no left grid, the bar is not
                        // added anywhere.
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
                    // Outside kiosk mode the bar gets no menu item, only the landscape flag.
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
    /// A gnr of 0 is first replaced by KioskGnr, then by the Gnr of currentFav. If neither is
    /// positive, isUrlLoading is cleared and nothing is loaded. When no load is running, the flag
    /// is set and loading starts at once; otherwise a background task waits for the running load.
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
                isUrlLoading = false;
                return; 
            }
        }

        // isGemeindeLoading is only set to true in this code, never cleared here.
        if (!isGemeindeLoading)
        {
            isGemeindeLoading = true;

            LoadGemeinde(gnr, afterPrepareOnUiThread, Params, ForceNewList, IsRedirect);
        }
        else
        {
            // The waiter polls every 500 ms while the flag is set and retryLoadGemeinde is above
            // 0. Since LoadGemeinde resets the counter to 30, this gives at most about 15 seconds.
            // After that the load starts whether or not the earlier one has finished.
            Task.Factory.StartNew(async () =>
            {
                while (isGemeindeLoading && retryLoadGemeinde>0)
                {
                    Logger.Log("Waiting For Gemeinde Loading");
                    await Task.Delay(500);
                    // The counter is a shared field, so several waiters running at once draw from
                    // the same budget.
                    retryLoadGemeinde--;
                }

                isGemeindeLoading = true;

                LoadGemeinde(gnr, afterPrepareOnUiThread, Params, ForceNewList, IsRedirect);
            });
        }
    }

    /// <summary>
    /// Opens a notice, file, newspaper or procedure entry tapped in a list: a procedure opens its
    /// external link (not on kiosk devices); the entry is read again by detailonr/onrgnr, and its
    /// single file opens in the PDF view (a notice only with a PDF file, else its detail view).
    /// </summary>
    private async Task MainPage_OnGemeindeSwitch(Events.LoadContentEventArgs lcd)
    {
        try
        {
            // This branch returns before the busy indicator is switched on. The finally block
            // still runs, clearing _userTapped and calling setLoading(false).
            if (lcd.TargetFunktion == Gem2GoHttpConnection.Gem2GoFunktion.amtswege)
            {
                string link = (lcd.SourceItemData as amtswegeItem)?.Externallink;
                if (App.KioskGnr > 0)
                {
                    MainThread.BeginInvokeOnMainThread(() => App.GetMessageBoxDialog(Texts.AppResourceTexts.dlgTitleError, Texts.AppResourceTexts.lblCouldNotOpenLinkKiosk, App.MessageBoxButtons.Ok, null));
                }
                else if (!string.IsNullOrEmpty(link) && App.GetUriLauncher != null)
                {
                    MainThread.BeginInvokeOnMainThread(() => App.GetUriLauncher(link));
                }
                return;
            }

            MainThread.BeginInvokeOnMainThread(() => busyIndicator.setLoading(true));
            itemBase source = lcd.SourceItemData;
            // For zeitung, a positive objLinkAsInt replaces the item's own onr as the detail
            // number.
            int detailOnr = lcd.TargetFunktion == Gem2GoHttpConnection.Gem2GoFunktion.zeitung && source.objLinkAsInt > 0 ? source.objLinkAsInt : source.onrAsInt;
            int onrGnr = source.onrGnrAsInt;
            // A file item without its own onr falls back to the item it came from.
            if (detailOnr <= 0 && source is dateiItem sourceFile && sourceFile.senderItem != null)
            {
                detailOnr = sourceFile.senderItem.onrAsInt;
                onrGnr = sourceFile.senderItem.onrGnrAsInt;
            }
            // Both numbers are sent as strings; for example, detailOnr 1234 and onrGnr 0 give
            // "1234" and "0".
            KeyValuePair<string, string>[] args = { new KeyValuePair<string, string>("detailonr", detailOnr.ToString()), new KeyValuePair<string, string>("onrgnr", onrGnr.ToString()) };

            dateiItem file = null;
            // A PDF opens only for exactly one returned row with a datei and an extension
            // containing "pdf"; the check ignores case, so "PDF" also matches. In every other case
            // a new amtstafelItem, copying onr, Gnr, onrgnr and id from the source, is shown in
            // the generic view. Its header comes from KachelName only when the source is a
            // feedItem.
            if (lcd.TargetFunktion == Gem2GoHttpConnection.Gem2GoFunktion.amtstafel)
            {
                var list = await instanceHttpConnection.getDataList<Json.jsonAmtstafelListItem>(lcd.TargetFunktion.ToString(), args);
                if (list == null || list.Count != 1 || string.IsNullOrEmpty(list[0].datei) || string.IsNullOrEmpty(list[0].dateiextension) || !list[0].dateiextension.Contains("pdf", StringComparison.CurrentCultureIgnoreCase))
                {
                    MainThread.BeginInvokeOnMainThread(() => MainPage_SwitchContent(this, new Events.LoadContentEventArgs
                    {
                        Target = Events.LoadContentEventArgs.SwitchTarget.GenericView,
                        TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.amtstafel,
                        SourceItemData = new amtstafelItem { onr = source.onr, Gnr = source.Gnr, onrgnr = source.onrgnr, id = source.id },
                        Header = source is feedItem feed ? feed.KachelName : null
                    }));
                    return;
                }
                file = new dateiItem { datei = list[0].datei, dateibez = list[0].dateibez, dateisize = list[0].dateisize, fileextenstion = list[0].dateiextension };
            }
            else if (lcd.TargetFunktion == Gem2GoHttpConnection.Gem2GoFunktion.zeitung)
            {
                var list = await instanceHttpConnection.getDataList<Json.jsonZeitungListItem>(lcd.TargetFunktion.ToString(), args);
                // If the row count is not exactly one or datei is empty, an error dialog is shown
                // and file stays null, so nothing is opened.
                if (list != null && list.Count == 1 && !string.IsNullOrEmpty(list[0].datei))
                {
                    file = new dateiItem { datei = list[0].datei, dateibez = list[0].dateibez, dateisize = list[0].dateisize, fileextenstion = list[0].dateiextension };
                }
                else
                {
                    MainThread.BeginInvokeOnMainThread(() => App.GetMessageBoxDialog(Texts.AppResourceTexts.dlgTitleError, Texts.AppResourceTexts.lblCouldNotOpenFile, App.MessageBoxButtons.Ok, null));
                }
            }
            else
            {
                var list = await instanceHttpConnection.getDataList<Json.jsonDateiListItem>(lcd.TargetFunktion.ToString(), args);
                // For all other functions, a result that is not exactly one row with a datei
                // leaves file null; no dialog is shown and nothing opens.
                if (list != null && list.Count == 1 && !string.IsNullOrEmpty(list[0].datei))
                {
                    file = new dateiItem();
                    // Unlike the two branches above, this item is filled through loadFromJson
                    // together with the connection's Gnr.
                    file.loadFromJson(instanceHttpConnection.Gnr, true, list[0]);
                }
            }

            if (file != null)
            {
                // The opened file keeps a link to the tapped item, which is also passed on as
                // SenderItem.
                file.senderItem = source;
                MainThread.BeginInvokeOnMainThread(() => MainPage_SwitchContent(this, new Events.LoadContentEventArgs
                {
                    Target = Events.LoadContentEventArgs.SwitchTarget.GenericView,
                    TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.pdf,
                    SourceItemData = file,
                    SenderItem = source
                }));
            }
        }
        catch (Exception ex)
        {
            // Any exception from the request or the parsing is logged, and a generic load-error
            // dialog is queued on the main thread.
            Logger.Log(ex.ToString());
            MainThread.BeginInvokeOnMainThread(() => App.GetMessageBoxDialog(Texts.AppResourceTexts.dlgTitleError, Texts.AppResourceTexts.dlgErrCouldNotLoadData, App.MessageBoxButtons.Ok, null));
        }
        finally
        {
            // This runs on every path, including both early returns, so the tap flag and the busy
            // indicator are always reset.
            _userTapped = false;
            MainThread.BeginInvokeOnMainThread(() => busyIndicator.setLoading(false));
        }
    }

    /// <summary>New push messages are shown on the notifications tab.</summary>
    private Task showNewPushInfos()
    {
        // The tab switch is only queued on the main thread, and the completed task is returned at
        // once without waiting for TapEvent_Tapped.
        MainThread.BeginInvokeOnMainThread(() => TapEvent_Tapped(IconImage.TapImageType.Mitteilungen, EventArgs.Empty));
        return Task.CompletedTask;
    }

    private void LoadGemeinde(int gnr, Action afterPrepareOnUiThread = null, App.AppStartParameter Params = null, bool ForceNewList = false, bool IsRedirect = false)
    {
        // The retry counter gets a fresh budget of 30 polls before each load, which is what a
        // waiting caller in MainPage_OnGemeindeSwitch counts down.
        retryLoadGemeinde = 30;

        Logger.Log("OnGemeindeSwitch(" + gnr + ")");

        // The municipality's configuration, favourites and start view are loaded off the UI thread.
        Task.Factory.StartNew(async () =>
        {
            // isUrlLoading is cleared only once the preparation has finished.
            await OnGemeindeSwitchPrepareAsync(gnr, afterPrepareOnUiThread, Params, ForceNewList, IsRedirect);
            isUrlLoading = false;
        });
    }
}
