/*
 * Holds one highlight tile that also carries prize-game data. loadJsonData copies the fields of a
 * jsonHighlight source into properties written through SetProperty. The getTitle, getSubTitle and
 * getImage overrides expose the name, an optional formatted date and the preview picture. Members
 * marked [Ignore] are left out of the SQLite table and are recomputed from the stored fields on
 * each read. Two of them build text through format-string properties that the caller must assign
 * first, because string.Format throws on a null format; the subtitle falls back to a fixed pattern
 * instead.
 */
using System;
using System.Dynamic;
using System.Web;
using QuaroRix.Json;
using Newtonsoft.Json;
using SQLite;

namespace QuaroRix.Sql
{
    public class highlightItem : itemBase
    {
        private string _Bezeichnung;
        private string _VorschauBildUrl;
        
        private DateTime _Datum;
        private DateTime _DatumBis;
        private string _ExternalLink;
        private int _ObjektLink;
        private string _Objekttyp;
        private int _IsRss;
        
        private Data.Gem2GoHttpConnection.Gem2GoFunktion _funktion;
        private string _datei;
        private string _dateibez;
        private string _dateisize;
        private string _DateiExtension;
        private bool _ShowDate;
        private string _text;
        private int _GewinnspielPunkte;
        private int _GewinnspielAnzahllosegesammelt;
        private int _GewinnspielAnzahlnaechstelos;
        private bool _GewinnspielAngemeldet;
        private string _Objekttypbez;
        private int _Extrapiwikid;
        private string _Piwikortname;

        // highlight
        public string Bezeichnung { get { return _Bezeichnung; } set { SetProperty(ref _Bezeichnung, value); } }
        public string VorschauBildUrl { get { return _VorschauBildUrl; } set { SetProperty(ref _VorschauBildUrl, value); } }        
        public DateTime Datum { get { return _Datum; } set { SetProperty(ref _Datum, value); } }
        public DateTime DatumBis { get { return _DatumBis; } set { SetProperty(ref _DatumBis, value); } }
        public string ExternalLink { get { return _ExternalLink; } set { SetProperty(ref _ExternalLink, value); } }
        public int ObjektLink { get { return _ObjektLink; } set { SetProperty(ref _ObjektLink, value); } }
        public string Objekttyp { get { return _Objekttyp; } set { SetProperty(ref _Objekttyp, value); } }
        public int IsRss { get { return _IsRss; } set { SetProperty(ref _IsRss, value); } }

        // kachel
        public Data.Gem2GoHttpConnection.Gem2GoFunktion KachelFunktion { get { return _funktion; } set { SetProperty(ref _funktion, value); } }
        public string Datei { get { return _datei; } set { SetProperty(ref _datei, value); } }
        public string DateiBez { get { return _dateibez; } set { SetProperty(ref _dateibez, value); } }
        public string DateiSize { get { return _dateisize; } set { SetProperty(ref _dateisize, value); } }
        public string DateiExtension { get { return _DateiExtension; } set { SetProperty(ref _DateiExtension, value); } }
        public bool ShowDate { get { return _ShowDate; } set { SetProperty(ref _ShowDate, value); } }
        public string Text { get { return _text; } set { SetProperty(ref _text, value); } }

        /// <summary>
        /// The prize-game values come straight from the JSON; GewinnspielPunkte and
        /// GewinnspielAnzahlnaechstelos feed GewinnspielProgress and the derived strings below.
        /// </summary>
        public int GewinnspielPunkte { get { return _GewinnspielPunkte; } set { SetProperty(ref _GewinnspielPunkte, value); } }
        public int GewinnspielAnzahllosegesammelt { get { return _GewinnspielAnzahllosegesammelt; } set { SetProperty(ref _GewinnspielAnzahllosegesammelt, value); } }
        public int GewinnspielAnzahlnaechstelos { get { return _GewinnspielAnzahlnaechstelos; } set { SetProperty(ref _GewinnspielAnzahlnaechstelos, value); } }
        public bool GewinnspielAngemeldet { get { return _GewinnspielAngemeldet; } set { SetProperty(ref _GewinnspielAngemeldet, value); } }
        public string Objekttypbez { get { return _Objekttypbez; } set { SetProperty(ref _Objekttypbez, value); } }
        public int Extrapiwikid { get { return _Extrapiwikid; } set { SetProperty(ref _Extrapiwikid, value); } }
        public string Piwikortname { get { return _Piwikortname; } set { SetProperty(ref _Piwikortname, value); } }


        // extra
        [Ignore]
        public bool ShowTitleBar { get { return false; } }

        /// <summary>
        /// Computes (GewinnspielPunkte - GewinnspielAnzahlnaechstelos) / GewinnspielPunkte, kept
        /// within 0..1. With 10 points and 4 remaining, the result is (10 - 4) / 10 = 0.6. Zero or
        /// negative points, or a remaining count above the points, give 0.
        /// </summary>
        [Ignore]
        public float GewinnspielProgress
        {
            get
            {
                var r = 0f;
                // The Punkte > 0 test keeps the division away from zero, and the difference test
                // keeps a negative ratio out.
                if (GewinnspielPunkte > 0 && GewinnspielPunkte - GewinnspielAnzahlnaechstelos >= 0)
                    r = (float)(GewinnspielPunkte - GewinnspielAnzahlnaechstelos) / (float)GewinnspielPunkte;
                // Only reachable when GewinnspielAnzahlnaechstelos is negative: 10 points and -5
                // give 15 / 10 = 1.5, which is cut back to 1.
                if (r > 1) r = 1;
                return r;
            }
        }

