/*
 * Carries bez and farbe strings and an integer anzahl, defaulting to empty strings and zero. Its
 * setters assign the fields directly rather than calling SetProperty as jsonTyp and similar items
 * do.
 */
namespace QuaroRix.Json
{

    public class jsonTelevotingListItemWertItem : jsonDataItem
    {
        private string _bez = string.Empty;
        private string _farbe = string.Empty;
        private int _anzahl = 0;

        [System.Runtime.Serialization.DataMember]
        public string bez
        {
            get { return _bez; }
            set { _bez = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public string farbe
        {
            get { return _farbe; }
            set { _farbe = value; }
        }

        [System.Runtime.Serialization.DataMember]
        public int anzahl
        {
            get { return _anzahl; }
            set { _anzahl = value; }
        }
    }
}
