/*
 * Holds a typbez string and a typid number, defaulting to an empty string and 0; the setters
 * assign the fields directly.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    public class VeranstaltungTyp
    {
        private string _bez = string.Empty;
        private int _typid = 0;
        [DataMember]
        public string typbez
        {
            get { return _bez; }
            set { _bez = value; }
        }

        [DataMember]
        public int typid
        {
            get { return _typid; }
            set { _typid = value; }
        }
    }
}
