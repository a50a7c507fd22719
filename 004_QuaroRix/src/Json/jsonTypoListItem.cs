/*
 * Holds a bez string and an integer reihung, defaulting to empty and zero, both set through the
 * base class's SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{

    [DataContract]
    public class jsonTypoListItem : jsonDataItem
    {
        private string _bez = string.Empty;
        private int _reihung;

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public int reihung
        {
            get { return _reihung; }
            set { SetProperty(ref _reihung, value); }
        }
    }
}
