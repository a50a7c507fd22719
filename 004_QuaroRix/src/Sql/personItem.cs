/*
 * Holds one person loaded from a jsonPersonListItem, including position, responsibilities and
 * contact data. Title and address are composed on each call from the name and address parts,
 * skipping blank ones. The subtitle shows either the function or the party name depending on
 * SubTitleFormat. Responsibilities are built as zustaendigkeitItem children through their own
 * loadFromJson, passing this item's Gnr.
 */
using QuaroRix.Json;
using System.Collections.Generic;
using System.Linq;

namespace QuaroRix.Sql
{
    /// <summary>
    /// One person: the name with titles is the title, the function (or the party) the subtitle.
    /// </summary>
    public class personItem : itemBase
    {
        public enum SubTitleFormatTyp { Funktion, Partei }

        private string _Vorname;
        private string _Nachname;
        private string _Titel;
        private string _HTitel;
        private string _Funktion;
        private string _Foto;
        private string _Email;
        private string _EmailPrivat;
        private string _Tel;
        private string _TelPrivat;
        private string _Mobil;
        private string _Strasse;
        private string _Hnr;
        private string _Plz;
        private string _Ort;
        private string _Zeiten;
        private string _Raum;
        private string _Text;
        private string _ParteiBez;
        private string _Amtsgebaeude;
        private string _AmtsgebaeudeUe;
        private List<zustaendigkeitItem> _zustaendigkeiten;
        /// <summary>
        /// Funktion is the default, so a person shows the function until a caller switches the
        /// format to Partei.
        /// </summary>
        private SubTitleFormatTyp _SubTitleFormat = SubTitleFormatTyp.Funktion;

        public string Vorname { get => _Vorname; set => SetProperty(ref _Vorname, value); }
        public string Nachname { get => _Nachname; set => SetProperty(ref _Nachname, value); }
        public string Titel { get => _Titel; set => SetProperty(ref _Titel, value); }
        public string HTitel { get => _HTitel; set => SetProperty(ref _HTitel, value); }
        public string Funktion { get => _Funktion; set => SetProperty(ref _Funktion, value); }
        public string Foto { get => _Foto; set => SetProperty(ref _Foto, value); }
        public string Email { get => _Email; set => SetProperty(ref _Email, value); }
        public string EmailPrivat { get => _EmailPrivat; set => SetProperty(ref _EmailPrivat, value); }
        public string Tel { get => _Tel; set => SetProperty(ref _Tel, value); }
        public string TelPrivat { get => _TelPrivat; set => SetProperty(ref _TelPrivat, value); }
        public string Mobil { get => _Mobil; set => SetProperty(ref _Mobil, value); }
        public string Strasse { get => _Strasse; set => SetProperty(ref _Strasse, value); }
        public string Hnr { get => _Hnr; set => SetProperty(ref _Hnr, value); }
        public string Plz { get => _Plz; set => SetProperty(ref _Plz, value); }
        public string Ort { get => _Ort; set => SetProperty(ref _Ort, value); }
        public string Zeiten { get => _Zeiten; set => SetProperty(ref _Zeiten, value); }
        public string Raum { get => _Raum; set => SetProperty(ref _Raum, value); }
        public string Text { get => _Text; set => SetProperty(ref _Text, value); }
        public string ParteiBez { get => _ParteiBez; set => SetProperty(ref _ParteiBez, value); }
        public string Amtsgebaeude { get => _Amtsgebaeude; set => SetProperty(ref _Amtsgebaeude, value); }
        public string AmtsgebaeudeUe { get => _AmtsgebaeudeUe; set => SetProperty(ref _AmtsgebaeudeUe, value); }
        public List<zustaendigkeitItem> zustaendigkeiten { get => _zustaendigkeiten; set => SetProperty(ref _zustaendigkeiten, value); }
        /// <summary>The full name, as the title shows it.</summary>
        public string Bezeichnung { get => getTitle(); }
        /// <summary>
        /// Besides storing the value, the setter raises a change for SubTitle, because getSubTitle
        /// reads this field and a bound view would otherwise keep the old subtitle.
        /// </summary>
        public SubTitleFormatTyp SubTitleFormat { get => _SubTitleFormat; set { SetProperty(ref _SubTitleFormat, value); OnPropertyChanged(nameof(SubTitle)); } }

        /// <summary>
        /// "Titel Vorname Nachname, HTitel"; empty parts are left out.
        /// </summary>
        protected override string getTitle()
        {
            // Whitespace-only parts count as missing: Titel "Mag.", Vorname "  " and Nachname
            // "Berger" give "Mag. Berger".
            string name = string.Join(" ", new[] { Titel, Vorname, Nachname }.Where(w => !string.IsNullOrWhiteSpace(w)));
            // The part after the comma is appended only when HTitel has content: with HTitel "MSc"
            // the result above becomes "Mag. Berger, MSc".
            return string.IsNullOrWhiteSpace(HTitel) ? name : name + ", " + HTitel;
        }

        protected override string getSubTitle()
        {
            // Any value other than Partei, which here can only be Funktion, selects the function;
            // a null ParteiBez or Funktion is returned as null.
            return SubTitleFormat == SubTitleFormatTyp.Partei ? ParteiBez : Funktion;
        }

        protected override string getImage()
        {
            return Foto;
        }

        protected override string getAddress()
        {
            // Street with house number, and postal code with place, are each joined with a space
            // after blank parts are dropped.
            string street = string.Join(" ", new[] { Strasse, Hnr }.Where(w => !string.IsNullOrWhiteSpace(w)));
            string place = string.Join(" ", new[] { Plz, Ort }.Where(w => !string.IsNullOrWhiteSpace(w)));
            // Empty halves are filtered out so no leading or trailing comma appears: only Plz
            // "1010" and Ort "Wien" gives "1010 Wien", and no address parts at all gives an empty
            // string.
            return string.Join(", ", new[] { street, place }.Where(w => w.Length > 0));
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonPersonListItem json)
            {
                Vorname = json.vorname;
                Nachname = json.nachname;
                Titel = json.titel;
                HTitel = json.htitel;
                Funktion = json.funktion;
                Foto = json.foto;
                Email = json.email;
                EmailPrivat = json.emailprivat;
                Tel = json.tel;
                TelPrivat = json.telprivat;
                Mobil = json.mobil;
                Strasse = json.strasse;
                Hnr = json.hnr;
                Plz = json.plz;
                Ort = json.ort;
                // The position goes into the Latitude and Longitude members, which this class does
                // not declare itself.
                Latitude = json.latitude;
                Longitude = json.longitude;
                Zeiten = json.zeiten;
                Raum = json.raum;
                Text = json.text;
                ParteiBez = json.parteibez;
                Amtsgebaeude = json.amtsgebaeude;
                AmtsgebaeudeUe = json.amtsgebaeudeue;
                // A null list in the JSON leaves zustaendigkeiten null; each entry is loaded as a
                // list item with this person's Gnr.
                zustaendigkeiten = json.zustaendigkeiten?.Select(z => { zustaendigkeitItem item = new zustaendigkeitItem(); item.loadFromJson(Gnr, true, z); return item; }).ToList();
                return true;
            }

            return false;
        }
    }
}
