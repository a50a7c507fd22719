/*
 * Holds one photo's text fields and an int typid as data-contract members, each stored in a
 * private field and written through the inherited SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// Credits of one photo; typid 2 allows zooming.
    /// </summary>
    [DataContract]
    public class jsonFotoInfo : jsonDataItem
    {
        private string _bez;
        private string _altbez;
        private string _copyright;
        private string _quelle;
        private string _groupbez;
        /// <summary>
        /// There is no initializer, so typid reads 0 until set, unlike jsonFundamtListItem, whose
        /// typid starts at int.MinValue.
        /// </summary>
        private int _typid;

        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public string altbez { get => _altbez; set => SetProperty(ref _altbez, value); }
        [DataMember] public string copyright { get => _copyright; set => SetProperty(ref _copyright, value); }
        [DataMember] public string quelle { get => _quelle; set => SetProperty(ref _quelle, value); }
        [DataMember] public string groupbez { get => _groupbez; set => SetProperty(ref _groupbez, value); }
        [DataMember] public int typid { get => _typid; set => SetProperty(ref _typid, value); }
    }
}
