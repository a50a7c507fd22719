/*
 * Data contract for one Ausschreibung entry. It has the same seven string members as
 * jsonArchivListItem: bez, text, datum, and the file's name, label, size and extension, all routed
 * through the inherited SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonAusschreibungListItem : jsonDataItem
    {
        private string _bez = string.Empty;
        private string _text = string.Empty;
        /// <summary>
        /// The date has no initializer, so it reads null until set, while the other string fields
        /// start as string.Empty.
        /// </summary>
        private string _datum;
        private string _datei = string.Empty;
        private string _dateibez = string.Empty;
        /// <summary>
        /// dateisize and dateiextension are stored as received; this type enforces no unit or
        /// format.
        /// </summary>
        private string _dateisize = string.Empty;
        private string _dateiextension = string.Empty;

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
        public string datum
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
    }
}
