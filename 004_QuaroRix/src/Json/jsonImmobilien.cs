/*
 * Bundles listing items with the two filter lists, filterart and filtertyp, as DataContract
 * members. All three lists start null, and any of them can be missing from a payload, so consumers
 * must check each one before iterating.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonImmobilien : jsonDataItem
    {
        private List<jsonImmobilieListItem> _immobilien;
        private List<jsonImmobilieFilterart> _filterart;
        private List<jsonImmobilieFiltertyp> _filtertyp;

        [DataMember]
        public List<jsonImmobilieListItem> immobilien { get => _immobilien; set => SetProperty(ref _immobilien, value); }

        [DataMember]
        public List<jsonImmobilieFilterart> filterart { get => _filterart; set => SetProperty(ref _filterart, value); }

        [DataMember]
        public List<jsonImmobilieFiltertyp> filtertyp { get => _filtertyp; set => SetProperty(ref _filtertyp, value); }
    }
}
