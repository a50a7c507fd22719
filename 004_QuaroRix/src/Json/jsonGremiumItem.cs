/*
 * Holds one data-contract record whose values are read from or written to JSON by a serializer
 * that honours DataContract and DataMember, with each JSON key taken from the property name. Every
 * setter hands its backing field to the inherited SetProperty, so assignment behaves as
 * jsonDataItem defines for the whole family of json classes. The record groups text and attachment
 * strings, three visibility flags, three parallel triples of count, type id and label, and three
 * lists of jsonFuehrungsPersonListItem.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonGremiumItem : jsonDataItem
    {
        /// <summary>
        /// The strings start as string.Empty, so code that builds an instance with new can read
        /// them without null checks. Whether these start values survive deserialization of a
        /// payload that lacks a key depends on the serializer in use.
        /// </summary>
        private string _bez = string.Empty;
        private string _text = string.Empty;
        private string _datei = string.Empty;
        private string _dateibez = string.Empty;
        private string _dateisize = string.Empty;
        private string _dateiextension = string.Empty;
        private string _vorstandbez = string.Empty;
        private bool _showMitglieder;
        private bool _showMitgliederersatz;
        private bool _showMitgliederberater;
        private int _mitglieder;
        private int _mitgliedertypid;
        private string _mitgliederbez = string.Empty;
        private int _ersatzmitglieder;
        private int _ersatzmitgliedertypid;
        private string _ersatzmitgliederbez = string.Empty;
        private int _mitgliederberater;
        private int _mitgliederberatertypid;
        private string _mitgliederberaterbez = string.Empty;
        /// <summary>
        /// These three lists have no default and stay null until assigned or filled from a present
        /// key, so readers must test for null before iterating.
        /// </summary>
        private List<jsonFuehrungsPersonListItem> _obmann;
        private List<jsonFuehrungsPersonListItem> _obmannStv;
        private List<jsonFuehrungsPersonListItem> _schriftfuehrer;

        [DataMember]
        public string bez { get => _bez; set => SetProperty(ref _bez, value); }

        [DataMember]
        public string text { get => _text; set => SetProperty(ref _text, value); }

        [DataMember]
        public string datei { get => _datei; set => SetProperty(ref _datei, value); }

        [DataMember]
        public string dateibez { get => _dateibez; set => SetProperty(ref _dateibez, value); }

        [DataMember]
        public string dateisize { get => _dateisize; set => SetProperty(ref _dateisize, value); }

        [DataMember]
        public string dateiextension { get => _dateiextension; set => SetProperty(ref _dateiextension, value); }

        [DataMember]
        public string vorstandbez { get => _vorstandbez; set => SetProperty(ref _vorstandbez, value); }

        /// <summary>
        /// The JSON key is the property name exactly, and matching is case-sensitive, so the
        /// payload must spell showmitgliederErsatz and showmitgliederBerater with that mixed casing
        /// even though their fields use different casing.
        /// </summary>
        [DataMember]
        public bool showmitglieder { get => _showMitglieder; set => SetProperty(ref _showMitglieder, value); }

        [DataMember]
        public bool showmitgliederErsatz { get => _showMitgliederersatz; set => SetProperty(ref _showMitgliederersatz, value); }

        [DataMember]
        public bool showmitgliederBerater { get => _showMitgliederberater; set => SetProperty(ref _showMitgliederberater, value); }

        /// <summary>
        /// This is the count, type id and label for the main group, and the ersatz and beratende
        /// members below repeat the same triple. The ints default to 0, so a real 0 cannot be told
        /// apart from an absent value.
        /// </summary>
        [DataMember]
        public int mitglieder { get => _mitglieder; set => SetProperty(ref _mitglieder, value); }

        [DataMember]
        public int mitgliedertypid { get => _mitgliedertypid; set => SetProperty(ref _mitgliedertypid, value); }

        [DataMember]
        public string mitgliederbez { get => _mitgliederbez; set => SetProperty(ref _mitgliederbez, value); }

        [DataMember]
        public int ersatzmitglieder { get => _ersatzmitglieder; set => SetProperty(ref _ersatzmitglieder, value); }

        [DataMember]
        public int ersatzmitgliedertypid { get => _ersatzmitgliedertypid; set => SetProperty(ref _ersatzmitgliedertypid, value); }

        [DataMember]
        public string ersatzmitgliederbez { get => _ersatzmitgliederbez; set => SetProperty(ref _ersatzmitgliederbez, value); }

        /// <summary>
        /// Here the property and field names differ. The JSON key is beratendemitglieder while the
        /// value lives in _mitgliederberater, so renaming the property changes the wire format but
        /// renaming the field does not.
        /// </summary>
        [DataMember]
        public int beratendemitglieder { get => _mitgliederberater; set => SetProperty(ref _mitgliederberater, value); }
        [DataMember]
        public int beratendemitgliedertypid { get => _mitgliederberatertypid; set => SetProperty(ref _mitgliederberatertypid, value); }

        [DataMember]
        public string beratendemitgliederbez { get => _mitgliederberaterbez; set => SetProperty(ref _mitgliederberaterbez, value); }

        [DataMember]
        public List<jsonFuehrungsPersonListItem> obmann { get => _obmann; set => SetProperty(ref _obmann, value); }

        [DataMember]
        public List<jsonFuehrungsPersonListItem> obmannstv { get => _obmannStv; set => SetProperty(ref _obmannStv, value); }

        [DataMember]
        public List<jsonFuehrungsPersonListItem> schriftfuehrer { get => _schriftfuehrer; set => SetProperty(ref _schriftfuehrer, value); }
    }
}
