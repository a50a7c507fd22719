/*
 * Holds one EVENTMARKT record as bindable properties and fills them from a Json.jsonEventmarkt in
 * loadJsonData. Most fields are copied one to one there, while Interessen, TypIds, KategorieText,
 * the per-date show-time flag and the detail Text are derived. The overrides supply the itemBase
 * hooks: the title comes from Bezeichnung, the subtitle from Time, the image from Foto and both
 * date hooks from BeginnDate. getAddress and getOrtFilter build their strings from the Adr fields
 * on first call and keep them, so they should only be called after loadJsonData has filled those
 * fields. A detail load (jsonIsList false) also builds Text, which a list load leaves untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaroRix.Sql
{
    public class eventmarktItem : itemBase
    {
        #region properties
        /// <summary>
        /// Bezeichnung is what getTitle returns, and loadJsonData fills both it and Name from the
        /// same bez value.
        /// </summary>
        private string _Bezeichnung;
        public string Bezeichnung
        {
            get { return _Bezeichnung; }
            set { SetProperty(ref _Bezeichnung, value); }
        }
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value); }
        }

        private string _Logo;
        public string Logo
        {
            get { return _Logo; }
            set { SetProperty(ref _Logo, value); }
        }

        private string _Text;
        public string Text
        {
            get { return _Text; }
            set { SetProperty(ref _Text, value); }
        }

        private string _AdrStaetteBez;
        public string AdrStaetteBez
        {
            get { return _AdrStaetteBez; }
            set { SetProperty(ref _AdrStaetteBez, value); }
        }
        /// <summary>
        /// Datum and Time keep the JSON strings as they are; the typed BeginnDate below is filled
        /// separately from dtBeginnDate, and only BeginnDate reaches the date hooks.
        /// </summary>
        private string _Datum;
        public string Datum
        {
            get { return _Datum; }
            set { SetProperty(ref _Datum, value); }
        }
        private string _Time;
        public string Time
        {
            get { return _Time; }
            set { SetProperty(ref _Time, value); }
        }

        private DateTime _BeginnDate;
        public DateTime BeginnDate
        {
            get { return _BeginnDate; }
            set { SetProperty(ref _BeginnDate, value); }
        }
        private string _Venue;
        public string Venue
        {
            get { return _Venue; }
            set { SetProperty(ref _Venue, value); }
        }
        private string _VenueLink;
        public string VenueLink
        {
            get { return _VenueLink; }
            set { SetProperty(ref _VenueLink, value); }
        }

        private string _Foto;
        public string Foto
        {
            get { return _Foto; }
            set { SetProperty(ref _Foto, value); }
        }

        /// <summary>
        /// AdrStrasse, AdrhNr, AdrPlz and AdrOrt are the inputs of getAddress and getOrtFilter,
        /// whose results are cached on first use, so changing these afterwards does not change the
        /// cached strings.
        /// </summary>
        private string _AdrStrasse;
        public string AdrStrasse
        {
            get { return _AdrStrasse; }
            set { SetProperty(ref _AdrStrasse, value); }
        }
        private string _AdrhNr;
        public string AdrhNr
        {
            get { return _AdrhNr; }
            set { SetProperty(ref _AdrhNr, value); }
        }
        private string _AdrPlz;
        public string AdrPlz
        {
            get { return _AdrPlz; }
            set { SetProperty(ref _AdrPlz, value); }
        }
        private string _AdrOrt;
        public string AdrOrt
        {
            get { return _AdrOrt; }
            set { SetProperty(ref _AdrOrt, value); }
        }
        private string _AdrTel1;
        public string AdrTel1
        {
            get { return _AdrTel1; }
            set { SetProperty(ref _AdrTel1, value); }
        }
        private string _AdrTel2;
        public string AdrTel2
        {
            get { return _AdrTel2; }
            set { SetProperty(ref _AdrTel2, value); }
        }
        private string _AdrEmail;
        public string AdrEmail
        {
            get { return _AdrEmail; }
            set { SetProperty(ref _AdrEmail, value); }
        }

        private string _AdrLink;
        public string AdrLink
        {
            get { return _AdrLink; }
            set { SetProperty(ref _AdrLink, value); }
        }
        private string _AdrLinkBez;
        public string AdrLinkBez
        {
            get { return _AdrLinkBez; }
            set { SetProperty(ref _AdrLinkBez, value); }
        }

        private string _KonAnrede;
        public string KonAnrede
        {
            get { return _KonAnrede; }
            set { SetProperty(ref _KonAnrede, value); }
        }
        private string _KonTitel;
        public string KonTitel
        {
            get { return _KonTitel; }
            set { SetProperty(ref _KonTitel, value); }
        }
        private string _KonhTitel;
        public string KonhTitel
        {
            get { return _KonhTitel; }
            set { SetProperty(ref _KonhTitel, value); }
        }
        private string _KonVorname;
        public string KonVorname
        {
            get { return _KonVorname; }
            set { SetProperty(ref _KonVorname, value); }
        }
        private string _KonNachname;
        public string KonNachname
        {
            get { return _KonNachname; }
            set { SetProperty(ref _KonNachname, value); }
        }
        private string _KonVeranstalter;
        public string KonVeranstalter
        {
            get { return _KonVeranstalter; }
            set { SetProperty(ref _KonVeranstalter, value); }
        }
        private string _KonStrasse;
        public string KonStrasse
        {
            get { return _KonStrasse; }
            set { SetProperty(ref _KonStrasse, value); }
        }
        private string _KonhNr;
        public string KonhNr
        {
            get { return _KonhNr; }
            set { SetProperty(ref _KonhNr, value); }
        }
        private string _KonPlz;
        public string KonPlz
        {
            get { return _KonPlz; }
            set { SetProperty(ref _KonPlz, value); }
        }
        private string _KonOrt;
        public string KonOrt
        {
            get { return _KonOrt; }
            set { SetProperty(ref _KonOrt, value); }
        }
        private string _KonTel1;
        public string KonTel1
        {
            get { return _KonTel1; }
            set { SetProperty(ref _KonTel1, value); }
        }
        private string _KonTel2;
        public string KonTel2
        {
            get { return _KonTel2; }
            set { SetProperty(ref _KonTel2, value); }
        }
        private string _KonEmail;
        public string KonEmail
        {
            get { return _KonEmail; }
            set { SetProperty(ref _KonEmail, value); }
        }

        private string _KonLink;
        public string KonLink
        {
            get { return _KonLink; }
            set { SetProperty(ref _KonLink, value); }
        }
        private string _KonLinkBez;
        public string KonLinkBez
        {
            get { return _KonLinkBez; }
            set { SetProperty(ref _KonLinkBez, value); }
        }
        private string _KonObjLink;
        public string KonObjLink
        {
            get { return _KonObjLink; }
            set { SetProperty(ref _KonObjLink, value); }
        }
        private string _KonMitveranstalter;
        public string KonMitveranstalter
        {
            get { return _KonMitveranstalter; }
            set { SetProperty(ref _KonMitveranstalter, value); }
        }
        private string _KonMitveranstalterLink;
        public string KonMitveranstalterLink
        {
            get { return _KonMitveranstalterLink; }
            set { SetProperty(ref _KonMitveranstalterLink, value); }
        }

        /// <summary>
        /// Typs holds the JSON list as given, separate from TypIds, which loadJsonData rebuilds as
        /// typItem objects.
        /// </summary>
        private List<Json.VeranstaltungTyp> _Typs;
        public List<Json.VeranstaltungTyp> Typs
        {
            get { return _Typs; }
            set { SetProperty(ref _Typs, value); }
        }
        /// <summary>
        /// While loading, each entry's ShowTimeToString is set from the same showtime flag that
        /// ShowTime receives, so the entries and the item agree.
        /// </summary>
        private List<Json.VeranstaltungDatum> _Dates;
        public List<Json.VeranstaltungDatum> Dates
        {
            get { return _Dates; }
            set { SetProperty(ref _Dates, value); }
        }

        private bool _GroupDate;
        public bool GroupDate
        {
            get { return _GroupDate; }
            set { SetProperty(ref _GroupDate, value); }
        }

        private bool _GanztaegigAnzeigen;

        public bool GanztaegigAnzeigen
        {
            get { return _GanztaegigAnzeigen; }
            set { SetProperty(ref _GanztaegigAnzeigen, value); }
        }

        private bool _ShowTime;
        public bool ShowTime
        {
            get { return _ShowTime; }
            set { SetProperty(ref _ShowTime, value); }
        }
        private int _VagNr;
        public int VagNr
        {
            get { return _VagNr; }
            set { SetProperty(ref _VagNr, value); }
        }
        private string _PlanungsStatus;
        public string PlanungsStatus
        {
            get { return _PlanungsStatus; }
            set { SetProperty(ref _PlanungsStatus, value); }
        }
        /// <summary>
        /// The four Datei fields are independent strings taken straight from the JSON; DateiSize
        /// stays text and is never parsed here.
        /// </summary>
        private string _Datei;
        public string Datei
        {
            get { return _Datei; }
            set { SetProperty(ref _Datei, value); }
        }

        private string _DateiSize;
        public string DateiSize
        {
            get { return _DateiSize; }
            set { SetProperty(ref _DateiSize, value); }
        }

        private string _DateiBez;
        public string DateiBez
        {
            get { return _DateiBez; }
            set { SetProperty(ref _DateiBez, value); }
        }

        private string _DateiExtension;
        public string DateiExtension
        {
            get { return _DateiExtension; }
            set { SetProperty(ref _DateiExtension, value); }
        }

        private string _VorHtml;
        public string VorHtml
        {
            get { return _VorHtml; }
            set { SetProperty(ref _VorHtml, value); }
        }
        private string _mapIcon;
        public string mapIcon
        {
            get { return _mapIcon; }
            set { SetProperty(ref _mapIcon, value); }
        }

        private string _mapIconDesc;
        public string mapIconDesc
        {
            get { return _mapIconDesc; }
            set { SetProperty(ref _mapIconDesc, value); }
        }

        private string _ShopUrl;
        public string ShopUrl
        {
            get { return _ShopUrl; }
            set { SetProperty(ref _ShopUrl, value); }
        }

        private string _AnmeldeUrl;
        public string AnmeldeUrl
        {
            get { return _AnmeldeUrl; }
            set { SetProperty(ref _AnmeldeUrl, value); }
        }
        /// <summary>
        /// AnmeldenBis is a DateTime copied from the JSON, while AnmeldeUrl and ShopUrl stay plain
        /// strings.
        /// </summary>
        private DateTime _AnmeldenBis;
        public DateTime AnmeldenBis
        {
            get { return _AnmeldenBis; }
            set { SetProperty(ref _AnmeldenBis, value); }
        }
        private bool _Intern;
        public bool Intern
        {
            get { return _Intern; }
            set { SetProperty(ref _Intern, value); }
        }
        private bool _Redirect;
        public bool Redirect
        {
            get { return _Redirect; }
            set { SetProperty(ref _Redirect, value); }
        }

        private bool _HasFiranten;
        public bool HasFiranten
        {
            get { return _HasFiranten; }
            set { SetProperty(ref _HasFiranten, value); }
        }
        private string _FirantenText;
        public string FirantenText
        {
            get { return _FirantenText; }
            set { SetProperty(ref _FirantenText, value); }
        }

        /// <summary>
        /// Interessen and TypIds assign their fields directly instead of through SetProperty as the
        /// other properties do; null means the JSON had no list (for TypIds, also an empty list).
        /// </summary>
        private List<int> _Interessen;

        public List<int> Interessen
        {
            get { return _Interessen; }
            set { _Interessen = value; }
        }

        private List<typItem> _TypIds;

        public List<typItem> TypIds
        {
            get { return _TypIds; }
            set { _TypIds = value; }
        }
        #endregion

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            // Turns a null or empty Time into null, so callers get null instead of an empty
            // string; a Time such as "19:30" comes back unchanged.
            if (String.IsNullOrEmpty(Time))
                return null;

            return Time;
        }

        protected override string getImage()
        {
            return Foto;
        }

        /// <summary>
        /// Both date hooks return BeginnDate; this one returns it boxed as object.
        /// </summary>
        protected override object getDateListViewDate()
        {
            return BeginnDate;
        }

        protected override DateTime getItemDate()
        {
            return BeginnDate;
        }

        /// <summary>
        /// _address caches the getAddress result: null means not yet computed, and loadJsonData
        /// never resets it, so a call made before loading keeps the earlier value.
        /// </summary>
        private string _address;

        protected override string getAddress()
        {
            // Builds the street and number part and the postal code and place part, each trimmed,
            // joined by ", " only when the first part is not blank: "S", "3", "P", "O" gives "S 3,
            // P O", and with no street or number only "P O" remains. Null parts concatenate as
            // empty text, so all-null fields give "", which is cached as well because it is not
            // null.
            if (_address == null)
            {
                string s1 = (AdrStrasse + " " + AdrhNr).Trim();
                if (!string.IsNullOrWhiteSpace(s1))
                    s1 += ", ";
                string s2 = (AdrPlz + " " + AdrOrt).Trim();
                _address = s1 + s2;
            }

            return _address;
        }

        /// <summary>
        /// _ortfilter caches the trimmed AdrOrt, or "" when AdrOrt is null or whitespace; like
        /// _address it is computed once and never cleared.
        /// </summary>
        private string _ortfilter;
        protected override string getOrtFilter()
        {
            if (_ortfilter == null)
            {
                _ortfilter = !string.IsNullOrWhiteSpace(AdrOrt) ? AdrOrt.Trim() : "";
            }
            return _ortfilter;
        }

        /// <summary>
        /// Returns true only for a Json.jsonEventmarkt source; any other source changes no field
        /// and yields false.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
        {
            if (source is Json.jsonEventmarkt)
            {
                var eventmarkt = source as Json.jsonEventmarkt;

                // Every item loaded here gets the fixed Ot tag "EVENTMARKT".
                Ot = "EVENTMARKT";
                Bezeichnung = eventmarkt.bez;
                Name = eventmarkt.bez;
                Logo = eventmarkt.logo;
                Datum = eventmarkt.datum;
                Time = eventmarkt.time;
                BeginnDate = eventmarkt.dtBeginnDate;
                AdrStaetteBez = eventmarkt.adrstaettebez;
                Venue = eventmarkt.venue;
                VenueLink = eventmarkt.venuelink;
                // Latitude and Longitude are not declared in this class; they take the JSON
                // coordinates here.
                Latitude = eventmarkt.latitude;
                Longitude = eventmarkt.longitude;
                AdrStrasse = eventmarkt.adrstrasse;
                AdrhNr = eventmarkt.adrhnr;
                AdrPlz = eventmarkt.adrplz;
                AdrOrt = eventmarkt.adrort;
                AdrTel1 = eventmarkt.adrtel1;
                AdrTel2 = eventmarkt.adrtel2;
                AdrEmail = eventmarkt.adremail;
                AdrLink = eventmarkt.adrlink;
                AdrLinkBez = eventmarkt.adrlinkbez;
                KonAnrede = eventmarkt.konAnrede;
                KonTitel = eventmarkt.kontitel;
                KonhTitel = eventmarkt.konhtitel;
                KonVorname = eventmarkt.konvorname;
                KonNachname = eventmarkt.konnachname;
                KonVeranstalter = eventmarkt.konveranstalter;
                KonStrasse = eventmarkt.konstrasse;
                KonhNr = eventmarkt.konhnr;
                KonPlz = eventmarkt.konplz;
                KonOrt = eventmarkt.konort;
                KonTel1 = eventmarkt.kontel1;
                KonTel2 = eventmarkt.kontel2;
                KonEmail = eventmarkt.konemail;
                KonLink = eventmarkt.konlink;
                KonLinkBez = eventmarkt.konlinkbez;
                KonObjLink = eventmarkt.konobjlink;
                KonMitveranstalter = eventmarkt.konmitveranstalter;
                KonMitveranstalterLink = eventmarkt.konmitveranstalterlink;
                Typs = eventmarkt.typs;
                VorHtml = eventmarkt.vorhtml;
                mapIcon = eventmarkt.mapicon;
                mapIconDesc = eventmarkt.mapicondesc;
                ShopUrl = eventmarkt.shopurl;
                AnmeldeUrl = eventmarkt.anmeldeurl;
                AnmeldenBis = eventmarkt.anmeldenbis;
                Intern = eventmarkt.intern;
                Redirect = eventmarkt.redirect;
                Dates = eventmarkt.dates;
                // dates may be null, in which case Dates is null and the loop is skipped;
                // otherwise each entry gets the showtime flag before ShowTime itself is assigned
                // below.
                if (Dates != null)
                {
                    foreach (Json.VeranstaltungDatum d in Dates)
                        d.ShowTimeToString = eventmarkt.showtime;
                }
                GroupDate = eventmarkt.groupdate;
                GanztaegigAnzeigen = eventmarkt.ganztaegiganzeigen;
                PlanungsStatus = eventmarkt.planungsstatus;
                ShowTime = eventmarkt.showtime;
                VagNr = eventmarkt.vagnr;
                Datei = eventmarkt.datei;
                DateiSize = eventmarkt.dateisize;
                DateiBez = eventmarkt.dateibez;
                DateiExtension = eventmarkt.dateiextension;
                HasFiranten = eventmarkt.hasFiranten;
                FirantenText = eventmarkt.firantenText;

                // Reset first so a source without interessen leaves null rather than a list from
                // an earlier load; a present but empty list gives an empty Interessen, unlike
                // TypIds below.
                Interessen = null;
                if (eventmarkt.interessen != null)
                {
                    Interessen = new List<int>();
                    foreach (var i in eventmarkt.interessen)
                        Interessen.Add(i);
                }

                // TypIds is reset and stays null when typids is null or empty; otherwise each JSON
                // entry becomes a typItem loaded with this item's Gnr and the same list flag.
                TypIds = null;
                if (eventmarkt.typids != null && eventmarkt.typids.Count > 0)
                {
                    TypIds = new List<typItem>();

                    foreach (var jtyp in eventmarkt.typids)
                    {
                        var t = new Sql.typItem();
                        t.loadFromJson(Gnr, jsonIsList, jtyp);
                        TypIds.Add(t);
                    }
                    // KategorieText joins every Bez with ", ", so entries "A" and "B" give "A, B",
                    // and a single entry gives its Bez alone; when TypIds stays null,
                    // KategorieText is not assigned and keeps any earlier value.
                    if (TypIds.Count() > 0)
                    {
                        KategorieText = TypIds.Count() > 1 ?
                           string.Join(", ", TypIds.Select(s => s.Bez)) : TypIds.FirstOrDefault().Bez;
                    }
                }

                // Both branches set Foto in the same way; only a detail load assigns Text, so
                // after a list load Text keeps its previous value.
                if (jsonIsList)
                {
                    Foto = eventmarkt.foto;
                }
                else
                {
                    Foto = eventmarkt.foto;

                    // Tools.QuelleHtml runs after every other field has been assigned, so anything
                    // it reads from this item already holds the loaded data; its result is
                    // appended after the JSON text.
                    Text = eventmarkt.text + Tools.QuelleHtml(this, DateTime.MinValue);
                }
                return true;
            }

            return false;
        }



    }
}
