/*
 * Data contract for a Telsarix profile reply. It has the Error flag and ErrorCode shared with the
 * other Telsarix replies, then FirstName, LastName and Photo strings, each assigned through the
 * inherited SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonTelsarixProfil : jsonDataItem
    {
        private bool _error;
        private string _errorCode;
        private string _firstname;
        private string _lastname;
        /// <summary>
        /// Photo is a plain string that this type neither decodes nor validates. Like the other
        /// string fields, it reads null until set.
        /// </summary>
        private string _photo;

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
        public string FirstName
        {
            get { return _firstname; }
            set { SetProperty(ref _firstname, value); }
        }

        [DataMember]
        public string LastName
        {
            get { return _lastname; }
            set { SetProperty(ref _lastname, value); }
        }

        [DataMember]
        public string Photo
        {
            get { return _photo; }
            set { SetProperty(ref _photo, value); }
        }
    }
}
