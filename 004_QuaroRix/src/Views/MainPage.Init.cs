/*
 * Holds the state of the main page: layout containers, bottom sheets, start views for the normal
 * and kiosk modes, timers, wait handles and load flags. The constructor only prepares the page. It
 * turns off the iOS safe area, creates the shared tracker and tools, and binds the page to the
 * shared config and the theme colour. Init must be called afterwards to build the content. It
 * reads the stored kiosk number and picks the kiosk or the normal setup.
 */
using DevExpress.Maui.Charts;
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using Markdig.Helpers;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Platform;
using Newtonsoft.Json.Linq;
using SkiaSharp;
using Syncfusion.Maui.Picker;

namespace QuaroRix.Views
{
    public partial class MainPage : ContentPage
    {
        #region Properties

        private Json.jsonKiosk kiosk;
        private int retryLoadUrl = 30;
        private int retryLoadGemeinde = 30;
        private bool isInitialRegister = true;

        public Gem2GoHttpConnection instanceHttpConnection;

        bool isInitialContentLoading;
        busyIndicatorView busyIndicator;

        public List<MainPageViewContainer> viewContainers;

        public List<MainPageViewContainer> introViewContainers;

        AbsoluteLayout aMain;
        Grid rootMainLayout;
        AbsoluteLayout alRoot;
        Grid rootGrid;

        Grid introGrid;
        busyIndicatorView introBusyIndicator;

        public bool RemovePanGestureRecognizer
        {
            // Backed by a bindable property, so styles and bindings can set it; the getter casts
            // the stored value straight to bool.
            get => (bool)GetValue(RemovePanGestureRecognizerProperty);
            set => SetValue(RemovePanGestureRecognizerProperty, value);
        }

        private AbsoluteLayout mainContainer;

        /// <summary>
        /// Private auto-property, unlike the neighbouring plain fields.
        /// </summary>
        private MainPageViewContainer BotBar { get; set; }
        private MainPageViewContainer leftSideLayoutBorder;
        private MainPageViewContainer leftSideLayout;
        private BelraZo.SelveRo leftSideBorder;
        private MainPageViewContainer rightSideLayoutBorder;
        private MainPageViewContainer rightSideLayout;
        private BelraZo.SelveRo rightSideBorder;
        private MainPageViewContainer mainLayout;
        private MainPageViewContainer innerLayout;
        AbsoluteLayout alBgImg;
        BotBarController BotBarController;
        /// <summary>
        /// Width and height both start at 0 until a size is recorded.
        /// </summary>
        double curWidth = 0;
        double curHeight = 0;
        bool isUrlLoading = false;
        bool isGemeindeLoading = false;
        Task taskPushTagSync = default;
        bool pushNeedResync = default;
        bool pushNeedReset = default;
        bool refreshView = default;
        TapGestureRecognizer tgrGlobalKlick;
        Task taskIdleTimer = default;
        private bool _userTapped;
        Tools tools;
        MainPageViewContainer gemeindeStartViewViewContainer;
        GemeindeStartView gemeindeStartView;
        bool backButtonBlocked;
        BottomSheetMenu bottomInfoSheet;
        BottomSheetMenu bottomInfoSheetContent;
        BottomSheetFullscreen bottomFullscreenSheet;
        BottomSheetFilter bottomFilterSheet;
        BottomSheetExternal bottomSheetExternal;

        ErkundenStartView erkundenStartView;
        MitteilungenStartView mitteilungenStartView;
        ProfilStartView profilStartView;
        bool erkundenStartViewLoaded;
        bool mitteilungenStartViewLoaded;
        bool profilStartViewLoaded;

        bool kioskErkundenStartViewLoaded;
        KioskLandscapeErkundenStartView kioskErkundenStartView;
        KioskLandscapeStartView kioskStartView;
        KioskLandscapeNavView kioskNavView;

        LandscapeStartView landscapeStartView;
        BelraZo.SelveRo barriereFreiheitsBorder;
        BelraZo.IconImage imgBarrierefreiheit;
        IDispatcherTimer timerBarriereFreiheit;
        BelraZo.TorreviaStatusBar torreviaStatusBar;
        OverlayKioskLinker overlayKioskLinker;
        IDispatcherTimer kioskBackgroundDownloader;
        /// <summary>
        /// With an auto-reset event, each Set releases a single waiting thread and then resets the
        /// event.
        /// </summary>
        AutoResetEvent areWaitOrientationChanged;
        Point coordsBotBar;
        Task taskGuard;
        AutoResetEvent areKioskGuard;

        public MainPage()
        {
            // With the safe area turned off on iOS, page content may reach under the status bar
            // and notch; other platforms ignore this setting.
            Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<Microsoft.Maui.Controls.PlatformConfiguration.iOS>(), false);
            // Stored in a static field on Tools, so this tracker is shared beyond this page once
            // the constructor has run.
            Data.Tools.piwikTracker = new Data.PiwikTracking(false, 0);
            tools = new Tools();
            // Stays true from construction until the first content load changes it.
            isInitialContentLoading = true;
            // Every binding on this page without its own source resolves against the shared config
            // instance.
            this.BindingContext = Data.Tools.instanceConfig;
            // A binding rather than a fixed colour, so the background follows
            // ThemeColor.ColorWhite when the theme changes.
            this.SetBinding(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, ThemeColor.Instance.GetBinding<ThemeColor>(nameof(ThemeColor.ColorWhite)));
        }

        public void Init()
        {
            // The result lands in App.KioskGnr, where other code can read it. Only a value above 0
            // selects kiosk mode; for example, 7 takes the kiosk path, while 0 or a negative value
            // builds the normal page.
            App.KioskGnr = SqlDatabase.getSetting<int>(0, userSetting.SettingType.KioskGnr, 0);

            // A new tracker is created on every Init call and replaces the one stored before.
            Data.Tools.newsadooTracker = new NewsadooTracking();

            if (App.KioskGnr > 0)
            {
                InitKioskMainPage();
            }
            else
            {
                InitMainPage();
            }
        }

        /// <summary>
        /// A kiosk terminal is built like the app's page (InitMainPage leaves out the intro and
        /// scales for the kiosk), then the kiosk guard watches its idle time.
        /// </summary>
        private void InitKioskMainPage()
        {
            InitMainPage();
            // Only starts once InitMainPage has returned.
            StartKioskGuard();
        }

        #endregion
    }
}
