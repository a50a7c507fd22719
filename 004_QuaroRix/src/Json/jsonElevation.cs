/*
 * Holds an elevation reading with its jsonLocation. Elevation and resolution arrive as strings and
 * are converted on read through the base-class parsing helpers.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonElevation : jsonDataItem
    {
        private string _elevation = string.Empty;
        [DataMember] public string elevation
        {
            get { return _elevation; }
            set { SetProperty(ref _elevation, value); }
        }

        private jsonLocation _location;
        [DataMember] public jsonLocation location
        {
            get { return _location; }
            set { SetProperty(ref _location, value); }
        }

        private string _resolution = string.Empty;
        [DataMember] public string resolution
        {
            get { return _resolution; }
            set { SetProperty(ref _resolution, value); }
        }

        /// <summary>
        /// Goes through doubleFromString, so a resolution of "0", empty or unparsable gives NaN.
        /// </summary>
        public double dResolution
        {
            get { return doubleFromString(resolution); }
        }

        /// <summary>
        /// Goes through intFromString, which truncates: "312.8" gives 312, and bad input gives 0.
        /// </summary>
        public int iElevation
        {
            get { return intFromString(elevation); }
        }
    }
}
