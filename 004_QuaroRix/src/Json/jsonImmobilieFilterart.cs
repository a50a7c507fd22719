/*
 * Holds a bez label and a typid for one filter entry. typid starts at -1 rather than 0 for
 * instances created in code.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonImmobilieFilterart : jsonDataItem
    {
        private string _bez = string.Empty;
        private int _typid = -1;

        [DataMember]
        public string bez { get => _bez; set => SetProperty(ref _bez, value); }

        [DataMember]
        public int typid { get => _typid; set => SetProperty(ref _typid, value); }
    }
}
