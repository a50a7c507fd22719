using QuaroRix.Json;
using SQLite;


namespace QuaroRix.Sql {
    /// <summary>
    /// Push Kachel
    /// </summary>
    public class pushItem : itemBase {
        private Guid _kachelGid;
        /// <summary>
        /// Kachel Id
        /// </summary>
        public Guid kachelGid {
            get { return _kachelGid; }
            set { SetProperty(ref _kachelGid, value); }
        }
        private string _bez;
        /// <summary>
        /// Kachel Bezeichnung
        /// </summary>
        public string bez {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }
        private int _funktiontypid;
        /// <summary>
        /// Kachel Funktionstyp (von Push)
        /// </summary>
        public int funktiontypid {
            get { return _funktiontypid; }
            set { SetProperty(ref _funktiontypid, value); }
        }
        private int _position;
        /// <summary>
        /// Kachel Position
        /// </summary>
        public int position {
            get { return _position; }
            set { SetProperty(ref _position, value); }
        }
        private string _gruppenName;
        /// <summary>
        /// Gruppenname
        /// </summary>
        public string gruppenName {
            get { return _gruppenName; }
            set { SetProperty(ref _gruppenName, value); }
        }
        private PushSourceType _sourceType;
        /// <summary>
        /// Datenquelle welche Type
        /// Tag oder Interesse
        /// </summary>
        public PushSourceType sourceType {
            get {
                return _sourceType;
            }
            set {
                SetProperty(ref _sourceType, value);
            }
        }
        /// <summary>
        /// Gibt an von welcher Onr die Daten im der Standard Typo (data.item übertragen wurden
        /// wird nur für die Interessen verwendet!!!
        /// </summary>
        [Ignore]
        public int standardTypoOnr { get; set; }
        /// <summary>
        /// The title is the tile name loaded from icontext.
        /// </summary>
        protected override string getTitle() {
            return this.bez;
        }

        protected override string getSubTitle() {
            return null;
        }

        protected override string getImage() {
            return null;
        }

        /// <summary>
        /// Returns false for any source that is not a jsonPushListItem; gruppenName, sourceType and
        /// standardTypoOnr are never set here.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source) {
            if (source is jsonPushListItem) {
                jsonPushListItem jsonData = source as jsonPushListItem;
                // The tile's name comes from the JSON icontext field, not from a field called bez.
                this.bez = jsonData.icontext;
                this.funktiontypid = jsonData.funktiontypid;
                this.position = jsonData.position;
                this.kachelGid = jsonData.kachelgid;
                return true;
            }
            else
                return false;
        }

    }
}
