/*
 * Holds one record of 81 DataMember properties, each a private field exposed through a getter and
 * a SetProperty setter, for a serializer that honours DataContract. The members fall into groups
 * by name prefix: plain text members, coordinates in two forms, the adr, vor and kon groups, two
 * numbered kon sets, two flags and the datei members. Nothing in the class validates, converts or
 * links one member to another. Every value is exactly what the data or a caller put there.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A sight with address, contacts and opening hours.
    /// </summary>
    [DataContract]
    public class jsonSehenswuerdigkeitListItem : jsonDataItem
    {
        /// <summary>
        /// No field has an initializer. Until the data or a setter supplies a value, strings are
        /// null, the int is 0, doubles are 0.0 and bools are false, and a key missing from the data
        /// leaves these defaults in place.
        /// </summary>
        private string _bez;
        private string _text;
        private string _kurztext;
        private string _logo;
        /// <summary>
        /// _open is an int, not a bool, so it holds whatever integer the data sends; this class
        /// gives no meaning to particular values.
        /// </summary>
        private int _open;
        private string _oeffnungszeiten;
        private string _oeffnungszeitenue;
        private string _opentext;
        /// <summary>
        /// Coordinates are kept twice: as strings in _lat and _lng, and as doubles in _latitude and
        /// _longitude. The two pairs are independent, so setting one pair leaves the other
        /// unchanged and the two can disagree.
        /// </summary>
        private string _lat;
        private string _lng;
        private double _latitude;
        private double _longitude;
        /// <summary>
        /// Twelve fields carry the adr prefix, from _adrvorname to _adrlinkbez, and the two phone
        /// numbers sit in _adrtel1 and _adrtel2.
        /// </summary>
        private string _adrvorname;
        private string _adrnachname;
        private string _adrfirma;
        private string _adrstrasse;
        private string _adrhnr;
        private string _adrplz;
        private string _adrort;
        private string _adrtel1;
        private string _adrtel2;
        private string _adremail;
        private string _adrlink;
        private string _adrlinkbez;
        /// <summary>
        /// Four kon fields without a digit suffix, kept apart from the numbered kon sets further
        /// down.
        /// </summary>
        private string _konstrasse;
        private string _konhnr;
        private string _konplz;
        private string _konstadt;
        /// <summary>
        /// _vorhtml is held as a plain string like the other text fields; the class does no parsing
        /// of its content.
        /// </summary>
        private string _vorhtml;
        private string _mapicon;
        private string _mapicondesc;
        private string _anfahrt;
        private string _produkte;
        /// <summary>
        /// _typid is a string, whereas funktiontypid and kachelId in the sibling data classes are
        /// ints, so any comparison against it has to be done as text.
        /// </summary>
        private string _typid;
        /// <summary>
        /// _branchenue, like _oeffnungszeitenue, is a separate string from its unsuffixed partner,
        /// and the two are filled independently.
        /// </summary>
        private string _branchen;
        private string _branchenue;
        private string _zeiten;
        /// <summary>
        /// Thirteen fields with the vor prefix, _vorstand through _voremail, all of them strings.
        /// </summary>
        private string _vorstand;
        private string _vorfunktion;
        private string _vortitel;
        private string _vorhtitel;
        private string _vorvorname;
        private string _vornachname;
        private string _voradress;
        private string _vorstrasse;
        private string _vorhnr;
        private string _vorplz;
        private string _vorort;
        private string _vortel1;
        private string _voremail;
        /// <summary>
        /// First numbered kon set: twelve fields with the suffix 1. It mirrors the set with suffix
        /// 2, except that the second set also has _konstrasse2.
        /// </summary>
        private string _konfunktion1;
        private string _kontitel1;
        private string _konhtitel1;
        private string _konvorname1;
        private string _konnachname1;
        private string _konname1;
        private string _konadress1;
        private string _konhnr1;
        private string _konplz1;
        private string _konort1;
        private string _kontel1;
        private string _konemail1;
        /// <summary>
        /// Second numbered kon set: thirteen fields with the suffix 2. No collection groups the two
        /// sets, so code that handles both has to read each set's fields by their own names.
        /// </summary>
        private string _konfunktion2;
        private string _kontitel2;
        private string _konhtitel2;
        private string _konvorname2;
        private string _konnachname2;
        private string _konname2;
        private string _konadress2;
        private string _konstrasse2;
        private string _konhnr2;
        private string _konplz2;
        private string _konort2;
        private string _kontel2;
        private string _konemail2;
        /// <summary>
        /// Both flags default to false, so a record whose data lacks these keys reads as having
        /// both switched off.
        /// </summary>
        private bool _showkalendar;
        private bool _showva;
        /// <summary>
        /// These four datei strings match the ones in jsonSitzungsprotokollListItem by name and
        /// type. _dateisize is text, so any arithmetic on the size needs parsing first.
        /// </summary>
        private string _datei;
        private string _dateibez;
        private string _dateisize;
        private string _dateiextension;

        /// <summary>
        /// Each property reads straight from its field and writes through SetProperty. DataMember
        /// carries no Name, so the property's own lower-case name is the serialized key, and
        /// renaming a property changes which key it binds to.
        /// </summary>
        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public string text { get => _text; set => SetProperty(ref _text, value); }
        [DataMember] public string kurztext { get => _kurztext; set => SetProperty(ref _kurztext, value); }
        [DataMember] public string logo { get => _logo; set => SetProperty(ref _logo, value); }
        [DataMember] public int open { get => _open; set => SetProperty(ref _open, value); }
        [DataMember] public string oeffnungszeiten { get => _oeffnungszeiten; set => SetProperty(ref _oeffnungszeiten, value); }
        [DataMember] public string oeffnungszeitenue { get => _oeffnungszeitenue; set => SetProperty(ref _oeffnungszeitenue, value); }
        [DataMember] public string opentext { get => _opentext; set => SetProperty(ref _opentext, value); }
        /// <summary>
        /// lat and lng return the string coordinates, latitude and longitude the double ones. The
        /// data may carry either pair, both or neither, and a missing double pair reads as 0.0,
        /// 0.0.
        /// </summary>
        [DataMember] public string lat { get => _lat; set => SetProperty(ref _lat, value); }
        [DataMember] public string lng { get => _lng; set => SetProperty(ref _lng, value); }
        [DataMember] public double latitude { get => _latitude; set => SetProperty(ref _latitude, value); }
        [DataMember] public double longitude { get => _longitude; set => SetProperty(ref _longitude, value); }
        /// <summary>
        /// From here to konemail2, the properties map one to one onto the fields above, each with
        /// the field's name minus the underscore.
        /// </summary>
        [DataMember] public string adrvorname { get => _adrvorname; set => SetProperty(ref _adrvorname, value); }
        [DataMember] public string adrnachname { get => _adrnachname; set => SetProperty(ref _adrnachname, value); }
        [DataMember] public string adrfirma { get => _adrfirma; set => SetProperty(ref _adrfirma, value); }
        [DataMember] public string adrstrasse { get => _adrstrasse; set => SetProperty(ref _adrstrasse, value); }
        [DataMember] public string adrhnr { get => _adrhnr; set => SetProperty(ref _adrhnr, value); }
        [DataMember] public string adrplz { get => _adrplz; set => SetProperty(ref _adrplz, value); }
        [DataMember] public string adrort { get => _adrort; set => SetProperty(ref _adrort, value); }
        [DataMember] public string adrtel1 { get => _adrtel1; set => SetProperty(ref _adrtel1, value); }
        [DataMember] public string adrtel2 { get => _adrtel2; set => SetProperty(ref _adrtel2, value); }
        [DataMember] public string adremail { get => _adremail; set => SetProperty(ref _adremail, value); }
        [DataMember] public string adrlink { get => _adrlink; set => SetProperty(ref _adrlink, value); }
        [DataMember] public string adrlinkbez { get => _adrlinkbez; set => SetProperty(ref _adrlinkbez, value); }
        [DataMember] public string konstrasse { get => _konstrasse; set => SetProperty(ref _konstrasse, value); }
        [DataMember] public string konhnr { get => _konhnr; set => SetProperty(ref _konhnr, value); }
        [DataMember] public string konplz { get => _konplz; set => SetProperty(ref _konplz, value); }
        [DataMember] public string konstadt { get => _konstadt; set => SetProperty(ref _konstadt, value); }
        [DataMember] public string vorhtml { get => _vorhtml; set => SetProperty(ref _vorhtml, value); }
        [DataMember] public string mapicon { get => _mapicon; set => SetProperty(ref _mapicon, value); }
        [DataMember] public string mapicondesc { get => _mapicondesc; set => SetProperty(ref _mapicondesc, value); }
        [DataMember] public string anfahrt { get => _anfahrt; set => SetProperty(ref _anfahrt, value); }
        [DataMember] public string produkte { get => _produkte; set => SetProperty(ref _produkte, value); }
        [DataMember] public string typid { get => _typid; set => SetProperty(ref _typid, value); }
        [DataMember] public string branchen { get => _branchen; set => SetProperty(ref _branchen, value); }
        [DataMember] public string branchenue { get => _branchenue; set => SetProperty(ref _branchenue, value); }
        [DataMember] public string zeiten { get => _zeiten; set => SetProperty(ref _zeiten, value); }
        [DataMember] public string vorstand { get => _vorstand; set => SetProperty(ref _vorstand, value); }
        [DataMember] public string vorfunktion { get => _vorfunktion; set => SetProperty(ref _vorfunktion, value); }
        [DataMember] public string vortitel { get => _vortitel; set => SetProperty(ref _vortitel, value); }
        [DataMember] public string vorhtitel { get => _vorhtitel; set => SetProperty(ref _vorhtitel, value); }
        [DataMember] public string vorvorname { get => _vorvorname; set => SetProperty(ref _vorvorname, value); }
        [DataMember] public string vornachname { get => _vornachname; set => SetProperty(ref _vornachname, value); }
        [DataMember] public string voradress { get => _voradress; set => SetProperty(ref _voradress, value); }
        [DataMember] public string vorstrasse { get => _vorstrasse; set => SetProperty(ref _vorstrasse, value); }
        [DataMember] public string vorhnr { get => _vorhnr; set => SetProperty(ref _vorhnr, value); }
        [DataMember] public string vorplz { get => _vorplz; set => SetProperty(ref _vorplz, value); }
        [DataMember] public string vorort { get => _vorort; set => SetProperty(ref _vorort, value); }
        [DataMember] public string vortel1 { get => _vortel1; set => SetProperty(ref _vortel1, value); }
        [DataMember] public string voremail { get => _voremail; set => SetProperty(ref _voremail, value); }
        [DataMember] public string konfunktion1 { get => _konfunktion1; set => SetProperty(ref _konfunktion1, value); }
        [DataMember] public string kontitel1 { get => _kontitel1; set => SetProperty(ref _kontitel1, value); }
        [DataMember] public string konhtitel1 { get => _konhtitel1; set => SetProperty(ref _konhtitel1, value); }
        [DataMember] public string konvorname1 { get => _konvorname1; set => SetProperty(ref _konvorname1, value); }
        [DataMember] public string konnachname1 { get => _konnachname1; set => SetProperty(ref _konnachname1, value); }
        [DataMember] public string konname1 { get => _konname1; set => SetProperty(ref _konname1, value); }
        [DataMember] public string konadress1 { get => _konadress1; set => SetProperty(ref _konadress1, value); }
        [DataMember] public string konhnr1 { get => _konhnr1; set => SetProperty(ref _konhnr1, value); }
        [DataMember] public string konplz1 { get => _konplz1; set => SetProperty(ref _konplz1, value); }
        [DataMember] public string konort1 { get => _konort1; set => SetProperty(ref _konort1, value); }
        [DataMember] public string kontel1 { get => _kontel1; set => SetProperty(ref _kontel1, value); }
        [DataMember] public string konemail1 { get => _konemail1; set => SetProperty(ref _konemail1, value); }
        [DataMember] public string konfunktion2 { get => _konfunktion2; set => SetProperty(ref _konfunktion2, value); }
        [DataMember] public string kontitel2 { get => _kontitel2; set => SetProperty(ref _kontitel2, value); }
        [DataMember] public string konhtitel2 { get => _konhtitel2; set => SetProperty(ref _konhtitel2, value); }
        [DataMember] public string konvorname2 { get => _konvorname2; set => SetProperty(ref _konvorname2, value); }
        [DataMember] public string konnachname2 { get => _konnachname2; set => SetProperty(ref _konnachname2, value); }
        [DataMember] public string konname2 { get => _konname2; set => SetProperty(ref _konname2, value); }
        [DataMember] public string konadress2 { get => _konadress2; set => SetProperty(ref _konadress2, value); }
        [DataMember] public string konstrasse2 { get => _konstrasse2; set => SetProperty(ref _konstrasse2, value); }
        [DataMember] public string konhnr2 { get => _konhnr2; set => SetProperty(ref _konhnr2, value); }
        [DataMember] public string konplz2 { get => _konplz2; set => SetProperty(ref _konplz2, value); }
        [DataMember] public string konort2 { get => _konort2; set => SetProperty(ref _konort2, value); }
        [DataMember] public string kontel2 { get => _kontel2; set => SetProperty(ref _kontel2, value); }
        [DataMember] public string konemail2 { get => _konemail2; set => SetProperty(ref _konemail2, value); }
        [DataMember] public bool showkalendar { get => _showkalendar; set => SetProperty(ref _showkalendar, value); }
        [DataMember] public bool showva { get => _showva; set => SetProperty(ref _showva, value); }
        /// <summary>
        /// The four datei values are independent, so a datei may come without dateibez or
        /// dateiextension, and each one can be null on its own.
        /// </summary>
        [DataMember] public string datei { get => _datei; set => SetProperty(ref _datei, value); }
        [DataMember] public string dateibez { get => _dateibez; set => SetProperty(ref _dateibez, value); }
        [DataMember] public string dateisize { get => _dateisize; set => SetProperty(ref _dateisize, value); }
        [DataMember] public string dateiextension { get => _dateiextension; set => SetProperty(ref _dateiextension, value); }
    }
}
