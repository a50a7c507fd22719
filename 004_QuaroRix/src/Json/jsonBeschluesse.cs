/*
 * Describes a list response. jsonBeschluesseSolnorenListItem carries two jsonFilter lists,
 * filteryear and filterart (each filter is a bez/value pair), beside a list of
 * jsonBeschluesseSolnorenItem entries. Each of those entries carries its own list of
 * jsonSolnorenAnhänge. All these collections start as empty lists, so a fresh object can be
 * enumerated at once, and every setter goes through SetProperty from jsonDataItem.
 */
using System;
using System.Collections.Generic;

namespace QuaroRix.Json
{
    [System.Runtime.Serialization.DataContract]
    public class jsonBeschluesseSolnorenListItem : jsonDataItem
    {
        /// <summary>
        /// Empty rather than null by default, so binding to or looping over filteryear before data
        /// arrives yields no rows instead of a NullReferenceException.
        /// </summary>
        private List<jsonFilter> _filteryear = new List<jsonFilter>();
        [System.Runtime.Serialization.DataMember]
        public List<jsonFilter> filteryear
        {
            get { return _filteryear; }
            set { SetProperty(ref _filteryear, value); }
        }

        private List<jsonFilter>? _filterart = new List<jsonFilter>();
        [System.Runtime.Serialization.DataMember]
        public List<jsonFilter> filterart
        {
            get { return _filterart; }
            set { SetProperty(ref _filterart, value); }
        }

        private List<jsonBeschluesseSolnorenItem> _beschluesse = new List<jsonBeschluesseSolnorenItem>();
        [System.Runtime.Serialization.DataMember]
        public List<jsonBeschluesseSolnorenItem> beschluesse
        {
            get { return _beschluesse; }
            set { SetProperty(ref _beschluesse, value); }
        }
    }

    [System.Runtime.Serialization.DataContract]
    public class jsonFilter : jsonDataItem
    {
        /// <summary>
        /// bez and value together form one filter choice, and both default to String.Empty.
        /// </summary>
        private string _bez = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        private string _value = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string value
        {
            get { return _value; }
            set { SetProperty(ref _value, value); }
        }
    }

    public class jsonBeschluesseSolnorenItem : jsonDataItem
    {
        /// <summary>
        /// Serialized under the property name documentId, not the field name. The same split
        /// applies to onlinevon, onlinebis, dateiname, fileextenstion and division, whose backing
        /// fields use other names, so renaming one of these properties changes the data contract.
        /// </summary>
        private string _docid = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string documentId
        {
            get { return _docid; }
            set { SetProperty(ref _docid, value); }
        }

        private string _bez = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        private int _nr;
        [System.Runtime.Serialization.DataMember]
        public int nr
        {
            get { return _nr; }
            set { SetProperty(ref _nr, value); }
        }

        /// <summary>
        /// The three date strings have no initializer and stay null until set, unlike the other
        /// strings in this class, which start as String.Empty.
        /// </summary>
        private string _datum;
        [System.Runtime.Serialization.DataMember]
        public string datum
        {
            get { return _datum; }
            set { SetProperty(ref _datum, value); }
        }

        private string _datumvon;
        [System.Runtime.Serialization.DataMember]
        public string onlinevon
        {
            get { return _datumvon; }
            set { SetProperty(ref _datumvon, value); }
        }

        private string _datumbis;
        [System.Runtime.Serialization.DataMember]
        public string onlinebis
        {
            get { return _datumbis; }
            set { SetProperty(ref _datumbis, value); }
        }

        private string _datei = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string dateiname
        {
            get { return _datei; }
            set { SetProperty(ref _datei, value); }
        }

        private string _dateityp = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string fileextenstion
        {
            get { return _dateityp; }
            set { SetProperty(ref _dateityp, value); }
        }

        private string _abteilung = String.Empty;
        [System.Runtime.Serialization.DataMember]
        public string division
        {
            get { return _abteilung; }
            set { SetProperty(ref _abteilung, value); }
        }

        /// <summary>
        /// Starts as an empty list, so an item whose anhaenge were never set still enumerates as
        /// zero entries.
        /// </summary>
        private List<jsonSolnorenAnhänge> _anhaenge = new List<jsonSolnorenAnhänge>();
        [System.Runtime.Serialization.DataMember]
        public List<jsonSolnorenAnhänge> anhaenge
        {
            get { return _anhaenge; }
            set { SetProperty(ref _anhaenge, value); }
        }
    } //'of Class

} //'of Namespace
