/*
 * A ContentView that moves itself on and off screen by setting its own translation from
 * LayoutDimensions values, and records each destination in ParkPosition. When a move leaves the
 * screen with hide set, a continuation hides the view on the main thread unless a later move has
 * already returned it to Visible. The first ViewContainer assigned as Content with
 * AutoSwitchVisibility set moves this container to Visible once that container raises
 * ContentLoaded. RemoveAccessibility is mapped onto the Android view's ImportantForAccessibility,
 * either when the property changes or when a handler attaches.
 */
using AndroidX.AppCompat.App;
using QuaroRix.Events;
using Microsoft.Maui.Platform;
using System.Runtime.CompilerServices;
using static QuaroRix.Events.LoadContentEventArgs;
using static QuaroRix.Views.MainPageViewContainer;

namespace QuaroRix.Views
{
    public class MainPageViewContainer : ContentView
    {
        public enum ViewContentType
        {
            Unspecified,
            MainLayout,
            InnerLayout,
            GemeindeStart,
            Erkunden,
            Mitteilungen,
            Profil,
            Menu,
            Content,
            Foto,
            Settings,
            KioskErkunden
        }

        public enum ViewParking
        {
            Visible,
            Right,
            Left
        }

        /// <summary>
        /// Defaults to false, so screen-reader behaviour is left alone unless a binding or caller
        /// sets it.
        /// </summary>
        public static readonly BindableProperty RemoveAccessibilityProperty = BindableProperty.Create(nameof(RemoveAccessibility), typeof(bool), typeof(MainPageViewContainer), false, BindingMode.OneWay);

        /// <summary>
        /// Removes Native Screenreader focussing
        /// </summary>
        public bool RemoveAccessibility
        {
            get { return (bool)GetValue(RemoveAccessibilityProperty); }
            set { SetValue(RemoveAccessibilityProperty, value); }
        }

        public MainPageViewContainer()
        {
            // The background follows the theme's "ColorWhite" entry through a binding rather than
            // a fixed colour.
            SetBinding(BackgroundColorProperty, (BindingBase)ThemeColor.Instance.GetBinding<ThemeColor>("ColorWhite"));
        }

        /**
         * Weather to clear front Layout before moving the scroll view away.
         * If Set to false, the layout will be clearing after moving away and thus the user can see whats going on in the view while it's hidden
         */
        public bool ViewStackClearParents
        { get; set; }

        public ViewContentType ContentType
        { get; set; }

        /// <summary>
        /// The last destination passed to viewMove, which is set before any hide continuation runs,
        /// so that continuation can tell whether a newer move brought the view back.
        /// </summary>
        public ViewParking ParkPosition
        { get; set; }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            switch (ParkPosition)
            {
                case ViewParking.Visible:
                    base.LayoutChildren(x, y, width, height);
                    break;
                default:
                    base.LayoutChildren(x, y, width, height);
                    break;
            }
        }

        public new View Content
        {
            get
            {
                return base.Content;
            }
            set
            {
                // without the following if the containers won't be loading when using lazy loading for ViewContainer
                if (base.Content == null && value is ViewContainer)
                {
                    // The handler is attached only when Content is first set, so replacing Content
                    // later does not add a second subscription.
                    if (((ViewContainer)value).AutoSwitchVisibility == true)
                    {
                        ((ViewContainer)value).ContentLoaded += MainViewViewContainer_ContentLoaded;
                    }
                }

                base.Content = value;
            }
        }

        private void MainViewViewContainer_ContentLoaded(object sender, EventArgs e)
        {
            // With hide true, moving to Visible also sets IsVisible back to true.
            viewMove(ViewParking.Visible, true, true);
        }

