/*
 * Maps one event record from the JSON feed onto a SQLite-storable item derived from itemBase, with
 * most values held as strings and written through SetProperty. loadJsonData fills the item: it
 * accepts only jsonVeranstaltungListItem sources, copies the flat fields, builds the nested
 * typItem and typoItem lists, and then branches on whether the source came from a list or a detail
 * response. The itemBase overrides take title, subtitle, image, date, address and place filter
 * from those fields. The [Ignore] properties derive display values such as day, month and the
 * one-letter initial, and are not mapped to table columns. Address and place filter are computed
 * on first use and cached in private fields.
 */
using QuaroRix.Json;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace QuaroRix.Sql
{
    /// <summary>
    /// Holds the Adr-prefixed and Kon-prefixed groups as separate sets of fields, and loadJsonData
    /// fills each of them one-to-one from the matching JSON member.
    /// </summary>
    public class veranstaltungItem : itemBase
    {
        private string _Bezeichnung;
        private string _Name;
        private string _Logo;
        private string _Text;
        private string _AdrStaetteBez;
        private string _Datum;
        private string _Time;
        /// <summary>
        /// DateTime.MinValue serves as the no-date value here, and HasDate, StartDay and StartMonth
        /// all test for it.
        /// </summary>
        private DateTime _BeginnDate;
        private string _Venue;
        private string _VenueLink;
        private string _Foto;
        private string _AdrStrasse;
        private string _AdrhNr;
        private string _AdrPlz;
        private string _AdrOrt;
        private string _AdrTel1;
        private string _AdrTel2;
        private string _AdrEmail;
        private string _AdrLink;
        private string _AdrLinkBez;
        private string _KonAnrede;
        private string _KonTitel;
        private string _KonhTitel;
        private string _KonVorname;
        private string _KonNachname;
        private string _KonVeranstalter;
        private string _KonStrasse;
        private string _KonhNr;
        private string _KonPlz;
        private string _KonOrt;
        private string _KonTel1;
        private string _KonTel2;
        private string _KonEmail;
        private string _KonLink;
        private string _KonLinkBez;
        private string _KonObjLink;
        private string _KonMitveranstalter;
        private string _KonMitveranstalterLink;
        private List<VeranstaltungTyp> _Typs;
        private List<VeranstaltungDatum> _Dates;
        private bool _GroupDate;
        private bool _GanztaegigAnzeigen;
        private bool _ShowTime;
        private int _VagNr;
        private string _PlanungsStatus;
        private string _Datei;
        private string _DateiSize;
        private string _DateiBez;
        private string _DateiExtension;
        private string _VorHtml;
        private string _mapIcon;
        private string _mapIconDesc;
        private string _ShopUrl;
        private string _AnmeldeUrl;
        private DateTime _AnmeldenBis;
        private bool _Intern;
        private bool _Redirect;
        private string _ExternalLink;
        private int _ObjektLink;
        private string _Objekttyp;
        private string _P;
        private string _PLogo;
        private int _Gsonr;
        private int _Reihung;
        private List<int> _Interessen;
        private List<typItem> _TypIds;
        private List<typoItem> _Dachverbaende;
        // Wird zur Verknüpfung von NotifyItems genutzt, damit sich diese holen und speichern können. Das ist hier nur ein platzhalter-Verlinkung und wird nicht in die Datenbank gespeichert.
        private itemBase _SenderItem;
        /// <summary>
        /// Caches for getAddress and getOrtFilter. Null means not yet computed, so an empty string
        /// is also a cached result. Nothing in this class resets them, so they keep the value built
        /// from the address fields at first use.
        /// </summary>
        private string _address;
        private string _ortfilter;

        /// <summary>
        /// Each property below writes through SetProperty with its backing field, except
        /// Interessen, TypIds and Dachverbaende, which assign their field directly.
        /// </summary>
        public string Bezeichnung
        {
            get => _Bezeichnung;
            set => SetProperty(ref _Bezeichnung, value);
        }
        public string Name
        {
            get => _Name;
            set => SetProperty(ref _Name, value);
        }
        public string Logo
        {
            get => _Logo;
            set => SetProperty(ref _Logo, value);
        }
        public string Text
        {
            get => _Text;
            set => SetProperty(ref _Text, value);
        }
        public string AdrStaetteBez
        {
            get => _AdrStaetteBez;
            set => SetProperty(ref _AdrStaetteBez, value);
        }
        public string Datum
        {
            get => _Datum;
            set => SetProperty(ref _Datum, value);
        }
        public string Time
        {
            get => _Time;
            set => SetProperty(ref _Time, value);
        }
        public DateTime BeginnDate
        {
            get => _BeginnDate;
            set => SetProperty(ref _BeginnDate, value);
        }
        public string Venue
        {
            get => _Venue;
            set => SetProperty(ref _Venue, value);
        }
        public string VenueLink
        {
            get => _VenueLink;
            set => SetProperty(ref _VenueLink, value);
        }
        public string Foto
        {
            get => _Foto;
            set => SetProperty(ref _Foto, value);
        }
        public string AdrStrasse
        {
            get => _AdrStrasse;
            set => SetProperty(ref _AdrStrasse, value);
        }
        public string AdrhNr
        {
            get => _AdrhNr;
            set => SetProperty(ref _AdrhNr, value);
        }
        public string AdrPlz
        {
            get => _AdrPlz;
            set => SetProperty(ref _AdrPlz, value);
        }
        public string AdrOrt
        {
            get => _AdrOrt;
            set => SetProperty(ref _AdrOrt, value);
        }
        public string AdrTel1
        {
            get => _AdrTel1;
            set => SetProperty(ref _AdrTel1, value);
        }
        public string AdrTel2
        {
            get => _AdrTel2;
            set => SetProperty(ref _AdrTel2, value);
        }
        public string AdrEmail
        {
            get => _AdrEmail;
            set => SetProperty(ref _AdrEmail, value);
        }
        public string AdrLink
        {
            get => _AdrLink;
            set => SetProperty(ref _AdrLink, value);
        }
        public string AdrLinkBez
        {
            get => _AdrLinkBez;
            set => SetProperty(ref _AdrLinkBez, value);
        }
        public string KonAnrede
        {
            get => _KonAnrede;
            set => SetProperty(ref _KonAnrede, value);
        }
        public string KonTitel
        {
            get => _KonTitel;
            set => SetProperty(ref _KonTitel, value);
        }
        public string KonhTitel
        {
            get => _KonhTitel;
            set => SetProperty(ref _KonhTitel, value);
        }
        public string KonVorname
        {
            get => _KonVorname;
            set => SetProperty(ref _KonVorname, value);
        }
        public string KonNachname
        {
            get => _KonNachname;
            set => SetProperty(ref _KonNachname, value);
        }
        public string KonVeranstalter
        {
            get => _KonVeranstalter;
            set => SetProperty(ref _KonVeranstalter, value);
        }
        public string KonStrasse
        {
            get => _KonStrasse;
            set => SetProperty(ref _KonStrasse, value);
        }
        public string KonhNr
        {
            get => _KonhNr;
            set => SetProperty(ref _KonhNr, value);
        }
        public string KonPlz
        {
            get => _KonPlz;
            set => SetProperty(ref _KonPlz, value);
        }
        public string KonOrt
        {
            get => _KonOrt;
            set => SetProperty(ref _KonOrt, value);
        }
        public string KonTel1
        {
            get => _KonTel1;
            set => SetProperty(ref _KonTel1, value);
        }
        public string KonTel2
        {
            get => _KonTel2;
            set => SetProperty(ref _KonTel2, value);
        }
        public string KonEmail
        {
            get => _KonEmail;
            set => SetProperty(ref _KonEmail, value);
        }
        public string KonLink
        {
            get => _KonLink;
            set => SetProperty(ref _KonLink, value);
        }
        public string KonLinkBez
        {
            get => _KonLinkBez;
            set => SetProperty(ref _KonLinkBez, value);
        }
        public string KonObjLink
        {
            get => _KonObjLink;
            set => SetProperty(ref _KonObjLink, value);
        }
        public string KonMitveranstalter
        {
            get => _KonMitveranstalter;
            set => SetProperty(ref _KonMitveranstalter, value);
        }
        public string KonMitveranstalterLink
        {
            get => _KonMitveranstalterLink;
            set => SetProperty(ref _KonMitveranstalterLink, value);
        }
        public List<VeranstaltungTyp> Typs
        {
            get => _Typs;
            set => SetProperty(ref _Typs, value);
        }
        public List<VeranstaltungDatum> Dates
        {
            get => _Dates;
            set => SetProperty(ref _Dates, value);
        }
        public bool GroupDate
        {
            get => _GroupDate;
            set => SetProperty(ref _GroupDate, value);
        }
        public bool GanztaegigAnzeigen
        {
            get => _GanztaegigAnzeigen;
            set => SetProperty(ref _GanztaegigAnzeigen, value);
        }
        public bool ShowTime
        {
            get => _ShowTime;
            set => SetProperty(ref _ShowTime, value);
        }
        public int VagNr
        {
            get => _VagNr;
            set => SetProperty(ref _VagNr, value);
        }
        public string PlanungsStatus
        {
            get => _PlanungsStatus;
            set => SetProperty(ref _PlanungsStatus, value);
        }
        public string Datei
        {
            get => _Datei;
            set => SetProperty(ref _Datei, value);
        }
        public string DateiSize
        {
            get => _DateiSize;
            set => SetProperty(ref _DateiSize, value);
        }
        public string DateiBez
        {
            get => _DateiBez;
            set => SetProperty(ref _DateiBez, value);
        }
        public string DateiExtension
        {
            get => _DateiExtension;
            set => SetProperty(ref _DateiExtension, value);
        }
        public string VorHtml
        {
            get => _VorHtml;
            set => SetProperty(ref _VorHtml, value);
        }
        public string mapIcon
        {
            get => _mapIcon;
            set => SetProperty(ref _mapIcon, value);
        }
        public string mapIconDesc
        {
            get => _mapIconDesc;
            set => SetProperty(ref _mapIconDesc, value);
        }
        public string ShopUrl
        {
            get => _ShopUrl;
            set => SetProperty(ref _ShopUrl, value);
        }
        public string AnmeldeUrl
        {
            get => _AnmeldeUrl;
            set => SetProperty(ref _AnmeldeUrl, value);
        }
        public DateTime AnmeldenBis
        {
            get => _AnmeldenBis;
            set => SetProperty(ref _AnmeldenBis, value);
        }
        public bool Intern
        {
            get => _Intern;
            set => SetProperty(ref _Intern, value);
        }
        public bool Redirect
        {
            get => _Redirect;
            set => SetProperty(ref _Redirect, value);
        }

        public string ExternalLink
        {
            get => _ExternalLink;
            set => SetProperty(ref _ExternalLink, value);
        }
        public int ObjektLink
        {
            get => _ObjektLink;
            set => SetProperty(ref _ObjektLink, value);
        }
        public string Objekttyp
        {
            get => _Objekttyp;
            set => SetProperty(ref _Objekttyp, value);
        }

        /// <summary>
        /// Returns Tools.instanceConfig.MobileName whenever the stored value is null or empty, so
        /// P, HasP and PLetter see that name for items without their own value. The setter still
        /// stores the raw value.
        /// </summary>
        public string P
        {
            get
            {
                if (String.IsNullOrEmpty(_P))
                    return Tools.instanceConfig.MobileName;
                else
                    return _P;
            }
            set => SetProperty(ref _P, value);
        }

        public string PLogo
        {
            get => _PLogo;
            set => SetProperty(ref _PLogo, value);
        }
        public int Gsonr
        {
            get => _Gsonr;
            set => SetProperty(ref _Gsonr, value);
        }
        public int Reihung
        {
            get => _Reihung;
            set => SetProperty(ref _Reihung, value);
        }

        /// <summary>
        /// loadJsonData replaces this with a fresh copy of the JSON list, or with null when the
        /// JSON has none.
        /// </summary>
        public List<int> Interessen
        {
            get => _Interessen;
            set => _Interessen = value;
        }

        /// <summary>
        /// TypIds and Dachverbaende are set straight to their fields. loadJsonData leaves them null
        /// when the matching JSON list is null or empty.
        /// </summary>
        public List<typItem> TypIds
        {
            get => _TypIds;
            set => _TypIds = value;
        }

        public List<typoItem> Dachverbaende
        {
            get => _Dachverbaende;
            set => _Dachverbaende = value;
        }

        /// <summary>
        /// loadJsonData never assigns this property, so it keeps whatever value a caller sets.
        /// </summary>
        public vereinsInteresseItem vereinsInteresseItem { get; set; }

        [Ignore]
        public itemBase SenderItem
        {
            get => _SenderItem;
            set { SetProperty(ref _SenderItem, value); }
        }

        protected override string getTitle()
        {
            return Bezeichnung;
        }
        /// <summary>
        /// Maps an empty Time to null, so callers get null rather than an empty string as subtitle.
        /// </summary>
        protected override string getSubTitle()
        {
            if (String.IsNullOrEmpty(Time))
                return null;
            else
                return Time;
        }
        protected override string getImage()
        {
            return Foto;
        }
        /// <summary>
        /// Both the list-view date and the item date come from BeginnDate. This one returns it
        /// boxed as object.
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
        /// Joins "street number" and "postcode place", trimming each part, and adds ", " only when
        /// the street part is not blank. Example: AdrStrasse "Hauptstraße", AdrhNr "5", AdrPlz
        /// "1010", AdrOrt "Wien" give "Hauptstraße 5, 1010 Wien". With no street the result is
        /// "1010 Wien", and with a street but no city it ends in ", ". With all four fields null it
        /// becomes "", which is then cached.
        /// </summary>
        protected override string getAddress()
        {
            if (_address == null)
            {
                var street = $"{AdrStrasse} {AdrhNr}".Trim();
                if (!string.IsNullOrWhiteSpace(street))
                    street += ", ";

                var city = $"{AdrPlz} {AdrOrt}".Trim();
                _address = street + city;
            }
            return _address;
        }

        /// <summary>
        /// Caches the trimmed AdrOrt, or "" when it is null or blank. For example, " Wien " becomes
        /// "Wien".
        /// </summary>
        protected override string getOrtFilter()
        {
            if (_ortfilter == null)
            {
                _ortfilter = !string.IsNullOrWhiteSpace(AdrOrt) ? AdrOrt.Trim() : "";
            }

            return _ortfilter;
        }

        /// <summary>
        /// Delegates to buildObjektlinkUrl with the numeric ObjektLink and its Objekttyp, both
        /// filled from the JSON item.
        /// </summary>
        public override string getObjektlinkUrl()
        {
            return buildObjektlinkUrl(ObjektLink, Objekttyp);
        }

        /// <summary>
        /// For these three, DateTime.MinValue means a missing start date, and each returns false or
        /// an empty string in that case.
        /// </summary>
        [Ignore]
        public bool HasDate => BeginnDate != DateTime.MinValue;
        /// <summary>
        /// "dd" gives a two-digit day and "MMM" the abbreviated month name of the current culture.
        /// For example, 5 March gives "05" and "Mar" under an English culture.
        /// </summary>
        [Ignore]
        public string StartDay => BeginnDate != DateTime.MinValue ? BeginnDate.ToString("dd") : "";
        [Ignore]
        public string StartMonth => BeginnDate != DateTime.MinValue ? BeginnDate.ToString("MMM") : "";
        private string _VorschauText;
        public string VorschauText
        {
            get => _VorschauText;
            set => SetProperty(ref _VorschauText, value);
        }
        [Ignore]
        public bool HasPLogo => !string.IsNullOrEmpty(PLogo);
        /// <summary>
        /// First character of P, but only when there is no PLogo. For example, P = "Stadt" without
        /// a logo gives "S" and HasPLetter true, while any PLogo makes PLetter empty and HasPLetter
        /// false.
        /// </summary>
        [Ignore]
        public string PLetter => (HasPLogo || string.IsNullOrEmpty(P)) ? "" : P.Substring(0, 1);
        [Ignore]
        public bool HasPLetter => !HasPLogo && !string.IsNullOrEmpty(PLetter);
        [Ignore]
        public bool HasVorschauText => !string.IsNullOrWhiteSpace(VorschauText);
        [Ignore]
        public bool HasP => !string.IsNullOrWhiteSpace(P);

        /// <summary>
        /// Starts as true for every new instance. [Ignore] keeps it out of the table, so the value
        /// is never read back from the database.
        /// </summary>
        private bool _HasReminder = true;
        [Ignore]
        public bool HasReminder
        {
            get => _HasReminder;
            set => SetProperty(ref _HasReminder, value);
        }

        /// <summary>
        /// Returns false and changes nothing when source is not a jsonVeranstaltungListItem.
        /// Otherwise it overwrites the mapped fields with the values from this source.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonVeranstaltungListItem)
            {
                jsonVeranstaltungListItem item = source as jsonVeranstaltungListItem;

                // Fixed object-type marker for events, set on every successful load. Bezeichnung
                // and Name both take bez.
                Ot = "VERANSTALTUNG";
                Bezeichnung = item.bez;
                Name = item.bez;
                ExternalLink = item.externallink;
                ObjektLink = item.objektlink;
                Objekttyp = item.objekttyp;
                Logo = item.logo;
                Datum = item.datum;
                Time = item.time;
                BeginnDate = item.dtBeginnDate;
                AdrStaetteBez = item.adrstaettebez;
                Venue = item.venue;
                VenueLink = item.venuelink;
                Latitude = item.latitude;
                Longitude = item.longitude;
                AdrStrasse = item.adrstrasse;
                AdrhNr = item.adrhnr;
                AdrPlz = item.adrplz;
                AdrOrt = item.adrort;
                AdrTel1 = item.adrtel1;
                AdrTel2 = item.adrtel2;
                AdrEmail = item.adremail;
                AdrLink = item.adrlink;
                AdrLinkBez = item.adrlinkbez;
                KonAnrede = item.konAnrede;
                KonTitel = item.kontitel;
                KonhTitel = item.konhtitel;
                KonVorname = item.konvorname;
                KonNachname = item.konnachname;
                KonVeranstalter = item.konveranstalter;
                KonStrasse = item.konstrasse;
                KonhNr = item.konhnr;
                KonPlz = item.konplz;
                KonOrt = item.konort;
                KonTel1 = item.kontel1;
                KonTel2 = item.kontel2;
                KonEmail = item.konemail;
                KonLink = item.konlink;
                KonLinkBez = item.konlinkbez;
                KonObjLink = item.konobjlink;
                KonMitveranstalter = item.konmitveranstalter;
                KonMitveranstalterLink = item.konmitveranstalterlink;
                Typs = item.typs;
                VorHtml = item.vorhtml;
                mapIcon = item.mapicon;
                mapIconDesc = item.mapicondesc;
                ShopUrl = item.shopurl;
                AnmeldeUrl = item.anmeldeurl;
                AnmeldenBis = item.anmeldenbis;
                Intern = item.intern;
                Redirect = item.redirect;
                Gsonr = item.gsonr;
                Reihung = item.reihung;
                Dates = item.dates;
                // Pushes the item-level showtime flag into each date entry of the delivered list.
                // A null dates list stays null.
                if (Dates != null)
                {
                    foreach (var d in Dates)
                    {
                        d.ShowTimeToString = item.showtime;
                    }
                }
                GroupDate = item.groupdate;
                GanztaegigAnzeigen = item.ganztaegiganzeigen;
                PlanungsStatus = item.planungsstatus;
                ShowTime = item.showtime;
                VagNr = item.vagnr;
                Datei = item.datei;
                DateiSize = item.dateisize;
                DateiBez = item.dateibez;
                DateiExtension = item.dateiextension;
                P = item.p;

                // Reset first, so an item reloaded from JSON without interessen ends up null
                // rather than keeping the previous list. The values are copied into a new list.
                Interessen = null;
                if (item.interessen != null)
                {
                    Interessen = new List<int>();
                    foreach (var i in item.interessen)
                    {
                        Interessen.Add(i);
                    }
                }
                // Each nested entry is loaded through typItem.loadFromJson with this item's Gnr
                // and the same list/detail flag. KategorieText is written only when at least one
                // entry exists, so a missing or empty typids keeps the previous KategorieText.
                TypIds = null;
                if (item.typids != null && item.typids.Count > 0)
                {
                    TypIds = new List<typItem>();
                    foreach (var i in item.typids)
                    {
                        var itm = new typItem();
                        itm.loadFromJson(Gnr, jsonIsList, i);
                        TypIds.Add(itm);
                    }
                    // Joins all Bez values with ", " when there are several types and uses the
                    // single Bez when there is one. For example, Bez "Konzert" and "Kinder" give
                    // "Konzert, Kinder".
                    KategorieText = TypIds.Count() > 0 ? TypIds.Count() > 1 ? String.Join(", ", TypIds.Select(s => s.Bez)) : TypIds.FirstOrDefault().Bez : null;
                }

                // Same pattern as TypIds, but with typoItem entries and an Any() check. No text is
                // derived from this list.
                Dachverbaende = null;
                if (item.dachverbaende != null && item.dachverbaende.Any())
                {
                    Dachverbaende = new List<typoItem>();
                    foreach (var i in item.dachverbaende)
                    {
                        var itm = new typoItem();
                        itm.loadFromJson(Gnr, jsonIsList, i);
                        Dachverbaende.Add(itm);
                    }
                }

                // List responses carry the preview text and image size, and detail responses carry
                // the body text. Text is therefore written only in the else branch.
                if (jsonIsList)
                {
                    // Removes every run from "<" to the next ">" and then trims. For example,
                    // "<p>Eintritt frei</p> " becomes "Eintritt frei". A blank vorschautext leaves
                    // VorschauText unchanged.
                    if (!string.IsNullOrWhiteSpace(item.vorschautext))
                        VorschauText = Regex.Replace(
                            item.vorschautext,
                            "<[^>]*>",
                            string.Empty
                        ).Trim();

                    // Sides within 5 percent of the larger side count as square. For 1000 wide by
                    // 960 high, the threshold is 50 and the difference is 40, so Square. For 800
                    // wide by 1200 high, the threshold is 60 and the difference is 400 with height
                    // larger, so Portrait. Missing or zero sizes leave ImgW, ImgH and eImageAspect
                    // as they were.
                    if (item.imgw > 0 && item.imgh > 0)
                    {
                        ImgW = item.imgw;
                        ImgH = item.imgh;
                        var threshold = (ImgH > ImgW ? ImgH : ImgW) * 0.05;
                        var isSquare = Math.Abs(ImgW - ImgH) < threshold;
                        eImageAspect = isSquare ? ImageAspect.Square : ImgH > ImgW ? ImageAspect.Portrait : ImageAspect.Landscape;
                    }

                    Foto = item.foto;
                }
                else
                {
                    Foto = item.foto;
                    // Appends the HTML from Tools.QuelleHtml after the body text. It runs after
                    // every other field is assigned, so it is passed the item in its loaded state.
                    Text = item.text + Tools.QuelleHtml(this);
                }

                return true;
            }
            return false;
        }
    }
}
