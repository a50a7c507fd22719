/*
 * Wraps a list of jsonDatenquelle entries together with a sprachid and a created timestamp.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonDatenquelleList : jsonDataItem
    { 
        private int _sprachid = int.MinValue;
        [DataMember] public int sprachid
        {
            get { return _sprachid; }
            set { SetProperty(ref _sprachid, value); }
        }

        private DateTime _created;
        [DataMember] public DateTime created
        {
            get { return _created; }
            set { SetProperty(ref _created, value); }
        }

        /// <summary>
        /// datenquellen starts null and sprachid starts at int.MinValue until values are assigned,
        /// so readers need to check both before use.
        /// </summary>
        List<jsonDatenquelle> _datenquellen;
        [DataMember] public List<jsonDatenquelle> datenquellen
        {
            get { return _datenquellen; }
            set { SetProperty(ref _datenquellen, value); }
        }


    }
}
