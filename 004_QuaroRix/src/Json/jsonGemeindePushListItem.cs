using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// The push topics of a municipality, one per tile (kacheldetail).
    /// </summary>
    [DataContract]
    public class jsonGemeindePushListItem : jsonDataItem
    {
        private int _gnr;
        private List<jsonPushListItem> _kacheldetail;

        [DataMember] public int gnr { get => _gnr; set => SetProperty(ref _gnr, value); }
        [DataMember] public List<jsonPushListItem> kacheldetail { get => _kacheldetail; set => SetProperty(ref _kacheldetail, value); }
    }
}
