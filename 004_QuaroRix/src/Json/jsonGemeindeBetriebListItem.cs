/*
 * Holds one facility entry as 64 data-contract properties, each reading a private field and
 * writing it through the inherited SetProperty. Most are strings grouped by prefix: adr, vor, kon,
 * and kon with a 2 suffix. Coordinates come both as lat/lng strings and as latitude/longitude
 * doubles. Four lists hold jsonFuehrungsPersonListItem entries, each with its own person and
 * foerderung lists, and one holds jsonZustaendigkeitListItem.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A municipal facility with address, managers, staff and responsibilities.
    /// </summary>
    [DataContract]
    public class jsonGemeindeBetriebListItem : jsonDataItem
    {
        /// <summary>
        /// Starts with bez and text, the same names the other list item types here carry.
        /// </summary>
        private string _bez;
        private string _text;
        private string _logo;
        private string _branchen;
        private string _produkte;
        /// <summary>
        /// lat and lng are text, separate from the double latitude and longitude below; setting one
        /// pair leaves the other unchanged.
        /// </summary>
        private string _lat;
        private string _lng;
        /// <summary>
        /// Doubles with no initializer read 0 when unset, and 0,0 is itself a valid coordinate, so
        /// zero alone does not show that no position was given.
        /// </summary>
        private double _latitude;
        private double _longitude;
        /// <summary>
        /// The adr block: adrtel1 and adrtel2 are two values of this one block, unlike kontel2
        /// below, which belongs to the suffix-2 block.
        /// </summary>
        private string _adrstrasse;
        private string _adrhnr;
        private string _adrplz;
        private string _adrort;
        private string _adrtel1;
        private string _adrtel2;
        private string _adremail;
        private string _adrlink;
        private string _adrlinkbez;
        private string _zeiten;
        /// <summary>
        /// The vor block keeps its parts as separate strings; unlike the kon blocks, it has no
        /// combined name field beside vorvorname and vornachname.
        /// </summary>
        private string _vorfunktion;
        private string _vortitel;
        private string _vorhtitel;
        private string _vorvorname;
        private string _vornachname;
        private string _voradress;
        private string _vortel1;
        private string _voremail;
        /// <summary>
        /// The first kon block. konname is a separate field beside konvorname and konnachname, and
        /// nothing here derives one from the others.
        /// </summary>
        private string _konfunktion;
        private string _kontitel;
        private string _konhtitel;
        private string _konvorname;
        private string _konnachname;
        private string _konname;
        private string _konadress;
        private string _kontel1;
        private string _konemail;
        /// <summary>
        /// The second kon block, marked by the suffix 2; kontel2 is its counterpart of kontel1, not
        /// a second value of the first block.
        /// </summary>
        private string _konfunktion2;
        private string _kontitel2;
        private string _konhtitel2;
        private string _konvorname2;
        private string _konnachname2;
        private string _konname2;
        private string _konadress2;
        private string _kontel2;
        private string _konemail2;
        /// <summary>
        /// This bool has no initializer, so showkalendar reads false unless the data sets it.
        /// </summary>
        private bool _showkalendar;
        /// <summary>
        /// The file is described by four strings; dateisize is text, not a number.
        /// </summary>
        private string _datei;
        private string _dateibez;
        private string _dateisize;
        private string _dateiextension;
        /// <summary>
        /// vcard, vorhtml, mapicon and mapicondesc are kept as the strings received; nothing here
        /// parses them.
        /// </summary>
        private string _vcard;
        private string _vorhtml;
        private string _mapicon;
        private string _mapicondesc;
        /// <summary>
        /// darstellungkontakttypid and open are ints with no initializer, so an unset value reads
        /// 0, unlike typid in jsonFundamtListItem, which starts at int.MinValue.
        /// </summary>
        private int _darstellungkontakttypid;
        /// <summary>
        /// oeffnungszeitenue and oeffnungszeiten are independent strings, as is zeiten above; none
        /// is computed from another.
        /// </summary>
        private string _oeffnungszeitenue;
        private string _oeffnungszeiten;
        /// <summary>
        /// open is an int and opentext a separate string; the class does not map one to the other.
        /// </summary>
        private int _open;
        private string _opentext;
        /// <summary>
        /// person1, person2, person3 and mitarbeiter share one type, so each item nests its own
        /// person and foerderung lists, two levels of lists under this entry.
        /// </summary>
        private List<jsonFuehrungsPersonListItem> _person1;
        private List<jsonFuehrungsPersonListItem> _person2;
        private List<jsonFuehrungsPersonListItem> _person3;
        private List<jsonFuehrungsPersonListItem> _mitarbeiter;
        /// <summary>
        /// Every list field starts as null and stays null unless assigned, so readers must
        /// null-check before iterating.
        /// </summary>
        private List<jsonZustaendigkeitListItem> _zustaendigkeiten;

        /// <summary>
        /// Serialized under the property names, so renaming a property changes the key it is read
        /// from and written to.
        /// </summary>
        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public string text { get => _text; set => SetProperty(ref _text, value); }
        [DataMember] public string logo { get => _logo; set => SetProperty(ref _logo, value); }
        [DataMember] public string branchen { get => _branchen; set => SetProperty(ref _branchen, value); }
        [DataMember] public string produkte { get => _produkte; set => SetProperty(ref _produkte, value); }
        [DataMember] public string lat { get => _lat; set => SetProperty(ref _lat, value); }
        [DataMember] public string lng { get => _lng; set => SetProperty(ref _lng, value); }
        [DataMember] public double latitude { get => _latitude; set => SetProperty(ref _latitude, value); }
        [DataMember] public double longitude { get => _longitude; set => SetProperty(ref _longitude, value); }
        [DataMember] public string adrstrasse { get => _adrstrasse; set => SetProperty(ref _adrstrasse, value); }
        [DataMember] public string adrhnr { get => _adrhnr; set => SetProperty(ref _adrhnr, value); }
        [DataMember] public string adrplz { get => _adrplz; set => SetProperty(ref _adrplz, value); }
        [DataMember] public string adrort { get => _adrort; set => SetProperty(ref _adrort, value); }
        [DataMember] public string adrtel1 { get => _adrtel1; set => SetProperty(ref _adrtel1, value); }
        [DataMember] public string adrtel2 { get => _adrtel2; set => SetProperty(ref _adrtel2, value); }
        [DataMember] public string adremail { get => _adremail; set => SetProperty(ref _adremail, value); }
        [DataMember] public string adrlink { get => _adrlink; set => SetProperty(ref _adrlink, value); }
        [DataMember] public string adrlinkbez { get => _adrlinkbez; set => SetProperty(ref _adrlinkbez, value); }
        [DataMember] public string zeiten { get => _zeiten; set => SetProperty(ref _zeiten, value); }
        [DataMember] public string vorfunktion { get => _vorfunktion; set => SetProperty(ref _vorfunktion, value); }
        [DataMember] public string vortitel { get => _vortitel; set => SetProperty(ref _vortitel, value); }
        [DataMember] public string vorhtitel { get => _vorhtitel; set => SetProperty(ref _vorhtitel, value); }
        [DataMember] public string vorvorname { get => _vorvorname; set => SetProperty(ref _vorvorname, value); }
        [DataMember] public string vornachname { get => _vornachname; set => SetProperty(ref _vornachname, value); }
        [DataMember] public string voradress { get => _voradress; set => SetProperty(ref _voradress, value); }
        [DataMember] public string vortel1 { get => _vortel1; set => SetProperty(ref _vortel1, value); }
        [DataMember] public string voremail { get => _voremail; set => SetProperty(ref _voremail, value); }
        [DataMember] public string konfunktion { get => _konfunktion; set => SetProperty(ref _konfunktion, value); }
        [DataMember] public string kontitel { get => _kontitel; set => SetProperty(ref _kontitel, value); }
        [DataMember] public string konhtitel { get => _konhtitel; set => SetProperty(ref _konhtitel, value); }
        [DataMember] public string konvorname { get => _konvorname; set => SetProperty(ref _konvorname, value); }
        [DataMember] public string konnachname { get => _konnachname; set => SetProperty(ref _konnachname, value); }
        [DataMember] public string konname { get => _konname; set => SetProperty(ref _konname, value); }
        [DataMember] public string konadress { get => _konadress; set => SetProperty(ref _konadress, value); }
        [DataMember] public string kontel1 { get => _kontel1; set => SetProperty(ref _kontel1, value); }
        [DataMember] public string konemail { get => _konemail; set => SetProperty(ref _konemail, value); }
        [DataMember] public string konfunktion2 { get => _konfunktion2; set => SetProperty(ref _konfunktion2, value); }
        [DataMember] public string kontitel2 { get => _kontitel2; set => SetProperty(ref _kontitel2, value); }
        [DataMember] public string konhtitel2 { get => _konhtitel2; set => SetProperty(ref _konhtitel2, value); }
        [DataMember] public string konvorname2 { get => _konvorname2; set => SetProperty(ref _konvorname2, value); }
        [DataMember] public string konnachname2 { get => _konnachname2; set => SetProperty(ref _konnachname2, value); }
        [DataMember] public string konname2 { get => _konname2; set => SetProperty(ref _konname2, value); }
        [DataMember] public string konadress2 { get => _konadress2; set => SetProperty(ref _konadress2, value); }
        [DataMember] public string kontel2 { get => _kontel2; set => SetProperty(ref _kontel2, value); }
        [DataMember] public string konemail2 { get => _konemail2; set => SetProperty(ref _konemail2, value); }
        [DataMember] public bool showkalendar { get => _showkalendar; set => SetProperty(ref _showkalendar, value); }
        [DataMember] public string datei { get => _datei; set => SetProperty(ref _datei, value); }
        [DataMember] public string dateibez { get => _dateibez; set => SetProperty(ref _dateibez, value); }
        [DataMember] public string dateisize { get => _dateisize; set => SetProperty(ref _dateisize, value); }
        [DataMember] public string dateiextension { get => _dateiextension; set => SetProperty(ref _dateiextension, value); }
        [DataMember] public string vcard { get => _vcard; set => SetProperty(ref _vcard, value); }
        [DataMember] public string vorhtml { get => _vorhtml; set => SetProperty(ref _vorhtml, value); }
        [DataMember] public string mapicon { get => _mapicon; set => SetProperty(ref _mapicon, value); }
        [DataMember] public string mapicondesc { get => _mapicondesc; set => SetProperty(ref _mapicondesc, value); }
        [DataMember] public int darstellungkontakttypid { get => _darstellungkontakttypid; set => SetProperty(ref _darstellungkontakttypid, value); }
        [DataMember] public string oeffnungszeitenue { get => _oeffnungszeitenue; set => SetProperty(ref _oeffnungszeitenue, value); }
        [DataMember] public string oeffnungszeiten { get => _oeffnungszeiten; set => SetProperty(ref _oeffnungszeiten, value); }
        [DataMember] public int open { get => _open; set => SetProperty(ref _open, value); }
        [DataMember] public string opentext { get => _opentext; set => SetProperty(ref _opentext, value); }
        /// <summary>
        /// Assigning a new list goes through SetProperty; adding to the existing list passes
        /// through no setter here.
        /// </summary>
        [DataMember] public List<jsonFuehrungsPersonListItem> person1 { get => _person1; set => SetProperty(ref _person1, value); }
        [DataMember] public List<jsonFuehrungsPersonListItem> person2 { get => _person2; set => SetProperty(ref _person2, value); }
        [DataMember] public List<jsonFuehrungsPersonListItem> person3 { get => _person3; set => SetProperty(ref _person3, value); }
        [DataMember] public List<jsonFuehrungsPersonListItem> mitarbeiter { get => _mitarbeiter; set => SetProperty(ref _mitarbeiter, value); }
        /// <summary>
        /// jsonZustaendigkeitListItem is the only list element type here that is not
        /// jsonFuehrungsPersonListItem.
        /// </summary>
        [DataMember] public List<jsonZustaendigkeitListItem> zustaendigkeiten { get => _zustaendigkeiten; set => SetProperty(ref _zustaendigkeiten, value); }
    }
}
