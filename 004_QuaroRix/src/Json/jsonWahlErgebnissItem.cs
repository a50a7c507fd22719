/*
 * Data-contract item for one row of a jsonWahlListItem's ergebniss list: stimmen, mandate and
 * prozent for the entry, mirrored by ref-prefixed counterparts.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonWahlErgebnissItem : jsonDataItem
    {
        private string _bez = string.Empty;
        [DataMember]
        public string bez
        {
            get => _bez;
            set => SetProperty(ref _bez, value);
        }
        /// <summary>
        /// bezlang sits beside bez as a second label string; both start empty rather than null.
        /// </summary>
        private string _bezlang = string.Empty;
        [DataMember]
        public string bezlang
        {
            get => _bezlang;
            set => SetProperty(ref _bezlang, value);
        }
        private int _stimmen;
        [DataMember]
        public int stimmen
        {
            get => _stimmen;
            set => SetProperty(ref _stimmen, value);
        }
        private int _mandate;
        [DataMember]
        public int mandate
        {
            get => _mandate;
            set => SetProperty(ref _mandate, value);
        }
        /// <summary>
        /// prozent is stored as given and never derived from stimmen here, so changing stimmen does
        /// not update it.
        /// </summary>
        private double _prozent;
        [DataMember]
        public double prozent
        {
            get => _prozent;
            set => SetProperty(ref _prozent, value);
        }

        /// <summary>
        /// refstimmen, refmandate and refprozent repeat the shape of stimmen, mandate and prozent
        /// for a second set of figures; they read 0 until set.
        /// </summary>
        private int _refstimmen;
        [DataMember]
        public int refstimmen
        {
            get => _refstimmen;
            set => SetProperty(ref _refstimmen, value);
        }
        private int _refmandate;
        [DataMember]
        public int refmandate
        {
            get => _refmandate;
            set => SetProperty(ref _refmandate, value);
        }
        private double _refprozent;
        [DataMember]
        public double refprozent
        {
            get => _refprozent;
            set => SetProperty(ref _refprozent, value);
        }
    }
}
