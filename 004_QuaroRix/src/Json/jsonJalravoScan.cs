/*
 * Holds one scan entry: a DateTime, an integer result type id and a nested jsonJalravoMeasurement.
 * Each setter routes through base.SetProperty, so data flows from this entry down to the
 * measurement and then to its analysis.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    public class jsonJalravoScan : jsonDataItem
    {
        /// <summary>
        /// _datum starts at DateTime.MinValue, so an unset scan sorts before every assigned date.
        /// </summary>
        DateTime _datum = DateTime.MinValue;

        [DataMember()]
        public DateTime datum
        {
            get
            {
                return _datum;

            }
            set
            {
                base.SetProperty(ref _datum, value);
            }
        }
        int _resultTypid;
        [DataMember()]
        public int ResultTypid
        {
            get
            {
                return _resultTypid;

            }
            set
            {
                base.SetProperty(ref _resultTypid, value);
            }
        }
        /// <summary>
        /// raw is null until it is assigned, and its SmartscanAnalysis may also be null, so a chain
        /// like raw.SmartscanAnalysis.PixelCount needs a check at each step.
        /// </summary>
        jsonJalravoMeasurement _raw;
        [DataMember()]
        public jsonJalravoMeasurement raw
        {
            get
            {
                return _raw;

            }
            set
            {
                base.SetProperty(ref _raw, value);
            }
        }
    }
}
