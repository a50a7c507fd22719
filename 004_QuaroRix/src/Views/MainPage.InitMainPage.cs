/*
 * Builds the main page's whole visual tree and its startup state in one pass, and chooses whether
 * the app opens on the intro or on the municipality start view. It first makes sure there is a
 * current favourite municipality by reloading the stored favourites and filling in missing names.
 * It then nests the layouts. rootGrid holds mainLayout, and mainLayout holds mainContainer and the
 * bottom bar. alRoot stacks rootGrid, the bottom sheets and the busy indicator. rootMainLayout
 * sets alRoot between the left and right side columns, and aMain wraps all of it as the page
 * content. The order matters: several steps use fields created earlier, such as busyIndicator,
 * leftSideLayout and mainLayout.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using Java.Interop;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using SkiaSharp;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;
using Microsoft.Maui;
using static QuaroRix.Events.LoadBottomInfoSheetEventArgs;
using static QuaroRix.Sql.gemeindeListItem;
using System.Security.Cryptography;
using static QuaroRix.Events.LoadContentEventArgs;
using static QuaroRix.Sql.introItem;

namespace QuaroRix.Views
{
    public partial class MainPage : ContentPage
    {

        private void InitMainPage()
        {
            InitRating();
            // Assigned before any LayoutDimensions size is read below, including the WithFaktor
            // values used for rootGrid and the bottom sheets.
            LayoutDimensions.Instance.reduzeFaktor = Tools.KioskFullScreenFaktor;

            // Favourites are reloaded from the database only when there is no usable current
            // favourite, meaning it is null or its Gnr is zero or negative; a favourite with a
            // positive Gnr skips this whole block.
            if ((Tools.currentFav == null || Tools.currentFav.Gnr <= 0))
            {
                Tools.currentFavs = SqlDatabase.gemeindeFavoriteGetList();
                if (Tools.currentFavs != null && Tools.currentFavs.Any())
                {
                    // Repair step that loads the full municipality list only if at least one
                    // favourite has an empty name. Each nameless favourite whose Gnr appears in
                    // that list gets its Name and FavImage copied and is written back; a favourite
                    // whose Gnr is not in the list stays nameless.
                    if (Tools.currentFavs.Any(a => string.IsNullOrEmpty(a.Name)))
                    {
                        var list = SqlDatabase.gemeindeListItemGetList();
                        if (list != null && list.Any())
                        {
                            foreach (var item in Tools.currentFavs)
                            {
                                if (string.IsNullOrEmpty(item.Name) && list.Any(a => a.Gnr == item.Gnr))
                                {
                                    // The Any check on the same Gnr just above ensures
                                    // FirstOrDefault finds an entry here, so the Name access
                                    // cannot hit null.
                                    item.Name = list.FirstOrDefault(a => a.Gnr == item.Gnr).Name;
                                    item.FavImage = list.FirstOrDefault(a => a.Gnr == item.Gnr).FavImage;

                                    SqlDatabase.gemeindeFavoriteUpdate(item);
                                }
                            }
                        }
                    }

                    // The first stored favourite becomes current. If the list is null or empty,
                    // currentFav keeps its old null or non-positive value, which later sends
                    // startup to the intro branch.
                    Tools.currentFav = Tools.currentFavs.FirstOrDefault();
                }

            }

            // rootGrid gets a single star cell. Its size is assigned once from the current
            // container size, unlike the bottom sheets below, which are bound.
            rootGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                },
                ColumnSpacing = 0,
            };


            rootGrid.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor;
            rootGrid.HeightRequest = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor;

            // Used twice: for the second row of mainLayout in portrait, and in landscape to split
            // the left side's rows.
            var botBarHeight = LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.BotBar);

            // The second row starts at height 0; it only gets a height and the BotBar when the
            // landscape branch of the footer section runs.
            leftSideLayout = new MainPageViewContainer
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                ContentType = MainPageViewContainer.ViewContentType.MainLayout,
                Content = new Grid
                {
                    ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                },
                    RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = 0 }
                },
                    RowSpacing = 0,
                }
            };

            // Zero-radius SelveRo wrapper around the left layout; leftSideLayoutBorder wraps it
            // once more and carries the theme's ColorWhite as its background.
            leftSideBorder = new SelveRo()
            {
                Radius = new CornerRadius(0, 0, 0, 0),
                Content = leftSideLayout
            };

            leftSideLayoutBorder = new MainPageViewContainer
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                ContentType = MainPageViewContainer.ViewContentType.MainLayout,
                Content = leftSideBorder,
                Padding = new Thickness(0, 0, 0, 0),
            };
            leftSideLayoutBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));


            // Row 0 hosts mainContainer and row 1 hosts the bottom bar at botBarHeight. The
            // landscape branch collapses row 1 to 0.
            mainLayout = new MainPageViewContainer()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ContentType = MainPageViewContainer.ViewContentType.MainLayout,
                Content = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = botBarHeight },
                    },
                    RowSpacing = 0,
                },
            };

            // Mirrors the left side, but with a single row, so this code never places the bottom
            // bar here.
            rightSideLayout = new MainPageViewContainer
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                ContentType = MainPageViewContainer.ViewContentType.MainLayout,
                Content = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Star },
                    },
                    RowSpacing = 0,
                }
            };

            rightSideBorder = new SelveRo()
            {
                Radius = new CornerRadius(0, 0, 0, 0),
                Content = rightSideLayout
            };

            rightSideLayoutBorder = new MainPageViewContainer
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                ContentType = MainPageViewContainer.ViewContentType.MainLayout,
                Content = rightSideBorder,
                Padding = new Thickness(0, 0, 0, 0),
            };
            rightSideLayoutBorder.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));


            // Created before the bottom sheets because BottomSheetExternal takes it in its
            // constructor. Proportional bounds (0,0,1,1) with All flags make it cover the whole of
            // alRoot.
            busyIndicator = new busyIndicatorView();
            AbsoluteLayout.SetLayoutBounds(busyIndicator, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(busyIndicator, AbsoluteLayoutFlags.All);

            // Hidden, transparent layer that becomes the first child of aMain, so it lies beneath
            // rootMainLayout. It is kept out of the accessibility tree.
            alBgImg = new AbsoluteLayout
            {
                IsVisible = false,
                BackgroundColor = Colors.Transparent,
            };
            AbsoluteLayout.SetLayoutBounds(alBgImg, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(alBgImg, AbsoluteLayoutFlags.All);
            AutomationProperties.SetIsInAccessibleTree(alBgImg, false);

            viewContainers = new List<MainPageViewContainer>();
            introViewContainers = new List<MainPageViewContainer>();

            // Clipping keeps content moved outside alRoot from being drawn, such as rootGrid when
            // the intro branch shifts it off to the left.
            alRoot = new AbsoluteLayout { IsClippedToBounds = true };
            alRoot.IgnoreSafeArea = true;
            //Add all items
            alRoot.Children.Add(rootGrid);
            // Intro path, taken only when there is no kiosk municipality (KioskGnr is 0) and the
            // favourite reload above still left no valid favourite. rootGrid is moved left by one
            // full width, for example -400 for a width of 400, so the main UI sits off-screen
            // while Intro_SwitchContent shows the intro view.
            if (App.KioskGnr == 0 && (Tools.currentFav == null || Tools.currentFav.Gnr <= 0))
            {
                rootGrid.TranslationX = -LayoutDimensions.Instance.appContainerWidthFromOrientation;
                introItem newItem = new introItem();
                // SOLNOREN runs start directly on the municipality search without a back button; other
                // runs start on the welcome page.
                newItem.HideBackButton = App.ApplicationRunAs == App.AppRunAs.Gem2GoSOLNOREN;
                newItem.IntroPage = App.ApplicationRunAs == App.AppRunAs.Gem2GoSOLNOREN ? eIntroPage.Gemeinde : eIntroPage.Default;
                Intro_SwitchContent(this, new LoadContentEventArgs
                {
                    Target = LoadContentEventArgs.SwitchTarget.GenericView,
                    SourceItemData = newItem,
                });
            }

            #region BottomSheets

            //BottomSheetExternal
            bottomSheetExternal = new BottomSheetExternal(busyIndicator);
            // Unlike the other sheets, closing the external sheet also clears its view containers
            // before VoiceOver is turned back on.
            bottomSheetExternal.OnPanClosed += () =>
            {
                //Clear to be safe.
                bottomSheetExternal.SheetContent = null;
                ClearBottomSheetExternalViewContainers();

                EnableVoiceOver();
            };

            //Add all items
            bottomSheetExternal.SetBinding(WidthRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor)));
            // Size is bound to the LayoutDimensions properties rather than assigned once as for
            // rootGrid; the filter, fullscreen and info sheets below use the same two bindings.
            bottomSheetExternal.SetBinding(HeightRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor)));
            // Child order sets drawing order in alRoot: rootGrid at the bottom, then the external,
            // filter, fullscreen and info sheets, with busyIndicator added last so it is on top of
            // every sheet.
            alRoot.Children.Add(bottomSheetExternal);

            //BottomSheet filter
            bottomFilterSheet = new BottomSheetFilter();
            // On close, only the content is cleared and VoiceOver re-enabled; the fullscreen and
            // menu sheets below use the same handler pattern.
            bottomFilterSheet.OnPanClosed += () =>
            {
                //Clear to be safe.
                bottomFilterSheet.SheetContent = null;

                EnableVoiceOver();
            };
            //Add all items
            bottomFilterSheet.SetBinding(WidthRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor)));
            bottomFilterSheet.SetBinding(HeightRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor)));
            alRoot.Children.Add(bottomFilterSheet);

            //BottomSheet fullscreen
            bottomFullscreenSheet = new BottomSheetFullscreen();
            bottomFullscreenSheet.OnPanClosed += () =>
            {
                //Clear to be safe.
                bottomFullscreenSheet.SheetContent = null;

                EnableVoiceOver();
            };
            //Add all items
            bottomFullscreenSheet.SetBinding(WidthRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor)));
            bottomFullscreenSheet.SetBinding(HeightRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor)));
            alRoot.Children.Add(bottomFullscreenSheet);

            //BottomSheetMenu
            bottomInfoSheet = new BottomSheetMenu();
            bottomInfoSheet.OnPanClosed += () =>
            {
                //Clear to be safe.
                bottomInfoSheet.SheetContent = null;

                EnableVoiceOver();
            };
            //Add all items
            bottomInfoSheet.SetBinding(WidthRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor)));
            bottomInfoSheet.SetBinding(HeightRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor)));
            alRoot.Children.Add(bottomInfoSheet);

            //BusyIndicator
            alRoot.Children.Add(busyIndicator);

            #endregion

            // Three columns: the left side container, the app container hosting alRoot, and the
            // right side nav container.
            rootMainLayout = new Grid
            {
                ColumnDefinitions =
                {
                    new(),
                    new(),
                    new()
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                },
                ColumnSpacing = 0,
            };

            // The side columns use the WithKioskSidePadding widths and the centre column uses
            // appContainerWidthCurrent, while the whole grid's width request is bound separately
            // to appContainerWidthFromOrientation.
            rootMainLayout.ColumnDefinitions[0].SetBinding(ColumnDefinition.WidthProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appSideContainerWidthCurrentWithKioskSidePadding)));
            rootMainLayout.ColumnDefinitions[1].SetBinding(ColumnDefinition.WidthProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerWidthCurrent)));
            rootMainLayout.ColumnDefinitions[2].SetBinding(ColumnDefinition.WidthProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appSideNavContainerWidthCurrentWithKioskSidePadding)));


            rootMainLayout.SetBinding(VisualElement.WidthRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerWidthFromOrientation)));
            rootMainLayout.SetBinding(VisualElement.HeightRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerHeightCurrent)));

            // Column order matters: column 0 is the left side, column 1 is alRoot with the main UI
            // and sheets, and column 2 is the right side.
            rootMainLayout.Add(leftSideLayoutBorder, 0, 0);
            rootMainLayout.Add(alRoot, 1, 0);
            rootMainLayout.Add(rightSideLayoutBorder, 2, 0);

            aMain = new AbsoluteLayout { IsClippedToBounds = true };
            aMain.IgnoreSafeArea = true;
            aMain.Children.Add(alBgImg);
            aMain.Children.Add(rootMainLayout);

            // A second BottomSheetMenu, added to aMain rather than alRoot. Its width is bound to
            // the full orientation width, and as the last child of aMain it lies above
            // rootMainLayout, side columns included.
            bottomInfoSheetContent = new BottomSheetMenu();
            bottomInfoSheetContent.OnPanClosed += () =>
            {
                //Clear to be safe.
                bottomInfoSheetContent.SheetContent = null;

                EnableVoiceOver();
            };
            //Add all items
            bottomInfoSheetContent.SetBinding(WidthRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerWidthFromOrientation)));
            bottomInfoSheetContent.SetBinding(HeightRequestProperty, LayoutDimensions.Instance.GetBinding<LayoutDimensions>(nameof(LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor)));
            aMain.Children.Add(bottomInfoSheetContent);

            // aMain replaces the page content; the background binding is applied to it only after
            // this assignment.
            Content = aMain;
            Content.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));



            // innerLayout starts parked Visible and fills mainContainer through proportional
            // bounds (0,0,1,1) with All flags.
            innerLayout = new MainPageViewContainer()
            {
                ContentType = MainPageViewContainer.ViewContentType.InnerLayout,
                ParkPosition = MainPageViewContainer.ViewParking.Visible,
                Content = new Grid()
                {
                    RowDefinitions =
                    {
                        new RowDefinition{ Height = GridLength.Star },
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                    },
                    RowSpacing = 0,
                },
            };

            mainContainer = new AbsoluteLayout();
            AbsoluteLayout.SetLayoutBounds(innerLayout, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(innerLayout, AbsoluteLayoutFlags.All);
            mainContainer.Children.Add(innerLayout);


            #region Views initialisieren

            ((Grid)mainLayout.Content).Add(mainContainer, 0, 0);
            rootGrid.Add(mainLayout, 0, 0);

            rootGrid.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));


            gemeindeStartView = new GemeindeStartView();
            // PreloadStartViews runs each time the start view reports its content as loaded.
            gemeindeStartView.ContentLoaded += delegate
            {
                PreloadStartViews();
            };
            // A municipality switch first runs MainPage_OnGemeindeSwitch for the new gnr. Only in
            // its afterPrepareOnUiThread callback is the bottom sheet given by the event args
            // opened; null args switch without opening a sheet.
            gemeindeStartView.GemeindeSwitch += (int gnr, bool redirectToStartPage, LoadBottomInfoSheetEventArgs bottomInfoSheet) =>
            {
                MainPage_OnGemeindeSwitch(gnr, afterPrepareOnUiThread: () =>
                {
                    if (bottomInfoSheet != null)
                    {
                        MainPage_SwitchContent(this, bottomInfoSheet);
                    }
                });
            };
            gemeindeStartViewViewContainer = new MainPageViewContainer
            {
                Content = gemeindeStartView,
                ContentType = MainPageViewContainer.ViewContentType.GemeindeStart,
                ParkPosition = MainPageViewContainer.ViewParking.Visible,
            };
            // The container is moved to the Visible parking position at once, before it is
            // registered with addViewContainer.
            gemeindeStartViewViewContainer.viewMove(MainPageViewContainer.ViewParking.Visible, true);
            addViewContainer(gemeindeStartViewViewContainer, false);


            #endregion

            #region Footer

            // The tap and SwitchContent handlers are attached before GetView builds the bar for
            // the current orientation.
            BotBarController = new BotBarController();
            BotBarController.TapBarClicked += TapEvent_Tapped;
            BotBarController.SwitchContent += MainPage_SwitchContent;
            BotBar = BotBarController.GetView(null, LayoutDimensions.Instance.isLandscape);

            // Portrait: the bar goes into row 1 of mainLayout, and the left side's spare row is
            // kept at 0.
            if (!LayoutDimensions.Instance.isLandscape)
            {
                ((Grid)mainLayout.Content).Add(BotBar, 0, 1);
                
                if (leftSideLayout != null)
                {
                    ((Grid)leftSideLayout.Content).RowDefinitions[1].Height = 0;
                }
            }
            else
            {
                // Landscape: the left side is split so the bar sits under the left column. For
                // example, a height of 800 and a bar of 60 give rows of 740 and 60, and row 1 of
                // mainLayout is then collapsed to 0.
                if (leftSideLayout != null)
                {
                    ((Grid)leftSideLayout.Content).RowDefinitions[0].Height = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - botBarHeight;
                    ((Grid)leftSideLayout.Content).RowDefinitions[1].Height = botBarHeight;
                    ((Grid)leftSideLayout.Content).Add(BotBar, 0, 1);
                }

                ((Grid)mainLayout.Content).RowDefinitions[1].Height = 0;
            }

            #endregion

            // These final steps run only after the whole tree exists and the bottom bar has been
            // placed.
            SetTopPadding();

            busyIndicator.setLoading(false);
            // Orientation is fixed according to isUserLandscape, which is a separate property from
            // the isLandscape used for the bar placement above.
            App.SetFixedScreenOrientation.Invoke(LayoutDimensions.Instance.isUserLandscape);

            Tools.LoadGemeindeList();

            // The current theme mode is applied again without changing the status bar theme, and
            // the status bar is added last.
            ThemeColor.Instance.ChangeMode(ThemeColor.Instance.eThemeMode, changeStatusBarTheme: false);

            AddGlobalGestureRecognizer();

            AddStatusBar();
        }
    }
}
