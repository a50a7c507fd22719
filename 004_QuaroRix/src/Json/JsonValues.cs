/*
 * Defines the JSON data objects for list entries and for a card service's bookings, history,
 * configuration and profile. Each public property wraps a private field and routes every write
 * through SetProperty from the base class. Most values stay as the strings received, and a few
 * read-only helpers derive typed values from them. The list entry class also keeps one cached
 * value for its base class: the trimmed adrort, filled on the first call to getOrtFilter. The
 * smaller classes nest inside one another to mirror the shape of the incoming JSON.
 */
using QuaroRix.Data;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{

	/// <summary>
	/// A flat entry object whose members are almost all string properties, plus a few bools, ints
	/// and lists. Most string fields start as string.Empty, but datei, dateibez, dateisize, vcard,
	/// oeffnungszeitenue, oeffnungszeiten and opentext start as null. All list fields also start as
	/// null, so readers must check for null before using any of them.
	/// </summary>
	public class jsonGelbeSeiteListItem : jsonDataItem
	{
		/// <summary>
		/// An empty default means bez reads as "" rather than null until something assigns null
		/// explicitly, and the same holds for every field below that is initialised this way.
		/// </summary>
		private string _bez = string.Empty;

		[DataMember]
		public string bez
		{
			get { return _bez; }
			set
			{
				SetProperty(ref _bez, value);
			}
		}

		private string _text = string.Empty;

		[DataMember]
		public string text
		{
			get { return _text; }
			set
			{
				SetProperty(ref _text, value);
			}
		}

		private string _imenu = string.Empty;

		[DataMember]
		public string imenu
		{
			get { return _imenu; }
			set
			{
				SetProperty(ref _imenu, value);
			}
		}
        /// <summary>
        /// A read-only integer view of imenu with no backing field of its own, so it is parsed
        /// again on every read and always reflects the current imenu.
        /// </summary>
        public int imenuAsInt
		{
			get {
				// Returns 0 when imenu is null, empty or not a valid int. For example, "42" gives
				// 42, while "abc" or "" gives 0, so a result of 0 cannot tell the text "0" apart
				// from missing or invalid input.
				if (!string.IsNullOrEmpty(imenu) && (int.TryParse(imenu, out int id))) return id;
				return 0;
			}
		}

        /// <summary>
        /// Shares the _imenu field with imenu, so a JSON key under either name fills the same
        /// value. If both keys arrive, whichever the serializer assigns last wins. On output both
        /// members carry the same value, and the Obsolete attribute makes the compiler warn about
        /// any direct use in code.
        /// </summary>
        [DataMember]
        [Obsolete("nicht verwenden; nur zum deserialisieren wegen branchenlist da; stattdessen imenu nehmen!")]
        public string imenuid
        {
            get { return _imenu; }
            set
            {
                // Writes to _imenu, not a separate field, so any change here is visible through
                // imenu and imenuAsInt.
                SetProperty(ref _imenu, value);
            }
        }

        private bool _isgmdbetrieb;

		[DataMember]
		public bool isgmdbetrieb
		{
			get { return _isgmdbetrieb; }
			set
			{
				SetProperty(ref _isgmdbetrieb, value);
			}
		}

		/// <summary>
		/// Unlike imenu, branchenid is a true int, so it keeps 0 when no value is supplied.
		/// </summary>
		private int _branchenid;

		[DataMember]
		public int branchenid
		{
			get { return _branchenid; }
			set
			{
				SetProperty(ref _branchenid, value);
			}
		}

        /// <summary>
        /// typid stays a string; nothing in this class converts it to a number.
        /// </summary>
        private string _typid = string.Empty;

		[DataMember]
		public string typid
		{
			get { return _typid; }
			set
			{
				SetProperty(ref _typid, value);
			}
		}

        private string _produkte = string.Empty;

		[DataMember]
		public string produkte
		{
			get { return _produkte; }
			set
			{
				SetProperty(ref _produkte, value);
			}
		}

        private string _branchen = string.Empty;

		[DataMember]
		public string branchen
		{
			get { return _branchen; }
			set
			{
				SetProperty(ref _branchen, value);
			}
		}

        private string _branchenue = string.Empty;

		[DataMember]
		public string branchenue
		{
			get { return _branchenue; }
			set
			{
				SetProperty(ref _branchenue, value);
			}
		}

        /// <summary>
        /// The coordinates are kept as strings exactly as received; the latitude and longitude
        /// properties further down convert them to double on each read.
        /// </summary>
        private string _lat = string.Empty;

        [DataMember]
		public string lat
		{
			get { return _lat; }
			set
			{
				SetProperty(ref _lat, value);
			}
		}

        private string _lng = string.Empty;

        [DataMember]
		public string lng
		{
			get { return _lng; }
			set
			{
				SetProperty(ref _lng, value);
			}
		}

        private string _logo = string.Empty;

        [DataMember]
		public string logo
		{
			// An empty logo is turned into null on read, so consumers see null for both "missing"
			// and "". The stored field itself stays "" by default. For example, a new instance
			// returns null here even though _logo is "".
			get { if(!string.IsNullOrEmpty(_logo))
					return _logo;
				return null;
			}
			set
			{
				// The setter stores the value unchanged, including "", and only the getter applies
				// the mapping from empty to null.
				SetProperty(ref _logo, value);
			}
		}

        private string _adrstrasse = string.Empty;

        [DataMember]
		public string adrstrasse
		{
			get { return _adrstrasse; }
			set
			{
				SetProperty(ref _adrstrasse, value);
			}
		}

        private string _adrhnr = string.Empty;

        [DataMember]
		public string adrhnr
		{
			get { return _adrhnr; }
			set
			{
				SetProperty(ref _adrhnr, value);
			}
		}

        private string _adrplz = string.Empty;

        [DataMember]
		public string adrplz
		{
			get { return _adrplz; }
			set
			{
				SetProperty(ref _adrplz, value);
			}
		}

        private string _adrort = string.Empty;

        [DataMember]
		public string adrort
		{
			get { return _adrort; }
			set
			{
				SetProperty(ref _adrort, value);
			}
		}

        private string _adrtel1 = string.Empty;

        [DataMember]
		public string adrtel1
		{
			get { return _adrtel1; }
			set
			{
				SetProperty(ref _adrtel1, value);
			}
		}

        private string _adrtel2 = string.Empty;

        [DataMember]
		public string adrtel2
		{
			get { return _adrtel2; }
			set
			{
				SetProperty(ref _adrtel2, value);
			}
		}

        private string _adremail = string.Empty;

        [DataMember]
		public string adremail
		{
			get { return _adremail; }
			set
			{
				SetProperty(ref _adremail, value);
			}
		}

        private string _adrlink = string.Empty;

        [DataMember]
		public string adrlink
		{
			get { return _adrlink; }
			set
			{
				SetProperty(ref _adrlink, value);
			}
		}

        private string _adrlinkbez = string.Empty;

        [DataMember]
		public string adrlinkbez
		{
			get { return _adrlinkbez; }
			set
			{
				SetProperty(ref _adrlinkbez, value);
			}
		}

        private string _zeiten = string.Empty;

        [DataMember]
		public string zeiten
		{
			get { return _zeiten; }
			set
			{
				SetProperty(ref _zeiten, value);
			}
		}

        private string _vorstand = string.Empty;

		[DataMember]
		public string vorstand
		{
			get { return _vorstand; }
			set
			{
				SetProperty(ref _vorstand, value);
			}
		}

        private string _vorfunktion = string.Empty;

		[DataMember]
		public string vorfunktion
		{
			get { return _vorfunktion; }
			set
			{
				SetProperty(ref _vorfunktion, value);
			}
		}

        private string _vortitel = string.Empty;

		[DataMember]
		public string vortitel
		{
			get { return _vortitel; }
			set
			{
				SetProperty(ref _vortitel, value);
			}
		}

        private string _vorhtitel = string.Empty;

		[DataMember]
		public string vorhtitel
		{
			get { return _vorhtitel; }
			set
			{
				SetProperty(ref _vorhtitel, value);
			}
		}

        private string _vorvorname = string.Empty;

		[DataMember]
		public string vorvorname
		{
			get { return _vorvorname; }
			set
			{
				SetProperty(ref _vorvorname, value);
			}
		}

        private string _vornachname = string.Empty;

		[DataMember]
		public string vornachname
		{
			get { return _vornachname; }
			set
			{
				SetProperty(ref _vornachname, value);
			}
		}

        private string _voradress = string.Empty;

		[DataMember]
		public string voradress
		{
			get { return _voradress; }
			set
			{
				SetProperty(ref _voradress, value);
			}
		}

        private string _vorstrasse = string.Empty;

		[DataMember]
		public string vorstrasse
		{
			get { return _vorstrasse; }
			set
			{
				SetProperty(ref _vorstrasse, value);
			}
		}

        private string _vorhnr = string.Empty;

		[DataMember]
		public string vorhnr
		{
			get { return _vorhnr; }
			set
			{
				SetProperty(ref _vorhnr, value);
			}
		}

        private string _vorplz = string.Empty;

		[DataMember]
		public string vorplz
		{
			get { return _vorplz; }
			set
			{
				SetProperty(ref _vorplz, value);
			}
		}

        private string _vorort = string.Empty;

		[DataMember]
		public string vorort
		{
			get { return _vorort; }
			set
			{
				SetProperty(ref _vorort, value);
			}
		}

        private string _vortel1 = string.Empty;

		[DataMember]
		public string vortel1
		{
			get { return _vortel1; }
			set
			{
				SetProperty(ref _vortel1, value);
			}
		}

        private string _voremail = string.Empty;

		[DataMember]
		public string voremail
		{
			get { return _voremail; }
			set
			{
				SetProperty(ref _voremail, value);
			}
		}

        private string _konfunktion = string.Empty;

		[DataMember]
		public string konfunktion
		{
			get { return _konfunktion; }
			set
			{
				SetProperty(ref _konfunktion, value);
			}
		}

        private string _kontitel = string.Empty;

		[DataMember]
		public string kontitel
		{
			get { return _kontitel; }
			set
			{
				SetProperty(ref _kontitel, value);
			}
		}

        private string _konhtitel = string.Empty;

		[DataMember]
		public string konhtitel
		{
			get { return _konhtitel; }
			set
			{
				SetProperty(ref _konhtitel, value);
			}
		}

        private string _konvorname = string.Empty;

		[DataMember]
		public string konvorname
		{
			get { return _konvorname; }
			set
			{
				SetProperty(ref _konvorname, value);
			}
		}

        private string _konnachname = string.Empty;

		[DataMember]
		public string konnachname
		{
			get { return _konnachname; }
			set
			{
				SetProperty(ref _konnachname, value);
			}
		}

        private string _konname = string.Empty;

		[DataMember]
		public string konname
		{
			get { return _konname; }
			set
			{
				SetProperty(ref _konname, value);
			}
		}

        private string _konadress = string.Empty;

		[DataMember]
		public string konadress
		{
			get { return _konadress; }
			set
			{
				SetProperty(ref _konadress, value);
			}
		}

        private string _konstrasse = string.Empty;

		[DataMember]
		public string konstrasse
		{
			get { return _konstrasse; }
			set
			{
				SetProperty(ref _konstrasse, value);
			}
		}

        private string _konhnr = string.Empty;

		[DataMember]
		public string konhnr
		{
			get { return _konhnr; }
			set
			{
				SetProperty(ref _konhnr, value);
			}
		}

        private string _konplz = string.Empty;

		[DataMember]
		public string konplz
		{
			get { return _konplz; }
			set
			{
				SetProperty(ref _konplz, value);
			}
		}

        private string _konort = string.Empty;

		[DataMember]
		public string konort
		{
			get { return _konort; }
			set
			{
				SetProperty(ref _konort, value);
			}
		}

        private string _kontel1 = string.Empty;

		[DataMember]
		public string kontel1
		{
			get { return _kontel1; }
			set
			{
				SetProperty(ref _kontel1, value);
			}
		}

        private string _konemail = string.Empty;

		[DataMember]
		public string konemail
		{
			get { return _konemail; }
			set
			{
				SetProperty(ref _konemail, value);
			}
		}

        private string _konfunktion2 = string.Empty;

		[DataMember]
		public string konfunktion2
		{
			get { return _konfunktion2; }
			set
			{
				SetProperty(ref _konfunktion2, value);
			}
		}

        private string _kontitel2 = string.Empty;

		[DataMember]
		public string kontitel2
		{
			get { return _kontitel2; }
			set
			{
				SetProperty(ref _kontitel2, value);
			}
		}

        private string _konhtitel2 = string.Empty;

		[DataMember]
		public string konhtitel2
		{
			get { return _konhtitel2; }
			set
			{
				SetProperty(ref _konhtitel2, value);
			}
		}

        private string _konvorname2 = string.Empty;

		[DataMember]
		public string konvorname2
		{
			get { return _konvorname2; }
			set
			{
				SetProperty(ref _konvorname2, value);
			}
		}

        private string _konnachname2 = string.Empty;

		[DataMember]
		public string konnachname2
		{
			get { return _konnachname2; }
			set
			{
				SetProperty(ref _konnachname2, value);
			}
		}

        private string _konname2 = string.Empty;

		[DataMember]
		public string konname2
		{
			get { return _konname2; }
			set
			{
				SetProperty(ref _konname2, value);
			}
		}

        private string _konadress2 = string.Empty;

		[DataMember]
		public string konadress2
		{
			get { return _konadress2; }
			set
			{
				SetProperty(ref _konadress2, value);
			}
		}

        private string _konstrasse2 = string.Empty;

		[DataMember]
		public string konstrasse2
		{
			get { return _konstrasse2; }
			set
			{
				SetProperty(ref _konstrasse2, value);
			}
		}

        private string _konhnr2 = string.Empty;

		[DataMember]
		public string konhnr2
		{
			get { return _konhnr2; }
			set
			{
				SetProperty(ref _konhnr2, value);
			}
		}

        private string _konplz2 = string.Empty;

		[DataMember]
		public string konplz2
		{
			get { return _konplz2; }
			set
			{
				SetProperty(ref _konplz2, value);
			}
		}

        private string _konort2 = string.Empty;

		[DataMember]
		public string konort2
		{
			get { return _konort2; }
			set
			{
				SetProperty(ref _konort2, value);
			}
		}

        private string _kontel2 = string.Empty;

		[DataMember]
		public string kontel2
		{
			get { return _kontel2; }
			set
			{
				SetProperty(ref _kontel2, value);
			}
		}

        private string _konemail2 = string.Empty;

		[DataMember]
		public string konemail2
		{
			get { return _konemail2; }
			set
			{
				SetProperty(ref _konemail2, value);
			}
		}
        
        /// <summary>
        /// The field is a plain bool while the property is bool?, so the getter never returns null.
        /// A missing or null JSON value can still be assigned without failing.
        /// </summary>
        private bool _showkalendar;

		[DataMember]
		public bool? showkalendar
		{
			get { return _showkalendar; }
			set
			{
                // GetValueOrDefault turns null into false, so assigning null stores false, and
                // assigning true or false stores that value.
                SetProperty(ref _showkalendar, value.GetValueOrDefault());
			}
		}

        private bool _showva;

		[DataMember]
		public bool? showva
		{
			get { return _showva; }
			set
			{
                // The same rule as for showkalendar applies: null becomes false and the getter
                // always yields a concrete bool.
                SetProperty(ref _showva, value.GetValueOrDefault());

			}
		}

        /// <summary>
        /// This field has no initializer and so starts as null, unlike the empty-string defaults
        /// above. The same is true of dateibez, dateisize, vcard and the opening-hours strings.
        /// </summary>
        private string _datei;

		[DataMember]
		public string datei
		{
			get { return _datei; }
			set
			{
				SetProperty(ref _datei, value);
			}
		}

        private string _dateibez;

		[DataMember]
		public string dateibez
		{
			get { return _dateibez; }
			set
			{
				SetProperty(ref _dateibez, value);
			}
		}

        private string _dateisize;

        [DataMember]
		public string dateisize
		{
			get { return _dateisize; }
			set
			{
				SetProperty(ref _dateisize, value);
			}
		}

        /// <summary>
        /// dateiextension does start as "", so it reads as empty rather than null even when the
        /// other file fields are null.
        /// </summary>
        private string _dateiextension = string.Empty;

        [DataMember]
		public string dateiextension
		{
			get { return _dateiextension; }
			set
			{
				SetProperty(ref _dateiextension, value);
			}
		}

        private string _vcard;

        [DataMember]
		public string vcard
		{
			get { return _vcard; }
			set
			{
				SetProperty(ref _vcard, value);
			}
		}

        private string _oeffnungszeitenue;

		[DataMember]
		public string oeffnungszeitenue
		{
			get { return _oeffnungszeitenue; }
			set
			{
				SetProperty(ref _oeffnungszeitenue, value);
			}
		}

        private string _oeffnungszeiten;

		[DataMember]
		public string oeffnungszeiten
		{
			get { return _oeffnungszeiten; }
			set
			{
				SetProperty(ref _oeffnungszeiten, value);
			}
		}

        /// <summary>
        /// The backing field has a different name from its property: the member named open is
        /// stored in _oeffnungsstatus, and opentext below is stored in _oeffnungstext.
        /// </summary>
        private int _oeffnungsstatus;

		[DataMember]
		public int open
		{
			get { return _oeffnungsstatus; }
			set
			{
				SetProperty(ref _oeffnungsstatus, value);
			}
		}

        private string _oeffnungstext;

		[DataMember]
		public string opentext
		{
			get { return _oeffnungstext; }
			set
			{
				SetProperty(ref _oeffnungstext, value);
			}
		}

        /// <summary>
        /// A computed value with no DataMember and no backing field, so it is recalculated from the
        /// lng string through the inherited doubleFromString on every read.
        /// </summary>
        public double longitude
        {
            get
            {
                return doubleFromString(lng);
            }   
        }

        /// <summary>
        /// Derived from lat in the same way as longitude, so changing lat changes the next value
        /// read here.
        /// </summary>
        public double latitude
        {
            get
            {
                return doubleFromString(lat);
            }
        }
        
        private string _vorhtml = string.Empty;

        [DataMember]
		public string vorhtml
		{
			get { return _vorhtml; }
			set
			{
				SetProperty(ref _vorhtml, value);
			}
		}

        private string _mapicon = string.Empty;

        [DataMember]
		public string mapicon
		{
			get { return _mapicon; }
			set
			{
				SetProperty(ref _mapicon, value);
			}
		}

        private string _suchbegriff = string.Empty;

		[DataMember]
		public string suchbegriff
		{
			get { return _suchbegriff; }
			set
			{
				SetProperty(ref _suchbegriff, value);
			}
		}

        private string _mapicondesc = string.Empty;

		[DataMember]
		public string mapicondesc
		{
			get { return _mapicondesc; }
			set
			{
				SetProperty(ref _mapicondesc, value);
			}
		}

        /// <summary>
        /// An int rather than a string, so it defaults to 0 when absent, unlike typid, which is
        /// held as text.
        /// </summary>
        private int _darstellungkontakttypid;

        [DataMember]
		public int darstellungkontakttypid
		{
			get { return _darstellungkontakttypid; }
			set
			{
				SetProperty(ref _darstellungkontakttypid, value);
			}
		}

        private bool _isVerein;

		[DataMember]
		public bool isverein
		{
			get { return _isVerein; }
			set
			{
				SetProperty(ref _isVerein, value);
			}
		}

        private bool _isBonus;

		[DataMember]
		public bool isbonus
		{
			get { return _isBonus; }
			set
			{
				SetProperty(ref _isBonus, value);
			}
		}

        private bool _isBonusWeltObjekt;

		[DataMember]
		public bool isbonusweltobjekt
		{
			get { return _isBonusWeltObjekt; }
			set
			{
				SetProperty(ref _isBonusWeltObjekt, value);
			}
		}

        /// <summary>
        /// The image width and height are plain ints with no range checks; both default to 0.
        /// </summary>
        private int _imgw;

		[DataMember]
		public int imgw
		{
			get { return _imgw; }
			set
			{

				SetProperty(ref _imgw, value);
			}
		}

        private int _imgh;

		[DataMember]
		public int imgh
		{
			get { return _imgh; }
			set
			{
				SetProperty(ref _imgh, value);
			}
		}


        /// <summary>
        /// The list starts null and the setter stores the given reference. Adding to or removing
        /// from the list in place never runs the setter, so only assigning a new list goes through
        /// SetProperty. The same applies to every list property below.
        /// </summary>
        private List<jsonBranchenListItem> _branchenfilter;

		[DataMember]
		public List<jsonBranchenListItem> branchenfilter
		{
			get { return _branchenfilter; }
			set
			{
				SetProperty(ref _branchenfilter, value);
			}
		}

        private List<jsonBonusCouponlist> _coupons;

		[DataMember]
		public List<jsonBonusCouponlist> coupons
		{
			get { return _coupons; }
			set
			{
				SetProperty(ref _coupons, value);
			}
		}

        private List<jsonFotogalerieListItem> _fotos;

		[DataMember]
		public List<jsonFotogalerieListItem> fotos
		{
			get { return _fotos; }
			set
			{
				SetProperty(ref _fotos, value);
			}
		}


        /// <summary>
        /// tags, produktkategorien, maerkte and dachverbaende all share the jsonTypoListItem
        /// element type but are kept as separate lists.
        /// </summary>
        private List<jsonTypoListItem> _tags;

		[DataMember]
		public List<jsonTypoListItem> tags
		{
			get { return _tags; }
			set
			{
				SetProperty(ref _tags, value);
			}
		}

        private List<jsonTypoListItem> _produktkategorien;

		[DataMember]
		public List<jsonTypoListItem> produktkategorien
		{
			get { return _produktkategorien; }
			set
			{
				SetProperty(ref _produktkategorien, value);
			}
		}

        private List<jsonTypoListItem> _maerkte;

		[DataMember]
		public List<jsonTypoListItem> maerkte
		{
			get { return _maerkte; }
			set
			{
				SetProperty(ref _maerkte, value);
			}
		}

        private List<jsonTypoListItem> _dachverbaende;

		[DataMember]
		public List<jsonTypoListItem> dachverbaende
		{
			get { return _dachverbaende; }
			set
			{
				SetProperty(ref _dachverbaende, value);
			}
		}

        /// <summary>
        /// null means "not yet computed". After the first call to getOrtFilter this field is never
        /// null again, because a blank adrort stores "".
        /// </summary>
        private string _ortfilter;

        /// <summary>
        /// Overrides the base class hook and computes the value once, lazily. Nothing resets
        /// _ortfilter when adrort changes, so adrort must be set before the first call, or the old
        /// value keeps being returned.
        /// </summary>
        protected override string getOrtFilter()
        {
            if (_ortfilter == null)
            {
                // Trims surrounding whitespace and maps null or whitespace-only text to "". For
                // example, "  Musterort " gives "Musterort", and "   " gives "".
                _ortfilter = !string.IsNullOrWhiteSpace(adrort) ? adrort.Trim() : "";
            }
            return _ortfilter;
        }
    }

	/// <summary>
	/// One booking entry: a date string plus two nested objects that each carry a list of
	/// translated names.
	/// </summary>
	[DataContract]
	public class jsonGemcardBooking : jsonDataItem
	{
		private string _date;

		/// <summary>
		/// The Name argument maps the JSON key "bookDate" to the Date property. The value stays a
		/// string, so no date format is checked here.
		/// </summary>
		[DataMember(Name = "bookDate")]
		public string Date
		{
			get { return _date; }
			set
			{
				SetProperty(ref _date, value);
			}
		}

		/// <summary>
		/// The nested object is held by reference and can be null when the JSON omits it, so any
		/// path to its Translations needs null checks.
		/// </summary>
		private jsonGemcardServicePackageType _servicePackageType;

		[DataMember(Name = "servicePackageType")]
		public jsonGemcardServicePackageType ServicePackageType
		{
			get { return _servicePackageType; }
			set
			{
				SetProperty(ref _servicePackageType, value);
			}
		}

        private jsonGemcardServiceType _serviceType;

		[DataMember(Name = "serviceType")]
		public jsonGemcardServiceType ServiceType
		{
			get { return _serviceType; }
			set
			{
				SetProperty(ref _serviceType, value);
			}
		}
	}

	/// <summary>
	/// Derives from BindableBase directly rather than jsonDataItem, because it exists only as a
	/// nested part of a booking.
	/// </summary>
	[DataContract]
	public class jsonGemcardServicePackageType : BindableBase
	{
		/// <summary>
		/// Starts null, and its contents are jsonGemcardTranslations items, each of which holds
		/// just a name.
		/// </summary>
		private List<jsonGemcardTranslations> _translations;

		[DataMember(Name = "translations")]
		public List<jsonGemcardTranslations> Translations
		{
			get { return _translations; }
			set
			{
				SetProperty(ref _translations, value);
			}
		}
	}

	/// <summary>
	/// It has the same shape as jsonGemcardServicePackageType, a single translations list, but is a
	/// separate type so the two JSON objects stay distinct.
	/// </summary>
	[DataContract]
	public class jsonGemcardServiceType : BindableBase
	{
		private List<jsonGemcardTranslations> _translations;

		[DataMember(Name = "translations")]
		public List<jsonGemcardTranslations> Translations
		{
			get { return _translations; }
			set
			{
				SetProperty(ref _translations, value);
			}
		}
	}

	/// <summary>
	/// The leaf of the booking tree, carrying a single name string mapped from the JSON key "name".
	/// </summary>
	[DataContract]
	public class jsonGemcardTranslations : BindableBase
	{
		private string _name;

		[DataMember(Name = "name")]
		public string Name
		{
			get { return _name; }
			set
			{
				SetProperty(ref _name, value);
			}
		}
	}

	/// <summary>
	/// One history entry, made of a date string from the key "date" and a nested check point that
	/// carries a name.
	/// </summary>
	[DataContract]
	public class jsonGemcardHistory : jsonDataItem
	{
		private string _date;

		[DataMember(Name = "date")]
		public string Date
		{
			get { return _date; }
			set
			{
				SetProperty(ref _date, value);
			}
		}

		/// <summary>
		/// Can be null when the JSON has no "checkPoint" object, so reading CheckPoint.Name needs a
		/// guard.
		/// </summary>
		private jsonGemcardCheckPoint _checkPoint;

		[DataMember(Name = "checkPoint")]
		public jsonGemcardCheckPoint CheckPoint
		{
			get { return _checkPoint; }
			set
			{
				SetProperty(ref _checkPoint, value);
			}
		}
	}

	[DataContract]
	public class jsonGemcardCheckPoint : BindableBase
	{
		private string _name;

		[DataMember(Name = "name")]
		public string Name
		{
			get { return _name; }
			set
			{
				SetProperty(ref _name, value);
			}
		}
	}

	/// <summary>
	/// Three configuration strings, each starting as "" so they read as empty, not null, before
	/// deserialization.
	/// </summary>
	[DataContract]
	public class jsonGemcardKonfig : jsonDataItem
	{
		/// <summary>
		/// These members have no Name argument, so the JSON keys match the property names as
		/// written, in lowercase camel case.
		/// </summary>
		private string _clientId = string.Empty;

		[DataMember]
		public string clientId
		{
			get { return _clientId; }
			set
			{
				SetProperty(ref _clientId, value);
			}
		}

        private string _clientSecret = string.Empty;

		[DataMember]
		public string clientSecret
		{
			get { return _clientSecret; }
			set
			{
				SetProperty(ref _clientSecret, value);
			}
		}

        private string _tenantId = string.Empty;

		[DataMember]
		public string tenantId
		{
			get { return _tenantId; }
			set
			{
				SetProperty(ref _tenantId, value);
			}
		}
	}

	/// <summary>
	/// A profile result whose Error and ErrorCode properties sit alongside the data fields in the
	/// same object, so callers should check Error before trusting the other values.
	/// </summary>
	[DataContract]
	public class jsonGemCardProfil : jsonDataItem
	{
		/// <summary>
		/// Defaults to false, so a response that omits this key counts as having no error.
		/// </summary>
		private bool _error;

		[DataMember]
		public bool Error
		{
			get { return _error; }
			set
			{
				SetProperty(ref _error, value);
			}
		}

		/// <summary>
		/// Unlike the Gemcard configuration strings, this field and the fields below have no
		/// initializer, so anything missing from the JSON stays null.
		/// </summary>
		private string _errorCode;

		[DataMember]
		public string ErrorCode
		{
			get { return _errorCode; }
			set
			{
				SetProperty(ref _errorCode, value);
			}
		}

		private string _firstname;

		[DataMember]
		public string FirstName
		{
			get { return _firstname; }
			set
			{
				SetProperty(ref _firstname, value);
			}
		}

		private string _lastname;

		[DataMember]
		public string LastName
		{
			get { return _lastname; }
			set
			{
				SetProperty(ref _lastname, value);
			}
		}

		private string _photo;

		[DataMember]
		public string Photo
		{
			get { return _photo; }
			set
			{
				SetProperty(ref _photo, value);
			}
		}

		/// <summary>
		/// The validity bounds are kept as raw strings, and this class neither parses nor compares
		/// them.
		/// </summary>
		private string _gueltigAb;

		[DataMember]
		public string GueltigAb
		{
			get { return _gueltigAb; }
			set
			{
				SetProperty(ref _gueltigAb, value);
			}
		}

		private string _gueltigBis;

		[DataMember]
		public string GueltigBis
		{
			get { return _gueltigBis; }
			set
			{
				SetProperty(ref _gueltigBis, value);
			}
		}

		/// <summary>
		/// The card number is a string, so leading zeros or other non-digit characters survive
		/// unchanged.
		/// </summary>
		private string _cardNr;

		[DataMember]
		public string CardNr
		{
			get { return _cardNr; }
			set
			{
				SetProperty(ref _cardNr, value);
			}
		}

		private string _ageName;

		[DataMember]
		public string AgeName
		{
			get { return _ageName; }
			set
			{
				SetProperty(ref _ageName, value);
			}
		}

		private string _cardtyp;

		[DataMember]
		public string CardTyp
		{
			get { return _cardtyp; }
			set
			{
				SetProperty(ref _cardtyp, value);
			}
		}

	}
}
