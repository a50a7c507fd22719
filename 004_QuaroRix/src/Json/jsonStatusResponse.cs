using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// Answer of a posting script: status is the server's code (or the new record's number), -1
    /// when the request failed.
    /// </summary>
    [DataContract]
    public class jsonStatusResponse : jsonDataItem
    {
        private int _status;
        private bool _success;
        private string _response;
        private int _bonusStatusTypId;
        private bool _isValidToEditBonussystem;

        [DataMember]
        public int status { get => _status; set => SetProperty(ref _status, value); }

        [DataMember]
        public bool success { get => _success; set => SetProperty(ref _success, value); }

        [DataMember]
        public string response { get => _response; set => SetProperty(ref _response, value); }

        /// <summary>With a login: the user's bonus programme status and whether they may edit it.</summary>
        [DataMember]
        public int bonusStatusTypId { get => _bonusStatusTypId; set => SetProperty(ref _bonusStatusTypId, value); }

        [DataMember]
        public bool isValidToEditBonussystem { get => _isValidToEditBonussystem; set => SetProperty(ref _isValidToEditBonussystem, value); }
    }
}
