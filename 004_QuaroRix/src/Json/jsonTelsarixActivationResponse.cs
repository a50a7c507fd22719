/*
 * Data contract for a Telsarix activation reply: an Error flag with an ErrorCode string, plus Data
 * and Pin strings, all assigned through the inherited SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonTelsarixActivationResponse : jsonDataItem
    {
        private bool _error;
        /// <summary>
        /// The string fields have no initializer, so they read null when the reply omits them.
        /// </summary>
        private string _errorCode;
        private string _data;
        private string _pin;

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
        public string Data
        {
            get { return _data; }
            set { SetProperty(ref _data, value); }
        }

        [DataMember]
        public string Pin
        {
            get { return _pin; }
            set { SetProperty(ref _pin, value); }
        }
    }
}
