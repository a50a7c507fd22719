/*
 * Data contract for a beacon record: bez, an instanceId, string coordinates, an int distance, an
 * external link, and two int ids, typid and kachelid. latitude and longitude are read-only,
 * unserialized views that convert lat and lng to double on each read via the inherited
 * doubleFromString. All other properties assign through SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonBeacon : jsonDataItem
    {
        private string _bez = string.Empty;
        private string _instanceId = string.Empty;
        private string _lat = string.Empty;
        private string _lng = string.Empty;
        /// <summary>
        /// distance is an int with no unit given in this type, and it defaults to 0 when absent.
        /// </summary>
        private int _distance;
        private string _externallink = string.Empty;
        private int _typid;
        private int _kachelid;

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public string instanceId
        {
            get { return _instanceId; }
            set { SetProperty(ref _instanceId, value); }
        }

        [DataMember]
        public int distance
        {
            get { return _distance; }
            set { SetProperty(ref _distance, value); }
        }

        [DataMember]
        public string externallink
        {
            get { return _externallink; }
            set { SetProperty(ref _externallink, value); }
        }

        [DataMember]
        public string lat
        {
            get { return _lat; }
            set { SetProperty(ref _lat, value); }
        }

        [DataMember]
        public string lng
        {
            get { return _lng; }
            set { SetProperty(ref _lng, value); }
        }

        [DataMember]
        public int typid
        {
            get { return _typid; }
            set { SetProperty(ref _typid, value); }
        }

        [DataMember]
        public int kachelid
        {
            get { return _kachelid; }
            set { SetProperty(ref _kachelid, value); }
        }

        /// <summary>
        /// Has no [DataMember] and no setter, so a data-contract serializer neither writes nor
        /// reads it; set lat to change it.
        /// </summary>
        public double latitude
        {
            get { return doubleFromString(lat); }
        }

        public double longitude
        {
            get { return doubleFromString(lng); }
        }
    }
}
