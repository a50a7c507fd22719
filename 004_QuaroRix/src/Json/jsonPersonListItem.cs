/*
 * Carries one person's record as a data-contract item: names and titles, office and private
 * contact channels, an address with coordinates, times, room, party and office building, plus a
 * list of responsibilities. Every property stores its value through the inherited SetProperty, and
 * nothing in the class derives one field from another.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// One person with contact data, office, times and responsibilities.
    /// </summary>
    [DataContract]
    public class jsonPersonListItem : jsonDataItem
    {
        private string _vorname;
        private string _nachname;
        private string _titel;
        private string _htitel;
        private string _funktion;
        private string _email;
        /// <summary>
        /// Office and private channels are separate members (email and emailprivat, tel and
        /// telprivat, plus mobil); a caller choosing which to show must pick explicitly, as none
        /// falls back to another here.
        /// </summary>
        private string _emailprivat;
        private string _tel;
        private string _telprivat;
        private string _mobil;
        private string _strasse;
        /// <summary>
        /// hnr and plz are strings, so leading zeros and non-digit characters survive unchanged.
        /// </summary>
        private string _hnr;
        private string _plz;
        private string _ort;
        /// <summary>
        /// latitude and longitude are doubles without a null state, so a person whose data carries
        /// no position reads as 0.0, 0.0 rather than as missing.
        /// </summary>
        private double _latitude;
        private double _longitude;
        private string _zeiten;
        private string _raum;
        private string _text;
        private string _parteibez;
        /// <summary>
        /// amtsgebaeude and amtsgebaeudeue are two independent strings; neither is filled from the
        /// other.
        /// </summary>
        private string _amtsgebaeude;
        private string _amtsgebaeudeue;
        /// <summary>
        /// zustaendigkeiten is a list reference: assigning a new list goes through SetProperty, but
        /// adding to or removing from the existing list does not, and an absent member leaves it
        /// null.
        /// </summary>
        private List<jsonZustaendigkeitListItem> _zustaendigkeiten;

        [DataMember] public string vorname { get => _vorname; set => SetProperty(ref _vorname, value); }
        [DataMember] public string nachname { get => _nachname; set => SetProperty(ref _nachname, value); }
        [DataMember] public string titel { get => _titel; set => SetProperty(ref _titel, value); }
        [DataMember] public string htitel { get => _htitel; set => SetProperty(ref _htitel, value); }
        [DataMember] public string funktion { get => _funktion; set => SetProperty(ref _funktion, value); }
        [DataMember] public string email { get => _email; set => SetProperty(ref _email, value); }
        [DataMember] public string emailprivat { get => _emailprivat; set => SetProperty(ref _emailprivat, value); }
        [DataMember] public string tel { get => _tel; set => SetProperty(ref _tel, value); }
        [DataMember] public string telprivat { get => _telprivat; set => SetProperty(ref _telprivat, value); }
        [DataMember] public string mobil { get => _mobil; set => SetProperty(ref _mobil, value); }
        [DataMember] public string strasse { get => _strasse; set => SetProperty(ref _strasse, value); }
        [DataMember] public string hnr { get => _hnr; set => SetProperty(ref _hnr, value); }
        [DataMember] public string plz { get => _plz; set => SetProperty(ref _plz, value); }
        [DataMember] public string ort { get => _ort; set => SetProperty(ref _ort, value); }
        [DataMember] public double latitude { get => _latitude; set => SetProperty(ref _latitude, value); }
        [DataMember] public double longitude { get => _longitude; set => SetProperty(ref _longitude, value); }
        [DataMember] public string zeiten { get => _zeiten; set => SetProperty(ref _zeiten, value); }
        [DataMember] public string raum { get => _raum; set => SetProperty(ref _raum, value); }
        [DataMember] public string text { get => _text; set => SetProperty(ref _text, value); }
        [DataMember] public string parteibez { get => _parteibez; set => SetProperty(ref _parteibez, value); }
        [DataMember] public string amtsgebaeude { get => _amtsgebaeude; set => SetProperty(ref _amtsgebaeude, value); }
        [DataMember] public string amtsgebaeudeue { get => _amtsgebaeudeue; set => SetProperty(ref _amtsgebaeudeue, value); }
        [DataMember] public List<jsonZustaendigkeitListItem> zustaendigkeiten { get => _zustaendigkeiten; set => SetProperty(ref _zustaendigkeiten, value); }
    }
}
