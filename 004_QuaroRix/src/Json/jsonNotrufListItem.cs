/*
 * Holds one jsonNotrufListItem with bez, tel, text and web strings. Each starts as string.Empty
 * and is written through SetProperty from jsonDataItem; the class adds no derived values.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonNotrufListItem : jsonDataItem
    {
        #region -- Backingfields --

        string _bez = string.Empty;
        string _tel = string.Empty;
        string _text = string.Empty;
        string _web = string.Empty;

        #endregion

        #region -- Public Properties --

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }
        /// <summary>
        /// tel and web are kept as plain strings, and this class applies no format check to either.
        /// </summary>
        [DataMember]
        public string tel
        {
            get { return _tel; }
            set { SetProperty(ref _tel, value); }
        }
        [DataMember]
        public string text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }
        [DataMember]
        public string web
        {
            get { return _web; }
            set { SetProperty(ref _web, value); }
        }

        #endregion
    }
}
