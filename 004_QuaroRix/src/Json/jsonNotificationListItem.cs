/*
 * Holds one jsonNotificationListItem: a message id, header texts, a body text, two dates, read and
 * slider flags, numeric type ids, a link, and font-character and colour values. Each is a
 * [DataMember] property written through SetProperty from jsonDataItem. getFunktion maps the
 * numeric funktiontypid onto the Gem2GoFunktion enum, which the static import of
 * Gem2GoHttpConnection brings in. Callers can therefore branch on an enum value instead of raw
 * numbers.
 */
using System;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonNotificationListItem : jsonDataItem
    {
        #region -- Backingfields --

        /// <summary>
        /// Strings with an initializer start as string.Empty; _fontChar, _facolor and _facolordark
        /// have none and start as null.
        /// </summary>
        string _msgid = string.Empty;
        string _headerinfo = string.Empty;
        string _bez = string.Empty;
        string _text = string.Empty;
        DateTime _datum = DateTime.MinValue;
        /// <summary>
        /// _gelesen and _showinslider start as false.
        /// </summary>
        bool _gelesen;
        bool _showinslider;
        /// <summary>
        /// _funktiontypid, _typoonr and _pushid start at int.MinValue rather than 0, so an unset id
        /// can be told apart from a delivered 0. An unset funktiontypid falls into the default
        /// branch of getFunktion.
        /// </summary>
        int _funktiontypid=int.MinValue;
        string _kachelgid = string.Empty;
        int _typoonr=int.MinValue;
        string _header = string.Empty;
        string _strassenname = string.Empty;
        string _hausnummer = string.Empty;
        string _externallink = string.Empty;
        string _fontChar;
        string _facolor;
        string _facolordark;
        /// <summary>
        /// _sendedatum, like _datum, starts at DateTime.MinValue until it is set.
        /// </summary>
        DateTime _sendedatum = DateTime.MinValue;
        int _pushid = int.MinValue;

        #endregion

        #region -- Public Properties --

        [DataMember]
        public String msgid
        {
            get { return _msgid; }
            set { SetProperty(ref _msgid, value); }
        }

        [DataMember]
        public String headerinfo
        {
            get { return _headerinfo; }
            set { SetProperty(ref _headerinfo, value); }
        }

        [DataMember]
        public String bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public String text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        [DataMember]
        public DateTime datum
        {
            get { return _datum; }
            set { SetProperty(ref _datum, value); }
        }

        [DataMember]
        public int funktiontypid
        {
            get { return _funktiontypid; }
            set { SetProperty(ref _funktiontypid, value); }
        }
        
        [DataMember]
        public String kachelgid
        {
            get { return _kachelgid; }
            set { SetProperty(ref _kachelgid, value); }
        }

        [DataMember]
        public int typoonr
        {
            get { return _typoonr; }
            set { SetProperty(ref _typoonr, value); }
        }

        [DataMember]
        public String header
        {
            get { return _header; }
            set { SetProperty(ref _header, value); }
        }

        [DataMember]
        public String externallink
        {
            get { return _externallink; }
            set { SetProperty(ref _externallink, value); }
        }

        [DataMember]
        public bool showinslider
        {
            get { return _showinslider; }
            set { SetProperty(ref _showinslider, value); }
        }

        [DataMember]
        public bool gelesen
        {
            get { return _gelesen; }
            set { SetProperty(ref _gelesen, value); }
        }

        [DataMember]
        public DateTime sendedatum
        {
            get { return _sendedatum; }
            set { SetProperty(ref _sendedatum, value); }
        }

        [DataMember]
        public int pushid
        {
            get { return _pushid; }
            set { SetProperty(ref _pushid, value); }
        }

        [DataMember]
        public string fontChar
        {
            get { return _fontChar; }
            set { SetProperty(ref _fontChar, value); }
        }

        [DataMember]
        public string facolor
        {
            get { return _facolor; }
            set { SetProperty(ref _facolor , value); }
        }

        [DataMember]
        public string facolordark
        {
            get { return _facolordark; }
            set { SetProperty(ref _facolordark, value); }
        }

        /// <summary>
        /// Several ids can map to the same value: funktiontypid 7142 returns veranstaltung, 7131
        /// returns news, and any id not listed, including the initial int.MinValue, returns
        /// undefined. It is computed on each read and is not a [DataMember], so supporting a new id
        /// means adding a case to this switch.
        /// </summary>
        public Gem2GoFunktion getFunktion
        {
            get
            {
                switch (funktiontypid)
                {
                    case 7100:
                    case 7142:
                    case 7185:
                        return Gem2GoFunktion.veranstaltung;
                    case 7101:
                    case 7131:
                        return Gem2GoFunktion.news;
                    case 7105:
                    case 7206:
                        return Gem2GoFunktion.zeitung;
                    case 7106:
                    case 7165:
                        return Gem2GoFunktion.kalender;
                    case 7107:
                        return Gem2GoFunktion.amtlichertermin;
                    case 7126:
                    case 7182:
                        return Gem2GoFunktion.amtstafel;
                    case 7174:
                        return Gem2GoFunktion.notification;
                    case 7222:
                        return Gem2GoFunktion.bonusweltcoupon;
                    case 7236:
                        return Gem2GoFunktion.bonusweltstempelpass;
                    default:
                        return Gem2GoFunktion.undefined;
                }
            }
        }
        #endregion
    }
}
