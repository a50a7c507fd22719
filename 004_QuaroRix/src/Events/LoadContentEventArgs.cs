using System.Collections.Generic;
using QuaroRix.Data;
using QuaroRix.Helpers;
using QuaroRix.Sql;

namespace QuaroRix.Events
{
    /// <summary>
    /// Asks the main page to open something: a screen of a function (Target GenericView with
    /// TargetFunktion and the item it is about in SourceItemData) or one of the other targets.
    /// The remaining members hand on what the list or tile the request comes from knew.
    /// </summary>
    public class LoadContentEventArgs : EventArgs
    {
        public enum SwitchTarget
        {
            GenericView, FullscreenFotoView, ReloadStatusBar, ResetIdleTimeout, QrScanner, ChangeLanguage, BarriereFreiheitsView,
            TelteViaView, ShowHideBarriereFreiheitsbutton, ListMap, KalenderFeedRefresh, RefreshLandscapeQuicklinks, RatingOverlay,
            PdfFullscreenView, NewGemeinde, MenuView, MapView, Logout, KioskView, Intro, Erkunden, BarriereFreiheitsDokument,
            AddBookmark, RemoveBookmark, Bookmark, BookmarkOut, WikitudeView, Settings, ResetSettings, Profil, Login, LogIn,
            CloseFullscreenBottomSheetWithResult,
        }

        public LoadContentEventArgs() { }

        public LoadContentEventArgs(SwitchTarget target)
        {
            Target = target;
        }

        public LoadContentEventArgs(SwitchTarget target, itemBase sourceItemData)
        {
            Target = target;
            SourceItemData = sourceItemData;
            // A start parameter (a gem2go link) names the function to open.
            if (sourceItemData is App.AppStartParameter startParameter) TargetFunktion = startParameter.Funktion;
        }

        public SwitchTarget Target { get; set; }
        public Gem2GoHttpConnection.Gem2GoFunktion TargetFunktion { get; set; }
        /// <summary>The function a login opens once it succeeds; undefined: none (the login view's own default).</summary>
        public Gem2GoHttpConnection.Gem2GoFunktion RedirectFunktion { get; set; } = Gem2GoHttpConnection.Gem2GoFunktion.undefined;
        public itemBase SourceItemData { get; set; }
        public itemBase SenderItem { get; set; }
        public IEnumerable<itemBase> SenderItems { get; set; }
        /// <summary>Set by requests the app makes by itself: they don't count as a user tap.</summary>
        public bool IgnoreUserTapped { get; set; }
        public bool HideBusyLoader { get; set; }
        public string Header { get; set; }
        public int KachelId { get; set; }
        public Guid KachelGid { get; set; }
        public int KachelPosition { get; set; }
        public int TypId { get; set; }
        public string TypeIds { get; set; }
        public bool ShowAdditionalFilter { get; set; }
        public DefaultListLayout DefaultLayoutTypId { get; set; }
        public int HnrId { get; set; }
        public int ProviderId { get; set; }
        public int SenderOnr { get; set; }
        public int LebenslageTypId { get; set; }
        public string LebenslagePageLk { get; set; }
        public string LebenslagePageContentId { get; set; }
        public bool Schnitzeljagd { get; set; }
        public mapViewData MapData { get; set; }
        public object ListData { get; set; }
        public object Filter { get; set; }
        public bool DeepLinkFromAppLinker { get; set; }
        public bool DestoryWebView { get; set; }
        public bool InApp { get; set; }
        /// <summary>Extra input for the screen opened, e.g. a registration code.</summary>
        public string AdditionalParameters { get; set; }
    }
}
