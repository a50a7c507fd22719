/*
 * Shows a full-screen bottom sheet over the page: a black backdrop and a pannable sheet container
 * share one grid cell, and the whole view starts pushed below the screen. OpenSheet moves the view
 * into place, fades the backdrop to 0.4 and slides the sheet up to zero. CloseSheet reverses that,
 * then moves the view off-screen again and makes it input-transparent. ShowBottomInfoSheet builds
 * a header, the content and an optional bottom area from the event args, sizes the content to the
 * space left, and then opens the sheet. A backdrop tap, a pan released past 55 %, the close icon
 * and the auto-close timer each call CloseSheet and then raise OnPanClosed.
 */
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using QuaroRix.Views;
using Microsoft.Maui.Controls.Shapes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static System.Net.Mime.MediaTypeNames;

namespace QuaroRix
{
    public class BottomSheetFullscreen : ContentView
    {
        #region Component fields

        /// <summary>
        /// Dim layer behind the sheet: its opacity goes from 0 to 0.4 while the sheet is open, and
        /// tapping it closes the sheet.
        /// </summary>
        private BoxView backdrop;

        /// <summary>
        /// Bottom-aligned host for the sheet that receives the pan gesture.
        /// </summary>
        private PanContainer panContainer;

        /// <summary>
        /// Visible body of the sheet. Its TranslationY drives the slide in and out, and its Padding
        /// is exposed through SheetPadding.
        /// </summary>
        public ContentView sheet;

        /// <summary>
        /// Read by the timer callback just before it closes the sheet, so SetAutoClose(false),
        /// which OpenSheet(false) calls, cancels a pending auto close without stopping the running
        /// timer.
        /// </summary>
        private bool autoCloseAktiv;

        /// <summary>
        /// True only while CloseSheet is running. A second CloseSheet call made during that time
        /// does nothing. It is reset both on success and in the catch block.
        /// </summary>
        public bool closingSheet = false;

        /// <summary>
        /// Set only when the shown content is exactly a TorreviaSearch. CloseKeyboard unfocuses it
        /// and clears the reference, so it is unfocused once per show.
        /// </summary>
        private TorreviaSearch search;

        #endregion

        #region Private fields

        /// <summary>
        /// The current vertical pan position.
        /// <para>
        /// This is set while panning, and used to populate the
        /// sheet position if the gesture is interrupted.
        /// </para>
        /// </summary>
        private double currentPosition;

        /// <summary>
        /// AutoClose Timer in Seconds
        /// </summary>
        private int autoCloseTimer = 5;

        /// <summary>
        /// Duration of the sheet open and close animations, in ms
        /// </summary>
        private uint duration = 250;

        #endregion

        #region Delegates

        /// <summary>
        /// Parameterless callback type for OnPanClosed.
        /// </summary>
        public delegate void Closed();

        #endregion


        #region Events

        /// <summary>
        /// Raised after CloseSheet finishes when the sheet is closed from inside this class. A
        /// CloseSheet call made from outside does not raise it.
        /// </summary>
        public event Closed OnPanClosed;

        #endregion


        #region Constructors

        /// <summary>
        /// The backdrop is added to the grid before the pan container, so the sheet draws above the
        /// dim layer.
        /// </summary>
        public BottomSheetFullscreen()
        {
            InputTransparent = false;
            Grid main = new Grid()
            {
            };

            backdrop = new BoxView()
            {
                Opacity = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Color = Colors.Black,
                InputTransparent = false,
            };
            // Keeps screen readers off the dim layer; the header close icon carries the accessible
            // close action instead.
            AutomationProperties.SetIsInAccessibleTree(backdrop, false);
            var backdropTap = new TapGestureRecognizer();
            backdropTap.Tapped += TapGestureRecognizer_Tapped;
            backdrop.GestureRecognizers.Add(backdropTap);
            main.Add(backdrop, 0, 0);

            panContainer = new PanContainer()
            {
                VerticalOptions = LayoutOptions.End,
            };
            // The pan handler moves panContainer.Content, which is the sheet, so a drag translates
            // the sheet inside this container.
            PanGestureRecognizer _panGesture = new PanGestureRecognizer();
            _panGesture.PanUpdated += PanGestureRecognizer_PanUpdated;
            panContainer.GestureRecognizers.Add(_panGesture);

            sheet = new ContentView()
            {
                BindingContext = this,
                VerticalOptions = LayoutOptions.End,
                Padding = new Thickness(0,15,0,0),
            };
            // Binds the background to the theme's white color so it follows theme changes.
            // ShowBottomInfoSheet applies the same binding again.
            sheet.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));
            panContainer.Content = sheet;
            main.Add(panContainer, 0, 0);

