/*
 * Groups a list of jsonInseratListItem records with a filterkat list of jsonTypoListItem. Both
 * lists stay null until they are assigned or filled from a present key.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonInserat : jsonDataItem
    {
        private List<jsonInseratListItem> _inserate;
        private List<jsonTypoListItem> _filterkat;

        [DataMember]
        public List<jsonInseratListItem> inserate { get => _inserate; set => SetProperty(ref _inserate, value); }

        [DataMember]
        public List<jsonTypoListItem> filterkat { get => _filterkat; set => SetProperty(ref _filterkat, value); }
    }
}
