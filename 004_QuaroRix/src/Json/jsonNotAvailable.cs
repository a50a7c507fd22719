/*
 * Holds a bez string and a text string for a serializable jsonNotAvailable item; both start as
 * string.Empty and write through SetProperty from jsonDataItem.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonNotAvailable : jsonDataItem
    {
        #region -- Backingfields --

        string _bez = string.Empty;
        string _text = string.Empty;


        #endregion

        #region -- Public Properties --

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public string text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        #endregion
    }
}
