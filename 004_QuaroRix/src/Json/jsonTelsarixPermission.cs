/*
 * Data contract for one Telsarix permission: Article, Description, Name, a long ValidUntil, and
 * coordinates. The coordinates travel under the keys Latitude and Longitude but are stored as
 * strings in lat and lng. The read-only latitude and longitude convert them to double on each read
 * through the inherited doubleFromString.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonTelsarixPermission : jsonDataItem
    {
        private string _article;
        private string _description;
        private string _name;
        private long _validUntil;
        private string _lat = string.Empty;
        private string _lng = string.Empty;

        [DataMember]
        public string Article
        {
            get { return _article; }
            set { SetProperty(ref _article, value); }
        }

        [DataMember]
        public string Description
        {
            get { return _description; }
            set { SetProperty(ref _description, value); }
        }

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        [DataMember]
        public long ValidUntil
        {
            get { return _validUntil; }
            set { SetProperty(ref _validUntil, value); }
        }

        /// <summary>
        /// The Name setting overrides the key, so the payload must use Latitude. Renaming the lat
        /// property does not change the wire format.
        /// </summary>
        [DataMember(Name = "Latitude")]
        public string lat
        {
            get { return _lat; }
            set { SetProperty(ref _lat, value); }
        }

        [DataMember(Name = "Longitude")]
        public string lng
        {
            get { return _lng; }
            set { SetProperty(ref _lng, value); }
        }

        public double longitude
        {
            get { return doubleFromString(lng); }
        }

        public double latitude
        {
            get { return doubleFromString(lat); }
        }
    }
}
