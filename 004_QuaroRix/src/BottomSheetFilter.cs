/*
 * Shows a bottom sheet over the page: a black backdrop and a draggable panel share one grid cell,
 * and the whole view sits below the app container through TranslationY until it is opened.
 * ShowBottomInfoSheet builds a header with a close icon and a title around the caller's content,
 * sizes the content area, places the panel below its final spot and calls OpenSheet, which fades
 * the backdrop in and slides the panel up. The backdrop tap, the close icon, a drag released past
 * 55% of the panel height and the optional auto-close countdown each call CloseSheet and then
 * raise OnPanClosed. CloseSheet parks the view again and makes it input-transparent so touches
 * reach the page beneath.
 */
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.BelraZo;
using QuaroRix.Views;

using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace QuaroRix;

public class BottomSheetFilter : ContentView
{

    public delegate void Closed();

    /// <summary>
    /// Raised only by the closing paths inside this class (gestures, close icon, timer), not when
    /// other code calls CloseSheet directly.
    /// </summary>
    public event Closed OnPanClosed;

    private BoxView backdrop;
    private PanContainer panContainer;


    /// <summary>
    /// The panel itself; its binding context is this sheet.
    /// </summary>
    public SelveRo sheet;

    /// <summary>
    /// Seconds left in the auto-close countdown; the value 5 also marks it as idle, because
    /// SetAutoClose only starts a timer when it reads 5.
    /// </summary>
    private int autoCloseTimer = 5;
    /// <summary>
    /// Read when the countdown runs out, so clearing it stops the close without stopping the timer.
    /// </summary>
    private bool autoCloseAktiv = false;
    /// <summary>
    /// Set for the length of a close so that a second CloseSheet call during the animation does
    /// nothing.
    /// </summary>
    public bool closingSheet = false;

    /// <summary>
    /// Animation length in milliseconds, used for opening and as the default for closing.
    /// </summary>
    private uint duration = 250;
    /// <summary>
    /// Last TotalY of a running drag; the Completed branch decides open or close from this stored
    /// value.
    /// </summary>
    private double currentPosition;

