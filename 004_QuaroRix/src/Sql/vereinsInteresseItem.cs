/*
 * Maps a jsonVereinsInteresse record onto an itemBase-derived item holding a name, member count,
 * interest flag, event and news counts and a date. loadJsonData fills these fields and returns
 * false for any other source type, leaving the item unchanged. The title comes from Bezeichnung
 * and the subtitle from GelbeseiteName.
 */
using SQLite;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class vereinsInteresseItem : itemBase
    {
        private string _Bezeichnung;
        private int _Members;
        private bool _HasInteresse;
        private int _VeranstaltungsCount;
        private int _NewsCount;
        private string _Datum;
        private string _GelbeseiteName;

        public string Bezeichnung
        {
            get => _Bezeichnung;
            set => SetProperty(ref _Bezeichnung, value);
        }

        public int Members
        {
            get => _Members;
            set => SetProperty(ref _Members, value);
        }

        public bool HasInteresse
        {
            get => _HasInteresse;
            set => SetProperty(ref _HasInteresse, value);
        }

        public int VeranstaltungsCount
        {
            get => _VeranstaltungsCount;
            set => SetProperty(ref _VeranstaltungsCount, value);
        }

        public int NewsCount
        {
            get => _NewsCount;
            set => SetProperty(ref _NewsCount, value);
        }

        public string Datum
        {
            get => _Datum;
            set => SetProperty(ref _Datum, value);
        }

        /// <summary>
        /// loadJsonData does not assign this field, so the subtitle stays null unless a caller sets
        /// it.
        /// </summary>
        public string GelbeseiteName {
            get => _GelbeseiteName;
            set => SetProperty(ref _GelbeseiteName, value);
        }

        /// <summary>
        /// Returns null for every instance, so items of this type never supply an image.
        /// </summary>
        protected override string getImage()
        {
            return null;
        }

        protected override string getSubTitle()
        {
            return GelbeseiteName;
        }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        /// <summary>
        /// Every mapped field is overwritten on a successful load, and jsonIsList has no effect
        /// here.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonVereinsInteresse)
            {
                jsonVereinsInteresse item = source as jsonVereinsInteresse;
                Bezeichnung = item.bez;
                Members = item.members;
                VeranstaltungsCount = item.veranstaltungsCount;
                NewsCount = item.newsCount;
                HasInteresse = item.hasInteresse;
                Datum = item.datum;
                return true;
            }
            return false;
        }
    }
}
