/*
 * A bottom sheet overlay: a black backdrop and a rounded sheet share one grid, and the whole view
 * is parked below the app container until it is opened. OpenSheet fades the backdrop to 0.4 and
 * slides the sheet up to 0. CloseSheet slides the sheet down by its own height, then parks the
 * view again and lets input pass through it. The sheet can be closed by tapping the backdrop, by
 * dragging it down past 55% of its height, or by the auto-close countdown, and each of these paths
 * raises OnPanClosed. ShowBottomInfoSheet builds the content on the main thread and opens the
 * sheet once that content has first been measured.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Views;
using Microsoft.Maui.Controls.Shapes;
using static QuaroRix.Views.MainPageViewContainer;

namespace QuaroRix
{
    public class BottomSheetMenu : ContentView
    {
        /// <summary>
        /// Dimming layer behind the sheet; its opacity moves between 0 when closed and 0.4 when
        /// open, and tapping it closes the sheet.
        /// </summary>
        private BoxView backdrop;
        /// <summary>
        /// Hosts the sheet and carries the pan recognizer; while a drag runs, its content (the
        /// sheet) is moved directly.
        /// </summary>
        private PanContainer panContainer;
        public SelveRo? sheet;
        /// <summary>
        /// Auto-close countdown in seconds; 5 is both the start value and the marker that no
        /// countdown is running. It ticks 4, 3, 2, 1, 0, -1, and at -1 the close is scheduled, so
        /// about six one-second ticks pass.
        /// </summary>
        private int autoCloseTimer = 5;
        /// <summary>
        /// Read when the countdown ends; SetAutoClose(false), which OpenSheet calls by default,
        /// clears it, so reopening without auto-close cancels a pending close.
        /// </summary>
        private bool autoCloseAktiv;
        /// <summary>
        /// Guard that makes overlapping CloseSheet calls return without animating; it is reset when
        /// a close finishes or fails.
        /// </summary>
        public bool closingSheet;
        /// <summary>
        /// Open and close animation time in milliseconds, used unless CloseSheet gets a nonzero
        /// closeDuration.
        /// </summary>
        private uint duration = 250;
        public delegate void Closed();
        public event Closed OnPanClosed;
        /// <summary>
        /// Last vertical pan offset; the Completed branch compares this stored value against the
        /// close threshold.
        /// </summary>
        private double currentPosition;

        /// <summary>
        /// Builds the backdrop and sheet and starts the view pushed down by appContainerHeight, so
        /// it is off screen until OpenSheet moves it.
        /// </summary>
        public BottomSheetMenu()
        {
            InputTransparent = false;

            Grid grdBottomSheet = new Grid();

            // Starts fully transparent, so it is invisible until OpenSheet fades it in.
            backdrop = new BoxView { Opacity = 0, VerticalOptions = LayoutOptions.FillAndExpand, HorizontalOptions = LayoutOptions.FillAndExpand, Color = Colors.Black, InputTransparent = false };

            // Hidden from screen readers because it only dims the page and catches taps.
            AutomationProperties.SetIsInAccessibleTree(backdrop, false);

            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
            backdrop.GestureRecognizers.Add(tapGestureRecognizer);
            grdBottomSheet.Add(backdrop);

            // Bottom aligned so the sheet sits on the lower edge; it is added after the backdrop
            // in the same grid cell, so it draws on top.
            panContainer = new PanContainer() { VerticalOptions = LayoutOptions.End };
            PanGestureRecognizer panGestureRecognizer = new PanGestureRecognizer();
            panGestureRecognizer.PanUpdated += PanGestureRecognizer_PanUpdated;
            panContainer.GestureRecognizers.Add(panGestureRecognizer);

            sheet = new SelveRo
            {
                BindingContext = this,
                VerticalOptions = LayoutOptions.End
            };
            sheet.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

            // Only the top corners are rounded, scaled by reduzeFaktor; the bottom corners stay
            // square against the screen edge.
            sheet.Radius = new CornerRadius(Convert.ToSingle(12 * LayoutDimensions.Instance.reduzeFaktor), Convert.ToSingle(12 * LayoutDimensions.Instance.reduzeFaktor), 0, 0);

            // ShowBottomInfoSheet reads this padding through SheetPadding, both for the space
            // under the drag handle and for its height calculation.
            sheet.Padding = new Thickness(0, 15, 0, 0);

            panContainer.Content = sheet;
            grdBottomSheet.Add(panContainer);

            Content = grdBottomSheet;

            //initial unten auslaufen
            TranslationY = LayoutDimensions.Instance.appContainerHeight;
        }

        public Thickness SheetPadding
        {
            get => sheet.Padding;
            set
            {
                sheet.Padding = value;
            }
        }

        /// <summary>
        /// ShowBottomInfoSheet opens the sheet only while this is true.
        /// </summary>
        public bool HasContent
        {
            get
            {
                return (SheetContent != null);
            }
        }

        public View SheetContent
        {
            get => sheet.Content;
            set
            {
                sheet.Content = value;
            }
        }

        #region accounting

        /// <summary> 
        /// PanGestureRecognizer_PanUpdated().
        /// closes the sheetMenu by swiping down
        /// </summary>  
        public async void PanGestureRecognizer_PanUpdated(object? sender, PanUpdatedEventArgs e)
        {
            try
            {
                // Only positive (downward) offsets move the sheet, so it cannot be dragged above
                // its open position.
                if (e.StatusType == GestureStatus.Running)
                {
                    currentPosition = e.TotalY;

                    if (e.TotalY > 0)
                    {
                        panContainer.Content!.TranslationY = e.TotalY;
                    }
                }

                if (e.StatusType == GestureStatus.Completed)
                {
                    double ctrl;

                    // Example: a 400-high sheet gives a threshold of 220; a 200 drag snaps back
                    // through OpenSheet, while a 250 drag closes the sheet and raises OnPanClosed.
                    ctrl = sheet.Height * 0.55; // die Höhe, ab der das Dialogfeld automatisch schließen soll

                    if (currentPosition < ctrl)
                    {
                        // Reanimates the sheet back to 0; the default argument also turns
                        // auto-close off.
                        await OpenSheet();
                    }
                    else
                    {
                        await CloseSheet(false);

                        if (OnPanClosed != null)
                            OnPanClosed();                        
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex.ToString());
            }
        }

        /// <summary> 
        /// OpenSheet().
        /// opens the sheetMenu
        /// </summary>  
        public async Task OpenSheet(bool autoClose = false)
        {
            try
            {

                // The whole view is moved back into place and made to accept input before the
                // animation starts.
                TranslationY = LayoutDimensions.Instance.MainTranslationY;
                InputTransparent = false;

                // When animations are off, the end values are set directly.
                if (App.IsAnimationEnabled())
                {
                    await Task.WhenAll(
                                        backdrop.FadeTo(0.4, duration),
                                        sheet.TranslateTo(0, 0, duration,
                                            easing: Easing.SinIn));
                }
                else
                {
                    backdrop.Opacity = 0.4;
                    sheet.TranslationY = 0;
                }
                
                // Runs after the open animation, so a countdown starts only once the sheet is
                // fully shown.
                SetAutoClose(autoClose);

                // Moves screen reader focus into the sheet.
                panContainer.SetSemanticFocus();

            }
            catch (Exception ex)
            {
                Logger.Log(ex.ToString());
            }
        }

        /// <summary>
        /// CloseSheet
        /// closes the sheetMenu
        /// </summary>
        public async Task CloseSheet(bool clearContent = false, uint closeDuration = 0)
        {
            try
            {
                if (!closingSheet)
                {
                    closingSheet = true;
                    if (App.IsAnimationEnabled())
                    {
                        // A closeDuration of 0 means the default duration is used.
                        await Task.WhenAll(
                                        backdrop.FadeTo(0, (closeDuration != 0 ) ? closeDuration  : duration),
                                        sheet.TranslateTo(0, sheet.Height, (closeDuration != 0) ? closeDuration : duration,
                                            easing: Easing.SinIn));
                    }
                    else
                    {
                        backdrop.Opacity = 0;
                        sheet.TranslationY = sheet.Height;

                    }

                    // Only when asked does the close drop the content; the tap and pan closes keep
                    // it.
                    if (clearContent == true)
                    {
                        SheetContent = null;
                    }


                    closingSheet = false;

                    // After the slide, the view is parked below the container and made
                    // input-transparent, so the hidden sheet does not block taps on the page.
                    TranslationY = LayoutDimensions.Instance.MainTranslationY + LayoutDimensions.Instance.appContainerHeight;
                    InputTransparent = true;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex.ToString());
                // Resets the guard on failure so later closes are not blocked.
                closingSheet = false;
            }
        }

        /// <summary>
        /// TapGestureRecognizer_Tapped.
        /// closes the sheetMenu
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object? sender, EventArgs e)
        {

            try
            {
                // A backdrop tap closes without clearing content and then notifies listeners.
                await CloseSheet(false);

                if (OnPanClosed != null)
                    OnPanClosed();
                
            }
            catch (Exception ex)
            {
                Logger.Log(ex.ToString());
            }

        }


        private void SetAutoClose(bool autoClose)
        {
            autoCloseAktiv = autoClose;

            if (autoClose == true)
            {                
                // A new timer starts only when none is counting (value 5); otherwise resetting to
                // 5 restarts the running countdown.
                if (autoCloseTimer == 5)
                {
                    // Ticks once a second; returning true keeps the timer alive and returning
                    // false stops it.
                    Device.StartTimer(new TimeSpan(0, 0, 0, 1), () =>
                    {
                        Logger.Log("TIMER: " + autoCloseTimer.ToString());

                        autoCloseTimer--;

                        if (autoCloseTimer < 0)
                        {
                            // Closes only if the sheet is still open (not input-transparent) and
                            // auto-close is still wanted; CloseSheet is sent to the main thread
                            // because it animates views.
                            Task.Factory.StartNew(async () =>
                            {
                                if (!InputTransparent && autoCloseAktiv)
                                {
                                    Logger.Log("CLOSE SHEET");

                                    MainThread.BeginInvokeOnMainThread(async () =>
                                    {

                                        await CloseSheet(false);

                                        if (OnPanClosed != null)
                                            OnPanClosed();


                                    });
                                }

                            });

                            autoCloseTimer = 5;
                            return false;
                        }

                        return true;
                    });
                }
                else
                {
                    autoCloseTimer = 5;
                }
            }
            else
            {
                // Clearing the flag makes a countdown that is still running end without closing.
                autoCloseAktiv = false;
            }

        }
        #endregion
        /// <summary>
        /// Shows an optional message label and an optional content view inside a scroll view under
        /// a drag handle; all view work runs on the main thread.
        /// </summary>
        public void ShowBottomInfoSheet(LoadBottomInfoSheetEventArgs? sheetItem, List<MainPageViewContainer> viewContainers, double height = double.MinValue)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // A value of -1 means not yet measured; the height handler acts only on the first
                // positive height.
                double gridHeight = -1;
                StackLayout slBottomSheel = new StackLayout() { Spacing = 0, VerticalOptions = LayoutOptions.Start };

                // The bottom padding under the drag handle equals the sheet's top padding.
                Grid gridRefBottomSheet = new Grid() { Padding = new Thickness(0, 0, 0, SheetPadding.Top) };

                var dragBox = new BoxView { CornerRadius = (CornerRadius)2.5, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Start, HeightRequest = 5, WidthRequest = 40 };
                dragBox.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorDetailText"));

                gridRefBottomSheet.Children.Add(dragBox);

                ScrollView scrollBottomSheet = new ScrollView()
                {
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Never
                };

                StackLayout slInnerBottomSheet = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness((sheetItem.DisablePadding == false) ? LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingLeft) : 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), (sheetItem.DisablePadding == false) ? LayoutSettings.getLayoutWidth(LayoutSettings.LayoutWidth.ContentSpacingRight) : 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot)),
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };

                sheet.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));

                // Vertical space outside the scroll view; with the default 15 top padding this is
                // 15 + 15 + 5 = 35.
                double sheetSpacing = gridRefBottomSheet.Padding.VerticalThickness + SheetPadding.VerticalThickness + dragBox.HeightRequest + ((DeviceInfo.Platform == DevicePlatform.Android) ? 0 : 0);

                var innerGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } },
                    RowDefinitions = { new RowDefinition { Height = GridLength.Auto } }
                };
                slInnerBottomSheet.PropertyChanged += (s, ev) =>
                {
                    // Fires on the first layout pass that gives the inner stack a real height
                    // while the sheet holds content.
                    if (ev.PropertyName == StackLayout.HeightProperty.PropertyName && gridHeight < 0 && HasContent == true && slInnerBottomSheet.Height > 0)
                    {
                        gridHeight = slInnerBottomSheet.Height;
                        if (slInnerBottomSheet.Children.Count > 0 && gridHeight > 0)
                        {
                            // Example: content 500 plus spacing 35 gives 535; with a maxHeight of
                            // 480 the area is capped at 480 and the scroll view gets 445. On iOS
                            // the safe-area top is taken off maxHeight.
                            double areaHeight = gridHeight + sheetSpacing;

                            double maxHeight = LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - ((DeviceInfo.Platform == DevicePlatform.iOS) ? Tools.safeArea.Top : 0);

                            if (areaHeight > maxHeight)
                            {
                                areaHeight = maxHeight;
                            }

                            scrollBottomSheet.HeightRequest = areaHeight - sheetSpacing;

                            // Places the sheet below its resting spot by its full area height, so
                            // OpenSheet's slide to 0 starts from hidden.
                            sheet.TranslationY = areaHeight;
                        }
                        else
                        {
                            SheetContent = null;
                        }

                        // When App.KioskGnr is 0, visible containers are marked
                        // RemoveAccessibility so screen readers stay on the sheet.
                        if (App.KioskGnr == 0)
                        {
                            foreach (var item in viewContainers.Where(w => w.ParkPosition == ViewParking.Visible))
                            {
                                item.RemoveAccessibility = true;
                            }
                        }
                        
                        OpenSheet(sheetItem.AutoHide);

                        // Sheets that hide by themselves take focus and announce their message,
                        // since they may close before being read.
                        if (sheetItem.AutoHide == true)
                        {
                            sheet.SetSemanticFocus();

                            SemanticScreenReader.Announce(sheetItem.Meldung);
                        }

                    }
                };

                if (String.IsNullOrEmpty(sheetItem.Meldung) == false)
                {
                    var meldung = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelActionInfoSheetMeldungBold);
                    meldung.Text = sheetItem.Meldung;
                    meldung.VerticalTextAlignment = TextAlignment.Center;

                    innerGrid.Add(meldung, 0, 0);
                    slInnerBottomSheet.Children.Add(innerGrid);
                }

                if (sheetItem.Content != null)
                {
                    // An exact type match uses the orientation width, and other types use the
                    // current width with factor; both subtract the inner horizontal padding.
                    if (sheetItem.GetType() == typeof(LoadBottomInfoSheetEventArgsContent))
                    {
                        sheetItem.Content.WidthRequest = LayoutDimensions.Instance.appContainerWidthFromOrientation - slInnerBottomSheet.Padding.HorizontalThickness;
                    }
                    else
                    {
                        sheetItem.Content.WidthRequest = LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor - slInnerBottomSheet.Padding.HorizontalThickness;
                    }

                    // A view can have only one parent, so a content view still inside a
                    // StackLayout is detached by clearing that parent's children.
                    if (sheetItem.Content.Parent != null && sheetItem.Content.Parent.GetType() == typeof(StackLayout))
                    {
                        ((StackLayout)sheetItem.Content.Parent).Children.Clear();
                    }
                    slInnerBottomSheet.Children.Add(sheetItem.Content);
                }


                slBottomSheel.Children.Add(gridRefBottomSheet);
                slBottomSheel.Children.Add(scrollBottomSheet);

                scrollBottomSheet.Content = slInnerBottomSheet;

                // With neither message nor content the sheet is cleared, and HasContent stays
                // false, so the height handler never opens it.
                if (slInnerBottomSheet.Children.Count > 0)
                {
                    SheetContent = slBottomSheel;
                }
                else
                {

                    SheetContent = null;
                }

            });
        }
    }
}
