/*
 * Describes one followable interest as a flat data-contract record; the same class carries
 * address-style members (strassenid, ort, plz, hnrs) and the pair gsbez and gsonr, and an instance
 * may leave any of them empty. Every setter stores its value through the inherited SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A push interest (topic, street or yellow-pages entry) a user can follow.
    /// </summary>
    [DataContract]
    public class jsonInteressenItem : jsonDataItem
    {
        private string _bez;
        private bool _isStandard;
        /// <summary>
        /// strassenid is text rather than a number, so an id is kept exactly as received, leading
        /// zeros included.
        /// </summary>
        private string _strassenid;
        private string _fraktion;
        private string _ort;
        private string _plz;
        private string _hnrs;
        private string _gsbez;
        private int _gsonr;
        /// <summary>
        /// StatusTypId and Anmerkung start with capitals, and since the contract name is the
        /// property name, incoming data must use that exact casing for them to be filled.
        /// </summary>
        private int _StatusTypId;
        private string _Anmerkung;

        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public bool isStandard { get => _isStandard; set => SetProperty(ref _isStandard, value); }
        [DataMember] public string strassenid { get => _strassenid; set => SetProperty(ref _strassenid, value); }
        [DataMember] public string fraktion { get => _fraktion; set => SetProperty(ref _fraktion, value); }
        [DataMember] public string ort { get => _ort; set => SetProperty(ref _ort, value); }
        [DataMember] public string plz { get => _plz; set => SetProperty(ref _plz, value); }
        [DataMember] public string hnrs { get => _hnrs; set => SetProperty(ref _hnrs, value); }
        [DataMember] public string gsbez { get => _gsbez; set => SetProperty(ref _gsbez, value); }
        [DataMember] public int gsonr { get => _gsonr; set => SetProperty(ref _gsonr, value); }
        [DataMember] public int StatusTypId { get => _StatusTypId; set => SetProperty(ref _StatusTypId, value); }
        [DataMember] public string Anmerkung { get => _Anmerkung; set => SetProperty(ref _Anmerkung, value); }
    }
}