            Content = main;


            // Starts one container height below its resting place, so nothing is visible or
            // hit-testable until OpenSheet runs.
            TranslationY = LayoutDimensions.Instance.appContainerHeight;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Passes straight through to sheet.Padding. ShowBottomInfoSheet reads its Top and
        /// VerticalThickness for the header padding and the height budget.
        /// </summary>
        public Thickness SheetPadding
        {
            get
            {
                return sheet.Padding;
            }
            set
            {
                sheet.Padding = value;
            }
        }

        public bool HasContent 
        { 
            get
            {
                if (SheetContent != null)
                    return true;
                return false;
            }
        }

        public View SheetContent
        {
            get
            {
                return sheet.Content;
            }

            // If the assignment throws, the sheet is left empty instead of holding a partly
            // applied view.
            set
            {
                try
                {
                    sheet.Content = value;
                }
                catch (Exception)
                {
                    sheet.Content = null;
                }
            }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// While the pan is running, the handler stores TotalY and moves the sheet down only;
        /// upward drags are not applied. On release it compares the last TotalY with 55 % of the
        /// sheet height. Example: sheet height 800 gives a threshold of 440. A release at 300 snaps
        /// the sheet back open with auto close off; a release at 500 closes it and raises
        /// OnPanClosed. Exceptions are logged, because this is async void.
        /// </summary>
        public async void PanGestureRecognizer_PanUpdated(object sender, PanUpdatedEventArgs e)
        {
            try
            {
                if (e.StatusType == GestureStatus.Running)
                {
                    currentPosition = e.TotalY;
                    if (e.TotalY > 0)
                        panContainer.Content.TranslationY = e.TotalY;
                }
                else if (e.StatusType == GestureStatus.Completed)
                {
                    double clampedContentHeight = sheet.Height * 0.55;
                    if (currentPosition < clampedContentHeight)
                    {
                        await OpenSheet(false);
                    }
                    else
                    {
                        await CloseSheet();

                        if (this.OnPanClosed is not null)
                            this.OnPanClosed();
                    }
                }
            }
            catch (Exception ex)
            {
                Data.Logger.Log(ex.ToString());
            }
        }

        /// <summary>
        /// Moves the view to MainTranslationY and re-enables input. It then fades the backdrop and
        /// slides the sheet to 0 together over duration (250 ms), or sets both at once when
        /// animations are off.
        /// </summary>
        public async Task OpenSheet(bool autoClose = false)
        {
            try
            {
                TranslationY = LayoutDimensions.Instance.MainTranslationY;
                InputTransparent = false;

                if (App.IsAnimationEnabled())
                {
                    await Task.WhenAll([
                        backdrop.FadeTo(0.4, duration),
                        sheet.TranslateTo(0, 0, duration, Easing.SinIn),
                    ]);
                }
                else
                {
                    backdrop.Opacity = 0.4;
                    sheet.TranslationY = 0;
                }

                // Runs after the slide, so any countdown starts once the sheet is visible; passing
                // false cancels a pending auto close.
                SetAutoClose(autoClose);

                // Moves screen-reader focus into the sheet after it opens.
                panContainer.SetSemanticFocus();
            }
            catch (Exception ex)
            {
                Data.Logger.Log(ex.ToString());
            }
        }

        /// <summary>
        /// A closeDuration of 0 means the default duration is used. For example, CloseSheet(false,
        /// 100) runs both animations in 100 ms, while CloseSheet() uses 250 ms.
        /// </summary>
        public async Task CloseSheet(bool clearContent = false, uint closeDuration = 0)
        {
            try
            {
                if (!closingSheet)
                {
                    // Releases the search field's focus before the slide so the keyboard does not
                    // stay over the closing sheet.
                    CloseKeyboard();
                    closingSheet = true;
                    if (App.IsAnimationEnabled())
                    {
                        await Task.WhenAll([
                            backdrop.FadeTo(0.0, (closeDuration > 0 ? closeDuration : duration)),
                            sheet.TranslateTo(0, sheet.Height, (closeDuration > 0 ? closeDuration : duration), Easing.SinIn),
                        ]);
                    }
                    else
                    {
                        backdrop.Opacity = 0;
                        // Moves the sheet down by its own height, which puts it just out of view.
                        sheet.TranslationY = sheet.Height;
                    }

                    // Only the header close icon passes true, which drops the built layout.
                    if (clearContent)
                        SheetContent = null;

                    closingSheet = false;

                    // Once the sheet is hidden, the whole view is parked below the container and
                    // made input-transparent so touches reach the page beneath.
                    TranslationY = LayoutDimensions.Instance.MainTranslationY + LayoutDimensions.Instance.appContainerHeight;
                    InputTransparent = true;
                }
            }
            catch (Exception ex)
            {
                Data.Logger.Log(ex.ToString());
                closingSheet = false;
            }
        }

        /// <summary>
        /// Any exception from unfocusing is swallowed.
        /// </summary>
        private void CloseKeyboard()
        {
            try
            {
                if(search is not null)
                {
                    search.SetUnfocus();
                    search = null;
                }
            }
            catch (Exception)
            {}
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            try
            {
                await CloseSheet();

                if (this.OnPanClosed is not null)
                    this.OnPanClosed();
            }
            catch (Exception ex)
            {
                Data.Logger.Log(ex.ToString());
            }
        }

        /// <summary>
        /// autoCloseTimer serves as both the countdown and the idle marker. A new 1-second timer
        /// starts only when the value is 5. The ticks take it to 4, 3, 2, 1, 0 and then -1. At -1,
        /// about six seconds in, the sheet closes if it is still open and auto close is still
        /// active. If the method is called while a countdown runs, the value is reset to 5, which
        /// lengthens that countdown instead of starting a second timer.
        /// </summary>
        private void SetAutoClose(bool autoClose)
        {
            autoCloseAktiv = autoClose;
            if (autoClose)
            {
                if (autoCloseTimer == 5)
                {
                    Device.StartTimer(new TimeSpan(0, 0, 0, 1), () =>
                    {
                        Data.Logger.Log("TIMER: " + autoCloseTimer.ToString());
                        autoCloseTimer--;
                        if (autoCloseTimer < 0)
                        {
                            // The open-and-active check runs on a background task, but the close
                            // and the event are sent to the main thread because they touch views.
                            _ = Task.Factory.StartNew(async () =>
                            {
                                if (!InputTransparent && autoCloseAktiv)
                                {
                                    Data.Logger.Log("CLOSE SHEET");
                                    MainThread.BeginInvokeOnMainThread(async () => {
                                        await CloseSheet();
                                        if (this.OnPanClosed is not null)
                                            this.OnPanClosed();
                                    });
                                }
                            });
                            // Resets to 5 before the timer stops (returns false), so the next
                            // SetAutoClose(true) can start a new timer.
                            autoCloseTimer = 5;
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    });
                }
                else
                {
                    autoCloseTimer = 5;
                }
            }
            else
            {
                autoCloseAktiv = false;
            }
        }

        /// <summary>
        /// Runs on the main thread and builds a vertical stack: a header with the close icon and
        /// title, the content either wrapped in a ScrollView or placed directly, and an optional
        /// bottom area. It then sizes the content, sets the layout as SheetContent and opens the
        /// sheet. When there is no content, the sheet is cleared and not opened.
        /// </summary>
        public void ShowBottomInfoSheet(LoadBottomFullscreenSheetEventArgs sheetItem, List<MainPageViewContainer> viewContainers)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                StackLayout main = new StackLayout()
                {
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.Start,
                };

                // The icon column sizes to the icon and the title takes the rest. The header's
                // bottom padding equals the sheet's top padding.
                Grid layoutHeader = new Grid()
                {
                    Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), SheetPadding.Top),
                    ColumnDefinitions = new ColumnDefinitionCollection()
                    {
                        new ColumnDefinition() { Width = GridLength.Auto },
                        new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) },
                    },
                    RowDefinitions = new RowDefinitionCollection()
                    {
                        new RowDefinition() { Height = GridLength.Auto },
                    },
                };

                FontAwesomeIconTextLabel clear = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightSecondary);
                clear.Text = FontAwesome.FATimes;
                SemanticProperties.SetDescription(clear, AppResourceTexts.sprclosewindow + AppResourceTexts.lblSchaltfläche);
                var tapClear = new TapGestureRecognizer();
                // This is the only close path that clears the content.
                tapClear.Tapped += async (s, e) =>
                {
                    // This close also clears the content.
                    await CloseSheet(true);
                    if (this.OnPanClosed is not null)
                        this.OnPanClosed();
                };
                clear.GestureRecognizers.Add(tapClear);
                layoutHeader.Add(clear, 0, 0);

                TextLabel headerText = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderBottomSheetFullscreen);
                // The title shows at most two lines and is truncated at the end; a null or empty
                // text shows as empty.
                headerText.Text = !string.IsNullOrEmpty(sheetItem.Meldung) ? sheetItem.Meldung : "";
                headerText.MaxLines = 2;
                headerText.LineBreakMode = LineBreakMode.TailTruncation;
                // The icon is 1.5 times the title font size, and the title gets the same right
                // padding so its centered text is balanced against the icon. Example: font 16
                // gives an icon of 24 and a right padding of 24.
                clear.FontSize = headerText.FontSize * 1.5;
                headerText.HorizontalTextAlignment = TextAlignment.Center;
                headerText.Padding = new Thickness(0, 0, clear.FontSize, 0);
                layoutHeader.Add(headerText, 1, 0);

                ScrollView scrollView = new ScrollView()
                {
                    VerticalOptions = LayoutOptions.StartAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                };

                // Top and bottom spacing is dropped when DisableScrollView is set.
                StackLayout scrollLayout = new StackLayout()
                {
                    Spacing = 0,
                    Padding = new Thickness(0, sheetItem.DisableScrollView ? 0 : LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), 0, sheetItem.DisableScrollView ? 0 : LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot)),
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                };
                sheet.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.Instance.ColorWhite)));

                // Running total of the height that is not content: header padding, sheet padding,
                // 12 times reduzeFaktor, and the icon size. Example: 15 + 15 + 12 + 24 gives 66
                // with reduzeFaktor 1.
                double additional = layoutHeader.Padding.VerticalThickness + this.SheetPadding.VerticalThickness + 12 * LayoutDimensions.Instance.reduzeFaktor + clear.FontSize;

                bool isCollectionView = false;
                if (sheetItem.Content is not null)
                {
                    // The content is detached when its current parent is exactly a StackLayout by
                    // clearing all of that parent's children. Parents of other types are left
                    // untouched.
                    if (sheetItem.Content.Parent is not null && sheetItem.Content.Parent.GetType() == typeof(StackLayout))
                    {
                        ((StackLayout)sheetItem.Content.Parent).Children.Clear();
                    }

                    scrollLayout.Children.Add(sheetItem.Content);

                    // Exact type checks are used, so subclasses do not match.
                    if(sheetItem.Content.GetType() == typeof(TorreviaSearch))
                    {
                        this.search = (TorreviaSearch)sheetItem.Content;

                        // Waits 250 ms, the same as the default open animation, and then focuses
                        // the search on the main thread.
                        Task.Factory.StartNew(async() => {
                            await Task.Delay(250);
                            MainThread.BeginInvokeOnMainThread(()=> {
                                ((TorreviaSearch)sheetItem.Content).SetFocus();
                            });
                        });
                    }

                    // Collection views have their own scrolling, so they are later sized directly
                    // instead of through scrollView.
                    if (sheetItem.Content.GetType() == typeof(TorreviaCollectionView) || sheetItem.Content.GetType() == typeof(TorreviaDXCollectionView))
                        isCollectionView = true;
                }
                main.Add(layoutHeader);
                if (isCollectionView || sheetItem.DisableScrollView)
                    main.Add(scrollLayout);
                else
                    main.Add(scrollView); //All content-objects inside a Scrollview cause trouble with their touch-functionality. That's why I put the content-object into a stack-layout instead of a scrollview, when the content-object contains it's own scrollview.



                // The bottom area is shown only when its HeightRequest is positive, because that
                // value goes into the height budget.
                if (sheetItem.BottomContent is not null && sheetItem.BottomContent.HeightRequest > 0)
                {
                    StackLayout bottomLayout = new StackLayout()
                    {
                        Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8))
                    };

                    bottomLayout.Children.Add(sheetItem.BottomContent);
                    main.Add(bottomLayout);
                    additional += sheetItem.BottomContent.HeightRequest + bottomLayout.Padding.VerticalThickness;

                    // Collection views get three FeedSpacing8 units of extra reserve even with
                    // bottom content; without bottom content every layout gets that reserve.
                    if (isCollectionView)
                        additional += 3 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8);
                }
                else
                {
                    additional += 3 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8);
                }

                if(!isCollectionView && !sheetItem.DisableScrollView)
                    scrollView.Content = scrollLayout;

                // Nothing is shown unless content was actually added.
                if (scrollLayout.Children.Count > 0)
                {
                    // The base height is sheetItem.Height when it is positive, otherwise the
                    // current container height. Example: a base of 800 with additional 120 gives
                    // contentHeight 670 and translationY 910, so the sheet starts below its
                    // resting place and OpenSheet slides it up.
                    double contentHeight = (sheetItem.Height > 0 ? sheetItem.Height : LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor) - 10 - additional;
                    this.SheetContent = main;
                    double translationY = (sheetItem.Height > 0 ? sheetItem.Height : LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor) - 10 + additional;
                    // The clip is rebuilt only when it is missing or its size differs from the
                    // current container size. It rounds only the top corners, by 12 times
                    // reduzeFaktor.
                    if(sheet.Clip == null || (((RoundRectangleGeometry)sheet.Clip).Rect.Height != LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - 10 || ((RoundRectangleGeometry)sheet.Clip).Rect.Width != LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor))
                        sheet.Clip = new RoundRectangleGeometry()
                        {
                            CornerRadius = new CornerRadius(12 * LayoutDimensions.Instance.reduzeFaktor, 12 * LayoutDimensions.Instance.reduzeFaktor, 0, 0),
                            Rect = new Rect(0, 0, LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor, LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor - 10),
                        };

                    // The height goes to whichever element scrolls: the collection view itself,
                    // the unwrapped content, or the scroll view.
                    if (isCollectionView)
                        if (sheetItem.Content.GetType() == typeof(TorreviaDXCollectionView))
                            ((TorreviaDXCollectionView)sheetItem.Content).HeightRequest = contentHeight;
                        else
                            ((TorreviaCollectionView)sheetItem.Content).HeightRequest = contentHeight;
                    else
                        if (sheetItem.DisableScrollView)
                            sheetItem.Content.HeightRequest = contentHeight;
                        else
                            scrollView.HeightRequest = contentHeight;

                    sheet.TranslationY = translationY;

                    // When KioskGnr is 0, the visible view containers are marked
                    // RemoveAccessibility so screen readers stay inside the sheet.
                    if (App.KioskGnr == 0)
                    {
                        foreach (MainPageViewContainer w in viewContainers.Where(w => w.ParkPosition == MainPageViewContainer.ViewParking.Visible))
                        {
                            w.RemoveAccessibility = true;
                        }
                    }



                    // Not awaited. AutoHide decides whether the auto-close countdown starts.
                    this.OpenSheet(sheetItem.AutoHide);
                }
                else
                {
                    this.SheetContent = null;
                }
            });
        }

        #endregion
    }
}
