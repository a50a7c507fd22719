/*
 * Data contract for a Telsarix permissions reply: the Error flag and ErrorCode, a long
 * CardValidUntil, and a list of jsonTelsarixPermission entries. Each is assigned through the
 * inherited SetProperty.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonTelsarixPermissions : jsonDataItem
    {
        private bool _error;
        private string _errorCode;
        private long _cardValidUntil;
        /// <summary>
        /// This field has no initializer, so Permissions reads null unless the reply carries it or
        /// code assigns it; check for null before iterating.
        /// </summary>
        private List<jsonTelsarixPermission> _permissions;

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
        public long CardValidUntil
        {
            get { return _cardValidUntil; }
            set { SetProperty(ref _cardValidUntil, value); }
        }

        [DataMember]
        public List<jsonTelsarixPermission> Permissions
        {
            get { return _permissions; }
            set { SetProperty(ref _permissions, value); }
        }
    }
}
