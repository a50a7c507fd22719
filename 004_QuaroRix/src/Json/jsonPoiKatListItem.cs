/*
 * Groups points of interest under one category: the category's label, id, color and icon travel
 * with a list of jsonPoiListItem entries, each member stored through SetProperty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// A point-of-interest category with its points.
    /// </summary>
    [DataContract]
    public class jsonPoiKatListItem : jsonDataItem
    {
        private string _bez;
        /// <summary>
        /// katid is a string here while jsonPoiListItem.katid is an int, so matching a point to its
        /// category needs a conversion on one side.
        /// </summary>
        private string _katid;
        private string _color;
        private string _icon;
        private int _themaReihung;
        private List<jsonPoiListItem> _pois;

        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public string katid { get => _katid; set => SetProperty(ref _katid, value); }
        [DataMember] public string color { get => _color; set => SetProperty(ref _color, value); }
        [DataMember] public string icon { get => _icon; set => SetProperty(ref _icon, value); }
        [DataMember] public int themaReihung { get => _themaReihung; set => SetProperty(ref _themaReihung, value); }
        [DataMember] public List<jsonPoiListItem> pois { get => _pois; set => SetProperty(ref _pois, value); }
    }
}
