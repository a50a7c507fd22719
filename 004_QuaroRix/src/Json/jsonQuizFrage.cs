/*
 * Holds one quiz question: two strings, an integer typ and the list of jsonQuizAntwort options.
 * Setters route through base.SetProperty, and members use their property names as wire keys.
 * Nothing here checks how many options are marked correct, so zero or several correct answers are
 * both accepted.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{

    [DataContract()]
    public class jsonQuizFrage : jsonDataItem
    {
        public jsonQuizFrage() : base()
        {
        }

        /// <summary>
        /// The strings start as String.Empty when the constructor runs, so they read as empty
        /// rather than null until a setter assigns null.
        /// </summary>
        string _bez = String.Empty;

        [DataMember()]
        public string bez
        {
            get
            {
                return _bez;
            }
            set
            {
                base.SetProperty(ref _bez, value);
            }
        }

        string _text = String.Empty;
        [DataMember()]
        public string text
        {
            get
            {
                return _text;
            }
            set
            {
                base.SetProperty(ref _text, value);
            }
        }

        /// <summary>
        /// typ is a bare int, and no values or range are defined in this class.
        /// </summary>
        int _typ;
        [DataMember()]
        public int typ
        {
            get
            {
                return _typ;
            }
            set
            {
                base.SetProperty(ref _typ, value);
            }
        }

        /// <summary>
        /// antworten is null until it is assigned, and it may also hold an empty list, so callers
        /// must handle both cases.
        /// </summary>
        List<jsonQuizAntwort> _antworten;
        [DataMember()]
        public List<jsonQuizAntwort> antworten
        {
            get
            {
                return _antworten;
            }
            set
            {
                base.SetProperty(ref _antworten, value);
            }
        }
    }
}
