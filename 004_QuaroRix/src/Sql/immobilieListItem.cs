/*
 * Holds one real-estate listing. loadJsonData copies a jsonImmobilieListItem source into the
 * fields, including the coordinates. The overrides expose the name as the title, BildUrl as the
 * image and Datum as the item date. The subtitle joins date, floor area and room count into one
 * line. FilterArtText and FilterTypText are not set during loading; loadTypen fills them
 * afterwards by matching ArtTypId and TypTypId against the filter lists of a jsonImmobilien
 * result, so it only finds matches after loadJsonData has set those ids.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Web;
using QuaroRix.Json;
using Newtonsoft.Json;

namespace QuaroRix.Sql
{
    public class immobilieListItem : itemBase
    {
        private string _Bezeichnung;
        private DateTime _Datum;
        private string _Beschreibung;
        private string _BildUrl;
        private string _BildText;
        private string _LogoUrl;
        private string _LogoText;
        private string _Plz;
        private string _Ort;
        private string _Strasse;
        private string _Hnr;
        private string _DetailUrl;
        private int _AnzahlZimmer;
        private int _DatenQuelleId;
        private int _ArtTypId;
        private int _TypTypId;
        private string _kaufpreisQm;
        private string _Flaeche;
        private string _objektArt;
        private string _mietPreis;
        private string _ProviderName;
        private string _ProviderUrl;
        private string _ProviderLogoUrl;
        private int _KaufPreis;
        private string _FilterArtText;
        private string _FilterTypText;

        public string Bezeichnung { get { return _Bezeichnung; } set { SetProperty(ref _Bezeichnung, value); } }
        public DateTime Datum { get { return _Datum; } set { SetProperty(ref _Datum, value); } }
        public string Beschreibung { get { return _Beschreibung; } set { SetProperty(ref _Beschreibung, value); } }
        public string BildUrl { get { return _BildUrl; } set { SetProperty(ref _BildUrl, value); } }
        public string BildText { get { return _BildText; } set { SetProperty(ref _BildText, value); } }
        public string LogoUrl { get { return _LogoUrl; } set { SetProperty(ref _LogoUrl, value); } }
        public string LogoText { get { return _LogoText; } set { SetProperty(ref _LogoText, value); } }
        public string Plz { get { return _Plz; } set { SetProperty(ref _Plz, value); } }
        public string Ort { get { return _Ort; } set { SetProperty(ref _Ort, value); } }
        public string Strasse { get { return _Strasse; } set { SetProperty(ref _Strasse, value); } }
        public string Hnr { get { return _Hnr; } set { SetProperty(ref _Hnr, value); } }
        public string DetailUrl { get { return _DetailUrl; } set { SetProperty(ref _DetailUrl, value); } }
        public int AnzahlZimmer { get { return _AnzahlZimmer; } set { SetProperty(ref _AnzahlZimmer, value); } }
        public int DatenquelleId { get { return _DatenQuelleId; } set { SetProperty(ref _DatenQuelleId, value); } }
        public int ArtTypId { get { return _ArtTypId; } set { SetProperty(ref _ArtTypId, value); } }
        public int TypTypId { get { return _TypTypId; } set { SetProperty(ref _TypTypId, value); } }
        public string Kaufpreis_qm { get { return _kaufpreisQm; } set { SetProperty(ref _kaufpreisQm, value); } }
        public string Flaeche { get { return _Flaeche; } set { SetProperty(ref _Flaeche, value); } }
        public string ObjektArt { get { return _objektArt; } set { SetProperty(ref _objektArt, value); } }
        public string MietPreis { get { return _mietPreis; } set { SetProperty(ref _mietPreis, value); } }
        public string ProviderName { get { return _ProviderName; } set { SetProperty(ref _ProviderName, value); } }
        public string ProviderUrl { get { return _ProviderUrl; } set { SetProperty(ref _ProviderUrl, value); } }
        public string ProviderLogoUrl { get { return _ProviderLogoUrl; } set { SetProperty(ref _ProviderLogoUrl, value); } }
        public int KaufPreis { get { return _KaufPreis; } set { SetProperty(ref _KaufPreis, value); } }
        public string FilterArtText { get { return _FilterArtText; } set { SetProperty(ref _FilterArtText, value); } }
        public string FilterTypText { get { return _FilterTypText; } set { SetProperty(ref _FilterTypText, value); } }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            // Each part gets a ", " prefix only when the text already holds something, so the line
            // never starts with a separator. With no date, Flaeche "85" and 3 rooms, the result is
            // "85m², 3Zi".
            var text = new StringBuilder();
            // DateTime.MinValue marks a missing date and is skipped; the date is formatted as
            // stored, without time-zone conversion.
            if(Datum != DateTime.MinValue) text.AppendFormat("{1}{0}", Datum.ToString("dd.MM.yyyy"), text.Length > 0 ? ", " : "");
            // Flaeche is a string and is appended as given, followed directly by m².
            if(!string.IsNullOrEmpty(Flaeche)) text.AppendFormat("{1}{0}m²", Flaeche, text.Length > 0 ? ", " : "");
            // Zero or negative room counts are left out.
            if (AnzahlZimmer > 0) text.AppendFormat("{1}{0}Zi", AnzahlZimmer.ToString(), text.Length > 0 ? ", " : "");
            // Returns an empty string, not null, when none of the three parts is present.
            return text.ToString();
        }

        protected override string getImage()
        {
            return BildUrl;
        }

        /// <summary>
        /// Datum stays DateTime.MinValue when the source has no date.
        /// </summary>
        protected override DateTime getItemDate()
        {
            return Datum;
        }

        /// <summary>
        /// Takes the first filter entry whose typid matches ArtTypId or TypTypId and copies its
        /// bez. Without a match, the existing text stays unchanged. Both filter lists must be
        /// non-null, since Where throws on a null source.
        /// </summary>
        public void loadTypen(jsonImmobilien immo)
        {
            var fa = immo.filterart.Where(x => x.typid == ArtTypId).FirstOrDefault();
            var ft = immo.filtertyp.Where(x => x.typid == TypTypId).FirstOrDefault();
            if(fa != null) FilterArtText = fa.bez;
            if (ft != null) FilterTypText = ft.bez;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if(source is jsonImmobilieListItem)
            {
                var jsonItem = (source as jsonImmobilieListItem);
                Datum = jsonItem.datum != DateTime.MinValue ? jsonItem.datum : DateTime.MinValue;
                Bezeichnung = jsonItem.bez;
                Beschreibung = jsonItem.shortdesc;
                BildUrl = jsonItem.bildurl;
                BildText = jsonItem.bildalttext;
                LogoUrl = jsonItem.logourl;
                LogoText = jsonItem.logoalttext;
                Plz = jsonItem.plz;
                Ort = jsonItem.ort;
                Strasse = jsonItem.strasse;
                Hnr = jsonItem.hnr;
                // Latitude and Longitude are not declared in this class, so the coordinates go to
                // inherited members.
                Latitude = jsonItem.latitude;
                Longitude = jsonItem.longitude;
                DetailUrl = jsonItem.externalurl;
                AnzahlZimmer = jsonItem.anzahlzimmer;
                DatenquelleId = jsonItem.datenquelleid;
                // These ids are the keys that loadTypen later matches against the filter lists.
                ArtTypId = jsonItem.arttypid;
                TypTypId = jsonItem.typtypid;
                Kaufpreis_qm = jsonItem.kaufpreisqm;
                Flaeche = jsonItem.flaeche;
                ObjektArt = jsonItem.objektart;
                MietPreis = jsonItem.mietpreis;
                ProviderName = jsonItem.providername;
                ProviderUrl = jsonItem.providerurl;
                ProviderLogoUrl = jsonItem.providerlogourl;
                KaufPreis = jsonItem.kaufpreis;
                return true;
            }

            // Other source types leave the item unchanged.
            return false;
        }
    }
}
