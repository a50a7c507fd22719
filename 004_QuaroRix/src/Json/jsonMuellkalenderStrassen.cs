/*
 * Holds one entry with bez, fraktion, plz and ort strings and a list of
 * jsonMuellkalenderStrassenHnr items, and builds a display label from bez and fraktion. Each
 * setter goes through SetProperty from jsonDataItem.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonMuellkalenderStrassen : jsonDataItem
    {
        #region -- Backingfields --

        string _bez = string.Empty;
        string _fraktion = string.Empty;
        string _plz = string.Empty;
        string _ort = string.Empty;
        /// <summary>
        /// _hnrs has no initializer, so hnrs is null until a list is assigned; callers that iterate
        /// it need a null check.
        /// </summary>
        List<jsonMuellkalenderStrassenHnr> _hnrs;

        #endregion

        #region -- Public Properties --

        [DataMember]
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        [DataMember]
        public string fraktion
        {
            get { return _fraktion; }
            set { SetProperty(ref _fraktion, value); }
        }

        [DataMember]
        public string ort
        {
            get { return _ort; }
            set { SetProperty(ref _ort, value); }
        }

        [DataMember]
        public string plz
        {
            get { return _plz; }
            set { SetProperty(ref _plz, value); }
        }

        [DataMember]
        public List<jsonMuellkalenderStrassenHnr> hnrs
        {
            get { return _hnrs; }
            set { SetProperty(ref _hnrs, value); }
        }

        /// <summary>
        /// Appends fraktion in parentheses only when it is non-empty: bez "Hauptstraße" with
        /// fraktion "Nord" gives "Hauptstraße (Nord)", while an empty or null fraktion gives just
        /// "Hauptstraße". This property is not a [DataMember] and is rebuilt on each read.
        /// </summary>
        public string bezWithFraktion
        {
            get
            {
                return _bez + (!string.IsNullOrEmpty(_fraktion) ? " (" + _fraktion + ")" : "");
            }
        }
        #endregion
    }
}
