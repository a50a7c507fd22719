using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A lost-property category.
    /// </summary>
    [DataContract]
    public class jsonFundamtTyp : jsonDataItem
    {
        private int _typid;
        private string _bez;
        private int _vorgaengertypid;

        [DataMember] public int typid { get => _typid; set => SetProperty(ref _typid, value); }
        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public int vorgaengertypid { get => _vorgaengertypid; set => SetProperty(ref _vorgaengertypid, value); }
    }
}
