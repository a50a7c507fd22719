/*
 * Carries one event as a flat serializable record: name, preview and full text, coordinates,
 * address and contact strings, an attached file, image size, links, and lists of dates and types.
 * Every DataMember property stores into a private field through the base class's SetProperty, and
 * name writes the same field as bez. A few read-only members derive values from stored ones.
 * latitude and longitude parse the lat and lng strings, and dtBeginnDate converts beginndate to
 * local time. getOrtFilter overrides a base class hook by returning the trimmed adrort, computed
 * once and cached.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using QuaroRix.Data;
using QuaroRix.Sql;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonVeranstaltungListItem : jsonDataItem
    {
        private bool _groupdate;
        private bool _ganztaegigAnzeigen;
        private bool _showTime;
        private int _vagnr;
        /// <summary>
        /// Most string fields start as empty strings, so their getters return "" rather than null
        /// before a value is set. _planungsstatus, _datei, _dateisize, _dateibez, _externallink and
        /// _typtext have no initializer and start as null.
        /// </summary>
        private string _bez = string.Empty;
        private string _logo = string.Empty;
        private string _planungsstatus;
        private string _datei;
        private string _dateisize;
        private string _dateibez;
        private string _datum = string.Empty;
        private string _time = string.Empty;
        /// <summary>
        /// DateTime.MinValue marks a missing start; dtBeginnDate passes that marker through
        /// unconverted.
        /// </summary>
        private DateTime _beginndate = DateTime.MinValue;
        private string _text = string.Empty;
        private string _vorschautext = string.Empty;
        private string _adrstaettebez = string.Empty;
        private string _venue = string.Empty;
        private string _venuelink = string.Empty;
        private string _lat = string.Empty;
        private string _lng = string.Empty;
        private string _adrstrasse = string.Empty;
        private string _adrhnr = string.Empty;
        private string _adrplz = string.Empty;
        private string _adrort = string.Empty;
        private string _adrtel1 = string.Empty;
        private string _adrtel2 = string.Empty;
        private string _adremail = string.Empty;
        private string _adrlink = string.Empty;
        private string _adrlinkbez = string.Empty;
        private string _konAnrede = string.Empty;
        private string _kontitel = string.Empty;
        private string _konhtitel = string.Empty;
        private string _konvorname = string.Empty;
        private string _konnachname = string.Empty;
        private string _konveranstalter = string.Empty;
        private string _konstrasse = string.Empty;
        private string _konhnr = string.Empty;
        private string _konplz = string.Empty;
        private string _konort = string.Empty;
        private string _kontel1 = string.Empty;
        private string _kontel2 = string.Empty;
        private string _konemail = string.Empty;
        private string _konlink = string.Empty;
        private string _konlinkbez = string.Empty;
        private string _konobjlink = string.Empty;
        private string _konmitveranstalter = string.Empty;
        private string _konmitveranstalterlink = string.Empty;
        /// <summary>
        /// typs and dates start as empty lists, so entries can be added right away. _interessen,
        /// _typids and _dachverbaende below stay null until assigned.
        /// </summary>
        private List<VeranstaltungTyp> _typs = new List<VeranstaltungTyp>();
        private List<VeranstaltungDatum> _daten = new List<VeranstaltungDatum>();


        private string _dateiextension = string.Empty;
        private string _vorhtml = string.Empty;
        private string _mapicon = string.Empty;
        private string _mapicondesc = string.Empty;
        private string _shopurl = string.Empty;
        private string _anmeldeurl = string.Empty;
        private List<int> _interessen;
        private List<jsonTyp> _typids;
        private List<jsonTypoListItem> _dachverbaende;
        /// <summary>
        /// Without an initializer, this holds default(DateTime), which equals DateTime.MinValue.
        /// </summary>
        private DateTime _anmeldenbis;
        private bool _intern;
        private bool _redirect;
        private string _externallink;
        private string _typtext;
        private int _imgw;
        private int _imgh;
        private string _p;
        private int _gsonr;
        private int _reihung;
        /// <summary>
        /// null means the place filter has not been computed yet. getOrtFilter replaces it with a
        /// string, possibly empty, on first use, and never resets it.
        /// </summary>
        private string _ortfilter = null;

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        /// <summary>
        /// Reads and writes the same _bez field as bez, so both members always carry the same
        /// value, and both are DataMembers of the contract.
        /// </summary>
        [DataMember]
        [Obsolete]
        public string name
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public string logo
        {
            // A null or empty logo is returned as null, so every reader, including serialization,
            // sees null instead of the field's default of "".
            get { return string.IsNullOrEmpty(_logo) ? null : _logo; }
            set { SetProperty(ref _logo, value); }
        }

        /// <summary>
        /// datum and time are text as supplied. They are separate from the DateTime beginndate and
        /// the dates list, and nothing here derives one from the other.
        /// </summary>
        [DataMember]
        public string datum
        {
            get { return _datum; }
            set { SetProperty(ref _datum, value); }
        }

        [DataMember]
        public string time
        {
            get { return _time; }
            set { SetProperty(ref _time, value); }
        }

        /// <summary>
        /// Stored as delivered, without conversion; dtBeginnDate gives the local-time view.
        /// </summary>
        [DataMember]
        public DateTime beginndate
        {
            get { return _beginndate; }
            set { SetProperty(ref _beginndate, value); }
        }

        [DataMember]
        public string text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        [DataMember]
        public string vorschautext
        {
            get { return _vorschautext; }
            set { SetProperty(ref _vorschautext, value); }
        }

        [DataMember]
        public string adrstaettebez
        {
            get { return _adrstaettebez; }
            set { SetProperty(ref _adrstaettebez, value); }
        }

        [DataMember]
        public string venue
        {
            get { return _venue; }
            set { SetProperty(ref _venue, value); }
        }

        [DataMember]
        public string venuelink
        {
            get { return _venuelink; }
            set { SetProperty(ref _venuelink, value); }
        }

        /// <summary>
        /// Coordinates are kept as strings. latitude and longitude parse them through
        /// doubleFromString on each read, so the stored text is what gets serialized.
        /// </summary>
        [DataMember]
        public string lat
        {
            get { return _lat; }
            set { SetProperty(ref _lat, value); }
        }

        [DataMember]
        public string lng
        {
            get { return _lng; }
            set { SetProperty(ref _lng, value); }
        }

        [DataMember]
        public string adrstrasse
        {
            get { return _adrstrasse; }
            set { SetProperty(ref _adrstrasse, value); }
        }

        [DataMember]
        public string adrhnr
        {
            get { return _adrhnr; }
            set { SetProperty(ref _adrhnr, value); }
        }

        [DataMember]
        public string adrplz
        {
            get { return _adrplz; }
            set { SetProperty(ref _adrplz, value); }
        }

        /// <summary>
        /// adrort also feeds getOrtFilter, but only its value at the first call to that method
        /// counts, because the result is cached.
        /// </summary>
        [DataMember]
        public string adrort
        {
            get { return _adrort; }
            set { SetProperty(ref _adrort, value); }
        }

        [DataMember]
        public string adrtel1
        {
            get { return _adrtel1; }
            set { SetProperty(ref _adrtel1, value); }
        }

        [DataMember]
        public string adrtel2
        {
            get { return _adrtel2; }
            set { SetProperty(ref _adrtel2, value); }
        }

        [DataMember]
        public string adremail
        {
            get { return _adremail; }
            set { SetProperty(ref _adremail, value); }
        }

        [DataMember]
        public string adrlink
        {
            get { return _adrlink; }
            set { SetProperty(ref _adrlink, value); }
        }

        [DataMember]
        public string adrlinkbez
        {
            get { return _adrlinkbez; }
            set { SetProperty(ref _adrlinkbez, value); }
        }

        [DataMember]
        public string konAnrede
        {
            get { return _konAnrede; }
            set { SetProperty(ref _konAnrede, value); }
        }

        [DataMember]
        public string kontitel
        {
            get { return _kontitel; }
            set { SetProperty(ref _kontitel, value); }
        }

        [DataMember]
        public string konhtitel
        {
            get { return _konhtitel; }
            set { SetProperty(ref _konhtitel, value); }
        }

        [DataMember]
        public string konvorname
        {
            get { return _konvorname; }
            set { SetProperty(ref _konvorname, value); }
        }

        [DataMember]
        public string konnachname
        {
            get { return _konnachname; }
            set { SetProperty(ref _konnachname, value); }
        }

        [DataMember]
        public string konveranstalter
        {
            get { return _konveranstalter; }
            set { SetProperty(ref _konveranstalter, value); }
        }

        [DataMember]
        public string konstrasse
        {
            get { return _konstrasse; }
            set { SetProperty(ref _konstrasse, value); }
        }

        [DataMember]
        public string konhnr
        {
            get { return _konhnr; }
            set { SetProperty(ref _konhnr, value); }
        }

        [DataMember]
        public string konplz
        {
            get { return _konplz; }
            set { SetProperty(ref _konplz, value); }
        }

        [DataMember]
        public string konort
        {
            get { return _konort; }
            set { SetProperty(ref _konort, value); }
        }

        [DataMember]
        public string kontel1
        {
            get { return _kontel1; }
            set { SetProperty(ref _kontel1, value); }
        }

        [DataMember]
        public string kontel2
        {
            get { return _kontel2; }
            set { SetProperty(ref _kontel2, value); }
        }

        [DataMember]
        public string konemail
        {
            get { return _konemail; }
            set { SetProperty(ref _konemail, value); }
        }

        [DataMember]
        public string konlink
        {
            get { return _konlink; }
            set { SetProperty(ref _konlink, value); }
        }

        [DataMember]
        public string konlinkbez
        {
            get { return _konlinkbez; }
            set { SetProperty(ref _konlinkbez, value); }
        }

        [DataMember]
        public string konobjlink
        {
            get { return _konobjlink; }
            set { SetProperty(ref _konobjlink, value); }
        }

        [DataMember]
        public string konmitveranstalter
        {
            get { return _konmitveranstalter; }
            set { SetProperty(ref _konmitveranstalter, value); }
        }

        [DataMember]
        public string konmitveranstalterlink
        {
            get { return _konmitveranstalterlink; }
            set { SetProperty(ref _konmitveranstalterlink, value); }
        }

        /// <summary>
        /// Holds VeranstaltungTyp entries, each a typbez and typid. typids below holds jsonTyp
        /// entries instead, which can also decode their extraData.
        /// </summary>
        [DataMember]
        public List<VeranstaltungTyp> typs
        {
            get { return _typs; }
            set { SetProperty(ref _typs, value); }
        }

        /// <summary>
        /// Serialized under the name dates although the field is _daten. Each entry formats its own
        /// range through its ToString, using that entry's IsList and format-string settings.
        /// </summary>
        [DataMember]
        public List<VeranstaltungDatum> dates
        {
            get { return _daten; }
            set { SetProperty(ref _daten, value); }
        }

        [DataMember]
        public bool groupdate
        {
            get { return _groupdate; }
            set { SetProperty(ref _groupdate, value); }
        }

        [DataMember]
        public bool ganztaegiganzeigen
        {
            get { return _ganztaegigAnzeigen; }
            set { SetProperty(ref _ganztaegigAnzeigen, value); }
        }

        [DataMember]
        public bool showtime
        {
            get { return _showTime; }
            set { SetProperty(ref _showTime, value); }
        }

        [DataMember]
        public int vagnr
        {
            get { return _vagnr; }
            set { SetProperty(ref _vagnr, value); }
        }

        [DataMember]
        public string planungsstatus
        {
            get { return _planungsstatus; }
            set { SetProperty(ref _planungsstatus, value); }
        }

        /// <summary>
        /// The datei strings are stored as given, and dateisize is text, not a number. All of them
        /// except dateiextension start as null.
        /// </summary>
        [DataMember]
        public string datei
        {
            get { return _datei; }
            set { SetProperty(ref _datei, value); }
        }

        [DataMember]
        public string dateisize
        {
            get { return _dateisize; }
            set { SetProperty(ref _dateisize, value); }
        }

        [DataMember]
        public string dateibez
        {
            get { return _dateibez; }
            set { SetProperty(ref _dateibez, value); }
        }

        [DataMember]
        public string dateiextension
        {
            get { return _dateiextension; }
            set { SetProperty(ref _dateiextension, value); }
        }

        /// <summary>
        /// Not a DataMember, so it is left out of the data contract and recomputed from lng on
        /// every read. What empty or unparsable text yields is decided by doubleFromString.
        /// </summary>
        public double longitude
        {
            get { return doubleFromString(lng); }
        }
        public double latitude
        {
            get { return doubleFromString(lat); }
        }

        [DataMember]
        public string vorhtml
        {
            get { return _vorhtml; }
            set { SetProperty(ref _vorhtml, value); }
        }

        public DateTime dtBeginnDate
        {
            get
            {
                // MinValue is returned unchanged instead of being converted, because ToLocalTime
                // would shift it by the local offset, to 01:00 on that first day in a UTC+1 zone,
                // and comparisons against DateTime.MinValue would then fail.
                return beginndate == DateTime.MinValue ? DateTime.MinValue : beginndate.ToLocalTime();
            }
        }

        [DataMember]
        public string mapicon
        {
            get { return _mapicon; }
            set { SetProperty(ref _mapicon, value); }
        }

        [DataMember]
        public string mapicondesc
        {
            get { return _mapicondesc; }
            set { SetProperty(ref _mapicondesc, value); }
        }

        [DataMember]
        public string shopurl
        {
            get { return _shopurl; }
            set { SetProperty(ref _shopurl, value); }
        }

        [DataMember]
        public string anmeldeurl
        {
            get { return _anmeldeurl; }
            set { SetProperty(ref _anmeldeurl, value); }
        }

        /// <summary>
        /// interessen, typids and dachverbaende are null until assigned, so readers must check for
        /// null before iterating.
        /// </summary>
        [DataMember]
        public List<int> interessen
        {
            get { return _interessen; }
            set { SetProperty(ref _interessen, value); }
        }

        [DataMember]
        public List<jsonTyp> typids
        {
            get { return _typids; }
            set { SetProperty(ref _typids, value); }
        }

        [DataMember]
        public List<jsonTypoListItem> dachverbaende
        {
            get { return _dachverbaende; }
            set { SetProperty(ref _dachverbaende, value); }
        }

        /// <summary>
        /// Returned as stored, without the local-time conversion that dtBeginnDate applies to
        /// beginndate.
        /// </summary>
        [DataMember]
        public DateTime anmeldenbis
        {
            get { return _anmeldenbis; }
            set { SetProperty(ref _anmeldenbis, value); }
        }

        /// <summary>
        /// intern and redirect are plain flags that default to false; externallink below starts as
        /// null.
        /// </summary>
        [DataMember]
        public bool intern
        {
            get { return _intern; }
            set { SetProperty(ref _intern, value); }
        }

        [DataMember]
        public bool redirect
        {
            get { return _redirect; }
            set { SetProperty(ref _redirect, value); }
        }

        [DataMember]
        public string externallink
        {
            get { return _externallink; }
            set { SetProperty(ref _externallink, value); }
        }

        [DataMember]
        public string typtext
        {
            get { return _typtext; }
            set { SetProperty(ref _typtext, value); }
        }

        /// <summary>
        /// imgw and imgh are plain integers that default to zero when no size is set.
        /// </summary>
        [DataMember]
        public int imgw
        {
            get { return _imgw; }
            set { SetProperty(ref _imgw, value); }
        }

        [DataMember]
        public int imgh
        {
            get { return _imgh; }
            set { SetProperty(ref _imgh, value); }
        }

        [DataMember]
        public string p
        {
            get { return _p; }
            set { SetProperty(ref _p, value); }
        }

        [DataMember]
        public int gsonr
        {
            get { return _gsonr; }
            set { SetProperty(ref _gsonr, value); }
        }

        [DataMember]
        public int reihung
        {
            get { return _reihung; }
            set { SetProperty(ref _reihung, value); }
        }

        /// <summary>
        /// Returns adrort trimmed, or an empty string when adrort is null, empty or whitespace. The
        /// result is cached in _ortfilter on the first call, so changing adrort afterwards does not
        /// change what this returns. Example: an adrort of three spaces gives "".
        /// </summary>
        protected override string getOrtFilter()
        {
            if (_ortfilter == null)
            {
                _ortfilter = !string.IsNullOrWhiteSpace(adrort) ? adrort.Trim() : "";
            }

            return _ortfilter;

        }

    }
}
