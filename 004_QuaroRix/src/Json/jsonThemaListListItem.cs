/*
 * Holds two lists, routes of jsonRouteListItem and pois of jsonPoiListItem. Both stay null until
 * assigned, and both are set through the base class's SetProperty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{

    [DataContract]
    public class jsonThemaListListItem : jsonDataItem
    {

        private List<jsonRouteListItem> _routes;
        private List<jsonPoiListItem> _pois;

        [DataMember]
        public List<jsonRouteListItem> routes
        {
            get { return _routes; }
            set { SetProperty(ref _routes, value); }
        }

        [DataMember]
        public List<jsonPoiListItem> pois
        {
            get { return _pois; }
            set { SetProperty(ref _pois, value); }
        }

    }

}
