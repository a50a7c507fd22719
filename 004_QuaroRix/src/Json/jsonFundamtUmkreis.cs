using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A search radius of the lost-property office.
    /// </summary>
    [DataContract]
    public class jsonFundamtUmkreis : jsonDataItem
    {
        private int _typid;
        private string _bez;

        [DataMember] public int typid { get => _typid; set => SetProperty(ref _typid, value); }
        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
    }
}