        /// <summary>
        /// Moves the ViewContainer away from the screen
        /// </summary>
        public Task<bool> viewMove(ViewParking destination, bool animate = true, bool hide = true)
        {
            // Because displaySuppression is true, positions are set immediately and the returned
            // task is just a zero-millisecond delay that completes with true.
            Task<bool> suppressAnimationDelayTask = null;
            bool displaySuppression = true;
            if (displaySuppression)
            {
                suppressAnimationDelayTask = DelayTaskAsync(animate ? 0 : 0);
            }

            switch (destination)
            {
                case ViewParking.Right:
                    if (displaySuppression)
                    {
                        // The view is shifted one container width to the right and also moved
                        // vertically by appContainerOutOfBounds.
                        TranslationX = LayoutDimensions.Instance.appContainerWidthCurrent;
                        TranslationY = LayoutDimensions.Instance.appContainerOutOfBounds;
                    }
                    else
                    {
                        suppressAnimationDelayTask = this.TranslateTo(LayoutDimensions.Instance.appContainerWidthCurrent, 0, (uint)(animate ? 250 : 0));
                    }
                    break;
                case ViewParking.Left:
                    if (displaySuppression)
                    {
                        TranslationX = -LayoutDimensions.Instance.appContainerWidthCurrent;
                        TranslationY = LayoutDimensions.Instance.appContainerOutOfBounds;
                    }
                    else
                    {
                        suppressAnimationDelayTask = this.TranslateTo(-LayoutDimensions.Instance.appContainerWidthCurrent, 0, (uint)(animate ? 250 : 0));
                    }
                    break;
                case ViewParking.Visible:
                    // Visibility is restored through the main-thread dispatcher, so it may take
                    // effect after this method returns, while the translation below is applied at
                    // once.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        if (hide)
                        {
                            IsVisible = true;
                        }
                    });
                    if (displaySuppression)
                    {
                        TranslationY = 0;
                        TranslationX = 0;
                    }
                    else
                    {
                        TranslationY = 0;
                        suppressAnimationDelayTask = this.TranslateTo(0, 0, (uint)(animate ? 250 : 0));
                    }
                    break;
                default:
                    if (displaySuppression)
                    {
                        TranslationY = 0;
                        TranslationX = 0;
                    }
                    else
                    {
                        TranslationY = 0;
                        suppressAnimationDelayTask = this.TranslateTo(0, 0, (uint)(animate ? 250 : 0));
                    }
                    break;
            }

            // For example, viewMove(Right) followed by viewMove(Visible) before the delay finishes
            // sets ParkPosition back to Visible, and the check inside makes this continuation skip
            // hiding.
            if (destination != ViewParking.Visible && hide)
            {
                suppressAnimationDelayTask = suppressAnimationDelayTask.ContinueWith(t =>
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        if (ParkPosition == ViewParking.Visible)
                        {
                            return;
                        }
                        IsVisible = false;
                        // This is the same vertical offset used when parking, so a hidden view
                        // also stays outside the visible area.
                        TranslationY = LayoutDimensions.Instance.appContainerOutOfBounds;
                    });
                    // The continuation passes through the original task's result, which is true
                    // when it comes from DelayTaskAsync.
                    return t.Result;
                });
            }

            // This is assigned after the continuation is chained, but before that continuation can
            // run, because it waits for the delay and then for a main-thread dispatch.
            ParkPosition = destination;
            return suppressAnimationDelayTask;
        }

        /// <summary>
        /// This always returns true after the delay, which gives viewMove a Task&lt;bool&gt; it can
        /// chain onto.
        /// </summary>
        public async Task<bool> DelayTaskAsync(int milliSeconds)
        {
            await Task.Delay(milliSeconds);
            return true;
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Only applied once a platform view exists; a value set earlier is applied in
            // OnHandlerChanged.
            if (propertyName == nameof(RemoveAccessibility) && Handler != null && Handler.MauiContext != null)
            {
                ((Android.Views.View)this.ToPlatform(Handler.MauiContext)).ImportantForAccessibility = RemoveAccessibility
                    ? Android.Views.ImportantForAccessibility.NoHideDescendants
                    : Android.Views.ImportantForAccessibility.Auto;
            }
        }

        protected override void OnHandlerChanged()
        {
            base.OnHandlerChanged();
            // This only sets NoHideDescendants, so when RemoveAccessibility is false the native
            // view keeps its own setting until a later change reaches OnPropertyChanged.
            if (RemoveAccessibility && Handler != null && Handler.MauiContext != null)
                ((Android.Views.View)this.ToPlatform(Handler.MauiContext)).ImportantForAccessibility = Android.Views.ImportantForAccessibility.NoHideDescendants;
        }
    }
}
