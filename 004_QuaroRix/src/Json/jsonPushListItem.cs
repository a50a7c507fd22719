/*
 * Maps one serialized record onto ten properties. A serializer that honours DataContract reads and
 * writes only the DataMember properties, under their own names, and leaves the private fields
 * behind them out of the data. Every setter routes through the base class's SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A push topic of the municipality.
    /// </summary>
    [DataContract]
    public class jsonPushListItem : jsonDataItem
    {
        private string _bez;
        private string _gruppenName;
        private string _icontext;
        private int _funktiontypid;
        private int _position;
        /// <summary>
        /// _kachelgid and _kachelGid are two separate Guid stores whose names differ only in the
        /// case of one letter. Each backs its own member, so renaming either one to the other's
        /// spelling would merge two keys into one.
        /// </summary>
        private System.Guid _kachelgid;
        private System.Guid _kachelGid;
        private string _standardTypoOnr;
        private int _sourceType;
        private int _gsonr;

        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public string gruppenName { get => _gruppenName; set => SetProperty(ref _gruppenName, value); }
        [DataMember] public string icontext { get => _icontext; set => SetProperty(ref _icontext, value); }
        [DataMember] public int funktiontypid { get => _funktiontypid; set => SetProperty(ref _funktiontypid, value); }
        [DataMember] public int position { get => _position; set => SetProperty(ref _position, value); }
        [DataMember] public System.Guid kachelgid { get => _kachelgid; set => SetProperty(ref _kachelgid, value); }
        [DataMember] public System.Guid kachelGid { get => _kachelGid; set => SetProperty(ref _kachelGid, value); }
        [DataMember] public string standardTypoOnr { get => _standardTypoOnr; set => SetProperty(ref _standardTypoOnr, value); }
        [DataMember] public int sourceType { get => _sourceType; set => SetProperty(ref _sourceType, value); }
        [DataMember] public int gsonr { get => _gsonr; set => SetProperty(ref _gsonr, value); }
    }
}
