/*
 * Describes one highlight entry exchanged as JSON through DataContract members, plus two
 * properties that are not serialized and link it to a Gem2GoHttpConnection function value.
 * KachelFunktion stores that value, and getFunktion reads it back and maps a list-level function
 * to its single-item counterpart. Strings, dates, counters and flags all pass through the
 * inherited SetProperty, as in the other json classes. Because the function value is not a
 * DataMember, it must be set in code after the entry is deserialized.
 */
using System;
using System.Web;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonHighlight : jsonDataItem
    {
        private string _bez = string.Empty;
        /// <summary>
        /// Both dates start at DateTime.MinValue rather than being nullable, so code that shows or
        /// compares them has to treat MinValue as the unset case.
        /// </summary>
        private DateTime _datum = DateTime.MinValue;
        private DateTime _datumbis = DateTime.MinValue;
        private string _externallink;
        /// <summary>
        /// isrss is an int rather than a bool, so the payload must carry a number for this key.
        /// </summary>
        private int _isrss;
        private string _icon;
        private string _datei = string.Empty;
        private string _dateibez = string.Empty;
        private string _dateisize = string.Empty;
        private string _dateiextension = string.Empty;
        /// <summary>
        /// showDate is the only bool here that starts true for instances created with new; every
        /// other flag starts false.
        /// </summary>
        private bool _showDate = true;
        private bool _isFavorit;
        private string _text = string.Empty;
        /// <summary>
        /// The four gewinnspiel members are plain counters and a flag with no range checks in this
        /// class, so negative or inconsistent values are stored as given.
        /// </summary>
        private int _gewinnspielpunkte;
        private int _gewinnspielanzahlnaechstelos;
        private int _gewinnspielanzahllosegesammelt;
        private bool _gewinnspielangemeldet;
        private string _objekttypbez;
        private int _extrapiwikid;
        private string _piwikortname;
        /// <summary>
        /// This field is not backed by any DataMember, so it never comes from or goes to JSON and
        /// must be assigned in code.
        /// </summary>
        private QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion _funktion;

        [DataMember]
        public string bez { get => _bez; set => SetProperty(ref _bez, value); }

        [DataMember]
        public DateTime datum { get => _datum; set => SetProperty(ref _datum, value); }

        [DataMember]
        public DateTime datumbis { get => _datumbis; set => SetProperty(ref _datumbis, value); }

        [DataMember]
        public string externallink { get => _externallink; set => SetProperty(ref _externallink, value); }

        [DataMember]
        public int isrss { get => _isrss; set => SetProperty(ref _isrss, value); }

        /// <summary>
        /// The getter turns an empty string into null, so an absent icon and an empty icon both
        /// read and serialize as null. The field itself still keeps whatever was set.
        /// </summary>
        [DataMember]
        public string icon { get => String.IsNullOrEmpty(_icon) ? null : _icon; set => SetProperty(ref _icon, value); }

        [DataMember]
        public string datei { get => _datei; set => SetProperty(ref _datei, value); }

        [DataMember]
        public string dateibez { get => _dateibez; set => SetProperty(ref _dateibez, value); }

        [DataMember]
        public string dateisize { get => _dateisize; set => SetProperty(ref _dateisize, value); }

        [DataMember]
        public string dateiextension { get => _dateiextension; set => SetProperty(ref _dateiextension, value); }

        [DataMember]
        public bool showDate { get => _showDate; set => SetProperty(ref _showDate, value); }

        [DataMember]
        public bool isFavorit { get => _isFavorit; set => SetProperty(ref _isFavorit, value); }

        [DataMember]
        public string text { get => _text; set => SetProperty(ref _text, value); }

        [DataMember]
        public int gewinnspielpunkte { get => _gewinnspielpunkte; set => SetProperty(ref _gewinnspielpunkte, value); }

        [DataMember]
        public int gewinnspielanzahlnaechstelos { get => _gewinnspielanzahlnaechstelos; set => SetProperty(ref _gewinnspielanzahlnaechstelos, value); }

        [DataMember]
        public int gewinnspielanzahllosegesammelt { get => _gewinnspielanzahllosegesammelt; set => SetProperty(ref _gewinnspielanzahllosegesammelt, value); }

        [DataMember]
        public bool gewinnspielangemeldet { get => _gewinnspielangemeldet; set => SetProperty(ref _gewinnspielangemeldet, value); }

        [DataMember]
        public string objekttypbez { get => _objekttypbez; set => SetProperty(ref _objekttypbez, value); }

        [DataMember]
        public int extrapiwikid { get => _extrapiwikid; set => SetProperty(ref _extrapiwikid, value); }

        [DataMember]
        public string piwikortname { get => _piwikortname; set => SetProperty(ref _piwikortname, value); }

        /// <summary>
        /// This is the public write path for _funktion. It is not serialized, so the value is lost
        /// on a JSON round trip.
        /// </summary>
        public QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion KachelFunktion { get => _funktion; set => SetProperty(ref _funktion, value); }


        /// <summary>
        /// Maps the stored value to its single-item counterpart by grouping list and
        /// list-from-category cases. For example, newslistfromkat returns news and
        /// veranstaltunglist returns veranstaltung. Item-level values that are not listed, such as
        /// news itself, fall to the default and return undefined, so only the listed inputs give a
        /// defined result.
        /// </summary>
        public QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion getFunktion
        {
            get
            {
                switch (_funktion)
                {
                    case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglist:
                    case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.veranstaltunglistfromkat:
                        return QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.veranstaltung;
                    case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.newslist:
                    case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.newslistfromkat:
                        return QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.news;
                    case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.newslistgelbeseiteforbonusslider:
                        return QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltnews;
                    case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.zeitunglist:
                    case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.zeitunglistfromkat:
                        return QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.zeitung;
                    case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.presseinfolist:
                        return QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.presseinfo;
                    case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.amtstafellist:
                    case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.amtstafellistfromkat:
                        return QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.amtstafel;
                    // bonusweltfaqlist is returned unchanged, because this mapping has no separate
                    // single-item value for it.
                    case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltfaqlist:
                        return QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltfaqlist;
                    // For coupons and stempelpass, both the list value and the single value map to
                    // the same single value, so applying the mapping to its own output keeps it
                    // stable. This does not hold for news or veranstaltung.
                    case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltcouponlist:
                    case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltcoupon:
                        return QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltcoupon;
                    case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpasslist:
                    case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpass:
                        return QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltstempelpass;
                    case QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltgewinnspiellist:
                        return QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.bonusweltgewinnspiel;
                    // Every value not listed above, including undefined itself, yields undefined.
                    default:
                        return QuaroRix.Data.Gem2GoHttpConnection.Gem2GoFunktion.undefined;
                }
            }
        }
    }
}
