/*
 * Carries one list entry with a short name, a title, a text and an icon string. Each is a
 * [DataMember] string property that starts empty and writes through SetProperty from jsonDataItem.
 */
using System;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonLebenslageListItem : jsonDataItem
    {
        #region -- Backingfields --

        /// <summary>
        /// These fields start as string.Empty, so the getters never return null before a value is
        /// first assigned.
        /// </summary>
        string _bez = string.Empty;
        string _titel = string.Empty;
        string _text = string.Empty;
        string _icon = string.Empty;

        #endregion

        #region -- Public Properties --

        [DataMember]
        public String bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public String titel
        {
            get { return _titel; }
            set { SetProperty(ref _titel, value); }
        }

        [DataMember]
        public String text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        [DataMember]
        public String icon
        {
            get { return _icon; }
            set { SetProperty(ref _icon, value); }
        }

        #endregion
    }
}
