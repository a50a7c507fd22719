/*
 * Holds one municipality of the town list, filled by loadJsonData from a jsonGemeindeInfo after
 * the base class has taken over the ids. Name feeds the title and the lower-case search key, Plz
 * the subtitle and FavImage the image.
 */
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    /// <summary>
    /// A municipality of the town list (table gemeindeListItem); searchModifiedOrtname is the
    /// lower-case name the town search matches against.
    /// </summary>
    public class gemeindeListItem : itemBase
    {
        private string _Name;
        private string _Plz;
        private int _Blnr;
        private bool _HasApp;
        private string _FavImage;
        private bool _HasAmtswege;
        private bool _HasMapfinder;

        /// <summary>
        /// searchModifiedOrtname is computed from Name, so each set also announces a change of it.
        /// </summary>
        public string Name { get => _Name; set { SetProperty(ref _Name, value); OnPropertyChanged(nameof(searchModifiedOrtname)); } }
        public string Plz { get => _Plz; set => SetProperty(ref _Plz, value); }
        public int Blnr { get => _Blnr; set => SetProperty(ref _Blnr, value); }
        public bool HasApp { get => _HasApp; set => SetProperty(ref _HasApp, value); }
        public string FavImage { get => _FavImage; set => SetProperty(ref _FavImage, value); }
        public bool HasAmtswege { get => _HasAmtswege; set => SetProperty(ref _HasAmtswege, value); }
        public bool HasMapfinder { get => _HasMapfinder; set => SetProperty(ref _HasMapfinder, value); }

        /// <summary>The device location a nearby search found the town from.</summary>
        [SQLite.Ignore]
        public App.GpsLocation gpsLocation { get; set; }

        /// <summary>
        /// Null when Name is null; for example "Linz" gives "linz".
        /// </summary>
        [SQLite.Ignore]
        public string searchModifiedOrtname { get => Name?.ToLowerInvariant(); }

        protected override string getTitle()
        {
            return Name;
        }

        protected override string getSubTitle()
        {
            return Plz;
        }

        protected override string getImage()
        {
            return FavImage;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonGemeindeInfo json)
            {
                // ortname wins; bez is used only when ortname is null, not when it is empty.
                Name = json.ortname ?? json.bez;
                Plz = json.plz;
                Blnr = json.blnr;
                HasApp = json.hasapp;
                HasAmtswege = json.hasamtswege;
                HasMapfinder = json.hasmapfinder;
                FavImage = json.stdfoto;
                // Latitude and Longitude belong to the base class, where they start as NaN.
                Latitude = json.latitude;
                Longitude = json.longitude;
                return true;
            }

            // Other source types return false and leave the fields unchanged.
            return false;
        }
    }
}
