/*
 * Pairs a display name with a URL string as one serializable list entry; both start empty and both
 * setters go through SetProperty from jsonDataItem.
 */
using System;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonLinkListItem : jsonDataItem
    {
        #region -- Backingfields --

        string _bez = string.Empty;
        string _url = string.Empty;

        #endregion

        #region -- Public Properties --

        [DataMember]
        public String bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public String url
        {
            get { return _url; }
            set { SetProperty(ref _url, value); }
        }

        #endregion
    }
}
