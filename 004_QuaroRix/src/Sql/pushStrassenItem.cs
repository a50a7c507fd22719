/*
 * Models the street and interest catalogue used to set up push subscriptions, plus a record of a
 * chosen street and house number. pushStrassen is the root: its loadJsonData copies onr and the
 * server's last-modified date from a jsonPushStrassen. It then rebuilds one pushStrassenItem per
 * street and one pushInteressenItem per interest, each loaded with the root's Gnr. Street entries
 * fill their pushStrassenHnr house numbers only when loaded through the overload with force set,
 * which the root never calls. pushStrassenSaveItem is filled by assigning its properties, since
 * its JSON load always fails.
 */
using QuaroRix.Json;


namespace QuaroRix.Sql {
    /// <summary>
    /// Strassen Eintrag für Pushservice Abfrage
    /// </summary>
    public class pushStrassenHnr : itemBase {
        private string _Bezeichnung;
        /// <summary>
        /// Bezeichnung der Hausnummer / Hausnummerbereich
        /// </summary>
        public string Bezeichnung {
            get {
                return _Bezeichnung;
            }
            set {
                SetProperty(ref _Bezeichnung, value);
            }
        }
        private int _StrassenId;
        /// <summary>
        /// StrassenId
        /// </summary>
        public int StrassenId {
            get { return _StrassenId; }
            set { SetProperty(ref _StrassenId, value); }
        }

        /// <summary>
        /// A house number entry shows only its label as title, with no subtitle or image.
        /// </summary>
        protected override string getImage() {
            return null;
        }

        protected override string getSubTitle() {
            return null;
        }

        protected override string getTitle() {
            return this.Bezeichnung;
        }

