/*
 * Maps the general information record of a municipality from a jsonGemeindeInfo payload into
 * bindable properties that SQLite can store. It supplies itemBase with Bezeichnung as title,
 * AmtsBez as subtitle and StdFoto as image. loadJsonData is the only method here that fills the
 * properties. It copies each JSON field one to one, with a few renamed fields. It also sets the
 * base class's coordinates, opening hours and open status alongside the local string fields.
 */
using System.Text.Json;

using System.Text.Json.Serialization;

using SQLite;


using Microsoft.Maui;

using QuaroRix.Data;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class gemeindeinfoItem : itemBase
    {
        private string _Bezeichnung;

        private string _StdFoto;

        private string _Ortname;

        private string _AmtsBez;

        private string _Plz;

        private string _Ort;

        private string _Strasse;

        private string _Zeiten;

        private string _WelcomeTxt;

        private string _Url;

        private string _KontaktDaten;

        private string _GemeindeBeschreibung;

        private string _Tel1;

        private string _Tel2;

        private string _Lat;

        private string _Lng;

        private string _Email;

        private string _ZertifizierteEmail;

        private string _Oeffnungszeitenue; // Rohstring
        private string _Oeffnungstext;     // aufgelöster Text
        private string _VorHtml;
        private string _MapIcon;
        private string _MapIconDesc;

        public string Bezeichnung
        {
            get { return _Bezeichnung; }
            set { SetProperty(ref _Bezeichnung, value); }
        }
        public string StdFoto
        {
            get { return _StdFoto; }
            set { SetProperty(ref _StdFoto, value); }
        }
        public string Ortname
        {
            get { return _Ortname; }
            set { SetProperty(ref _Ortname, value); }
        }
        public string AmtsBez
        {
            get { return _AmtsBez; }
            set { SetProperty(ref _AmtsBez, value); }
        }
        public string Plz
        {
            get { return _Plz; }
            set { SetProperty(ref _Plz, value); }
        }
        public string Ort
        {
            get { return _Ort; }
            set { SetProperty(ref _Ort, value); }
        }
        public string Strasse
        {
            get { return _Strasse; }
            set { SetProperty(ref _Strasse, value); }
        }
        public string Zeiten
        {
            get { return _Zeiten; }
            set { SetProperty(ref _Zeiten, value); }
        }
        public string WelcomeTxt
        {
            get { return _WelcomeTxt; }
            set { SetProperty(ref _WelcomeTxt, value); }
        }
        public string Url
        {
            get { return _Url; }
            set { SetProperty(ref _Url, value); }
        }
        public string KontaktDaten
        {
            get { return _KontaktDaten; }
            set { SetProperty(ref _KontaktDaten, value); }
        }
        public string GemeindeBeschreibung
        {
            get { return _GemeindeBeschreibung; }
            set { SetProperty(ref _GemeindeBeschreibung, value); }
        }


        public string Tel1
        {
            get { return _Tel1; }
            set { SetProperty(ref _Tel1, value); }
        }

        public string Tel2
        {
            get { return _Tel2; }
            set { SetProperty(ref _Tel2, value); }
        }
        public string Lat
        {
            get { return _Lat; }
            set { SetProperty(ref _Lat, value); }
        }
        public string Lng
        {
            get { return _Lng; }
            set { SetProperty(ref _Lng, value); }
        }
        public string Email
        {
            get { return _Email; }
            set { SetProperty(ref _Email, value); }
        }
        public string ZertifizierteEmail
        {
            get { return _ZertifizierteEmail; }
            set { SetProperty(ref _ZertifizierteEmail, value); }
        }
        public string Oeffnungszeitenue
        {
            get { return _Oeffnungszeitenue; }
            set { SetProperty(ref _Oeffnungszeitenue, value); }
        }
        public string Oeffnungstext
        {
            get { return _Oeffnungstext; }
            set { SetProperty(ref _Oeffnungstext, value); }
        }
        /// <summary>
        /// Ignore keeps this derived value out of the table. It returns whatever Oeffnungstext
        /// holds at the time it is read.
        /// </summary>
        [SQLite.Ignore] public override string OpenStatus { get => Oeffnungstext; }
        public string VorHtml
        {
            get { return _VorHtml; }
            set { SetProperty(ref _VorHtml, value); }
        }
        public string MapIcon
        {
            get { return _MapIcon; }
            set { SetProperty(ref _MapIcon, value); }
        }
        public string MapIconDesc
        {
            get { return _MapIconDesc; }
            set { SetProperty(ref _MapIconDesc, value); }
        }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        /// <summary>
        /// The subtitle is the AmtsBez text, whereas gemeindebetriebItem uses its address here.
        /// </summary>
        protected override string getSubTitle()
        {
            return AmtsBez;
        }

        protected override string getImage()
        {
            return StdFoto;
        }

        /// <summary>
        /// Returns false and leaves every property unchanged when source is not a jsonGemeindeInfo.
        /// Otherwise it overwrites all mapped properties, copying nulls from the JSON as well, and
        /// returns true.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonGemeindeInfo)
            {
                jsonGemeindeInfo item = source as jsonGemeindeInfo;

                Bezeichnung = item.bez;
                Ortname = item.ortname;
                AmtsBez = item.amtsbez;
                Plz = item.plz;
                Ort = item.ort;
                // Some JSON names differ from the property names: str fills Strasse, welcometext
                // fills WelcomeTxt and bez fills Bezeichnung.
                Strasse = item.str;
                Zeiten = item.zeiten;
                WelcomeTxt = item.welcometext;
                Url = item.url;
                KontaktDaten = item.kontaktdaten;
                GemeindeBeschreibung = item.gemeindebeschreibung;
                Tel1 = item.tel1;
                Tel2 = item.tel2;
                Lat = item.lat;
                Lng = item.lng;

                // Lat and Lng keep the coordinates as strings. Latitude and Longitude on the base
                // class receive the separate JSON latitude and longitude fields; neither pair is
                // computed from the other.
                Latitude = item.latitude;
                Longitude = item.longitude;

                Email = item.email;
                ZertifizierteEmail = item.zertifizierteemail;

                // The raw string, the base class's Oeffnungszeiten, the status and the resolved
                // text are each copied directly. No opening text is computed in this class.
                Oeffnungszeitenue = item.oeffnungszeitenue;
                Oeffnungszeiten = item.oeffnungszeiten;
                // The JSON open value is converted by an explicit cast to Oeffnungsstatus. This
                // method does no range check on it.
                eOeffnungsstatus = (Oeffnungsstatus)item.open;
                Oeffnungstext = item.opentext;

                VorHtml = item.vorhtml;
                MapIcon = item.mapicon;
                MapIconDesc = item.mapicondesc;


                // StdFoto receives item.stdfoto in both list and detail mode, so jsonIsList does
                // not change the outcome of this method.
                if (jsonIsList)
                {
                    StdFoto = item.stdfoto;
                }
                else
                {
                    StdFoto = item.stdfoto;
                }
                // True signals that the source type matched and the properties were filled.
                return true;
            }
            else return false;
        }
    }
}
