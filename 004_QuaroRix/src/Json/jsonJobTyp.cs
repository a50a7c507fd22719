/*
 * Holds a bez label and a typid pair exchanged as JSON; typid starts at -1 for instances created
 * in code.
 */
using System.Runtime.Serialization;


namespace QuaroRix.Json
{
    [DataContract]
    public class jsonJobTyp : jsonDataItem
    {
        private string _bez = string.Empty;
        private int _typid = -1;

        [DataMember]
        public string bez { get => _bez; set => SetProperty(ref _bez, value); }

        [DataMember]
        public int typid { get => _typid; set => SetProperty(ref _typid, value); }
    }
}
