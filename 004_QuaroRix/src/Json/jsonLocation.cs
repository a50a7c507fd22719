/*
 * Stores a coordinate as the lat and lng strings in which it arrives, and exposes latitude and
 * longitude as doubles that doubleFromString from jsonDataItem converts on each read.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonLocation : jsonDataItem
    {
        #region -- Backingfields --

        string _lat = string.Empty;
        string _lng = string.Empty;

        #endregion

        #region -- Public Properties --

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

        /// <summary>
        /// Neither a [DataMember] nor cached: each read converts the current lng string again, so
        /// it follows any later change to lng.
        /// </summary>
        public double longitude
        {
            get
            {
                return doubleFromString(lng);
            }
        }

        public double latitude
        {
            get
            {
                return doubleFromString(lat);
            }
        }

        #endregion
    }
}