    public BottomSheetFilter()
    {

        InputTransparent = false;

        var grid = new Grid();

        // Not input-transparent, so a tap on the dimmed area reaches the tap recognizer instead of
        // the page underneath.
        backdrop = new BoxView
        {
            Opacity = 0,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Color = Colors.Black,
            InputTransparent = false
        };
        // Kept out of the accessibility tree so screen readers skip the dimming layer.
        AutomationProperties.SetIsInAccessibleTree(backdrop, false);

        var tap = new TapGestureRecognizer();
        tap.Tapped += TapGestureRecognizer_Tapped;
        backdrop.GestureRecognizers.Add(tap);

        grid.Add(backdrop, 0, 0);

        panContainer = new PanContainer
        {
            VerticalOptions = LayoutOptions.End
        };

        // The pan gesture sits on the container but moves the container's content, the sheet.
        var panGesture = new PanGestureRecognizer();
        panGesture.PanUpdated += PanGestureRecognizer_PanUpdated;
        panContainer.GestureRecognizers.Add(panGesture);

        sheet = new SelveRo
        {
            BindingContext = this,
            VerticalOptions = LayoutOptions.End
        };
        sheet.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
        // Only the top corners are rounded: 12 scaled by reduzeFaktor, so a factor of 0.8 gives
        // 9.6.
        sheet.Radius = new CornerRadius(Convert.ToSingle(12 * LayoutDimensions.Instance.reduzeFaktor), Convert.ToSingle(12 * LayoutDimensions.Instance.reduzeFaktor), 0, 0);
        sheet.Padding = new Thickness(0, 15, 0, 0);

        panContainer.Content = sheet;

        grid.Add(panContainer, 0, 0);

        Content = grid;
        // Starts one app-container height down, out of view, until OpenSheet moves it.
        TranslationY = LayoutDimensions.Instance.appContainerHeight;
    }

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
            return SheetContent != null;
        }
    }


    public View SheetContent
    {
        get
        {
            return sheet.Content;
        }
        set
        {
            // If assigning the view throws, the sheet is left empty instead of passing the
            // exception on.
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

    public async void PanGestureRecognizer_PanUpdated(object sender, PanUpdatedEventArgs e)
    {
        try
        {
            // Only downward drags (positive TotalY) move the panel; upward drags are recorded but
            // the panel stays put.
            if (e.StatusType == GestureStatus.Running)
            {
                currentPosition = e.TotalY;
                if (e.TotalY > 0)
                {
                    panContainer.Content.TranslationY = e.TotalY;
                }
            }
            else if (e.StatusType == GestureStatus.Completed)
            {
                // For a 600-high panel the limit is 330: released at 200 it snaps back open, at
                // 400 it closes; an upward drag is negative and always reopens.
                double maxUp = sheet.Height * 0.55;
                if (currentPosition < maxUp)
                {
                    await OpenSheet();
                }
                else
                {
                    await CloseSheet();
                    if (OnPanClosed != null)
                    {
                        OnPanClosed();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Logged here because nothing can await this async void handler.
            Logger.Log(ex.ToString());
        }
    }



    public async Task OpenSheet(bool autoClose = false)
    {
        try
        {
            // Brings the whole view to the main offset first, so the sheet's own translation is
            // what slides into view.
            TranslationY = LayoutDimensions.Instance.MainTranslationY;
            InputTransparent = false;
            if (App.IsAnimationEnabled())
            {
                // Fade and slide run at the same time, and both finish before auto-close is armed.
                await Task.WhenAll(
                    backdrop.FadeTo(0.4, duration),
                    sheet.TranslateTo(0, 0, duration, Easing.SinIn)
                );
            }
            else
            {
                // Without animations the same end state is set at once.
                backdrop.Opacity = 0.4;
                sheet.TranslationY = 0;
            }

            SetAutoClose(autoClose);
            // Moves screen-reader focus onto the panel once it is open.
            panContainer.SetSemanticFocus();
        }
        catch (Exception ex)
        {
            Logger.Log(ex.ToString());
        }
    }

    /// <summary>
    /// clearContent removes SheetContent after the sheet is hidden; a closeDuration of 0 means the
    /// default 250 ms.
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
                    // With closeDuration 100 both animations take 100 ms; with 0 both take 250 ms.
                    await Task.WhenAll(
                        backdrop.FadeTo(0, closeDuration != 0 ? closeDuration : duration),
                        sheet.TranslateTo(0, sheet.Height, closeDuration != 0 ? closeDuration : duration, Easing.SinIn)
                    );
                }
                else
                {
                    backdrop.Opacity = 0;
                    // Moving the panel down by its own height puts its top edge at the bottom of
                    // the view.
                    sheet.TranslationY = sheet.Height;
                }

                if (clearContent)
                {
                    SheetContent = null;
                }
                closingSheet = false;
                // Parks the view one container height below the main offset and lets touches pass
                // through until the next OpenSheet.
                TranslationY = LayoutDimensions.Instance.MainTranslationY + LayoutDimensions.Instance.appContainerHeight;
                InputTransparent = true;
            }
        }
        catch (Exception ex)
        {
            Logger.Log(ex.ToString());
            // Cleared on failure too, otherwise every later close would be skipped.
            closingSheet = false;
        }
    }

    async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        try
        {
            await CloseSheet();
            if (OnPanClosed != null)
            {
                OnPanClosed();
            }
        }
        catch (Exception ex)
        {
            Logger.Log(ex.ToString());
        }
    }

    /// <summary>
    /// Arms or disarms closing about six seconds after opening; a second arming while counting
    /// restarts the count.
    /// </summary>
    private void SetAutoClose(bool autoClose)
    {
        autoCloseAktiv = autoClose;

        if (autoClose)
        {
            if (autoCloseTimer == 5)
            {
                // Ticks once a second; returning true keeps the timer going and false ends it.
                // Starting at 5 the ticks count down to 4, 3, 2, 1, 0 and -1, so the close comes
                // on the sixth tick.
                Device.StartTimer(new TimeSpan(0, 0, 0, 1), () =>
                {
                    Logger.Log("TIMER: " + autoCloseTimer.ToString());

                    autoCloseTimer--;
                    if (autoCloseTimer < 0)
                    {
                        // The check runs on a background task, and the close itself is sent back
                        // to the main thread because it animates views.
                        Task.Factory.StartNew(async () =>
                        {
                            // Skipped when the sheet is already closed (input-transparent) or
                            // auto-close was turned off in the meantime.
                            if (!InputTransparent && autoCloseAktiv)
                            {
                                Logger.Log("CLOSE SHEET");
                                MainThread.BeginInvokeOnMainThread(async () =>
                                {
                                    await CloseSheet();
                                    if (OnPanClosed != null)
                                    {
                                        OnPanClosed();
                                    }
                                });
                            }
                        });

                        // Resetting to 5 marks the countdown idle again so a later OpenSheet(true)
                        // can start a new timer.
                        autoCloseTimer = 5;
                        return false;
                    }
                    return true;
                });
            }
            else
            {
                // A timer is already running, so the count is only reset, which gives five more
                // seconds instead of a second timer.
                autoCloseTimer = 5;
            }
        }
        else
        {
            autoCloseAktiv = false;
        }
    }

    /// <summary>
    /// Builds and opens the sheet on the main thread, so it may be called from any thread.
    /// </summary>
    public void ShowBottomInfoSheet(LoadBottomFilterSheetEventArgs sheetItem, List<MainPageViewContainer> viewContainers)
    {

        MainThread.BeginInvokeOnMainThread(() =>
        {
            var sheetContent = new StackLayout { Spacing = 0, VerticalOptions = LayoutOptions.Start };

            // An auto-sized column holds the close icon and a star column holds the title; the
            // bottom padding matches the sheet's top padding.
            var header = new Grid
            {
                Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8), SheetPadding.Top),
                ColumnDefinitions = new ColumnDefinitionCollection{
                    new ColumnDefinition{ Width = GridLength.Auto },
                    new ColumnDefinition{ Width = GridLength.Star },
                },
                RowDefinitions = new RowDefinitionCollection{
                    new RowDefinition{ Height = GridLength.Auto },
                },
            };


            var iconClose = LayoutSettings.getFontAwesomeIconsLabel(LayoutSettings.IconTextLabelLayout.IconTextLabelFontAwesomeLightSecondary);
            iconClose.Text = FontAwesome.FATimes;

            var tgr = new TapGestureRecognizer();
            tgr.Tapped += async (s, e) =>
            {
                await CloseSheet(true);
                if (OnPanClosed != null)
                {
                    OnPanClosed();
                }
            };

            iconClose.GestureRecognizers.Add(tgr);

            header.Add(iconClose, 0, 0);


            var labelHeader = LayoutSettings.getLayoutLabel(LayoutSettings.LabelLayout.LabelHeaderBottomSheetFullscreen);
            labelHeader.Text = !string.IsNullOrEmpty(sheetItem.Meldung) ? sheetItem.Meldung : "";

            // The icon is 1.5 times the title font, and the title's right padding equals that size
            // to offset the icon column, so the centred text sits in the middle of the full width.
            iconClose.FontSize = labelHeader.FontSize * 1.5;
            labelHeader.HorizontalTextAlignment = TextAlignment.Center;
            labelHeader.Padding = new Thickness(0, 0, iconClose.FontSize, 0);
            header.Add(labelHeader, 1, 0);

            var contentScrollView = new ScrollView
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never
            };

            var contentContainer = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingTop), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.DetailSpacingBot)),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };


            sheet.SetBinding(VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));

            // Sums the height the content cannot use: header padding, sheet padding, the corner
            // radius and the icon size.
            double getHeight = header.Padding.VerticalThickness + this.SheetPadding.VerticalThickness + 12 * LayoutDimensions.Instance.reduzeFaktor + iconClose.FontSize;

            bool isCollectionView = false;

            if (sheetItem.Content != null)
            {
                // A view can have only one parent, so a previous StackLayout parent is emptied
                // first; this clears every child of that parent.
                if (sheetItem.Content.Parent != null && sheetItem.Content.Parent.GetType() == typeof(StackLayout))
                {
                    ((StackLayout)sheetItem.Content.Parent).Children.Clear();
                }
                contentContainer.Children.Add(sheetItem.Content);

                // Exact type checks, so subclasses take neither branch. The search view gets focus
                // after 250 ms, the same as the opening animation.
                if (sheetItem.Content.GetType() == typeof(TorreviaSearch))
                {
                    Task.Factory.StartNew(async () =>
                    {
                        await Task.Delay(250);
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ((TorreviaSearch)sheetItem.Content).SetFocus();
                        });
                    });
                }
                else if (sheetItem.Content.GetType() == typeof(TorreviaCollectionView))
                {
                    // A collection view scrolls by itself, so it is not wrapped in the scroll
                    // view.
                    isCollectionView = true;
                }
            }


            sheetContent.Children.Add(header);

            if (isCollectionView)
            {
                sheetContent.Children.Add(contentContainer);
            }
            else
            {
                sheetContent.Children.Add(contentScrollView);
            }



            // Bottom content counts only with a positive HeightRequest; its height and padding are
            // added. Three FeedSpacing8 steps are added when there is none, and also for a
            // collection view with bottom content.
            if (sheetItem.BottomContent != null && sheetItem.BottomContent.HeightRequest > 0)
            {
                var bottom = new StackLayout
                {
                    Padding = new Thickness(LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), 0, LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing16), LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8))
                };
                bottom.Children.Add(sheetItem.BottomContent);
                sheetContent.Children.Add(bottom);
                getHeight += sheetItem.BottomContent.HeightRequest + bottom.Padding.VerticalThickness;
                if (isCollectionView)
                {
                    getHeight += 3 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8);
                }
            }
            else
            {
                getHeight += 3 * LayoutSettings.getLayoutHeight(LayoutSettings.LayoutHeight.FeedSpacing8);
            }


            if (!isCollectionView)
            {
                contentScrollView.Content = contentContainer;
            }


            // With no content the sheet is emptied and not opened.
            if (contentContainer.Children.Count > 0)
            {
                // With a sheet height of 800 and getHeight 150 the content area gets 800 - 10 -
                // 150 = 640, and the start offset below is 800 - 10 + 150 = 940.
                double getScrollViewHeight = (sheetItem.Height > 0 ? sheetItem.Height : LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor) - 10 - getHeight;
                this.SheetContent = sheetContent;
                double ty = (sheetItem.Height > 0 ? sheetItem.Height : LayoutDimensions.Instance.appContainerHeightCurrentWithFaktor) - 10 + getHeight;
                if (isCollectionView)
                {
                    ((TorreviaCollectionView)sheetItem.Content).HeightRequest = getScrollViewHeight;
                }
                else
                {
                    contentScrollView.HeightRequest = getScrollViewHeight;
                }
                // Starting from this offset, OpenSheet slides the panel up to 0.
                sheet.TranslationY = ty;
                if (App.KioskGnr == 0)
                {
                    //hide-accessability
                    foreach (MainPageViewContainer w in viewContainers.Where(w => w.ParkPosition == MainPageViewContainer.ViewParking.Visible))
                    {
                        // Only containers parked as Visible are changed.
                        w.RemoveAccessibility = true;
                    }
                }

                // Not awaited; opening continues after this lambda returns.
                this.OpenSheet(sheetItem.AutoHide);
            }
            else
            {
                this.SheetContent = null;
            }
        });




    }


}
