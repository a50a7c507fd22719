/*
 * Maps a point-of-interest category between JSON and the local SQLite store, building its list of
 * child poiItem entries when loaded. loadJsonData copies the category fields from a
 * jsonPoiKatListItem and loads each contained POI through that POI's own loadFromJson, passing the
 * same Gnr and list flag. The base class reads the display title and image through the getTitle
 * and getImage overrides. katIdAsInt parses katid and caches the result on first read.
 */
using QuaroRix.Json;
using SQLite;

namespace QuaroRix.Sql {
    /// <summary>
    /// POI Kategorie
    /// </summary>
    public class poiKat : itemBase {
        private string _bez;
        /// <summary>
        /// Bezeichnung
        /// </summary>
        public string bez {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }
        private string _katid;
        /// <summary>
        /// Kategorie Id
        /// </summary>
        public string katid {
            get { return _katid; }
            set { SetProperty(ref _katid, value); }
        }
        private string _color;
        /// <summary>
        /// Farbe in HTML
        /// </summary>
        public string color {
            get { return _color; }
            set { SetProperty(ref _color, value); }
        }
        private string _icon;
        /// <summary>
        /// Icon-Dateiname
        /// </summary>
        public string icon {
            get { return _icon; }
            set { SetProperty(ref _icon, value); }
        }
        /// <summary>
        /// Farbe
        /// </summary>
        public Microsoft.Maui.Graphics.Color Farbe {
            get {
                // Computed on every read from the color string through the base getColor; it has
                // no setter and is not stored separately.
                return getColor(color);
            }
        }
        private int _themaReihung;
        /// <summary>
        /// Themereihung
        /// </summary>
        public int themaReihung {
            get { return _themaReihung; }
            set { SetProperty(ref _themaReihung, value); }
        }

        /// <summary>
        /// POIs
        /// </summary>
        private List<poiItem> _pois;
        /// <summary>
        /// Assigned directly rather than through SetProperty, unlike the other fields of this
        /// class.
        /// </summary>
        public List<poiItem> pois {
            get {
                return _pois;
            }
            set {
                _pois = value;
            }
        }

        /// <summary>
        /// Flag, ob Kategorie Bewertungen unterstützt
        /// </summary>
        public bool HasRatings { get { return false; } }

        /// <summary>
        /// Wert der KatId in Ganzzahlig
        /// </summary>
        private int _katIdAsInt;
        /// <summary>
        /// Zero doubles as the not-yet-parsed marker. A katid of "12" parses once to 12 and is then
        /// cached. A katid that fails to parse, or is "0", leaves zero and is parsed again on every
        /// read. Ignore keeps this property out of the table mapping.
        /// </summary>
        [Ignore]
        public int katIdAsInt {
            get {
                if (_katIdAsInt == 0) {
                    int.TryParse(this.katid, out _katIdAsInt);
                }
                return _katIdAsInt;
            }
        }

        protected override string getTitle() {
            return this.bez;
        }

        protected override string getSubTitle() {
            return null;
        }

        protected override string getImage() {
            return this.icon;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source) {
            if (source is jsonPoiKatListItem) {
                jsonPoiKatListItem jsonData = source as jsonPoiKatListItem;
                this.bez = jsonData.bez;
                this.katid = jsonData.katid;
                this.color = jsonData.color;
                this.icon = jsonData.icon;
                this.themaReihung = jsonData.themaReihung;
                // Cleared first, so a category whose JSON has no POIs or an empty POI list ends
                // with null rather than an empty list or stale entries.
                this.pois = null;
                if (jsonData.pois != null && jsonData.pois.Count > 0) {
                    this.pois = new List<poiItem>();
                    foreach (jsonPoiListItem jsonPoi in jsonData.pois) {
                        poiItem item = new poiItem();
                        item.loadFromJson(Gnr, jsonIsList, jsonPoi);
                        this.pois.Add(item);
                    }
                }
                return true;
            }
            else
                return false;
        }


    }
}
