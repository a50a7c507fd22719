/*
 * Serializable data carriers for Amtstafel payloads. jsonAmtstafelListItem is a flat item with
 * dates, texts, file metadata, image size and a nested typolist. jsonAmtstafelSolnorenListItem
 * groups jsonAmtstafelSolnorenItem entries, and each of those holds its own list of
 * jsonSolnorenAnhänge. Every property wraps a private field: the getter returns the field and the
 * setter passes the field by reference to the inherited SetProperty, so any logic on assignment
 * lives in jsonDataItem.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// Only members marked [DataMember] take part in data-contract serialization. Each key is the
    /// property name as written, so renaming a property changes the key the payload must carry.
    /// </summary>
    [DataContract]
    public class jsonAmtstafelListItem : jsonDataItem
    {
        private string _bez = string.Empty;
        /// <summary>
        /// _datum, _datumvon and _datumbis are DateTime values and read DateTime.MinValue until
        /// set. jsonAmtstafelSolnorenItem keeps its dates as strings instead.
        /// </summary>
        private DateTime _datum;
        private bool _hideDate;
        private int _typid;
        private DateTime _datumvon;
        private DateTime _datumbis;
        private string _text = string.Empty;
        private string _kurztext = string.Empty;
        private string _datei = string.Empty;
        private string _dateibez = string.Empty;
        private string _dateisize = string.Empty;
        private string _dateiextension = string.Empty;
        /// <summary>
        /// This field has no initializer, so typolist reads null on an instance built with new
        /// until it is assigned; check for null before iterating it.
        /// </summary>
        private List<jsonTypoListItem> _typolist;
        private string _amtstafelText = string.Empty;
        /// <summary>
        /// pid starts null, not string.Empty like the other string fields here.
        /// </summary>
        private string _pid;
        /// <summary>
        /// imgw and imgh default to 0 when no value is supplied.
        /// </summary>
        private int _imgw;
        private int _imgh;

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public DateTime datum
        {
            get { return _datum; }
            set { SetProperty(ref _datum, value); }
        }

        [DataMember]
        public bool hideDate
        {
            get { return _hideDate; }
            set { SetProperty(ref _hideDate, value); }
        }

        [DataMember]
        public int typid
        {
            get { return _typid; }
            set { SetProperty(ref _typid, value); }
        }

        [DataMember]
        public DateTime datumvon
        {
            get { return _datumvon; }
            set { SetProperty(ref _datumvon, value); }
        }

        [DataMember]
        public DateTime datumbis
        {
            get { return _datumbis; }
            set { SetProperty(ref _datumbis, value); }
        }

        [DataMember]
        public string text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }
        [DataMember]
        public string kurztext
        {
            get { return _kurztext; }
            set { SetProperty(ref _kurztext, value); }
        }

        [DataMember]
        public string datei
        {
            get { return _datei; }
            set { SetProperty(ref _datei, value); }
        }

        [DataMember]
        public string dateibez
        {
            get { return _dateibez; }
            set { SetProperty(ref _dateibez, value); }
        }

        [DataMember]
        public string dateisize
        {
            get { return _dateisize; }
            set { SetProperty(ref _dateisize, value); }
        }

        [DataMember]
        public string dateiextension
        {
            get { return _dateiextension; }
            set { SetProperty(ref _dateiextension, value); }
        }

        [DataMember]
        public List<jsonTypoListItem> typolist
        {
            get { return _typolist; }
            set { SetProperty(ref _typolist, value); }
        }

        [DataMember]
        public string amtstafelText
        {
            get { return _amtstafelText; }
            set { SetProperty(ref _amtstafelText, value); }
        }
        [DataMember]
        public string pid
        {
            get { return _pid; }
            set { SetProperty(ref _pid, value); }
        }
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
    }

    /// <summary>
    /// Groups entries under typeid and bez. typeid is a string here, while jsonAmtstafelListItem
    /// uses the int typid.
    /// </summary>
    public class jsonAmtstafelSolnorenListItem : jsonDataItem
    {
        private string _typeid = string.Empty;
        private string _bez = string.Empty;
        /// <summary>
        /// The list starts empty, so an instance built in code with no entries can be iterated
        /// without a null check.
        /// </summary>
        private List<jsonAmtstafelSolnorenItem> _amtstafeln = new List<jsonAmtstafelSolnorenItem>();

        [DataMember]
        public string typeid
        {
            get { return _typeid; }
            set { SetProperty(ref _typeid, value); }
        }

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        /// <summary>
        /// The property type is nullable, so a setter may store null over the initial empty list.
        /// Readers should not assume the list stays non-null.
        /// </summary>
        [DataMember]
        public List<jsonAmtstafelSolnorenItem>? amtstafeln
        {
            get { return _amtstafeln; }
            set { SetProperty(ref _amtstafeln, value); }
        }
    }

    /// <summary>
    /// Several properties map to fields with different names, such as documentId to _docid,
    /// onlinevon to _datumvon and division to _abteilung. The serialized key follows the property,
    /// not the field.
    /// </summary>
    public class jsonAmtstafelSolnorenItem : jsonDataItem
    {
        private string _docid = string.Empty;
        private string _bez = string.Empty;
        private int _nr;
        /// <summary>
        /// The three date fields are plain strings with no initializer, so they read null until
        /// set. No date parsing happens in this type.
        /// </summary>
        private string _datum;
        private string _datumvon;
        private string _datumbis;
        private string _datei = string.Empty;
        private string _dateityp = string.Empty;
        private string _abteilung = string.Empty;
        private List<jsonSolnorenAnhänge> _anhaenge = new List<jsonSolnorenAnhänge>();

        [DataMember]
        public string documentId
        {
            get { return _docid; }
            set { SetProperty(ref _docid, value); }
        }

        [DataMember]
        public string? bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public int nr
        {
            get { return _nr; }
            set { SetProperty(ref _nr, value); }
        }

        [DataMember]
        public string datum
        {
            get { return _datum; }
            set { SetProperty(ref _datum, value); }
        }

        [DataMember]
        public string onlinevon
        {
            get { return _datumvon; }
            set { SetProperty(ref _datumvon, value); }
        }

        [DataMember]
        public string onlinebis
        {
            get { return _datumbis; }
            set { SetProperty(ref _datumbis, value); }
        }

        [DataMember]
        public string dateiname
        {
            get { return _datei; }
            set { SetProperty(ref _datei, value); }
        }

        [DataMember]
        public string fileextenstion
        {
            get { return _dateityp; }
            set { SetProperty(ref _dateityp, value); }
        }

        [DataMember]
        public string division
        {
            get { return _abteilung; }
            set { SetProperty(ref _abteilung, value); }
        }

        [DataMember]
        public List<jsonSolnorenAnhänge> anhaenge
        {
            get { return _anhaenge; }
            set { SetProperty(ref _anhaenge, value); }
        }
    }

    /// <summary>
    /// Holds one attachment's bez, dateiname and fileextenstion. These use the same key names as
    /// the matching members of jsonAmtstafelSolnorenItem.
    /// </summary>
    public class jsonSolnorenAnhänge : jsonDataItem
    {
        private string _bez = string.Empty;
        private string _datei = string.Empty;
        private string _dateityp = string.Empty;

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public string dateiname
        {
            get { return _datei; }
            set { SetProperty(ref _datei, value); }
        }

        [DataMember]
        public string fileextenstion
        {
            get { return _dateityp; }
            set { SetProperty(ref _dateityp, value); }
        }
    }
}
