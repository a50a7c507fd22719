/*
 * Represents one listing record exchanged as JSON, made up of address, coordinate, price, picture,
 * logo and provider strings plus several int ids. Coordinates arrive as text in lat and lng. The
 * latitude and longitude properties are not serialized and convert that text on each read with the
 * inherited doubleFromString, so only the raw text round-trips through JSON. For instances built
 * in code, ints start at -1 and strings start empty.
 */
using System;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonImmobilieListItem : jsonDataItem
    {
        private string _bez = string.Empty;
        private DateTime _datum = DateTime.MinValue;
        private string _shortdesc = string.Empty;
        private string _bildUrl = string.Empty;
        private string _bildText = string.Empty;
        private string _logoUrl = string.Empty;
        private string _logoText = string.Empty;
        private string _plz = string.Empty;
        private string _ort = string.Empty;
        private string _strasse = string.Empty;
        private string _hnr = string.Empty;
        private string _lat = string.Empty;
        private string _lng = string.Empty;
        private string _detailUrl = string.Empty;
        /// <summary>
        /// The int members start at -1 rather than 0, so for objects built in code a 0 taken from
        /// the payload can be told apart from an untouched value.
        /// </summary>
        private int _kaufpreis = -1;
        private int _anzahlzimmer = -1;
        private int _datenquelleid = -1;
        private int _arttypid = -1;
        private int _typtypid = -1;
        /// <summary>
        /// kaufpreisqm, flaeche and mietpreis are strings while kaufpreis and anzahlzimmer are
        /// ints. The strings are passed through as text with no parsing here, so any arithmetic on
        /// them must convert first.
        /// </summary>
        private string _kaufpreisqm = string.Empty;
        private string _flaeche = string.Empty;
        private string _objektart = string.Empty;
        private string _mietpreis = string.Empty;
        private string _providerName = string.Empty;
        private string _providerUrl = string.Empty;
        private string _providerLogoUrl = string.Empty;

        [DataMember]
        public string bez { get => _bez; set => SetProperty(ref _bez, value); }

        [DataMember]
        public DateTime datum { get => _datum; set => SetProperty(ref _datum, value); }

        [DataMember]
        public string shortdesc { get => _shortdesc; set => SetProperty(ref _shortdesc, value); }

        /// <summary>
        /// Property names differ from their fields here: bildurl reads _bildUrl and bildalttext
        /// reads _bildText, and likewise logoalttext reads _logoText. The JSON key is always the
        /// property name.
        /// </summary>
        [DataMember]
        public string bildurl { get => _bildUrl; set => SetProperty(ref _bildUrl, value); }

        [DataMember]
        public string bildalttext { get => _bildText; set => SetProperty(ref _bildText, value); }

        [DataMember]
        public string logourl { get => _logoUrl; set => SetProperty(ref _logoUrl, value); }

        [DataMember]
        public string logoalttext { get => _logoText; set => SetProperty(ref _logoText, value); }

        [DataMember]
        public string plz { get => _plz; set => SetProperty(ref _plz, value); }

        [DataMember]
        public string ort { get => _ort; set => SetProperty(ref _ort, value); }

        [DataMember]
        public string strasse { get => _strasse; set => SetProperty(ref _strasse, value); }

        [DataMember]
        public string hnr { get => _hnr; set => SetProperty(ref _hnr, value); }

        /// <summary>
        /// lat and lng stay strings, so the payload text is kept unchanged and conversion happens
        /// only in latitude and longitude below.
        /// </summary>
        [DataMember]
        public string lat { get => _lat; set => SetProperty(ref _lat, value); }

        [DataMember]
        public string lng { get => _lng; set => SetProperty(ref _lng, value); }

        /// <summary>
        /// externalurl is backed by _detailUrl, so the payload key externalurl fills that field.
        /// </summary>
        [DataMember]
        public string externalurl { get => _detailUrl; set => SetProperty(ref _detailUrl, value); }

        [DataMember]
        public string kaufpreisqm { get => _kaufpreisqm; set => SetProperty(ref _kaufpreisqm, value); }

        [DataMember]
        public string flaeche { get => _flaeche; set => SetProperty(ref _flaeche, value); }

        [DataMember]
        public string objektart { get => _objektart; set => SetProperty(ref _objektart, value); }

        [DataMember]
        public string mietpreis { get => _mietpreis; set => SetProperty(ref _mietpreis, value); }

        [DataMember]
        public string providername { get => _providerName; set => SetProperty(ref _providerName, value); }

        [DataMember]
        public string providerurl { get => _providerUrl; set => SetProperty(ref _providerUrl, value); }

        [DataMember]
        public string providerlogourl { get => _providerLogoUrl; set => SetProperty(ref _providerLogoUrl, value); }

        [DataMember]
        public int kaufpreis { get => _kaufpreis; set => SetProperty(ref _kaufpreis, value); }

        [DataMember]
        public int anzahlzimmer { get => _anzahlzimmer; set => SetProperty(ref _anzahlzimmer, value); }

        [DataMember]
        public int datenquelleid { get => _datenquelleid; set => SetProperty(ref _datenquelleid, value); }

        [DataMember]
        public int arttypid { get => _arttypid; set => SetProperty(ref _arttypid, value); }

        [DataMember]
        public int typtypid { get => _typtypid; set => SetProperty(ref _typtypid, value); }

        /// <summary>
        /// Recomputed from lng by doubleFromString on every read. It is not a DataMember, so it is
        /// never written to JSON, and setting lng is the only way to change it. Its value for empty
        /// or malformed text is whatever doubleFromString returns.
        /// </summary>
        public double longitude
        {
            get { return doubleFromString(lng); }
        }

        /// <summary>
        /// Mirrors longitude for lat, so both coordinates go through the same conversion and share
        /// its handling of empty text.
        /// </summary>
        public double latitude
        {
            get { return doubleFromString(lat); }
        }
    }
}
