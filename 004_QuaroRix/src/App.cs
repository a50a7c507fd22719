using System.Collections.Generic;
using System.IO;
using QuaroRix.Data;

namespace QuaroRix
{
    /// <summary>
    /// The application: what MauiProgram's UseMauiApp&lt;App&gt;() creates. The platform head
    /// (MainActivity) fills the static delegate slots below with what only the device can do;
    /// the shared code calls them.
    /// </summary>
    public partial class App : Application
    {
        static App()
        {
            // Logger.Log is invoked unchecked all over the shared code, so the app sets it before
            // anything can log.
            Logger.Log = message => System.Diagnostics.Debug.WriteLine(message);
        }

        public enum AppPermission { Camera, AppStorageWrite, AppStorageRead, Location, ContactsWrite, CalendarWrite, CalendarRead, BluetoothScan, BluetoothConnect, NotificationPost }

        public enum IsLoadingEventType { IsLoadingStart, IsLoadingFinish }

        public enum GpsAccurracy { NotFounded, NotAvailable, Poor, Fair, Good }

        public enum AppRunAs { Gem2Go, Gem2GoDefault, Gem2GoSOLNOREN, Gem2GoSOLNORENShell, Gem2GoBelverix, Gem2GoWorld, Gem2GoLife, Gem2GoCity, Shell, CompanyGreen, Kiosk }

        /// <summary>The values are the language ids the server and the language setting use.</summary>
        public enum Language { German = 1, Italian = 3 }

        /// <summary>
        /// Buttons of a message box; a dialog shows every flag that is set. The btn* names are the
        /// same buttons under the names the platform head uses (btnSettings opens the settings).
        /// </summary>
        [Flags]
        public enum MessageBoxButtons
        {
            Ok = 1, Yes = 2, No = 4, Retry = 8, Cancel = 16, CancelNo = 32, Open = 64, Detail = 128, Download = 256, Facebook = 512, Explain = 1024,
            btnOk = Ok, btnCancel = Cancel, btnClose = Cancel, btnSettings = Open,
        }

        public class MessageBoxResult
        {
            public MessageBoxButtons ButtonClicked { get; set; }
            public string Text { get; set; }
        }

        public class FotoData
        {
            public string FileName { get; set; }
            public MemoryStream msFileData { get; set; }
        }

        public class GpsLocation
        {
            public double lat { get; set; }
            public double lng { get; set; }
            public GpsAccurracy accuracy { get; set; }
        }

        public delegate void PermissionCheckCallback(bool granted);
        public delegate void FotoLauncherCallback(FotoData[] fotos);
        public delegate void MessageBoxButtonCallback(object sender, MessageBoxResult e);
        public delegate bool PermissionCheck(AppPermission[] permissions, bool enableToast = true, PermissionCheckCallback pc = null);
        public delegate GpsLocation GpsLocationGetter(bool UseGPS = false);
        public delegate void MessageBoxDialog(string Title, string Text, MessageBoxButtons Buttons, MessageBoxButtonCallback callback = null);

        /// <summary>Municipality number of a kiosk device; 0 is the regular app.</summary>
        public static int KioskGnr;
        /// <summary>Municipality number of data that belongs to no municipality (app-wide settings).</summary>
        public const int IndependentGnr = 0;
        public static Language CurrentLanguage = Language.German;
        public static AppRunAs ApplicationRunAs = AppRunAs.Gem2Go;
        public static bool appIsSleeping;
        public static bool PopUpVisible;
        public static bool solvingQuiz;
        public static bool autoSwitched;
        public static int nextPoi = int.MinValue;

        // Filled by the platform head (MainActivity).
        public static PermissionCheck CheckPermission;
        public static Action<bool, FotoLauncherCallback> GetFotoLauncher;
        public static Action<FotoLauncherCallback> GetCameraLauncher;
        public static Action<bool> SetScreenOrientation;
        public static Action<bool> SetFixedScreenOrientation;
        public static GpsLocationGetter GetGpsLocation;
        public static Action AddGpsListener;
        public static Action RemoveGpsListener;
        public static MessageBoxDialog GetMessageBoxDialog;
        public static Action<string, string> GetPhoneDialer;
        public static Action<ContactData> GetContactManager;
        public static Action<string> GetUriLauncher;
        public static Action<string> GetEmailLaucher;
        public static Action<string, string, string> SendLocalNotificaton;
        public static Action<string> DirektRedirect;
        public static Action OpenAppSettings;
        public static MessageBoxButtonCallback GetMessageBoxButtonCallback;
        public static Action SendPopupMessage;
        public static Func<Dictionary<string, string>> GetUserCalender;
        public static Action CloseKeyboard;
        public static Action RateApp;
        public static Func<bool> IsPushEnabled;
        public static Action RedirectToBatteryOptimization;
        public static Action RedirectToUpdateApp;
        public static Func<int> SDKVersion;
        public static Func<string, double, string, int> CalculateTextWidth;
        public static Action<string, Dictionary<string, string>> LogEvent;
        public static MessageBoxDialog GetPasswordDialog;
        public static Func<bool> IsDarkMode;
        public static Func<string, bool> IsPackageInstalled;
        public static Action ChangeStatusBarTheme;
        public static Action<bool> AllowScreenshot;
        /// <summary>Opens the system's share sheet for a link.</summary>
        public static Action<string, string> ShareUrl = (title, url) => Share.Default.RequestAsync(new ShareTextRequest { Title = title, Uri = url });
        /// <summary>The cookies the device keeps for a web address; the platform head may hand them in (none by default).</summary>
        public static Func<string, System.Net.CookieCollection> GetCookies = url => null;
        /// <summary>Shows (IsLoadingStart) or hides (IsLoadingFinish) the main page's busy indicator.</summary>
        public static Action<IsLoadingEventType, object> IsLoading;

        /// <summary>The beacon list open now: the beacons the device finds are shown in it.</summary>
        public static View BeaconView;

        public static void subscribeForBeacon(View view)
        {
            BeaconView = view;
        }

        /// <summary>Animations run unless the device reports them switched off.</summary>
        public static Func<bool> IsAnimationEnabled = () => true;
    }
}
