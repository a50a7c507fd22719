/*
 * Defines a Zustaendigkeit list item and three helper contracts that it nests. The item carries
 * text fields, file metadata and lists of persons, forms and wrapper objects, and each wrapper
 * holds one further list, so funding and object data sit two list levels deep. Every class derives
 * from jsonDataItem and routes its setters through SetProperty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonZustaendigkeitListItem : jsonDataItem
    {
        private string _bez = string.Empty;
        [DataMember]
        public string bez
        {
            get => _bez;
            set => SetProperty(ref _bez, value);
        }
        /// <summary>
        /// typid here is a string, while jsonZustaendigkeitObjectListItem.typid below is an int.
        /// </summary>
        private string _typid = string.Empty;
        [DataMember]
        public string typid
        {
            get => _typid;
            set => SetProperty(ref _typid, value);
        }

        /// <summary>
        /// personen, objekts, foerderungen and formulare have no initializer and are null until
        /// assigned, so check them before iterating.
        /// </summary>
        private List<jsonFuehrungsPersonListItem> _personen;
        [DataMember]
        public List<jsonFuehrungsPersonListItem> personen
        {
            get => _personen;
            set => SetProperty(ref _personen, value);
        }
        private string _text = string.Empty;
        [DataMember]
        public string text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }
        /// <summary>
        /// datei, dateisize and dateibez start null while dateiextension starts empty, so code
        /// reading these fields must handle both cases.
        /// </summary>
        private string _datei;
        [DataMember]
        public string datei
        {
            get => _datei;
            set => SetProperty(ref _datei, value);
        }
        private string _dateisize;
        [DataMember]
        public string dateisize
        {
            get => _dateisize;
            set => SetProperty(ref _dateisize, value);
        }
        private string _dateibez;
        [DataMember]
        public string dateibez
        {
            get => _dateibez;
            set => SetProperty(ref _dateibez, value);
        }

        private string _dateiextension = string.Empty;
        [DataMember]
        public string dateiextension
        {
            get => _dateiextension;
            set => SetProperty(ref _dateiextension, value);
        }
        /// <summary>
        /// The field is _objects, but the property is objekts, and that property name is also the
        /// default data member name.
        /// </summary>
        private List<jsonZustaendigkeitObjectObjectListItem> _objects;
        [DataMember]
        public List<jsonZustaendigkeitObjectObjectListItem> objekts
        {
            get => _objects;
            set => SetProperty(ref _objects, value);
        }

        private List<jsonZustaendigkeitFoerderungListItem> _foerderungen;
        [DataMember]
        public List<jsonZustaendigkeitFoerderungListItem> foerderungen
        {
            get => _foerderungen;
            set => SetProperty(ref _foerderungen, value);
        }
        private List<jsonFormularListItem> _formulare;
        [DataMember]
        public List<jsonFormularListItem> formulare
        {
            get => _formulare;
            set => SetProperty(ref _formulare, value);
        }
    }
    /// <summary>
    /// Wrapper holding only a foerderung list; reaching a jsonFoerderungListItem takes
    /// foerderungen, then an element, then its foerderung list.
    /// </summary>
    [DataContract]
    public class jsonZustaendigkeitFoerderungListItem : jsonDataItem
    {
        private List<jsonFoerderungListItem> _foerderung;
        [DataMember]
        public List<jsonFoerderungListItem> foerderung
        {
            get => _foerderung;
            set => SetProperty(ref _foerderung, value);
        }
    }

    /// <summary>
    /// Wrapper holding only an objekt list, which gives objekts a list-of-lists shape; its list
    /// also starts null.
    /// </summary>
    [DataContract]
    public class jsonZustaendigkeitObjectObjectListItem : jsonDataItem
    {
        private List<jsonZustaendigkeitObjectListItem> _objekt;
        [DataMember]
        public List<jsonZustaendigkeitObjectListItem> objekt
        {
            get => _objekt;
            set => SetProperty(ref _objekt, value);
        }


    }

    /// <summary>
    /// Leaf item of that nesting, with an int typid and a bez string that, unlike most bez fields
    /// here, starts null.
    /// </summary>
    [DataContract]
    public class jsonZustaendigkeitObjectListItem : jsonDataItem
    {
        private int _typid;
        [DataMember]
        public int typid
        {
            get => _typid;
            set => SetProperty(ref _typid, value);
        }
        private string _bez;
        [DataMember]
        public string bez
        {
            get => _bez;
            set => SetProperty(ref _bez, value);
        }
    }
}
