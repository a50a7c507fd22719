using QuaroRix.Json;

namespace QuaroRix.Sql
{
    /// <summary>
    /// Which step of the first start IntroStartView shows (IntroPage), for which municipality
    /// (GemeindeItem), and whether the step can be left with back. The welcome page is Default,
    /// also named Start, the name the back handler reads.
    /// </summary>
    public class introItem : itemBase
    {
        public enum eIntroPage { Default, Start = Default, Auswahl, Uebersicht, ListView, Panel, Gemeinde, NewGemeinde, Push, Overlay }

        private eIntroPage _IntroPage = eIntroPage.Default;
        private gemeindeListItem _GemeindeItem;
        private bool _HideBackButton;

        public eIntroPage IntroPage { get => _IntroPage; set => SetProperty(ref _IntroPage, value); }
        public gemeindeListItem GemeindeItem { get => _GemeindeItem; set => SetProperty(ref _GemeindeItem, value); }
        public bool HideBackButton { get => _HideBackButton; set => SetProperty(ref _HideBackButton, value); }

        protected override string getTitle()
        {
            return GemeindeItem?.Name;
        }

        protected override string getSubTitle()
        {
            return null;
        }

        protected override string getImage()
        {
            return GemeindeItem?.FavImage;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            return false;
        }
    }
}
