/*
 * Data contract for a Telsarix journal reply: the Error flag and ErrorCode plus a Journal list of
 * jsonTelsarixJournal entries. Every setter goes through SetProperty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonTelsarixPermissionsJournal : jsonDataItem
    {
        private bool _error;
        private string _errorCode;
        /// <summary>
        /// Journal starts null, so a reply without entries may leave it null rather than empty.
        /// </summary>
        private List<jsonTelsarixJournal> _journal;

        [DataMember]
        public bool Error
        {
            get { return _error; }
            set { SetProperty(ref _error, value); }
        }

        [DataMember]
        public string ErrorCode
        {
            get { return _errorCode; }
            set { SetProperty(ref _errorCode, value); }
        }

        [DataMember]
        public List<jsonTelsarixJournal> Journal
        {
            get { return _journal; }
            set { SetProperty(ref _journal, value); }
        }
    }
}
