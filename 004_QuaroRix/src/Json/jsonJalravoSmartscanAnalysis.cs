/*
 * Holds the analysis result of a measurement: a list of jsonJalravoFractionPixel counts plus one
 * integer percentage. Explicit DataMember names set the lowercase wire keys, and setters go
 * through base.SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract()]
    public class jsonJalravoSmartscanAnalysis : jsonDataItem
    {
        public jsonJalravoSmartscanAnalysis() : base()
        {
        }

        /// <summary>
        /// PixelCount is null until it is assigned.
        /// </summary>
        List<jsonJalravoFractionPixel> _pixelCount;
        [DataMember(Name = "pixelCount")]
        public List<jsonJalravoFractionPixel> PixelCount
        {
            get
            {
                return _pixelCount;
            }
            set
            {
                base.SetProperty(ref _pixelCount, value);
            }
        }

        /// <summary>
        /// PercentageNotAllowed is set on its own. Nothing here derives it from the IsAllowed flags
        /// in PixelCount, so the two can disagree.
        /// </summary>
        int _percentageNotAllowed;
        [DataMember(Name = "percentageNotAllowed")]
        public int PercentageNotAllowed
        {
            get
            {
                return _percentageNotAllowed;

            }
            set
            {
                base.SetProperty(ref _percentageNotAllowed, value);
            }
        }
    }
}
