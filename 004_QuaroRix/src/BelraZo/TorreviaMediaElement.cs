/*
 * Extends the toolkit media element on Android so it can switch into and out of a full-screen
 * view. ToggleFullscreen takes the handler's platform view, reads the player view and its relative
 * layout from private MauiMediaElement fields by reflection, and moves that layout between the
 * element and the activity's decor view. Setting IsFullscreen changes screen orientation through
 * App, and SetSystemBarsVisibility then hides or restores the status and navigation bars. The bar
 * state saved on entering is what leaving restores, so a second entry before leaving would save
 * the already hidden state.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Media3.UI;
using CommunityToolkit.Maui.Core.Views;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;

namespace QuaroRix.BelraZo
{
    public class TorreviaMediaElement : CommunityToolkit.Maui.Views.MediaElement
    {
        private bool _isFullscreen;
        public bool IsFullscreen
        {
            get => _isFullscreen;
            // The setter has side effects: true calls App.SetScreenOrientation(true), and false
            // goes back to a fixed orientation chosen from
            // LayoutDimensions.Instance.isUserLandscape.
            private set
            {
                _isFullscreen = value;
                if (_isFullscreen)
                {
                    App.SetScreenOrientation(true);
                }
                else
                {
                    App.SetFixedScreenOrientation(LayoutDimensions.Instance.isUserLandscape);
                }
            }
        }
        public void ToggleFullscreen(bool isFullscreen)
        {
            // Any failure here is swallowed: a null Handler, a platform view of another type, or a
            // renamed private field (GetField returns null) throws, and the view stays where it
            // was.
            try
            {
                var coordinateLayout = (AndroidX.CoordinatorLayout.Widget.CoordinatorLayout)((IElementHandler)this.Handler).PlatformView;
                // The reflected fields are read from the platform view itself, so it must be a
                // MauiMediaElement instance.
                var customPlayerView = (PlayerView)typeof(MauiMediaElement).GetField("playerView", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(coordinateLayout);
                var relativeLayout = (RelativeLayout)typeof(MauiMediaElement).GetField("relativeLayout", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(coordinateLayout);
                // If rootView is null, entering still detaches the layout from coordinateLayout
                // but attaches it nowhere.
                var rootView = Platform.CurrentActivity.Window.DecorView as ViewGroup;
                if (isFullscreen)
                {
                    // IsFullscreen must be set before SetSystemBarsVisibility, which branches on
                    // it.
                    this.IsFullscreen = true;
                    coordinateLayout.RemoveView(relativeLayout);
                    rootView?.AddView(relativeLayout);
                }
                else
                {
                    this.IsFullscreen = false;
                    rootView?.RemoveView(relativeLayout);
                    coordinateLayout.AddView(relativeLayout);
                }
                SetSystemBarsVisibility();
                // Keeps the player's full-screen button icon in step with the new state.
                customPlayerView.SetFullscreenButtonState(isFullscreen);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pre-API-30 SystemUiFlags saved on entering full screen and written back on leaving.
        /// </summary>
        private int defaultSystemUiVisibility;
        /// <summary>
        /// On API 30 and later, whether any bar was visible on entering; bars are shown again on
        /// leaving only when this is true.
        /// </summary>
        private bool isSystemBarVisible;
        private void SetSystemBarsVisibility()
        {
            var window = Microsoft.Maui.ApplicationModel.Platform.CurrentActivity.Window;
            var windowInsetsController = AndroidX.Core.View.WindowCompat.GetInsetsController(window, window.DecorView);
            var systemBarsFlag = AndroidX.Core.View.WindowInsetsCompat.Type.StatusBars()
                               | AndroidX.Core.View.WindowInsetsCompat.Type.SystemBars()
                               | AndroidX.Core.View.WindowInsetsCompat.Type.NavigationBars();
            if (this.IsFullscreen)
            {
                AndroidX.Core.View.WindowCompat.SetDecorFitsSystemWindows(window, false);
                if (OperatingSystem.IsAndroidVersionAtLeast((int)BuildVersionCodes.R))
                {
                    var insets = window.DecorView.RootWindowInsets;
                    if (insets != null)
                    {
                        // When RootWindowInsets is null, this keeps its value from the previous
                        // call.
                        isSystemBarVisible =
                            insets.IsVisible(AndroidX.Core.View.WindowInsetsCompat.Type.NavigationBars()) ||
                            insets.IsVisible(AndroidX.Core.View.WindowInsetsCompat.Type.StatusBars());
                        if (isSystemBarVisible)
                        {
                            window.InsetsController?.Hide(Android.Views.WindowInsets.Type.SystemBars());
                        }
                    }
                }
                else
                {
                    // Saved before the flags are ORed in, so leaving restores the pre-full-screen
                    // flags exactly.
                    defaultSystemUiVisibility = (int)window.DecorView.SystemUiFlags;
                    window.DecorView.SystemUiFlags |=
                        SystemUiFlags.LayoutFullscreen |
                        SystemUiFlags.LayoutHideNavigation |
                        SystemUiFlags.LayoutStable |
                        SystemUiFlags.HideNavigation |
                        SystemUiFlags.Fullscreen |
                        SystemUiFlags.Immersive;
                }
                if (windowInsetsController != null)
                {
                    windowInsetsController.Hide(systemBarsFlag);
                    // With bars hidden, a swipe shows them briefly instead of leaving them shown.
                    windowInsetsController.SystemBarsBehavior = (int)AndroidX.Core.View.WindowInsetsControllerCompat.BehaviorShowTransientBarsBySwipe;
                }
            }
            else
            {
                if (OperatingSystem.IsAndroidVersionAtLeast((int)BuildVersionCodes.R))
                {
                    if (isSystemBarVisible)
                    {
                        window.InsetsController?.Show(Android.Views.WindowInsets.Type.SystemBars());
                    }
                }
                else
                {
                    window.DecorView.SystemUiFlags = (SystemUiFlags)defaultSystemUiVisibility;
                }
                if (windowInsetsController != null)
                {
                    windowInsetsController.Show(systemBarsFlag);
                    windowInsetsController.SystemBarsBehavior = (int)AndroidX.Core.View.WindowInsetsControllerCompat.BehaviorDefault;
                }
                // Turned back on last, after the bars are shown, so content is laid out inside the
                // system bars again.
                AndroidX.Core.View.WindowCompat.SetDecorFitsSystemWindows(window, true);
            }
        }
    }
}
