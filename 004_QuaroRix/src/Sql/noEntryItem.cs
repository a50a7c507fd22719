using QuaroRix.Json;

namespace QuaroRix.Sql
{
    /// <summary>
    /// A placeholder row of a list that has no entries (or a hint below them): text, optional
    /// explanation, link text and image or icon, set by the list itself.
    /// </summary>
    public class noEntryItem : itemBase
    {
        private string _Bezeichnung;
        private string _VorschauText;
        private string _LinkText;
        private string _Foto;

        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public string VorschauText { get => _VorschauText; set => SetProperty(ref _VorschauText, value); }
        public string LinkText { get => _LinkText; set => SetProperty(ref _LinkText, value); }
        public string Foto { get => _Foto; set => SetProperty(ref _Foto, value); }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            return VorschauText;
        }

        protected override string getImage()
        {
            return Foto;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            return false;
        }
    }
}
