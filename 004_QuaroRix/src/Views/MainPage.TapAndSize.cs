/*
 * Handles bottom-bar taps by finding or creating the view container for the chosen section, moving
 * it to the top of the main container and fading it in while the other containers are parked to
 * the left. It also recomputes the layout widths when the page is resized. The tap handler keeps
 * the viewContainers list in the same order as the containers in mainContainer.Children, and
 * treats the last entry as the one on top. The handler shares the _userTapped, backButtonBlocked
 * and refreshView flags with the rest of the page, and the resize handler uses curWidth and
 * curHeight to detect a real size change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;

namespace QuaroRix.Views
{
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// Reads the tap type from sender, not from e; e only matters for MenuItem taps. Branches
        /// that switch content directly return early; the others fall through to the shared
        /// container-stacking code below.
        /// </summary>
        private void TapEvent_Tapped(object sender, EventArgs e)
        {
            // While _userTapped is set, every tap is ignored. This method only clears the flag in
            // some branches, so a return taken elsewhere leaves it as it was.
            if (_userTapped)
            {
                return;
            }

            // If sender is anything other than a boxed TapImageType, the type stays None and the
            // whole handler does nothing.
            IconImage.TapImageType tappedType = IconImage.TapImageType.None;
            if (sender is IconImage.TapImageType)
            {
                tappedType = (IconImage.TapImageType)sender;
            }

            if (tappedType != IconImage.TapImageType.None)
            {
                resetIdleTimer();
                // Captured before cleanViewContainer and the reordering below, so it records
                // whether GemeindeStart was parked left before this tap.
                bool isGemeindeStartActive = viewContainers != null && viewContainers.Any(a => a.ContentType == MainPageViewContainer.ViewContentType.GemeindeStart && a.ParkPosition == MainPageViewContainer.ViewParking.Left);
                Logger.Log($"Tapped event: {tappedType}");
                tools.LogViewContainerStatus(viewContainers, "TapEvent_Tapped");

                // Back taps go straight to SendBackButton, so the container cleanup is skipped for
                // them.
                if (tappedType != IconImage.TapImageType.BackButton)
                    cleanViewContainer();

                MainPageViewContainer nextViewContainer = null;
                bool fromCachedContent = false;
               
                switch (tappedType)
                {
                    case IconImage.TapImageType.BackButton:
                        SendBackButton();
                        return;
                    // Each section container is created once and reused later. Only the Home reuse
                    // path sets refreshView, which can trigger a kiosk data reload further down.
                    case IconImage.TapImageType.HomeButton:
                        if (!viewContainers.Any(a => a.ContentType == MainPageViewContainer.ViewContentType.GemeindeStart))
                        {
                            MainPageViewContainer con;
                            nextViewContainer = con = new MainPageViewContainer()
                            {
                                Content = gemeindeStartView,
                                ContentType = MainPageViewContainer.ViewContentType.GemeindeStart,
                                ParkPosition = MainPageViewContainer.ViewParking.Visible,
                                Opacity = 0,
                            };
                            addViewContainer(con, true);
                        }
                        else
                        {
                            nextViewContainer = viewContainers.FirstOrDefault(f => f.ContentType == MainPageViewContainer.ViewContentType.GemeindeStart);
                            fromCachedContent = true;
                            refreshView = true;
                        }
                        break;
                    case IconImage.TapImageType.Erkunden:
                        // Kiosk landscape has its own Erkunden view. If that view has not finished
                        // loading, the tap is dropped without resetting _userTapped.
                        if (LayoutDimensions.Instance.isKioskLandscape)
                        {
                            if (!kioskErkundenStartViewLoaded) return;
                            if (!viewContainers.Any(a => a.ContentType == MainPageViewContainer.ViewContentType.KioskErkunden))
                            {
                                MainPageViewContainer con;
                                nextViewContainer = con = new MainPageViewContainer()
                                {
                                    Content = kioskErkundenStartView,
                                    ContentType = MainPageViewContainer.ViewContentType.KioskErkunden,
                                    ParkPosition = MainPageViewContainer.ViewParking.Visible,
                                    Opacity = 0,
                                };
                                addViewContainer(con, true);
                            }
                            else
                            {
                                nextViewContainer = viewContainers.FirstOrDefault(f => f.ContentType == MainPageViewContainer.ViewContentType.KioskErkunden);
                                fromCachedContent = true;
                            }
                        }
                        else
                        {
                            if (!erkundenStartViewLoaded) return;
                            if (!viewContainers.Any(a => a.ContentType == MainPageViewContainer.ViewContentType.Erkunden))
                            {
                                MainPageViewContainer con;
                                nextViewContainer = con = new MainPageViewContainer()
                                {
                                    Content = erkundenStartView,
                                    ContentType = MainPageViewContainer.ViewContentType.Erkunden,
                                    ParkPosition = MainPageViewContainer.ViewParking.Visible,
                                    Opacity = 0,
                                };
                                addViewContainer(con, true);
                            }
                            else
                            {
                                nextViewContainer = viewContainers.FirstOrDefault(f => f.ContentType == MainPageViewContainer.ViewContentType.Erkunden);
                                fromCachedContent = true;
                            }
                        }
                        break;
                    case IconImage.TapImageType.MenuItem:
                        BotBarController.SetBarButtons(tappedType);
                        _userTapped = false;
                        // Content is only switched when e is exactly LoadContentEventArgs; a
                        // subclass of it would not match this check.
                        if (e != null && e.GetType() == typeof(LoadContentEventArgs)) MainPage_SwitchContent(this, e);
                        return;
                    case IconImage.TapImageType.Mitteilungen:
                        if (!mitteilungenStartViewLoaded) return;
                        // In light mode a placeholder page is shown instead of the notifications
                        // view.
                        if (Tools.IsLight)
                        {
                            BotBarController.SetBarButtons(tappedType);
                            _userTapped = false;
                            MainPage_SwitchContent(this, new LoadContentEventArgs() { TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.notavailablemitteilungen });
                            return;
                        }
                        else if (!viewContainers.Any(a => a.ContentType == MainPageViewContainer.ViewContentType.Mitteilungen))
                        {
                            MainPageViewContainer con;
                            nextViewContainer = con = new MainPageViewContainer()
                            {
                                Content = mitteilungenStartView,
                                ContentType = MainPageViewContainer.ViewContentType.Mitteilungen,
                                ParkPosition = MainPageViewContainer.ViewParking.Visible,
                                Opacity = 0,
                            };
                            addViewContainer(con, true);
                        }
                        else
                        {
                            nextViewContainer = viewContainers.FirstOrDefault(f => f.ContentType == MainPageViewContainer.ViewContentType.Mitteilungen);
                            fromCachedContent = true;
                        }
                        // Stores the click time in UTC and hides the new-notification indicator.
                        // This happens only when a container was picked, not in light mode.
                        SqlDatabase.setSetting(Tools.instanceConfig.Gnr, userSetting.SettingType.LastNotificationBotBarClicked, DateTime.UtcNow);
                        Tools.hasNewNotificationsIndicator.IsVisible = false;
                        break;
                    case IconImage.TapImageType.Profil:
                        // In kiosk mode, the profile button sets idleTimeout to 1 instead of
                        // opening a view. _userTapped is released one second later on a background
                        // task.
                        if (App.KioskGnr > 0)
                        {
                            Tools.idleTimeout = 1;
                            Task.Factory.StartNew(async () =>
                            {
                                await Task.Delay(1000);
                                _userTapped = false;
                            });
                            return;
                        }
                        else if (!Tools.IsLight && instanceHttpConnection != null && string.IsNullOrEmpty(instanceHttpConnection.SessionId))
                        {
                            BotBarController.SetBarButtons(tappedType);
                            _userTapped = false;
                            MainPage_SwitchContent(this, new LoadContentEventArgs() { TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.login });
                            return;
                        }
                        else if (!profilStartViewLoaded) return;
                        else if (Tools.IsLight)
                        {
                            BotBarController.SetBarButtons(tappedType);
                            _userTapped = false;
                            MainPage_SwitchContent(this, new LoadContentEventArgs() { TargetFunktion = Gem2GoHttpConnection.Gem2GoFunktion.notavailableprofil });
                            return;
                        }
                        else if (!viewContainers.Any(a => a.ContentType == MainPageViewContainer.ViewContentType.Profil))
                        {
                            MainPageViewContainer con;
                            nextViewContainer = con = new MainPageViewContainer()
                            {
                                Content = profilStartView,
                                ContentType = MainPageViewContainer.ViewContentType.Profil,
                                ParkPosition = MainPageViewContainer.ViewParking.Visible,
                                Opacity = 0,
                            };
                            addViewContainer(con, true);
                        }
                        else
                        {
                            nextViewContainer = viewContainers.FirstOrDefault(f => f.ContentType == MainPageViewContainer.ViewContentType.Profil);
                            fromCachedContent = true;
                        }
                        break;
                }

                // True only when a reused GemeindeStart container is already last in
                // viewContainers and was not parked left before the tap. For example, tapping Home
                // while Home is already on top but not parked gives true, and the kiosk reload and
                // CanGoBack below then run.
                bool doReloadIsGemeindeStartActive = nextViewContainer != null && fromCachedContent && viewContainers != null
                    && viewContainers.Any()
                    && viewContainers.LastOrDefault() == nextViewContainer
                    && nextViewContainer.ContentType == MainPageViewContainer.ViewContentType.GemeindeStart
                    && !isGemeindeStartActive
                    && gemeindeStartView != null;

                if (nextViewContainer != null && nextViewContainer.Content != null)
                {
                    // New containers, and reused ones that are not visible, start fully
                    // transparent so the fade-in starts from zero. A reused container that is
                    // already visible keeps its current opacity.
                    if (!fromCachedContent || nextViewContainer.ParkPosition != MainPageViewContainer.ViewParking.Visible)
                        nextViewContainer.Opacity = 0d;

                    // innerLayout is removed here and re-added after the new container, so it
                    // always stays above the section content.
                    mainContainer.Children.Remove(innerLayout);

                    // Removes every child of the same content type, so no duplicate container of
                    // that section stays in the visual tree.
                    List<IView> children = mainContainer.Children.Where(w => w.GetType() == typeof(MainPageViewContainer) && ((MainPageViewContainer)w).ContentType == nextViewContainer.ContentType).ToList();
                    if (children != null && children.Any())
                    {
                        foreach (IView view in children)
                        {
                            mainContainer.Children.Remove(view);
                        }
                    }
                    // Removing and then re-adding moves the container to the end of the list,
                    // matching its new place at the top of mainContainer.
                    viewContainers.Remove(nextViewContainer);

                    mainContainer.Children.Add(nextViewContainer);
                    mainContainer.Children.Add(innerLayout);

                    viewContainers.Add(nextViewContainer);
                    // The container is moved to the Visible position before the fade so it is
                    // already in place when its opacity rises.
                    nextViewContainer.viewMove(MainPageViewContainer.ViewParking.Visible, false, true);

                    // The back button stays blocked until the transition has finished; both paths
                    // below clear this flag.
                    backButtonBlocked = true;

                    // Builds the tracking name from the content type name. For example,
                    // ErkundenStartView gives "Erkunden", which is tracked as action
                    // "v1?view=erkundenstartseite" with title "Erkunden Startseite".
                    // GemeindeStartView gives "Gemeinde", which maps to "home" and "Startseite".
                    string pageName = nextViewContainer.Content.GetType().Name.Replace("StartView", "");
                    
                    Task.Factory.StartNew(() =>
                    {
                        Tools.piwikTracker.trackAction("v1?view=" + (pageName == "Gemeinde" ? "home" : pageName.ToLower() + "startseite"),
                            pageName == "Gemeinde" ? "Startseite" : pageName + " Startseite");
                    });
                    

                    if (App.IsAnimationEnabled())
                    {
                        // The fade runs for 250 ms, and the continuation is dispatched back to the
                        // UI thread. Other containers are only parked left if the new one is still
                        // visible once the fade ends.
                        nextViewContainer.FadeTo(1, (uint)(App.IsAnimationEnabled() ? 250 : 0)).ContinueWith((t) => Dispatcher.Dispatch(() =>
                        {
                            if (nextViewContainer.ParkPosition == MainPageViewContainer.ViewParking.Visible)
                            {
                                foreach (MainPageViewContainer con in viewContainers)
                                {
                                    if (con != nextViewContainer)
                                    {
                                        con.viewMove(MainPageViewContainer.ViewParking.Left, false, true);
                                    }
                                }
                            }
                            backButtonBlocked = false;
                        }));
                    }
                    else
                    {
                        // Without animation, the same parking happens synchronously and the
                        // opacity jumps straight to 1.
                        nextViewContainer.Opacity = 1;
                        if (nextViewContainer.ParkPosition == MainPageViewContainer.ViewParking.Visible)
                        {
                            foreach (MainPageViewContainer con in viewContainers)
                            {
                                if (con != nextViewContainer)
                                {
                                    con.viewMove(MainPageViewContainer.ViewParking.Left, false, true);
                                }
                            }
                        }
                        backButtonBlocked = false;
                    }

                }
                if (doReloadIsGemeindeStartActive)
                {
                    // The kiosk reload only runs when the Home reuse branch has set refreshView,
                    // and the flag is cleared after one reload.
                    if (App.KioskGnr > 0 && refreshView)
                    {
                        gemeindeStartView.LoadData(instanceHttpConnection, true, false, null, busyIndicator, true);
                        refreshView = false;
                    }
                    gemeindeStartView.CanGoBack();
                }
                // Reached by every tap that was not handled by an early return.
                BotBarController.SetBarButtons(tappedType);
                CloseAllBottomInfoSheets();
            }
        }

        /// <summary>
        /// Records the usable height on every allocation. On Android, it recomputes the main, side
        /// and navigation container widths from the new width, then reloads the layout.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            Console.WriteLine("HEIGHT: " + height);

            if (height > 0)
            {
                // The stored height excludes the vertical safe-area insets. Zero heights are
                // skipped.
                LayoutDimensions.Instance.appContainerHeightCurrent = height - Tools.safeArea.VerticalThickness;
            }

            // Width recalculation happens only on Android and only for a non-zero size.
            if (DeviceInfo.Platform == DevicePlatform.Android && width > 0 && height > 0)
            {
                // Kiosk builds recalculate on every allocation. Other builds only recalculate when
                // both width and height differ from the stored values, so a change in just one
                // dimension is skipped.
                if (App.KioskGnr > 0 || (curWidth != width && curHeight != height))
                {
                    SetTopPadding();

                    if (App.KioskGnr > 0)
                    {
                        if (LayoutDimensions.Instance.isKioskLandscape)
                        {
                            LayoutDimensions.Instance.appContainerWidthFromOrientation = width;
                            // Kiosk landscape gives 45% of the width to the main container and
                            // splits the rest 70/30 between the side and navigation containers,
                            // each minus the side padding. For width 2000, main is 900, side is
                            // 770 minus padding, and navigation is 330 minus padding.
                            LayoutDimensions.Instance.appContainerWidthCurrent = LayoutDimensions.Instance.appContainerWidthFromOrientation * 0.45;

                            LayoutDimensions.Instance.appSideContainerWidthCurrent = (LayoutDimensions.Instance.appContainerWidthFromOrientation - LayoutDimensions.Instance.appContainerWidthCurrent) * 0.7 - LayoutDimensions.Instance.kioskLandscapeSidePaddingWithoutFaktor;
                            LayoutDimensions.Instance.appSideContainerNavWidthCurrent = (LayoutDimensions.Instance.appContainerWidthFromOrientation - LayoutDimensions.Instance.appContainerWidthCurrent) * 0.3 - LayoutDimensions.Instance.kioskLandscapeSidePaddingWithoutFaktor;
                        }
                        else
                        {
                            // In kiosk portrait, the full width goes to the main container and
                            // both side containers are set to zero.
                            LayoutDimensions.Instance.appContainerWidthCurrent = LayoutDimensions.Instance.appContainerWidthFromOrientation = width;
                            LayoutDimensions.Instance.appSideContainerWidthCurrent = 0;
                            LayoutDimensions.Instance.appSideContainerNavWidthCurrent = 0;
                        }
                    }
                    else
                    {

                        if (LayoutDimensions.Instance.isLandscape)
                        {
                            LayoutDimensions.Instance.appContainerWidthFromOrientation = width;
                            // Non-kiosk landscape gives the main container 60% of the width and
                            // the rest, minus padding, to the side container. For width 1000, main
                            // is 600 and side is 400 minus padding.
                            LayoutDimensions.Instance.appContainerWidthCurrent = LayoutDimensions.Instance.appContainerWidthFromOrientation * 0.6;
                            LayoutDimensions.Instance.appSideContainerWidthCurrent = LayoutDimensions.Instance.appContainerWidthFromOrientation - LayoutDimensions.Instance.appContainerWidthCurrent - LayoutDimensions.Instance.kioskLandscapeSidePaddingWithoutFaktor;
                            LayoutDimensions.Instance.appSideContainerNavWidthCurrent = 0;
                        }
                        else
                        {
                            LayoutDimensions.Instance.appContainerWidthCurrent = LayoutDimensions.Instance.appContainerWidthFromOrientation = width;
                            LayoutDimensions.Instance.appSideContainerWidthCurrent = 0;
                            LayoutDimensions.Instance.appSideContainerNavWidthCurrent = 0;
                        }
                    }

                    // curWidth and curHeight still hold the previous size here, so the first
                    // allocation only triggers a full reload when the start view is loading or the
                    // device is in kiosk landscape.
                    if ((curWidth > 0 && curHeight > 0) || (LayoutDimensions.Instance.loadStartView || LayoutDimensions.Instance.isKioskLandscape))
                        ForceReloadCompleteLayout(App.KioskGnr > 0 || LayoutDimensions.Instance.loadStartView);
                }
            }
            // The size is stored only after the recalculation, so the comparisons above see the
            // previous size. Zero values are never stored.
            if (curWidth != width && width > 0)
            {
                curWidth = width;
            }
            if (curHeight != height && height > 0)
            {
                curHeight = height;
            }

            // Runs on every allocation, whether or not the widths were recomputed.
            ReloadLayout();
        }
    }
}