        /// <summary>
        /// Empty when DatumBis is DateTime.MinValue; otherwise the end date is converted to local
        /// time, rendered as dd.MM.yyyy and passed as the single argument to
        /// GewinnspielGueltigBisFormat.
        /// </summary>
        [Ignore]
        public string GewinnspielGueltigBis { get { return DatumBis == DateTime.MinValue ? "" : string.Format(GewinnspielGueltigBisFormat, DatumBis.ToLocalTime().ToString("dd.MM.yyyy")); } }

        /// <summary>
        /// Empty unless the remaining count is positive; a count of 3 is passed as the string "3"
        /// into GewinnspielAnzahlnaechstelosFormat.
        /// </summary>
        [Ignore]
        public string GewinnspielAnzahlnaechstelosString { get { return GewinnspielAnzahlnaechstelos > 0 ? string.Format(GewinnspielAnzahlnaechstelosFormat, GewinnspielAnzahlnaechstelos.ToString()) : ""; } }

        /// <summary>
        /// Plain settable text, not derived from GewinnspielAnzahllosegesammelt; loadJsonData never
        /// assigns it, so the caller fills it.
        /// </summary>
        [Ignore]
        public string GewinnspielAnzahllosegesammeltString { get; set; }

        [Ignore]
        public bool HasBezeichnung { get { return !string.IsNullOrEmpty(Bezeichnung); } }

        /// <summary>
        /// When null or empty, getSubTitle uses dd.MM.yyyy; otherwise this is a composite format
        /// that receives Datum as its only argument.
        /// </summary>
        [Ignore]
        public string SubTitleFormat { get; set; }

        /// <summary>
        /// Must be set before GewinnspielGueltigBis is read while DatumBis is set, since
        /// string.Format throws ArgumentNullException on a null format. The same holds for the next
        /// format whenever the remaining count is positive.
        /// </summary>
        [Ignore]
        public string GewinnspielGueltigBisFormat { get; set; }

        [Ignore]
        public string GewinnspielAnzahlnaechstelosFormat { get; set; }

        /// <summary>
        /// TypIcon always returns an empty string, so this is always false.
        /// </summary>
        [Ignore]
        public bool TypIconVisible { get { return !string.IsNullOrEmpty(TypIcon); } }
        [Ignore]
        public string TypIcon { get { return ""; } }
        public double TypIconOpacity { get { return 0.65; } }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            // Returns null, not an empty string, when ShowDate is off or Datum holds MinValue or
            // MaxValue. Datum is formatted as stored, without the local-time conversion that
            // GewinnspielGueltigBis applies.
            return ShowDate && Datum != DateTime.MinValue && Datum != DateTime.MaxValue ? (string.IsNullOrEmpty(SubTitleFormat) ? Datum.ToString("dd.MM.yyyy") : string.Format(SubTitleFormat, Datum)) : null;
        }

        protected override string getImage()
        {
            return VorschauBildUrl;
        }

        public override string getObjektlinkUrl()
        {
            // Builds the link from the object id and type only; ExternalLink is not used here and
            // the third argument is null.
            return buildObjektlinkUrl(ObjektLink, Objekttyp, null);
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            // Any other source type returns false and leaves every property untouched.
            if(source is jsonHighlight)
            {
                var jsonItem = (source as jsonHighlight);
                Bezeichnung = jsonItem.bez;
                Datum = jsonItem.datum;
                DatumBis = jsonItem.datumbis;
                ExternalLink = jsonItem.externallink;
                ObjektLink = jsonItem.objektlink;
                Objekttyp = jsonItem.objekttyp;
                IsRss = jsonItem.isrss;
                // A null or empty foto falls back to icon, so the icon shows only when no photo is
                // given.
                VorschauBildUrl = !string.IsNullOrEmpty(jsonItem.foto) ? jsonItem.foto : jsonItem.icon;

                KachelFunktion = jsonItem.getFunktion;
                Datei = jsonItem.datei;
                DateiBez = jsonItem.dateibez;
                DateiSize = jsonItem.dateisize;
                DateiExtension = jsonItem.dateiextension;
                ShowDate = jsonItem.showDate;
                Text = jsonItem.text;
                GewinnspielAngemeldet = jsonItem.gewinnspielangemeldet;
                GewinnspielAnzahllosegesammelt = jsonItem.gewinnspielanzahllosegesammelt;
                GewinnspielAnzahlnaechstelos = jsonItem.gewinnspielanzahlnaechstelos;
                GewinnspielPunkte = jsonItem.gewinnspielpunkte;
                Objekttypbez = jsonItem.objekttypbez;
                Extrapiwikid = jsonItem.extrapiwikid;
                Piwikortname = jsonItem.piwikortname;

                return true;
            }            
                
            return false;
        }
    }
}
