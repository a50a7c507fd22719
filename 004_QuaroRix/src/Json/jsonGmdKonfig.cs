/*
 * Describes a tree of display settings, feature flags, texts, image references and tile groups
 * that is read and written through DataContract and DataMember attributes. Tile groups
 * (KachelItemGruppe) appear both directly under gruppen and inside every world type listed by
 * Worlds, so one group type and its entry type KachelGruppeItem are reused at every level. Every
 * stored member is written only through SetProperty with a reference to its backing field. The
 * read-only members latitude, longitude, getFunktion, getTyp and getDetailOnr are recomputed from
 * stored members on each read and are not data members.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using static QuaroRix.Data.Gem2GoHttpConnection;
using MUI = Microsoft.Maui.Controls;

namespace QuaroRix.Json
{
    /// <summary>
    /// Under the DataContract opt-in rule only properties marked DataMember are serialized, each
    /// under its own property name because none sets Name; latitude and longitude carry no
    /// attribute and so never appear in the data.
    /// </summary>
    [DataContract]
    public class jsonGmdKonfig : jsonDataItem
    {
        #region Properties

        private int _gnr;
        [DataMember]
        public int gnr
        {
            get
            {
                return _gnr;
            }
            // Every setter in this file assigns only through SetProperty with its backing field
            // passed by reference, so whatever SetProperty does on a write applies alike to all
            // members; assigning a backing field directly inside the class skips that call.
            set
            {
                SetProperty(ref _gnr, value);
            }
        }

        /// <summary>
        /// No string field of this top-level class has an initializer, so each reads null on a new
        /// instance until assigned; this differs from KachelGruppeItem, where most strings start as
        /// string.Empty.
        /// </summary>
        private string _domain;
        [DataMember]
        public string domain
        {
            get
            {
                return _domain;
            }
            set
            {
                SetProperty(ref _domain, value);
            }
        }

        /// <summary>
        /// Kept as text, so a value such as "0042" keeps its leading zeros, unlike the int gnr
        /// above, which would hold 42.
        /// </summary>
        private string _gmdnum;
        [DataMember]
        public string gmdnum
        {
            get
            {
                return _gmdnum;
            }
            set
            {
                SetProperty(ref _gmdnum, value);
            }
        }

        private int _blnr;
        [DataMember]
        public int blnr
        {
            get
            {
                return _blnr;
            }
            set
            {
                SetProperty(ref _blnr, value);
            }
        }

        private string _lkz;
        [DataMember]
        public string lkz
        {
            get
            {
                return _lkz;
            }
            set
            {
                SetProperty(ref _lkz, value);
            }
        }

        private int _mobilepiwikid;
        [DataMember]
        public int mobilepiwikid
        {
            get
            {
                return _mobilepiwikid;
            }
            set
            {
                SetProperty(ref _mobilepiwikid, value);
            }
        }

        private string _mobilename;
        [DataMember]
        public string mobilename
        {
            get
            {
                return _mobilename;
            }
            set
            {
                SetProperty(ref _mobilename, value);
            }
        }

        /// <summary>
        /// Color values here are raw strings; this class neither checks their format nor converts
        /// them, so readers get exactly the text that was stored.
        /// </summary>
        private string _bgcolor;
        [DataMember]
        public string bgcolor
        {
            get
            {
                return _bgcolor;
            }
            set
            {
                SetProperty(ref _bgcolor, value);
            }
        }

        /// <summary>
        /// borderColor, bgcolor and menuTextColor recur on KachelGruppeItem, and menuTextColor also
        /// on KachelItemGruppe; those are separate fields on those objects, and nothing in this
        /// file makes one fall back to another.
        /// </summary>
        private string _borderColor;
        [DataMember]
        public string borderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                SetProperty(ref _borderColor, value);
            }
        }

        private string _menuTextColor;
        [DataMember]
        public string menuTextColor
        {
            get
            {
                return _menuTextColor;
            }
            set
            {
                SetProperty(ref _menuTextColor, value);
            }
        }

        private string _textcolor1;
        [DataMember]
        public string textcolor1
        {
            get
            {
                return _textcolor1;
            }
            set
            {
                SetProperty(ref _textcolor1, value);
            }
        }

        private string _textcolor2;
        [DataMember]
        public string textcolor2
        {
            get
            {
                return _textcolor2;
            }
            set
            {
                SetProperty(ref _textcolor2, value);
            }
        }

        private string _headericon;
        [DataMember]
        public string headericon
        {
            get
            {
                return _headericon;
            }
            set
            {
                SetProperty(ref _headericon, value);
            }
        }

        /// <summary>
        /// A single value beside the headerbgs list further down; the two are independent members,
        /// and nothing here keeps them in step.
        /// </summary>
        private string _headerbg;
        [DataMember]
        public string headerbg
        {
            get
            {
                return _headerbg;
            }
            set
            {
                SetProperty(ref _headerbg, value);
            }
        }

        private string _imgStart;
        [DataMember]
        public string imgStart
        {
            get
            {
                return _imgStart;
            }
            set
            {
                SetProperty(ref _imgStart, value);
            }
        }

        private int _templateid;
        [DataMember]
        public int templateid
        {
            get
            {
                return _templateid;
            }
            set
            {
                SetProperty(ref _templateid, value);
            }
        }

        /// <summary>
        /// This and every other bool field of the class without an initializer start false on a new
        /// instance; only hasApp and hasmeineseite start true.
        /// </summary>
        private bool _black;
        [DataMember]
        public bool black
        {
            get
            {
                return _black;
            }
            set
            {
                SetProperty(ref _black, value);
            }
        }

        private bool _icontextcentered;
        [DataMember]
        public bool icontextcentered
        {
            get
            {
                return _icontextcentered;
            }
            set
            {
                SetProperty(ref _icontextcentered, value);
            }
        }

        private bool _hasBuergermeldungen;
        [DataMember]
        public bool hasBuergermeldungen
        {
            get
            {
                return _hasBuergermeldungen;
            }
            set
            {
                SetProperty(ref _hasBuergermeldungen, value);
            }
        }

        private bool _anfrageAdresseRequired;
        [DataMember]
        public bool anfrageAdresseRequired
        {
            get
            {
                return _anfrageAdresseRequired;
            }
            set
            {
                SetProperty(ref _anfrageAdresseRequired, value);
            }
        }

        private bool _hasWikitude;
        [DataMember]
        public bool hasWikitude
        {
            get
            {
                return _hasWikitude;
            }
            set
            {
                SetProperty(ref _hasWikitude, value);
            }
        }

        private bool _disableTeltevia;
        [DataMember]
        public bool disableTeltevia
        {
            get
            {
                return _disableTeltevia;
            }
            set
            {
                SetProperty(ref _disableTeltevia, value);
            }
        }

        /// <summary>
        /// The six nested world types each have their own headertitle; this one belongs to the
        /// top-level object only and is not copied into them.
        /// </summary>
        private string _headertitle;
        [DataMember]
        public string headertitle
        {
            get
            {
                return _headertitle;
            }
            set
            {
                SetProperty(ref _headertitle, value);
            }
        }

        /// <summary>
        /// Starts true, so a newly constructed instance reports true until an assignment sets
        /// false; a check of this flag on an object that was never assigned therefore passes.
        /// </summary>
        private bool _hasApp = true;
        [DataMember]
        public bool hasApp
        {
            get
            {
                return _hasApp;
            }
            set
            {
                SetProperty(ref _hasApp, value);
            }
        }

        private bool _hasLogin;
        [DataMember]
        public bool hasLogin
        {
            get
            {
                return _hasLogin;
            }
            set
            {
                SetProperty(ref _hasLogin, value);
            }
        }

        /// <summary>
        /// Starts at int.MinValue rather than 0, so a reader can tell a never-assigned value from
        /// an assigned 0; arithmetic on it before assignment would work with -2147483648.
        /// </summary>
        private int _reduzeSizeFaktor = int.MinValue;
        [DataMember]
        public int reduzeSizeFaktor
        {
            get
            {
                return _reduzeSizeFaktor;
            }
            set
            {
                SetProperty(ref _reduzeSizeFaktor, value);
            }
        }
        private bool _enableHandicappedScreenStartup;
        [DataMember]
        public bool enableHandicappedScreenStartup
        {
            get
            {
                return _enableHandicappedScreenStartup;
            }
            set
            {
                SetProperty(ref _enableHandicappedScreenStartup, value);
            }
        }

        private string _handicappedBgFoto;
        [DataMember]
        public string handicappedBgFoto
        {
            get
            {
                return _handicappedBgFoto;
            }
            set
            {
                SetProperty(ref _handicappedBgFoto, value);
            }
        }

        /// <summary>
        /// Both slideshow durations are stored as strings; this class parses neither, so number
        /// format and unit are left to the code that reads them.
        /// </summary>
        private string _slideshowduration;
        [DataMember]
        public string slideshowduration
        {
            get
            {
                return _slideshowduration;
            }
            set
            {
                SetProperty(ref _slideshowduration, value);
            }
        }

        private string _slideshowfadeduration;
        [DataMember]
        public string slideshowfadeduration
        {
            get
            {
                return _slideshowfadeduration;
            }
            set
            {
                SetProperty(ref _slideshowfadeduration, value);
            }
        }

        /// <summary>
        /// Has no initializer, so a new instance holds null, not an empty list; code that
        /// enumerates it needs a null check, and the same holds for every list member in this file.
        /// </summary>
        private List<jsonFotogalerieListItem> _headerbgs;
        [DataMember]
        public List<jsonFotogalerieListItem> headerbgs
        {
            get
            {
                return _headerbgs;
            }
            set
            {
                SetProperty(ref _headerbgs, value);
            }
        }

        /// <summary>
        /// The coordinate is held as text; latitude below converts it on each read, and the same
        /// pairing applies to lng and longitude.
        /// </summary>
        private string _lat;
        [DataMember]
        public string lat
        {
            get
            {
                return _lat;
            }
            set
            {
                SetProperty(ref _lat, value);
            }
        }

        private string _lng;
        [DataMember]
        public string lng
        {
            get
            {
                return _lng;
            }
            set
            {
                SetProperty(ref _lng, value);
            }
        }

        private bool _hasbasemap;
        [DataMember]
        public bool hasbasemap
        {
            get
            {
                return _hasbasemap;
            }
            set
            {
                SetProperty(ref _hasbasemap, value);
            }
        }

        private bool _hasRole;
        [DataMember]
        public bool hasRole
        {
            get
            {
                return _hasRole;
            }
            set
            {
                SetProperty(ref _hasRole, value);
            }
        }

        private bool _isShell;
        [DataMember]
        public bool isShell
        {
            get
            {
                return _isShell;
            }
            set
            {
                SetProperty(ref _isShell, value);
            }
        }

        /// <summary>
        /// Uses the same int.MinValue start as reduzeSizeFaktor, so a 0 here means an assigned zero
        /// rather than an absent value.
        /// </summary>
        private int _nrofhighlightentries = int.MinValue;
        [DataMember]
        public int nrofhighlightentries
        {
            get
            {
                return _nrofhighlightentries;
            }
            set
            {
                SetProperty(ref _nrofhighlightentries, value);
            }
        }

        /// <summary>
        /// Starts at DateTime.MinValue, which a real modification time does not equal, so comparing
        /// against DateTime.MinValue shows whether a value was ever assigned.
        /// </summary>
        private DateTime _lastModifyDate = DateTime.MinValue;
        [DataMember]
        public DateTime lastModifyDate
        {
            get
            {
                return _lastModifyDate;
            }
            set
            {
                SetProperty(ref _lastModifyDate, value);
            }
        }

        private bool _hasStrassenPush;
        [DataMember]
        public bool hasStrassenPush
        {
            get
            {
                return _hasStrassenPush;
            }
            set
            {
                SetProperty(ref _hasStrassenPush, value);
            }
        }

        /// <summary>
        /// hasCopilot, hasCopilotChat and hasCopilotExplanation are three separate flags; nothing
        /// in this class makes the latter two depend on the first, so any combination can be
        /// stored.
        /// </summary>
        private bool _hasCopilot;
        [DataMember]
        public bool hasCopilot
        {
            get
            {
                return _hasCopilot;
            }
            set
            {
                SetProperty(ref _hasCopilot, value);
            }
        }

        private bool _hasCopilotChat;
        [DataMember]
        public bool hasCopilotChat
        {
            get
            {
                return _hasCopilotChat;
            }
            set
            {
                SetProperty(ref _hasCopilotChat, value);
            }
        }

        private bool _hasCopilotExplanation;
        [DataMember]
        public bool hasCopilotExplanation
        {
            get
            {
                return _hasCopilotExplanation;
            }
            set
            {
                SetProperty(ref _hasCopilotExplanation, value);
            }
        }
        private string _copilotFoto;
        [DataMember]
        public string copilotFoto
        {
            get
            {
                return _copilotFoto;
            }
            set
            {
                SetProperty(ref _copilotFoto, value);
            }
        }

        private string _copilotIcon;
        [DataMember]
        public string copilotIcon
        {
            get
            {
                return _copilotIcon;
            }
            set
            {
                SetProperty(ref _copilotIcon, value);
            }
        }

        /// <summary>Where the copilot answers whether it can explain a document.</summary>
        private string _copilotExplanationCheckUrl;
        [DataMember]
        public string copilotExplanationCheckUrl
        {
            get
            {
                return _copilotExplanationCheckUrl;
            }
            set
            {
                SetProperty(ref _copilotExplanationCheckUrl, value);
            }
        }

        /// <summary>The largest document (in KB) offered to the copilot.</summary>
        private double _copilotMaxFileSize;
        /// <summary>
        /// Stored as a double, so a fractional limit such as 0.5 is representable; a new instance
        /// holds 0.
        /// </summary>
        [DataMember]
        public double copilotMaxFileSize
        {
            get
            {
                return _copilotMaxFileSize;
            }
            set
            {
                SetProperty(ref _copilotMaxFileSize, value);
            }
        }

        private bool _hasHandyParken;
        [DataMember]
        public bool hasHandyParken
        {
            get
            {
                return _hasHandyParken;
            }
            set
            {
                SetProperty(ref _hasHandyParken, value);
            }
        }

        private bool _hasMeinAmt;
        [DataMember]
        public bool hasMeinAmt
        {
            get
            {
                return _hasMeinAmt;
            }
            set
            {
                SetProperty(ref _hasMeinAmt, value);
            }
        }

        /// <summary>
        /// Shares the int.MinValue start of reduzeSizeFaktor and nrofhighlightentries, so an
        /// unassigned interval stays distinguishable from an assigned 0.
        /// </summary>
        private int _startseitenInterval = int.MinValue;
        [DataMember]
        public int startseitenInterval
        {
            get
            {
                return _startseitenInterval;
            }
            set
            {
                SetProperty(ref _startseitenInterval, value);
            }
        }

        private string _previewHeader;
        [DataMember]
        public string previewHeader
        {
            get
            {
                return _previewHeader;
            }
            set
            {
                SetProperty(ref _previewHeader, value);
            }
        }

        private string _amtsbezoffiziell;
        [DataMember]
        public string amtsbezoffiziell
        {
            get
            {
                return _amtsbezoffiziell;
            }
            set
            {
                SetProperty(ref _amtsbezoffiziell, value);
            }
        }

        /// <summary>
        /// Starts true like hasApp, so a newly built instance reports true until it is set
        /// otherwise.
        /// </summary>
        private bool _hasmeineseite = true;
        [DataMember]
        public bool hasmeineseite
        {
            get
            {
                return _hasmeineseite;
            }
            set
            {
                SetProperty(ref _hasmeineseite, value);
            }
        }

        private bool _newFundamt;
        [DataMember]
        public bool newFundamt
        {
            get
            {
                return _newFundamt;
            }
            set
            {
                SetProperty(ref _newFundamt, value);
            }
        }

        private bool _hasVereinsmanager;
        [DataMember]
        public bool hasVereinsmanager
        {
            get
            {
                return _hasVereinsmanager;
            }
            set
            {
                SetProperty(ref _hasVereinsmanager, value);
            }
        }

        private bool _resetStoerer;
        [DataMember]
        public bool resetStoerer
        {
            get
            {
                return _resetStoerer;
            }
            set
            {
                SetProperty(ref _resetStoerer, value);
            }
        }

        private string _copilotName;
        [DataMember]
        public string copilotName
        {
            get
            {
                return _copilotName;
            }
            set
            {
                SetProperty(ref _copilotName, value);
            }
        }

        private bool _hniaf;
        [DataMember]
        public bool hniaf
        {
            get
            {
                return _hniaf;
            }
            set
            {
                SetProperty(ref _hniaf, value);
            }
        }

        private string _nF;
        [DataMember]
        public string nF
        {
            get
            {
                return _nF;
            }
            set
            {
                SetProperty(ref _nF, value);
            }
        }

        private string _nU;
        [DataMember]
        public string nU
        {
            get
            {
                return _nU;
            }
            set
            {
                SetProperty(ref _nU, value);
            }
        }

        private int _nTId;
        [DataMember]
        public int nTId
        {
            get
            {
                return _nTId;
            }
            set
            {
                SetProperty(ref _nTId, value);
            }
        }

        // kachel gruppen
        private List<KachelItemGruppe> _gruppen;
        /// <summary>
        /// Top-level tile groups; each KachelItemGruppe keeps its entries in funktionen, and the
        /// same group type is reused in the gruppen of every world type below.
        /// </summary>
        [DataMember]
        public List<KachelItemGruppe> gruppen
        {
            get
            {
                return _gruppen;
            }
            set
            {
                SetProperty(ref _gruppen, value);
            }
        }

        /// <summary>
        /// Each Worlds item carries six lists, one per world type, so a world is reached as worlds,
        /// then one of those lists, then its gruppen.
        /// </summary>
        private List<Worlds> _worlds;
        [DataMember]
        public List<Worlds> worlds
        {
            get
            {
                return _worlds;
            }
            set
            {
                SetProperty(ref _worlds, value);
            }
        }


        /// <summary>
        /// Holds jsonFotoInfo items, a different element type from the jsonFotogalerieListItem
        /// entries of headerbgs, so the two lists cannot be swapped for one another.
        /// </summary>
        private List<jsonFotoInfo> _startseitenBilder;
        [DataMember]
        public List<jsonFotoInfo> startseitenBilder
        {
            get
            {
                return _startseitenBilder;
            }
            set
            {
                SetProperty(ref _startseitenBilder, value);
            }
        }
        /// <summary>
        /// Declared ahead of its backing field _lightTextColor; where fields and properties sit in
        /// the class has no effect on which members are serialized.
        /// </summary>
        [DataMember]
        public string lightTextColor
        {
            get
            {
                return _lightTextColor;
            }
            set
            {
                SetProperty(ref _lightTextColor, value);
            }
        }
        private string _lightTextColor;
		[DataMember]
		public string darkTextColor
		{
			get
			{
				return _darkTextColor;
			}
			set
			{
				SetProperty(ref _darkTextColor, value);
			}
		}

        /// <summary>
        /// Converted from the lat string by doubleFromString on every read and not cached, so a
        /// change to lat shows up in latitude at the next read; being read-only and without
        /// DataMember, it is never written to the data.
        /// </summary>
        public double latitude
        {
            get
            {
                return doubleFromString(lat);
            }
        }
        /// <summary>
        /// Same scheme as latitude, derived from lng on each read, so the two coordinates are
        /// converted independently and one can change without the other.
        /// </summary>
        public double longitude
        {
            get
            {
                return doubleFromString(lng);
            }
        }

        /// <summary>
        /// Backing field of darkTextColor, declared after the derived coordinates; only the
        /// DataMember property decides what is serialized, so this placement changes nothing.
        /// </summary>
        private string _darkTextColor;
        #endregion

        // kachel gruppen
        [DataContract]
        public class KachelItemGruppe : jsonDataItem
        {
            #region Properties

            /// <summary>
            /// One group of tiles, used at the top level and in the gruppen of every world type, so
            /// a change to this type reaches all of them; this class only stores reihung and does
            /// no sorting by it.
            /// </summary>
            private int _reihung;
            [DataMember]
            public int reihung
            {
                get
                {
                    return _reihung;
                }
                set
                {
                    SetProperty(ref _reihung, value);
                }
            }

            private string _bez;
            [DataMember]
            public string bez
            {
                get
                {
                    return _bez;
                }
                set
                {
                    SetProperty(ref _bez, value);
                }
            }

            private string _menuTextColor;
            [DataMember]
            public string menuTextColor
            {
                get
                {
                    return _menuTextColor;
                }
                set
                {
                    SetProperty(ref _menuTextColor, value);
                }
            }

            /// <summary>
            /// The entries of this group; null on a new instance, so a group read without this
            /// member has no list at all rather than an empty one.
            /// </summary>
            private List<KachelGruppeItem> _funktionen;
            [DataMember]
            public List<KachelGruppeItem> funktionen
            {
                get
                {
                    return _funktionen;
                }
                set
                {
                    SetProperty(ref _funktionen, value);
                }
            }

            /// <summary>
            /// Items of type TypoReihungItem; the list is only stored here and nothing in this
            /// class matches it against the entries in funktionen.
            /// </summary>
            private List<TypoReihungItem> _typoreihung;
            [DataMember]
            public List<TypoReihungItem> typoreihung
            {
                get
                {
                    return _typoreihung;
                }
                set
                {
                    SetProperty(ref _typoreihung, value);
                }
            }

            /// <summary>
            /// Starts as an empty string rather than null, unlike bez and menuTextColor above, so
            /// reading it on a new group needs no null check.
            /// </summary>
            private string _fontChar = string.Empty;
            [DataMember]
            public string fontChar
            {
                get
                {
                    return _fontChar;
                }
                set
                {
                    SetProperty(ref _fontChar, value);
                }
            }
            #endregion
        }

        /// <summary>
        /// Three int members, each 0 on a new instance; items of this type are held in
        /// KachelItemGruppe.typoreihung.
        /// </summary>
        [DataContract]
        public class TypoReihungItem : jsonDataItem
        {
            #region Properties

            private int _guesttypoonr;
            [DataMember]
            public int guesttypoonr
            {
                get
                {
                    return _guesttypoonr;
                }
                set
                {
                    SetProperty(ref _guesttypoonr, value);
                }
            }

            private int _agegrouptypoonr;
            [DataMember]
            public int agegrouptypoonr
            {
                get
                {
                    return _agegrouptypoonr;
                }
                set
                {
                    SetProperty(ref _agegrouptypoonr, value);
                }
            }

            private int _reihung;
            [DataMember]
            public int reihung
            {
                get
                {
                    return _reihung;
                }
                set
                {
                    SetProperty(ref _reihung, value);
                }
            }

            #endregion
        }

        // kachel gruppen
        [DataContract]
        public class KachelGruppeItem : jsonDataItem
        {
            #region Properties

            /// <summary>
            /// Computed on every read by passing funktiontypid to Tools.GetFunktion, so nothing is
            /// cached and a later change to funktiontypid shows at the next read; a new instance
            /// passes 0, and with no DataMember the value is never serialized.
            /// </summary>
            public Gem2GoFunktion getFunktion
            {
                get
                {
                    return Tools.GetFunktion(funktiontypid);
                }
            }

            /// <summary>
            /// The number is read out of the funktion text, not from funktiontypid; the two are
            /// independent members, and nothing in this class keeps them in agreement.
            /// </summary>
            public int getTyp
            {
                get
                {
                    // Regex.Match never returns null. A string without "typ=<digits>" still has
                    // two groups, with group 1 empty, so the IsNullOrEmpty check is what sends
                    // non-matches to 0. Only the first occurrence counts: "a?typ=12&typ=3" gives
                    // 12. "subtyp=7" also matches and gives 7. A null funktion is read as empty,
                    // because Regex.Match throws on null input.
                    var match = Regex.Match(funktion ?? string.Empty, "typ=(\\d+)");
                    if (match != null)
                    {
                        if (match.Groups.Count > 1)
                        {
                            if (!string.IsNullOrEmpty(match.Groups[1].Value))
                            {
                                // TryParse also covers overflow: "typ=3000000000" matches the
                                // pattern, but the digits exceed int.MaxValue, so parsing fails
                                // and the getter falls through to 0.
                                if (int.TryParse(match.Groups[1].Value, out int typ))
                                {
                                    return typ;
                                }
                            }
                        }
                    }
                    return 0;
                }
            }

            /// <summary>
            /// int.TryParse with its default style accepts a sign and surrounding white space: "42"
            /// and " 42 " give 42 and "-5" gives -5, while "4a", an empty string or "99999999999"
            /// make the parse fail, so the result is 0 and never an exception.
            /// </summary>
            public int getDetailOnr
            {
                get
                {
                    if (int.TryParse(detailonr, out int detailOnr))
                    {
                        return detailOnr;
                    }
                    return 0;
                }
            }

            private int _position;
            [DataMember]
            public int position
            {
                get
                {
                    return _position;
                }
                set
                {
                    SetProperty(ref _position, value);
                }
            }
            /// <summary>
            /// Starts as string.Empty, so getTyp on a new instance finds no match and returns 0;
            /// most strings of this class start empty in the same way, and searchterm is the only
            /// one that starts null.
            /// </summary>
            private string _funktion = string.Empty;
            [DataMember]
            public string funktion
            {
                get
                {
                    return _funktion;
                }
                set
                {
                    SetProperty(ref _funktion, value);
                }
            }

            private int _typoonr;
            [DataMember]
            public int typoonr
            {
                get
                {
                    return _typoonr;
                }
                set
                {
                    SetProperty(ref _typoonr, value);
                }
            }

            private int _gelbeseite_typid;
            [DataMember]
            public int gelbeseite_typid
            {
                get
                {
                    return _gelbeseite_typid;
                }
                set
                {
                    SetProperty(ref _gelbeseite_typid, value);
                }
            }

            private string _icon = string.Empty;
            [DataMember]
            public string icon
            {
                get
                {
                    return _icon;
                }
                set
                {
                    SetProperty(ref _icon, value);
                }
            }

            private string _icontext = string.Empty;
            [DataMember]
            public string icontext
            {
                get
                {
                    return _icontext;
                }
                set
                {
                    SetProperty(ref _icontext, value);
                }
            }

            private string _textcolor = string.Empty;
            [DataMember]
            public string textcolor
            {
                get
                {
                    return _textcolor;
                }
                set
                {
                    SetProperty(ref _textcolor, value);
                }
            }

            private string _menuTextColor = string.Empty;
            [DataMember]
            public string menuTextColor
            {
                get
                {
                    return _menuTextColor;
                }
                set
                {
                    SetProperty(ref _menuTextColor, value);
                }
            }

            private string _bgcolor = string.Empty;
            [DataMember]
            public string bgcolor
            {
                get
                {
                    return _bgcolor;
                }
                set
                {
                    SetProperty(ref _bgcolor, value);
                }
            }

            /// <summary>
            /// The backing field is spelled _bordercolor while the property is borderColor; the
            /// serialized name comes from the property, so the field's spelling never reaches the
            /// data.
            /// </summary>
            private string _bordercolor = string.Empty;
            [DataMember]
            public string borderColor
            {
                get
                {
                    return _bordercolor;
                }
                set
                {
                    SetProperty(ref _bordercolor, value);
                }
            }

            private string _bgimg = string.Empty;
            [DataMember]
            public string bgimg
            {
                get
                {
                    return _bgimg;
                }
                set
                {
                    SetProperty(ref _bgimg, value);
                }
            }

            private string _defaultimg = string.Empty;
            [DataMember]
            public string defaultimg
            {
                get
                {
                    return _defaultimg;
                }
                set
                {
                    SetProperty(ref _defaultimg, value);
                }
            }

            /// <summary>
            /// Kept as text; getDetailOnr gives the int form and turns anything that does not parse
            /// into 0.
            /// </summary>
            private string _detailonr = string.Empty;
            [DataMember]
            public string detailonr
            {
                get
                {
                    return _detailonr;
                }
                set
                {
                    SetProperty(ref _detailonr, value);
                }
            }

            private string _externallink = string.Empty;
            [DataMember]
            public string externallink
            {
                get
                {
                    return _externallink;
                }
                set
                {
                    SetProperty(ref _externallink, value);
                }
            }

            private bool _opennativ;
            [DataMember]
            public bool opennativ
            {
                get
                {
                    return _opennativ;
                }
                set
                {
                    SetProperty(ref _opennativ, value);
                }
            }

            private bool _additionalFilter;
            [DataMember]
            public bool additionalFilter
            {
                get
                {
                    return _additionalFilter;
                }
                set
                {
                    SetProperty(ref _additionalFilter, value);
                }
            }

            private string _kachelgid = string.Empty;
            [DataMember]
            public string kachelgid
            {
                get
                {
                    return _kachelgid;
                }
                set
                {
                    SetProperty(ref _kachelgid, value);
                }
            }

            private int _kachelid;
            [DataMember]
            public int kachelId
            {
                get
                {
                    return _kachelid;
                }
                set
                {
                    SetProperty(ref _kachelid, value);
                }
            }

            /// <summary>
            /// Sole input of getFunktion; it is independent of the typ number that getTyp reads out
            /// of funktion.
            /// </summary>
            private int _funktiontypid;
            [DataMember]
            public int funktiontypid
            {
                get
                {
                    return _funktiontypid;
                }
                set
                {
                    SetProperty(ref _funktiontypid, value);
                }
            }

            private bool _showListImage;
            [DataMember]
            public bool showListImage
            {
                get
                {
                    return _showListImage;
                }
                set
                {
                    SetProperty(ref _showListImage, value);
                }
            }

            private int _listImageTyp;
            [DataMember]
            public int listImageTyp
            {
                get
                {
                    return _listImageTyp;
                }
                set
                {
                    SetProperty(ref _listImageTyp, value);
                }
            }

            /// <summary>
            /// Same name and empty start as fontChar on KachelItemGruppe, but a separate value on
            /// each entry; nothing here falls back from the entry to its group.
            /// </summary>
            private string _fontChar = string.Empty;
            [DataMember]
            public string fontChar
            {
                get
                {
                    return _fontChar;
                }
                set
                {
                    SetProperty(ref _fontChar, value);
                }
            }
            #endregion

            #region properties highlighting
            /// <summary>
            /// Stored on each entry; the top-level nrofhighlightentries is a separate member, and
            /// this class neither counts nor limits the entries that have this flag set.
            /// </summary>
            private bool _ishighlight;
            [DataMember]
            public bool ishighlight
            {
                get
                {
                    return _ishighlight;
                }
                set
                {
                    SetProperty(ref _ishighlight, value);
                }
            }
            private bool _sendPush;
            [DataMember]
            public bool sendPush
            {
                get
                {
                    return _sendPush;
                }
                set
                {
                    SetProperty(ref _sendPush, value);
                }
            }

            #endregion
            #region Quicklink
            /// <summary>
            /// isquicklink and quicklinkreihung are stored side by side with no link enforced, so
            /// an entry can keep a quicklinkreihung even while isquicklink is false.
            /// </summary>
            private bool _isquicklink;
            [DataMember]
            public bool isquicklink
            {
                get
                {
                    return _isquicklink;
                }
                set
                {
                    SetProperty(ref _isquicklink, value);
                }
            }
            private int _quicklinkreihung;
            [DataMember]
            public int quicklinkreihung
            {
                get
                {
                    return _quicklinkreihung;
                }
                set
                {
                    SetProperty(ref _quicklinkreihung, value);
                }
            }

            private int _defaultLayoutTypId;
            [DataMember]
            public int defaultLayoutTypId
            {
                get
                {
                    return _defaultLayoutTypId;
                }
                set
                {
                    SetProperty(ref _defaultLayoutTypId, value);
                }
            }

            /// <summary>
            /// No initializer, unlike the other strings of this class, so a new entry reads null
            /// here and code that reads searchterm must handle null.
            /// </summary>
            private string _searchterm;
            [DataMember]
            public string searchterm
            {
                get
                {
                    return _searchterm;
                }
                set
                {
                    SetProperty(ref _searchterm, value);
                }
            }

            #endregion
        }

        /// <summary>
        /// Each member is a list of one world type; all six are null on a new instance and are
        /// filled independently, so any of them may be absent while the others are present.
        /// </summary>
        [DataContract]
        public class Worlds : jsonDataItem
        {
            #region Properties

            private List<Bonuswelt> _bonuswelt;
            [DataMember]
            public List<Bonuswelt> bonuswelt
            {
                get
                {
                    return _bonuswelt;
                }
                set
                {
                    SetProperty(ref _bonuswelt, value);
                }
            }

            private List<Talberexwelt> _talberexwelt;
            [DataMember]
            public List<Talberexwelt> talberexwelt
            {
                get
                {
                    return _talberexwelt;
                }
                set
                {
                    SetProperty(ref _talberexwelt, value);
                }
            }

            private List<Gemeindekarte> _gemeindekarte;
            [DataMember]
            public List<Gemeindekarte> gemeindekarte
            {
                get
                {
                    return _gemeindekarte;
                }
                set
                {
                    SetProperty(ref _gemeindekarte, value);
                }
            }

            private List<GemCard> _gemcard;
            [DataMember]
            public List<GemCard> gemcard
            {
                get
                {
                    return _gemcard;
                }
                set
                {
                    SetProperty(ref _gemcard, value);
                }
            }

            private List<Telsarix> _telsarix;
            [DataMember]
            public List<Telsarix> telsarix
            {
                get
                {
                    return _telsarix;
                }
                set
                {
                    SetProperty(ref _telsarix, value);
                }
            }

            private List<Jalravo> _jalravo;
            [DataMember]
            public List<Jalravo> jalravo
            {
                get
                {
                    return _jalravo;
                }
                set
                {
                    SetProperty(ref _jalravo, value);
                }
            }

            #endregion
        }

        /// <summary>
        /// Besides the headertitle and gruppen that every world type has, this one adds neighbours.
        /// </summary>
        [DataContract]
        public class Bonuswelt : jsonDataItem
        {
            #region Properties

            private string _headertitle;
            [DataMember]
            public string headertitle
            {
                get
                {
                    return _headertitle;
                }
                set
                {
                    SetProperty(ref _headertitle, value);
                }
            }

            private List<KachelItemGruppe> _gruppen;
            [DataMember]
            public List<KachelItemGruppe> gruppen
            {
                get
                {
                    return _gruppen;
                }
                set
                {
                    SetProperty(ref _gruppen, value);
                }
            }

            /// <summary>
            /// Elements are jsonDataList, not KachelItemGruppe, so these items are not walked
            /// together with the gruppen tiles; the list is null until assigned.
            /// </summary>
            private List<jsonDataList> _neighbours;
            [DataMember]
            public List<jsonDataList> neighbours
            {
                get
                {
                    return _neighbours;
                }
                set
                {
                    SetProperty(ref _neighbours, value);
                }
            }

            #endregion
        }

        /// <summary>
        /// Holds only the two members that every world type shares, headertitle and gruppen; it is
        /// still its own type and maps to its own list in Worlds.
        /// </summary>
        [DataContract]
        public class Talberexwelt : jsonDataItem
        {
            #region Properties

            private string _headertitle;
            [DataMember]
            public string headertitle
            {
                get
                {
                    return _headertitle;
                }
                set
                {
                    SetProperty(ref _headertitle, value);
                }
            }

            private List<KachelItemGruppe> _gruppen;
            [DataMember]
            public List<KachelItemGruppe> gruppen
            {
                get
                {
                    return _gruppen;
                }
                set
                {
                    SetProperty(ref _gruppen, value);
                }
            }

            #endregion
        }

        /// <summary>
        /// Same two members as Talberexwelt, read from the gemeindekarte list of Worlds.
        /// </summary>
        [DataContract]
        public class Gemeindekarte : jsonDataItem
        {
            #region Properties

            private string _headertitle;
            [DataMember]
            public string headertitle
            {
                get
                {
                    return _headertitle;
                }
                set
                {
                    SetProperty(ref _headertitle, value);
                }
            }

            private List<KachelItemGruppe> _gruppen;
            [DataMember]
            public List<KachelItemGruppe> gruppen
            {
                get
                {
                    return _gruppen;
                }
                set
                {
                    SetProperty(ref _gruppen, value);
                }
            }

            #endregion
        }

        /// <summary>
        /// Same two members as Talberexwelt, read from the gemcard list of Worlds.
        /// </summary>
        [DataContract]
        public class GemCard : jsonDataItem
        {
            #region Properties

            private string _headertitle;
            [DataMember]
            public string headertitle
            {
                get
                {
                    return _headertitle;
                }
                set
                {
                    SetProperty(ref _headertitle, value);
                }
            }

            private List<KachelItemGruppe> _gruppen;
            [DataMember]
            public List<KachelItemGruppe> gruppen
            {
                get
                {
                    return _gruppen;
                }
                set
                {
                    SetProperty(ref _gruppen, value);
                }
            }

            #endregion
        }

        /// <summary>
        /// Adds a privacy string to the shared headertitle and gruppen; it has no initializer, so
        /// it reads null until assigned.
        /// </summary>
        [DataContract]
        public class Jalravo : jsonDataItem
        {
            #region Properties

            private string _headertitle;
            [DataMember]
            public string headertitle
            {
                get
                {
                    return _headertitle;
                }
                set
                {
                    SetProperty(ref _headertitle, value);
                }
            }

            private string _privacy;
            [DataMember]
            public string privacy
            {
                get
                {
                    return _privacy;
                }
                set
                {
                    SetProperty(ref _privacy, value);
                }
            }

            private List<KachelItemGruppe> _gruppen;
            [DataMember]
            public List<KachelItemGruppe> gruppen
            {
                get
                {
                    return _gruppen;
                }
                set
                {
                    SetProperty(ref _gruppen, value);
                }
            }

            #endregion
        }

        /// <summary>
        /// Adds the bool hasiusermodul to the shared headertitle and gruppen; it starts false, so
        /// an instance read without that member reports false.
        /// </summary>
        [DataContract]
        public class Telsarix : jsonDataItem
        {
            #region Properties

            private string _headertitle;
            [DataMember]
            public string headertitle
            {
                get
                {
                    return _headertitle;
                }
                set
                {
                    SetProperty(ref _headertitle, value);
                }
            }

            private bool _hasiusermodul;
            [DataMember]
            public bool hasiusermodul
            {
                get
                {
                    return _hasiusermodul;
                }
                set
                {
                    SetProperty(ref _hasiusermodul, value);
                }
            }

            private List<KachelItemGruppe> _gruppen;
            [DataMember]
            public List<KachelItemGruppe> gruppen
            {
                get
                {
                    return _gruppen;
                }
                set
                {
                    SetProperty(ref _gruppen, value);
                }
            }

            #endregion
        }
    }
}
