using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// The lost-property office's answer: its notice text, the categories to filter by and the found items.
    /// </summary>
    [DataContract]
    public class jsonFundamt : jsonDataItem
    {
        private string _meldungstext;
        private List<jsonFundamtTyp> _filter;
        private List<jsonFundamtListItem> _fundamt;

        [DataMember] public string meldungstext { get => _meldungstext; set => SetProperty(ref _meldungstext, value); }
        [DataMember] public List<jsonFundamtTyp> filter { get => _filter; set => SetProperty(ref _filter, value); }
        [DataMember] public List<jsonFundamtListItem> fundamt { get => _fundamt; set => SetProperty(ref _fundamt, value); }
    }
}
