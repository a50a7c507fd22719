/*
 * Describes one category by typid and vorgaengertypid, each in an int and a string form, as
 * data-contract members written through SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A lost-property category; a missing vorgaengertypid (int.MinValue) or an empty svorgaengertypid marks a top category.
    /// </summary>
    [DataContract]
    public class jsonFundamtTyp : jsonDataItem
    {
        private int _typid;
        private string _bez;
        /// <summary>
        /// The int and string forms are separate fields, so setting one leaves the other unchanged.
        /// Their start values also differ: int.MinValue for the int, an empty string for the
        /// string.
        /// </summary>
        private int _vorgaengertypid = int.MinValue;
        private string _stypid;
        private string _svorgaengertypid = "";

        [DataMember] public int typid { get => _typid; set => SetProperty(ref _typid, value); }
        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public int vorgaengertypid { get => _vorgaengertypid; set => SetProperty(ref _vorgaengertypid, value); }
        [DataMember] public string stypid { get => _stypid; set => SetProperty(ref _stypid, value); }
        [DataMember] public string svorgaengertypid { get => _svorgaengertypid; set => SetProperty(ref _svorgaengertypid, value); }
    }
}
