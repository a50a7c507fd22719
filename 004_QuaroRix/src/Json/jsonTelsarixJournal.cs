/*
 * Data contract for one Telsarix journal entry: Article, a float Amound, a long Timestamp and a
 * Name. Each is assigned through the inherited SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonTelsarixJournal : jsonDataItem
    {
        private string _article;
        private float _amound;
        private long _timestamp;
        private string _name;

        [DataMember]
        public string Article
        {
            get { return _article; }
            set { SetProperty(ref _article, value); }
        }

        [DataMember]
        public float Amound
        {
            get { return _amound; }
            set { SetProperty(ref _amound, value); }
        }

        [DataMember]
        public long Timestamp
        {
            get { return _timestamp; }
            set { SetProperty(ref _timestamp, value); }
        }

        /// <summary>
        /// Name has no [DataMember], so a serializer that honours the data contract neither reads
        /// nor writes it; it holds only what code assigns.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

    }
}
