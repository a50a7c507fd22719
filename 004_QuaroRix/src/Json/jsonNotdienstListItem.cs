/*
 * Holds one jsonNotdienstListItem: a name, a period from von to bis, parts of a person's name,
 * address parts, coordinates as strings, info, telephone, a times text and an HTML string. Most
 * setters go through SetProperty. latitude and longitude convert the coordinate strings with
 * doubleFromString on each read. typid is stored in the field _onr.
 */
using System;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    public class jsonNotdienstListItem : jsonDataItem
    {
        #region -- Backingfields --

        /// <summary>
        /// All strings start as string.Empty and both dates as DateTime.MinValue, so a new item
        /// holds no null strings before assignment.
        /// </summary>
        string _bez = string.Empty;
        string _onr = string.Empty;
        DateTime _von = DateTime.MinValue;
        DateTime _bis = DateTime.MinValue;
        string _titel = string.Empty;
        string _vorname = string.Empty;
        string _name = string.Empty;
        string _lat = string.Empty;
        string _lng = string.Empty;
        string _strasse = string.Empty;
        string _hnr = string.Empty;
        string _plz = string.Empty;
        string _ort = string.Empty;
        string _info = string.Empty;
        string _tel = string.Empty;
        string _zeiten = string.Empty;
        string _vorhtml = string.Empty;

        #endregion

        #region -- Public Properties --

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }
        /// <summary>
        /// typid reads and writes the field _onr. Its setter assigns the value directly and then
        /// calls OnPropertyChanged("typid") itself instead of using SetProperty, so the call is
        /// made on every write, whatever the previous value. The string literal must match the
        /// property name, so renaming typid means changing the string too.
        /// </summary>
        [DataMember]
        public string typid
        {
            get { return _onr; }
            set
            {
                _onr = value;
                OnPropertyChanged("typid");
            }
        }
        /// <summary>
        /// von and bis mark the start and end of a period; nothing in this class checks that von
        /// comes before bis.
        /// </summary>
        [DataMember]
        public DateTime von
        {
            get { return _von; }
            set { SetProperty(ref _von, value); }
        }
        [DataMember]
        public DateTime bis
        {
            get { return _bis; }
            set { SetProperty(ref _bis, value); }
        }
        [DataMember]
        public string titel
        {
            get { return _titel; }
            set { SetProperty(ref _titel, value); }
        }
        [DataMember]
        public string vorname
        {
            get { return _vorname; }
            set { SetProperty(ref _vorname, value); }
        }
        [DataMember]
        public string name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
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
        public string strasse
        {
            get { return _strasse; }
            set { SetProperty(ref _strasse, value); }
        }
        [DataMember]
        public string hnr
        {
            get { return _hnr; }
            set { SetProperty(ref _hnr, value); }
        }
        [DataMember]
        public string plz
        {
            get { return _plz; }
            set { SetProperty(ref _plz, value); }
        }
        [DataMember]
        public string ort
        {
            get { return _ort; }
            set { SetProperty(ref _ort, value); }
        }
        [DataMember]
        public string info
        {
            get { return _info; }
            set { SetProperty(ref _info, value); }
        }
        [DataMember]
        public string tel
        {
            get { return _tel; }
            set { SetProperty(ref _tel, value); }
        }
        [DataMember]
        public string zeiten
        {
            get { return _zeiten; }
            set { SetProperty(ref _zeiten, value); }
        }

        /// <summary>
        /// Not a [DataMember]: it converts the lng string on each read, so it follows any later
        /// change to lng.
        /// </summary>
        public double longitude
        {
            get
            {
                return doubleFromString(lng);
            }
        }

        public double latitude
        {
            get
            {
                return doubleFromString(lat);
            }
        }

        /// <summary>
        /// vorhtml is stored as the string it is given; this class neither escapes nor parses it.
        /// </summary>
        [DataMember]
        public String vorhtml
        {
            get { return _vorhtml; }
            set { SetProperty(ref _vorhtml, value); }
        }

        #endregion
    }
}
