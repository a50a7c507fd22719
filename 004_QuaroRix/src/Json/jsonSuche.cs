/*
 * Maps one record of ten DataMember properties onto private fields set through SetProperty, for a
 * serializer that honours DataContract.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A search hit.
    /// </summary>
    [DataContract]
    public class jsonSuche : jsonDataItem
    {
        private string _bez;
        private string _text;
        private string _link;
        private string _foto;
        private string _mapicon;
        private string _mapicondesc;
        /// <summary>
        /// _lat and _lng are doubles here, unlike the string lat and lng of
        /// jsonSehenswuerdigkeitListItem. A missing key therefore reads as 0.0 rather than null and
        /// can't be told apart from a real zero.
        /// </summary>
        private double _lat;
        private double _lng;
        /// <summary>
        /// _kachelId and _typoOnr are ints that read as 0 when the data leaves them out.
        /// </summary>
        private int _kachelId;
        private int _typoOnr;

        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public string text { get => _text; set => SetProperty(ref _text, value); }
        [DataMember] public string link { get => _link; set => SetProperty(ref _link, value); }
        [DataMember] public string foto { get => _foto; set => SetProperty(ref _foto, value); }
        [DataMember] public string mapicon { get => _mapicon; set => SetProperty(ref _mapicon, value); }
        [DataMember] public string mapicondesc { get => _mapicondesc; set => SetProperty(ref _mapicondesc, value); }
        [DataMember] public double lat { get => _lat; set => SetProperty(ref _lat, value); }
        [DataMember] public double lng { get => _lng; set => SetProperty(ref _lng, value); }
        [DataMember] public int kachelId { get => _kachelId; set => SetProperty(ref _kachelId, value); }
        [DataMember] public int typoOnr { get => _typoOnr; set => SetProperty(ref _typoOnr, value); }
    }
}
