/*
 * Serializable record that holds a text, two integers and a list of jsonJalravoScan entries. Every
 * setter hands its new value to base.SetProperty of jsonDataItem instead of writing the field
 * itself. No DataMember here sets a Name, so each member goes on the wire under its property name
 * exactly as written, lowercase included.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract()]
    public class jsonJalravo : jsonDataItem
    {
        public jsonJalravo() : base()
        {
        }

        /// <summary>
        /// _bez starts as String.Empty when the constructor runs, so a newly built instance returns
        /// an empty string rather than null until a setter assigns null.
        /// </summary>
        string _bez = String.Empty;
        [DataMember()]
        public string bez
        {
            get
            {
                return _bez;
            }
            set
            {
                base.SetProperty(ref _bez, value);
            }
        }

        int _regId;
        [DataMember()]
        public int regId
        {
            get
            {
                return _regId;
            }
            set
            {
                base.SetProperty(ref _regId, value);
            }
        }

        /// <summary>
        /// status is a plain int whose values are not defined in this class; nothing here limits
        /// its range.
        /// </summary>
        int _status;
        [DataMember()]
        public int status
        {
            get
            {
                return _status;
            }
            set
            {
                base.SetProperty(ref _status, value);
            }
        }

        /// <summary>
        /// _scans has no initializer, so scans is null until it is assigned, and callers must check
        /// it before they iterate.
        /// </summary>
        List<jsonJalravoScan> _scans;
        [DataMember()]
        public List<jsonJalravoScan> scans
        {
            get
            {
                return _scans;
            }
            set
            {
                base.SetProperty(ref _scans, value);
            }
        }
    }
}
