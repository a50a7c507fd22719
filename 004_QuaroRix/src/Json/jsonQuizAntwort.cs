/*
 * Holds one answer option of a quiz question: its text plus a flag that marks it as correct. Both
 * setters route through base.SetProperty.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract()]
    public class jsonQuizAntwort : jsonDataItem
    {
        public jsonQuizAntwort() : base()
        {
        }

        string _antwort = String.Empty;
        [DataMember()]
        public string antwort
        {
            get
            {
                return _antwort;
            }
            set
            {
                base.SetProperty(ref _antwort, value);
            }
        }

        /// <summary>
        /// _correct takes the bool default of false, so an answer built through the constructor is
        /// not correct until the flag is set.
        /// </summary>
        bool _correct;
        [DataMember()]
        public bool correct
        {
            get
            {
                return _correct;
            }
            set
            {
                base.SetProperty(ref _correct, value);
            }
        }
    }
}
