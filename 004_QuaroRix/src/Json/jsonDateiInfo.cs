/*
 * Holds the descriptive fields of one jsonDateiInfo item. Each is a plain get/set through the
 * inherited SetProperty, and none is derived from another.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonDateiInfo : jsonDataItem
    {
        private string _bez = string.Empty;
        [DataMember] public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        private string _longbez = string.Empty;
        [DataMember] public string longbez
        {
            get { return _longbez; }
            set { SetProperty(ref _longbez, value); }
        }

        private string _copyright = string.Empty;
        [DataMember] public string copyright
        {
            get { return _copyright; }
            set { SetProperty(ref _copyright, value); }
        }

        private string _altbez = string.Empty;
        [DataMember] public string altbez
        {
            get { return _altbez; }
            set { SetProperty(ref _altbez, value); }
        }

        private string _quelle = string.Empty;
        [DataMember] public string quelle
        {
            get { return _quelle; }
            set { SetProperty(ref _quelle, value); }
        }

        /// <summary>
        /// typid starts at 0 and hasExplanation at false. Every string field here starts as
        /// string.Empty, so a new object returns "" rather than null from them until another value
        /// is assigned.
        /// </summary>
        private int _typid = 0;
        [DataMember] public int typid
        {
            get { return _typid; }
            set { SetProperty(ref _typid, value); }
        }

        /// <summary>
        /// foreignId is a separate string of its own and is not linked to the inherited id, which
        /// fills onr and onrgnr.
        /// </summary>
        private string _foreignId = string.Empty;
        [DataMember] public string foreignId
        {
            get { return _foreignId; }
            set { SetProperty(ref _foreignId, value); }
        }

        private bool _hasExplanation = false;
        [DataMember] public bool hasExplanation
        {
            get { return _hasExplanation; }
            set { SetProperty(ref _hasExplanation, value); }
        }
    }
}
