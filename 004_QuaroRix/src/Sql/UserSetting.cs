using SQLite;
using System.Linq;
using QuaroRix;

namespace QuaroRix.Sql
{
    /// <summary>Item for storing the user settings like last push send date and last gemeinde etc.</summary>
    public class userSetting
    {
        /// <summary>Define primary key and auto increment value</summary>
        [PrimaryKey, AutoIncrement]
        /// <inheritdoc/>
        public int id { get; set; }

        /// <summary>Store Gnr as Iindex</summary>
        [Indexed]
        /// <inheritdoc/>
        public int Gnr { get; set; }

        /// <summary>Store the setting flag based on an enum</summary>
        /// <inheritdoc/>
        public SettingType Setting { get; set; }

        /// <summary>Store the value which is only a text value</summary>
        public string Value { get; set; }

        /// <summary>The enum as setting flag</summary>
        public enum SettingType
        {
            /// <summary>Value to remember users ignored message on ask for push button. Messsage only shown once.</summary>
            LastAskedPush = 1,
            /// <summary>Value for the selected Muellkalender Strasee id</summary>
            MuellkalenderStrasse,
            /// <summary>Value for the selected Muellkalender Hnr id</summary>
            MuellkalenderHnr,
            /// <summary>Save that HelpOverly for contentviews has been shown one time</summary>
            HelpOverlayShown,
            /// <summary>Save the last selected gemeinde filter for POIs</summary>
            PoiGmdFilter,
            /// <summary>Save the last selected gemeinde filter for routes</summary>
            RouteGmdFilter,
            /// <summary>Save the last selected numer for the i-shopping card</summary>
            ShoppingCardNr,
            /// <summary>Save the last selected control numer for the i-shopping card</summary>
            ShoppingCardControlNr,
            /// <summary>Save the date, the card det was stored</summary>
            ShoppingCardSavedDate,
            /// <summary>Save the user selected app language, if different from environment</summary>
            Language,
            /// <summary>Save the selected gnr for the user if, the app is in kiosk mode. setup kiosk mode on start of the app (Kiosk is at the moment deprectated)</summary>
            KioskGnr,
            /// <summary>Save the last selected gemeinde filter for Gestaltungssatzungen</summary>
            GsGmdFilter,
            /// <summary>Save the last selected gemeinde filter for Verkehrsareisstellungen</summary>
            VaGmdFilter,
            /// <summary>Save the last selected streeenames for pushmessages</summary>
            PushStraßeSelected,
            /// <summary>Save a list with stredtnamen for push messages</summary>
            PushStrassenList,
            /// <summary>Save the choice for the maptype of the user app</summary>
            MapType,
            /// <summary>Save the last selected gemeinde filter to show only events for gemeinde in calendar</summary>
            UserCalender,
            /// <summary>save the use gps option from the start of a muellkalender search to have it again by restart</summary>
            UseGPSGemeindesuche,
            /// <summary>save the use gps option from the start of a map search to have it again by restart</summary>
            UseGPSKartensuche,
            /// <summary>save the the last settings of the 'fundamt' search radius select</summary>
            FundamtUmkreis,
            /// <summary>Save the faktor for the font size if the text should be scaled</summary>
            FontSizeFaktor,
            /// <summary>Save the last time the version check was proceede or not to prevent AJAX requests</summary>
            LastVersionCheck,
            /// <summary>Save that the Beacons has already been begin scanned to prevent messing up the scanner at the first start</summary>
            Beaconscannerstarted,
            /// <summary>Save that a user has seen the info text while inesrting favs to prevent the text get repeated all the times</summary>
            InsertHomeFav,
            /// <summary>Save that a user has seen the wikitude ar intro message to prevent the messages get repeated all the times</summary>
            WikitudeIntro,
            /// <summary>Save the Intialited flag to identify an app reload of the app is a restart for test or a real intialiaztion of an new release</summary>
            Initialized,
            /// <summary>Save the user for alternative ertification login</summary>
            AuthentificationUser,
            /// <summary>Save the alter for alternative ertification login</summary>
            AuthentificationAlter,
            /// <summary>Save the geschlecht for alternative ertification login</summary>
            AuthentificationGeschlecht,
            /// <summary>Save the date when the next rating shoud be asked</summary>
            RatingNextRemindDate,
            /// <summary>Start counting for the ratings. Ask for rate after X launch times</summary>
            RatingLaunchTimes,
            /// <summary>Start counting for the ratings. Ask for rate after x ask for rate if leve or second is clocked for the ratings</summary>
            RatingMenuCount,
            /// <summary>Allow user to show the rating info</summary>
            ShowRating,
            /// <summary>Based on Android treatment to fill the cache when needed</summary>
            EnableCaching,
            /// <summary>Save the token for http session calls</summary>
            Token,
            /// <summary>Save the Name for the offlinemode form</summary>
            AnfrageName,
            /// <summary>Save the Address for the offlinemode form</summary>
            AnfrageAnschrift,
            /// <summary>Save the Telefon for the offlinemode form</summary>
            AnfrageTelefon,
            /// <summary>Save the Email for the offlinemode form</summary>
            AnfrageEmail,
            /// <summary>Save the last selected gemeinde filter for Themen</summary>
            ThemenGmdFilter,
            /// <summary>Save the last selected gemeinde filter for Gewinnspiele</summary>
            GewinnspielSubmit,
            /// <summary>Save the last seen date of a Gewinnspiel</summary>
            GewinnspielLastSeenDate,
            /// <summary>Save the last selected gemeinde filter for News</summary>
            NewsGmdFilter,
            /// <summary>Save the last selected gemeinde filter for Zeitungens</summary>
            ZeitungGmdFilter,
            /// <summary>Save the last selected gemeinde filter for Sehenswürdigkeit</summary>
            SehenswuerdigkeitGmdFilter,
            /// <summary>Save the last selected onr for the player if, the app is in kiosk mode. setup kiosk mode on start of the app (Kiosk is at the moment deprectated)</summary>
            KioskPlayerOnr,
            /// <summary>Save the newsletter user name for subscibre and unsubscribe</summary>
            SNUser,
            /// <summary>Save the newsletter user email for subscibre and unsubscribe</summary>
            SNEmail,
            /// <summary>Save the if the user can enterr the fast/offline module (bypass Authentification)</summary>
            EnableOfflineMode,
            /// <summary>Save the last download of all the map data (used for the expiration on the 28 Day to inform the user)</summary>
            LastMapDataDownloaded,
            /// <summary>Save the prefered theme for the app</summary>
            ThemeMode,
            /// <summary>Save the last selected typo for card view of Inserate detailPage</summary>
            InseratTypo,
            /// <summary>Save the last selected rubrik for card view of Inserate detailPage</summary>
            InseratRubrik,
            /// <summary>Save the last selected Typ for card view of Inserate detailPage</summary>
            InseratTyp,
            /// <summary>Save the last selected gemeinde filter for Inserate detailPage</summary>
            InseratGmdFilter,
            /// <summary>Save the user favs are up to date (Features updated, but not done)</summary>
            FavUpdated,
            /// <summary>Save that the Beacons has already been begin scanned to prevent messing up the scanner at the first start (teltevia)</summary>
            Telteviastarted,
            /// <summary>Save the last selected gemeinde filter for calender events detailPage - deprecated</summary>
            KalenderGmdFilter,
            /// <summary>Service flag to show timed teltevia spot on startpage</summary>
            ShowTeltevia,
            /// <summary>Save the last selected gemeinde filter for Jobprofile detailPage</summary>
            JobprofilGmdFilter,
            /// <summary>Save the last selected gemeinde filter for Job detailPage</summary>
            JobGmdFilter,
            /// <summary>Enable logging file saving</summary>
            EnableLogging,
            /// <summary>Home Gemeinde for the user to have base setting for e.g. statistics</summary>
            Heimatgemeinde,
            /// <summary>Store the last launched intent</summary>
            LastIntent,
            /// <summary>Store the last map download</summary>
            LastMapDownload,
            /// <summary>Store phone language for push token utags language code</summary>
            PushTagSprache,
            /// <summary>Store hgrpPushGid for registration on changed apikeys</summary>
            PushGid,
            /// <summary>Refresh token will only be available when SecureToken via Jalravo was used for authentification.</summary>
            RefreshToken,
            /// <summary>Save that the transparent tracking informaton has been seen</summary>
            IOSTranparentTracking,
            /// <summary>Set the IOS tracking acceptance. if user does not action the phone will ask per default</summary>
            IOSTranparentTrackingTrack,
            /// <summary>Save Api client id for individualisation of backend services</summary>
            TalberexApiClientId,
            /// <summary>Save Api rf id for individualisation of backend services</summary>
            TalberexApiRfId,
            /// <summary>Save Api device id for individualisation of backend services</summary>
            TalberexApiDeviceId,
            /// <summary>Save Api device name for individualisation of backend services</summary>
            TalberexApiDeviceName,
            /// <summary>Save Api auth token for individualisation of backend services</summary>
            TalberexApiAuthToken,
            /// <summary>Save Api auth token expiration for individualisation of backend services</summary>
            TalberexApiAuthTokenExpiration,
            /// <summary>Save Bonus promotion for reloading Bonus Campaign at app start</summary>
            BonusPromotionId,
            /// <summary>Save Bonus QR code promotion for reloading Bonus Campaign at app start</summary>
            BonusQrPromotionId,
            /// <summary>Save the last selected gemeinde filter for Bonuskarten detailPage</summary>
            BonusCouponGmdFilter,
            /// <summary>Save that campaigns is only limitted to Iquip Shops in Gemeinde</summary>
            TalberexApiIsPCard,
            /// <summary>Save the last selected gemeinde filter for Bonusstempelkarten detailPage</summary>
            BonusStempelpassGmdFilter,
            /// <summary>Save the last selected gemeinde filter for Bonusgewinnspiele detailPage</summary>
            BonusGewinnspielGmdFilter,
            /// <summary>Save CitizenId for Module GemeindeKarte</summary>
            GemeindeKarteCitizenId,
            /// <summary>Save CardId for Module GemCard</summary>
            GemCardId,
            /// <summary>Save if the QR should be animated for Module GemCard</summary>
            AnimationQRCodeGemCard,
            /// <summary>Save that the helpoverlay for bonus world have been shown</summary>
            HelpOverlayBonusweltShown,
            /// <summary>
            /// SQLite-net stores this enum as its integer value. Only LastAskedPush has a fixed
            /// number, 1. Every later member counts up from the one before it: MuellkalenderStrasse
            /// is 2, MuellkalenderHnr is 3, and so on. Stored rows keep only the number, so
            /// inserting, removing or reordering a member above this point moves every later member
            /// to a new number. Existing rows would then be read as a different setting, for
            /// example a token read as a filter. New members may only be added at the end of the
            /// list, and unused ones must stay where they are. Value is always text, so numbers,
            /// dates and flags are written as strings and must be parsed by the code that reads
            /// them. An unparsable or missing Value has to be handled there. Rows are looked up by
            /// Gnr and Setting together. Nothing in this class stops two rows with the same pair,
            /// so readers must decide which row wins.
            /// </summary>
            UseTestserverUrl,
            /// <summary>Save if cookies, zip data and date settings should be saved for the next app start</summary>
            RememberUserData,
            /// <summary>Save if cache should be automatically updated on app start on base of the cache date</summary>
            ClearCacheAutomatically,
            /// <summary>Save the date when the cache was lastly updated</summary>
            LastClearCache,
            /// <summary>Save the date when the udpate check eas executed to prevent rate limitting</summary>
            LastUpdateCheck,
            /// <summary>import token from app to club</summary>
            UserToClubToken,
            /// <summary>Save for import token from app to club</summary>
            UserToClubRedirect,
            /// <summary>Save that the showcase have been shown once else it will be shown on each start</summary>
            ShowShowCase,
            /// <summary>Save Gewinnspiel Onr for user </summary>
            FeedGewinnspiel,
            /// <summary>Save Gewinnspiel Onr for user confirmation </summary>
            FeedGewinnspielConfirmed,
            /// <summary>Store Date of birth for TELSARIX PID regitration data</summary>
            TelsarixGebDatum,
            /// <summary>Store PIN TELSARIX PID regitration data</summary>
            TelsarixPin,
            /// <summary>Store Tag of birth for TELSARIX PID regitration data</summary>
            TelsarixTag,
            /// <summary>Save the users selection to add referStreet for an referRadius for Fundamt/Bürger*in</summary>
            FundamtUmkreisNew,
            /// <summary>The push dialogs to be used on startup via module Id (referPushDialogId)</summary>
            ListPushDialogs,
            /// <summary>Store steering language for copilot</summary>
            CopilotLanguage,
            /// <summary>Store steering niveau for copilot</summary>
            CopilotNiveau,
            /// <summary>Testfeature for Copilot</summary>
            EnableCopilotTest,
            /// <summary>Store the opened grouptitle in the TreeMenuView to have them expanded on next Menu view call</summary>
            GroupMenuExpanders,
            /// <summary>Attribut to count the numbers the user clicked a NotificationBotBar </summary>
            LastNotificationBotBarClicked,
            /// <summary>attribut for card nummer for gemeindekarte from jalravo</summary>
            GemCardCardNr,
            /// <summary>attribut for card pin for gemeindekarte from jalravo</summary>
            GemCardPin,
            /// <summary>attribut for IdentificationId for gemeindekarte from jalravo</summary>
            GemCardIdentificationId,
            /// <summary>attribut for CustomerId for gemeindekarte from jalravo</summary>
            GemCardCustomerId,
            /// <summary>attribut for Orientation for the app</summary>
            UserLandscapeOrientation,
            /// <summary>attribut for Orientation for the app the user has been asked to select landscape display orientation</summary>
            AskedForOrientation,
            /// <summary>attribut for user has seen the amtsstafel in fullscreen mode</summary>
            ShowedAmtstafelFullscreen,
            /// <summary>attribut for user has preselect a muellcalendar address</summary>
            SelectedMullkalenderHnr,
            /// <summary>attribut for the login session token</summary>
            LoginSessionToken,
            /// <summary>attribut for selelcted search coice in Gewinnspiel view</summary>
            AppGewinnspiel,
            /// <summary>attribut for pid in user session</summary>
            LoginPid,
            /// <summary>attribut for selelcted search coice in Veranstaltung view</summary>
            VALastListLayout,
            /// <summary>attribut for selelcted search coice in Kalender view</summary>
            KalLastListLayout,
            /// <summary>Save Jalravo RegIds for Push notifications</summary>
            JalravoRegids,
            /// <summary>Save Jalravo RegIds for Push notifications for icons</summary>
            JalravoRegidsIcons,
            // Keys the Android head and the views read and write; new keys go last, as the numbers are stored.
            push_regid,
            push_must_register,
            push_msg_opened_detail,
            DeviceRegistrationId,
            CustomerDataUpload,
            EventCalendarId,
            LastClearAppCacheAlleErtraegeOnos,
            LayoutSettings_isUserLandscape,
            SpracheID,
            ThemeColorMode,
            appIdKioskMode,
            appShowShowcase,
            setting_skale_faktor,
            MenuFilter,
            PDFViewerFilename,

        }



    }
}
