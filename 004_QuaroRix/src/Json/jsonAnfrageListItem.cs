/*
 * Data contract for one Anfrage entry: bez, text, datum, an attached file, absender, email, tel,
 * adresse, coordinates stored as strings, typoonr with typobez, and two lists. One list holds
 * nested AnfrageAntwort replies and the other holds jsonDateiListItem files. The string
 * coordinates are serialized as lat and lng. They are also exposed as doubles through the
 * read-only latitude and longitude, which convert on every read via the inherited
 * doubleFromString.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonAnfrageListItem : jsonDataItem
    {
        /// <summary>
        /// Nested reply type with text and datum. Its setters write the backing fields directly, so
        /// SetProperty is not called when a reply changes.
        /// </summary>
        public class AnfrageAntwort : jsonDataItem
        {
            private string _text = string.Empty;
            private DateTime _datum;

            [DataMember]
            public string text
            {
                get { return _text; }
                set { _text = value; }
            }

            [DataMember]
            public DateTime datum
            {
                get { return _datum; }
                set { _datum = value; }
            }
        }

        private string _bez = string.Empty;
        private string _text = string.Empty;
        private DateTime _datum;
        private string _datei = string.Empty;
        private string _dateiextension = string.Empty;
        private string _lat = string.Empty;
        private string _lng = string.Empty;
        private string _absender = string.Empty;
        private string _email = string.Empty;
        private string _tel = string.Empty;
        private string _adresse = string.Empty;
        /// <summary>
        /// Defaults to 0, unlike the Int32.MinValue start used by jsonAmtswegeListItem.
        /// </summary>
        private int _typoonr;
        private string _typobez = string.Empty;
        /// <summary>
        /// Both lists start empty, so an item without replies or files can be iterated directly as
        /// long as nothing assigns null.
        /// </summary>
        private List<AnfrageAntwort> _antworten = new List<AnfrageAntwort>();
        private List<jsonDateiListItem> _dateien = new List<jsonDateiListItem>();

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }
        [DataMember]
        public string text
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
        public string datei
        {
            get { return _datei; }
            set { SetProperty(ref _datei, value); }
        }

        [DataMember]
        public string dateiextension
        {
            get { return _dateiextension; }
            set { SetProperty(ref _dateiextension, value); }
        }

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
        public string absender
        {
            get { return _absender; }
            set { SetProperty(ref _absender, value); }
        }

        [DataMember]
        public string email
        {
            get { return _email; }
            set { SetProperty(ref _email, value); }
        }

        [DataMember]
        public string tel
        {
            get { return _tel; }
            set { SetProperty(ref _tel, value); }
        }

        [DataMember]
        public string adresse
        {
            get { return _adresse; }
            set { SetProperty(ref _adresse, value); }
        }

        [DataMember]
        public int typoonr
        {
            get { return _typoonr; }
            set { SetProperty(ref _typoonr, value); }
        }

        [DataMember]
        public string typobez
        {
            get { return _typobez; }
            set { SetProperty(ref _typobez, value); }
        }

        [DataMember]
        public List<AnfrageAntwort> antworten
        {
            get { return _antworten; }
            set { SetProperty(ref _antworten, value); }
        }

        [DataMember]
        public List<jsonDateiListItem> dateien
        {
            get { return _dateien; }
            set { SetProperty(ref _dateien, value); }
        }

        /// <summary>
        /// Computed from lng on each read and has no [DataMember], so it is not part of the data
        /// contract. What a blank or malformed lng yields depends on doubleFromString.
        /// </summary>
        public double longitude
        {
            get { return doubleFromString(lng); }
        }

        /// <summary>
        /// Reads lat, not lng; swapping the two source fields would transpose every coordinate.
        /// </summary>
        public double latitude
        {
            get { return doubleFromString(lat); }
        }
    }
}
