/*
 * Holds one glossary entry as five data-contract properties, each stored through the inherited
 * SetProperty. datenquelleid and datenquellebez travel side by side as separate members, and
 * nothing here checks that the number and the text refer to the same source.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A glossary entry.
    /// </summary>
    [DataContract]
    public class jsonGlossar : jsonDataItem
    {
        private string _bez;
        private string _text;
        private string _link;
        private int _datenquelleid;
        private string _datenquellebez;

        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public string text { get => _text; set => SetProperty(ref _text, value); }
        [DataMember] public string link { get => _link; set => SetProperty(ref _link, value); }
        [DataMember] public int datenquelleid { get => _datenquelleid; set => SetProperty(ref _datenquelleid, value); }
        [DataMember] public string datenquellebez { get => _datenquellebez; set => SetProperty(ref _datenquellebez, value); }
    }
}