        /// <summary>
        /// Accepts only a jsonMuellkalenderStrassenHnr. The house number or range label becomes the
        /// title, and onr and the street id are copied as they are. Other types return false.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source) {
            if (source is jsonMuellkalenderStrassenHnr) {
                jsonMuellkalenderStrassenHnr jsonItem = source as jsonMuellkalenderStrassenHnr;
                //Werte setzen
                this.Bezeichnung = jsonItem.bez;
                this.onr = jsonItem.onr;
                this.StrassenId = jsonItem.strassenid;

                return true;
            } else
                return false;
        }
    }

    /// <summary>
    /// Strassen Eintrag für Pushservice Abfrage
    /// </summary>
    public class pushStrassenItem : itemBase {
        private string _Bezeichnung;
        /// <summary>
        /// Bezeichnung
        /// </summary>
        public string Bezeichnung {
            get {
                return _Bezeichnung;
            }
            set {
                SetProperty(ref _Bezeichnung, value);
            }
        }
        private string _Fraktion;
        /// <summary>
        /// Fraktion
        /// </summary>
        public string Fraktion {
            get {
                return _Fraktion;
            }
            set {
                SetProperty(ref _Fraktion, value);
            }
        }
        private string _Ort;
        /// <summary>
        /// Ort
        /// </summary>
        public string Ort {
            get {
                return _Ort;
            }
            set {
                SetProperty(ref _Ort, value);
            }
        }
        private string _Plz;
        /// <summary>
        /// Plz
        /// </summary>
        public string Plz {
            get {
                return _Plz;
            }
            set {
                SetProperty(ref _Plz, value);
            }
        }
        private List<pushStrassenHnr> _Hnrs;
        /// <summary>
        /// Zugehörige Hausnummern
        /// </summary>
        public List<pushStrassenHnr> Hnrs {
            get {
                return _Hnrs;
            }
            set {
                SetProperty(ref _Hnrs, value);
            }
        }

        /// <summary>
        /// Only Bezeichnung is shown; Fraktion, Ort and Plz are carried as data.
        /// </summary>
        protected override string getImage() {
            return null;
        }

        protected override string getSubTitle() {
            return null;
        }

        protected override string getTitle() {
            return this.Bezeichnung;
        }

        /// <summary>
        /// Always passes force false. A call through this override copies the street fields but
        /// leaves Hnrs as it was, which is null on a new item.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source) {
            return loadJsonData(jsonIsList, source, false);
        }

        /// <summary>
        /// Protected, so only this class or a subclass can request house numbers with force true;
        /// the default of false matches the two-argument override. Returns false and changes
        /// nothing when the source is not a jsonMuellkalenderStrassen.
        /// </summary>
        protected bool loadJsonData(bool jsonIsList, jsonDataItem source, bool force = false) {
            if (source is jsonMuellkalenderStrassen) {
                jsonMuellkalenderStrassen jsonItem = source as jsonMuellkalenderStrassen;
                //Werte setzen
                this.Bezeichnung = jsonItem.bez;
                this.Fraktion = jsonItem.fraktion;
                this.Ort = jsonItem.ort;
                this.Plz = jsonItem.plz;
                this.onr = jsonItem.onr;
                // A fresh list replaces any earlier one, so loading twice with force never
                // duplicates house numbers.
                if (force) {
                    //HausNummer Übertragen
                    this.Hnrs = new List<pushStrassenHnr>();
                    // Each house number is loaded with this street's Gnr and the list flag fixed
                    // to false. jsonItem.hnrs has to be non-null when force is set, as foreach
                    // does not accept null.
                    foreach (jsonMuellkalenderStrassenHnr hnr in jsonItem.hnrs) {
                        pushStrassenHnr item = new();
                        item.loadFromJson(Gnr, false, hnr);
                        this.Hnrs.Add(item);
                    }
                }
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Strassen und Interessen Eintrag für Pushservice
    /// </summary>
    public class pushStrassen : itemBase {
        private List<pushStrassenItem> _strassen;
        /// <summary>
        /// Liste von Strassen
        /// </summary>
        public List<pushStrassenItem> Strassen {
            get {
                return _strassen;
            }
            set {
                SetProperty(ref _strassen, value);
            }
        }
        private List<pushInteressenItem> _interessen;
        /// <summary>
        /// Liste von Interessen
        /// </summary>
        public List<pushInteressenItem> Interessen {
            get {
                return _interessen;
            }
            set {
                SetProperty(ref _interessen, value);
            }
        }
        /// <summary>
        /// Copied from lastModifyDate of the JSON on every load.
        /// </summary>
        private DateTime _lastModified;
        /// <summary>
        /// LastModified Datum vom Server
        /// </summary>
        public DateTime LastModified {
            get {
                return _lastModified;
            }
            set {
                SetProperty(ref _lastModified, value);
            }
        }

        protected override string getImage() {
            return null;
        }

        protected override string getSubTitle() {
            return null;
        }

        /// <summary>
        /// The root has no display title; it serves as a container for the two lists.
        /// </summary>
        protected override string getTitle() {
            return null;
        }

        /// <summary>
        /// Returns false for anything but a jsonPushStrassen. Both the streets and interests lists
        /// of the JSON must be non-null, because each is walked with foreach.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source) {
            if (source is jsonPushStrassen) {
                jsonPushStrassen jsonStrassen = source as jsonPushStrassen;
                //Basisdaten übertragen
                this.onr = jsonStrassen.onr;
                this.LastModified = jsonStrassen.lastModifyDate;
                //Strassen übertragen
                this.Strassen = new List<pushStrassenItem>();
                // The street list is rebuilt on every load, so earlier streets are dropped rather
                // than merged.
                foreach (jsonMuellkalenderStrassen jsonStr in jsonStrassen.strassen) {
                    pushStrassenItem str = new pushStrassenItem();
                    // Each street is loaded with the root's Gnr and the list flag false. The root
                    // never calls the forced overload, so house numbers are not requested here.
                    str.loadFromJson(Gnr, false, jsonStr);
                    this.Strassen.Add(str);
                }
                //Interessen ausfüllen
                this.Interessen = new List<pushInteressenItem>();
                // Like the streets, the interests list is replaced on each load, and every entry
                // takes the root's Gnr.
                foreach (jsonInteressenItem jsonInt in jsonStrassen.interessen) {
                    pushInteressenItem pii = new pushInteressenItem();
                    pii.loadFromJson(Gnr, false, jsonInt);
                    this.Interessen.Add(pii);
                }
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Interessen Eintrag für Pushservice Abfrage
    /// </summary>
    public class pushInteressenItem : itemBase {
        private string _Bezeichnung;
        /// <summary>
        /// Bezeichnung
        /// </summary>
        public string Bezeichnung {
            get {
                return _Bezeichnung;
            }
            set {
                SetProperty(ref _Bezeichnung, value);
            }
        }
        private bool _IsStandard;
        /// <summary>
        /// Ob es sich um den Standard handelt
        /// </summary>
        public bool IsStandard {
            get {
                return _IsStandard;
            }
            set {
                SetProperty(ref _IsStandard, value);
            }
        }
        /// <summary>
        /// Not part of the JSON, so it is false on a new interest until code sets it.
        /// </summary>
        private bool _inUse;
        /// <summary>
        /// Marker, ob Interesse ausgewählt ist
        /// </summary>
        public bool inUse {
            get {
                return _inUse;
            }
            set {
                SetProperty(ref _inUse, value);
            }
        }
        private string _GSBezeichnung;
        /// <summary>
        /// Bezeichnung der gsonr
        /// </summary>
        public string GSBezeichnung {
            get {
                return _GSBezeichnung;
            }
            set {
                SetProperty(ref _GSBezeichnung, value);
            }
        }
        /// <summary>
        /// Paired with GSBezeichnung; both come from gsonr and gsbez of the same JSON entry.
        /// </summary>
        private int _GsOnr;
        /// <summary>
        /// GsONr
        /// </summary>
        public int GsOnr {
            get {
                return _GsOnr;
            }
            set {
                SetProperty(ref _GsOnr, value);
            }
        }

        protected override string getImage() {
            return null;
        }

        protected override string getSubTitle() {
            return null;
        }

        protected override string getTitle() {
            return this.Bezeichnung;
        }

        /// <summary>
        /// Copies the label, onr, the standard flag, and the gsonr number with its label. inUse is
        /// left alone, so a reload keeps an existing selection. Other JSON types return false.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source) {
            if (source is jsonInteressenItem) {
                jsonInteressenItem jsonItem = source as jsonInteressenItem;
                //Werte setzen
                this.Bezeichnung = jsonItem.bez;
                this.onr = jsonItem.onr;
                this.IsStandard = jsonItem.isStandard;
                this.GSBezeichnung = jsonItem.gsbez;
                this.GsOnr = jsonItem.gsonr;
                return true;
            } else
                return false;
        }
    }

    /// <summary>
    /// Item zum Speichern von ausgewählten Strasssen und Housnummer
    /// </summary>
    public class pushStrassenSaveItem : itemBase {
        private string _StrBezeichnung;
        public string StrBezeichnung {
            get {
                return _StrBezeichnung;
            }
            set {
                SetProperty(ref _StrBezeichnung, value);
            }
        }
        private string _HnrBezeichnung;
        public string HnrBezeichnung {
            get {
                return _HnrBezeichnung;
            }
            set {
                SetProperty(ref _HnrBezeichnung, value);
            }
        }
        private string _HnrOnr;
        public string HnrOnr {
            get {
                return _HnrOnr;
            }
            set {
                SetProperty(ref _HnrOnr, value);
            }
        }

        /// <summary>
        /// The save item has no title, subtitle or image of its own, so showing it through the base
        /// class yields nulls.
        /// </summary>
        protected override string getImage() {
            return null;
        }

        protected override string getSubTitle() {
            return null;
        }

        protected override string getTitle() {
            return null;
        }

        /// <summary>
        /// Always returns false, so this item cannot be filled from JSON; its strings are set by
        /// assigning the properties directly.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source) {
            return false;
        }
    }

}
