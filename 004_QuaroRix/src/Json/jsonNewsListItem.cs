/*
 * Carries one list entry made of texts, type data, two dates, file details, links, several ids, an
 * int list named interessen, a list of jsonGelbeSeiteListItem, and image width and height. Each
 * value is a [DataMember] property backed by a private field and written through SetProperty from
 * jsonDataItem. The icon getter is the only one that adds logic: it turns an empty icon into null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonNewsListItem : jsonDataItem
    {
        #region -- Backingfields --

        /// <summary>
        /// The strings in this first group start as string.Empty, and _showdate starts as false.
        /// </summary>
        string _bez = string.Empty;
        string _text = string.Empty;
        string _vorschautext = string.Empty;
        string _typobez = string.Empty;
        bool _showdate = false;
        /// <summary>
        /// _datum and _erscheinungsdatum start at DateTime.MinValue, which serves as the value of
        /// an unset date.
        /// </summary>
        DateTime _datum = DateTime.MinValue;
        string _dateiextension = string.Empty;
        /// <summary>
        /// From here on the fields have no initializer, so strings and lists start as null and ints
        /// as 0 until assigned; code that reads externallink, datei, rsslink, gslist and similar
        /// properties must allow for null.
        /// </summary>
        string _externallink;
        int _typid;
        /// <summary>
        /// isrss is an int, not a bool, so its value is passed through as a number.
        /// </summary>
        int _isrss;
        string _icon;
        string _datei;
        string _dateisize;
        string _dateibez;
        string _rsslink;
        string _objekttypbez;
        /// <summary>
        /// extrapiwikid, typid, gsonr, imgw and imgh default to 0, which cannot be told apart from
        /// a delivered value of 0.
        /// </summary>
        int _extrapiwikid;
        string _piwikortname;
        List<int> _interessen;
        string _pid;
        DateTime _erscheinungsdatum = DateTime.MinValue;
        string _typtext;
        int _gsonr;
        List<jsonGelbeSeiteListItem> _gslist;
        int _imgw;
        int _imgh;
        string _p;
        #endregion
        #region -- Public Properties --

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
        public String vorschautext
        {
            get { return _vorschautext; }
            set { SetProperty(ref _vorschautext, value); }
        }

        [DataMember]
        public String typobez
        {
            get { return _typobez; }
            set { SetProperty(ref _typobez, value); }
        }


        [DataMember]
        public DateTime datum
        {
            get { return _datum; }
            set { SetProperty(ref _datum, value); }
        }

        [DataMember]
        public bool showdate
        {
            get { return _showdate; }
            set { SetProperty(ref _showdate, value); }
        }

        [DataMember]
        public String externallink
        {
            get { return _externallink; }
            set { SetProperty(ref _externallink, value); }
        }

        [DataMember]
        public int typid
        {
            get { return _typid; }
            set { SetProperty(ref _typid, value); }
        }

        [DataMember]
        public int isrss
        {
            get { return _isrss; }
            set { SetProperty(ref _isrss, value); }
        }
        [DataMember]
        public String icon
        {
            // Folds empty into null: "" and null both return null, and any other string is
            // returned unchanged. The setter stores the value as given, so setting "" and then
            // reading gives null.
            get
            {
                if (!string.IsNullOrEmpty(_icon))
                {
                    return _icon;
                }
                return null;
            }
            set { SetProperty(ref _icon, value); }
        }

        [DataMember]
        public String datei
        {
            get { return _datei; }
            set { SetProperty(ref _datei, value); }
        }
        [DataMember]
        public String dateisize
        {
            get { return _dateisize; }
            set { SetProperty(ref _dateisize, value); }
        }
        [DataMember]
        public String dateibez
        {
            get { return _dateibez; }
            set { SetProperty(ref _dateibez, value); }
        }
        [DataMember]
        public String dateiextension
        {
            get { return _dateiextension; }
            set { SetProperty(ref _dateiextension, value); }
        }
        [DataMember]
        public String rsslink
        {
            get { return _rsslink; }
            set { SetProperty(ref _rsslink, value); }
        }
        [DataMember]
        public String objekttypbez
        {
            get { return _objekttypbez; }
            set { SetProperty(ref _objekttypbez, value); }
        }
        [DataMember]
        public int extrapiwikid
        {
            get { return _extrapiwikid; }
            set { SetProperty(ref _extrapiwikid, value); }
        }
        [DataMember]
        public String piwikortname
        {
            get { return _piwikortname; }
            set { SetProperty(ref _piwikortname, value); }
        }
        /// <summary>
        /// interessen and gslist start as null, and their getters return the stored list itself, so
        /// adding or removing items changes the list without passing through SetProperty.
        /// </summary>
        [DataMember]
        public List<int> interessen
        {
            get { return _interessen; }
            set { SetProperty(ref _interessen, value); }
        }
        [DataMember]
        public String pid
        {
            get { return _pid; }
            set { SetProperty(ref _pid, value); }
        }
        [DataMember]
        public int gsonr
        {
            get { return _gsonr; }
            set { SetProperty(ref _gsonr, value); }
        }

        [DataMember]
        public String typtext
        {
            get { return _typtext; }
            set { SetProperty(ref _typtext, value); }
        }

        [DataMember]
        public List<jsonGelbeSeiteListItem> gslist
        {
            get { return _gslist; }
            set { SetProperty(ref _gslist, value); }
        }
        /// <summary>
        /// imgw and imgh are plain ints; this class applies no unit or scaling to them.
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
        public String p
        {
            get { return _p; }
            set { SetProperty(ref _p, value); }
        }
        /// <summary>
        /// erscheinungsdatum is a separate date from datum, and both keep DateTime.MinValue until
        /// assigned.
        /// </summary>
        [DataMember]
        public DateTime erscheinungsdatum
        {
            get { return _erscheinungsdatum; }
            set { SetProperty(ref _erscheinungsdatum, value); }
        }

        #endregion
    }
}
