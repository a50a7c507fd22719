/*
 * Data-contract item for one bez entry with a member count, an interest flag and a date kept as
 * text, plus two counters that sit outside the contract.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonVereinsInteresse : jsonDataItem
    {
        private string _bez;
        [DataMember]
        public string bez
        {
            get => _bez;
            set => SetProperty(ref _bez, value);
        }

        private int _members = 0;
        [DataMember]
        public int members
        {
            get => _members;
            set => SetProperty(ref _members, value);
        }

        private bool _hasInteresse;
        [DataMember]
        public bool hasInteresse
        {
            get => _hasInteresse;
            set => SetProperty(ref _hasInteresse, value);
        }

        /// <summary>
        /// datum is a string here, so this type does no date parsing and keeps whatever format it
        /// is given.
        /// </summary>
        private string _datum;
        [DataMember]
        public string datum
        {
            get => _datum;
            set => SetProperty(ref _datum, value);
        }
        /// <summary>
        /// veranstaltungsCount and newsCount carry no [DataMember], so the data contract leaves
        /// them out and they hold only values set in code.
        /// </summary>
        private int _veranstaltungsCount;
        public int veranstaltungsCount
        {
            get => _veranstaltungsCount;
            set => SetProperty(ref _veranstaltungsCount, value);
        }
        private int _newsCount;
        public int newsCount
        {
            get => _newsCount;
            set => SetProperty(ref _newsCount, value);
        }
    }
}
