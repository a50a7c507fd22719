/*
 * Holds one measurement: an Int64 timestamp, an image string and a nested
 * jsonJalravoSmartscanAnalysis. Explicit DataMember names give each member a lowercase-first wire
 * key, and every setter routes through base.SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract()]
    public class jsonJalravoMeasurement : jsonDataItem
    {
        public jsonJalravoMeasurement() : base()
        {
        }

        /// <summary>
        /// The timestamp is stored as a raw long and is never converted to a DateTime here, so its
        /// unit is whatever the producer writes.
        /// </summary>
        long _timestamp = 0;
        [DataMember(Name = "timestamp")]
        public Int64 Timestamp
        {
            get
            {
                return _timestamp;
            }
            set
            {
                base.SetProperty(ref _timestamp, value);
            }
        }


        string _smartscanImg = String.Empty;
        [DataMember(Name = "smartscanImg")]
        public string SmartscanImg
        {
            get
            {
                return _smartscanImg;
            }
            set
            {
                base.SetProperty(ref _smartscanImg, value);
            }
        }


        /// <summary>
        /// _smartscanAnalysis stays null until it is assigned, so readers must null-check it before
        /// they reach its PixelCount list.
        /// </summary>
        jsonJalravoSmartscanAnalysis _smartscanAnalysis;
        [DataMember(Name = "smartscanAnalysis")]

        public jsonJalravoSmartscanAnalysis SmartscanAnalysis
        {
            get
            {
                return _smartscanAnalysis;
            }
            set
            {
                base.SetProperty(ref _smartscanAnalysis, value);
            }
        }
    }
}
