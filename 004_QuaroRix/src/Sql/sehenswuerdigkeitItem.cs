/*
 * Holds one place entry as an itemBase subclass, with a name, texts, photo, coordinates, opening
 * hours, an address, a board member, two contact persons and an attached file. loadJsonData copies
 * a jsonSehenswuerdigkeitListItem into these properties. It appends a source HTML block to the
 * text only when the data is not a list. The getTitle, getImage and getOrtFilter overrides then
 * hand bez, foto and the trimmed adrort to the base class. getOrtFilter caches its result on its
 * first call, so it gives a useful value only when it is first called after adrort has been
 * loaded.
 */
#nullable disable

using QuaroRix.Json;
using Newtonsoft.Json;
using SQLite;
using System;

namespace QuaroRix.Sql
{
    public class sehenswuerdigkeitItem : itemBase
    {
        /// <summary>
        /// Backing fields for the properties below. Every one except _ortfilter is written through
        /// SetProperty in its property setter and is filled from the JSON item in loadJsonData.
        /// </summary>
        private string _bez;
        private string _foto;
        private string _text;
        private string _kurztext;
        private string _oeffnungszeiten;
        /// <summary>
        /// lat and lng hold the JSON strings as they arrive. The Latitude and Longitude values
        /// inherited by this class are set separately from js.latitude and js.longitude.
        /// </summary>
        private string _lat;
        private string _lng;
        private string _logo;
        private string _adrvorname;
        private string _adrnachname;
        private string _adrfirma;
        private string _adrstrasse;
        private string _adrhnr;
        private string _adrplz;
        private string _adrort;
        private string _adrtel1;
        private string _adrtel2;
        private string _adremail;
        private string _adrlink;
        private string _adrlinkbez;
        private string _konstrasse;
        private string _konhnr;
        private string _konplz;
        private string _konstadt;
        private string _VorHtml;
        private string _MapIcon;
        private string _MapIconDesc;
        private string _anfahrt;
        private string _produkte;
        private string _TypId;
        private string _Branchen;
        private string _BranchenUe;
        private string _Zeiten;
        private string _Vorstand;
        private string _VorFunktion;
        private string _VorTitel;
        private string _VorHTitel;
        private string _VorVorname;
        private string _VorNachname;
        private string _VorAdress;
        private string _VorStrasse;
        private string _VorHNr;
        private string _VorPlz;
        private string _VorOrt;
        private string _VorTel1;
        private string _VorEmail;
        private string _KonFunktion1;
        private string _KonTitel1;
        private string _KonHTitel1;
        private string _KonVorname1;
        private string _KonNachname1;
        private string _KonName1;
        private string _KonAdress1;
        private string _KonStrasse1;
        private string _KonHNr1;
        private string _KonPlz1;
        private string _KonOrt1;
        private string _KonTel1;
        private string _KonEmail1;
        private string _KonFunktion2;
        private string _KonTitel2;
        private string _KonHTitel2;
        private string _KonVorname2;
        private string _KonNachname2;
        private string _KonName2;
        private string _KonAdress2;
        private string _KonStrasse2;
        private string _KonHNr2;
        private string _KonPlz2;
        private string _KonOrt2;
        private string _KonTel2;
        private string _KonEmail2;
        /// <summary>
        /// Nullable flags, so a stored entry can hold null as well as true or false; loadJsonData
        /// copies showkalendar and showva into them unchanged.
        /// </summary>
        private bool? _ShowKalendar;
        private bool? _ShowVa;
        private string _Datei;
        private string _DateiBez;
        private string _DateiSize;
        private string _DateiExtension;
        private string _Oeffnungszeitenue;
        private string _Oeffnungstext;
        /// <summary>
        /// Lazy cache for getOrtFilter. Null means not yet computed, while an empty string is a
        /// computed result for a missing place name. Nothing in this class resets it, so once set
        /// it keeps its value even if adrort changes later.
        /// </summary>
        private string _ortfilter = null;

        /// <summary>
        /// The lowercase property names match the lowercase JSON fields they are loaded from, for
        /// example bez from js.bez and adrort from js.adrort.
        /// </summary>
        public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        public string foto { get => _foto; set => SetProperty(ref _foto, value); }
        public string text { get => _text; set => SetProperty(ref _text, value); }
        public string kurztext { get => _kurztext; set => SetProperty(ref _kurztext, value); }
        public string oeffnungszeiten { get => _oeffnungszeiten; set => SetProperty(ref _oeffnungszeiten, value); }
        public string lat { get => _lat; set => SetProperty(ref _lat, value); }
        public string lng { get => _lng; set => SetProperty(ref _lng, value); }
        public string logo { get => _logo; set => SetProperty(ref _logo, value); }
        public string adrvorname { get => _adrvorname; set => SetProperty(ref _adrvorname, value); }
        public string adrnachname { get => _adrnachname; set => SetProperty(ref _adrnachname, value); }
        public string adrfirma { get => _adrfirma; set => SetProperty(ref _adrfirma, value); }
        public string adrstrasse { get => _adrstrasse; set => SetProperty(ref _adrstrasse, value); }
        public string adrhnr { get => _adrhnr; set => SetProperty(ref _adrhnr, value); }
        public string adrplz { get => _adrplz; set => SetProperty(ref _adrplz, value); }
        public string adrort { get => _adrort; set => SetProperty(ref _adrort, value); }
        public string adrtel1 { get => _adrtel1; set => SetProperty(ref _adrtel1, value); }
        public string adrtel2 { get => _adrtel2; set => SetProperty(ref _adrtel2, value); }
        public string adremail { get => _adremail; set => SetProperty(ref _adremail, value); }
        public string adrlink { get => _adrlink; set => SetProperty(ref _adrlink, value); }
        public string adrlinkbez { get => _adrlinkbez; set => SetProperty(ref _adrlinkbez, value); }
        public string konstrasse { get => _konstrasse; set => SetProperty(ref _konstrasse, value); }
        public string konhnr { get => _konhnr; set => SetProperty(ref _konhnr, value); }
        public string konplz { get => _konplz; set => SetProperty(ref _konplz, value); }
        public string konstadt { get => _konstadt; set => SetProperty(ref _konstadt, value); }
        /// <summary>
        /// From here the property names are capitalised while their JSON sources stay lowercase,
        /// for example VorHtml comes from js.vorhtml and MapIcon from js.mapicon.
        /// </summary>
        public string VorHtml { get => _VorHtml; set => SetProperty(ref _VorHtml, value); }
        public string MapIcon { get => _MapIcon; set => SetProperty(ref _MapIcon, value); }
        public string MapIconDesc { get => _MapIconDesc; set => SetProperty(ref _MapIconDesc, value); }
        public string anfahrt { get => _anfahrt; set => SetProperty(ref _anfahrt, value); }
        public string produkte { get => _produkte; set => SetProperty(ref _produkte, value); }
        public string TypId { get => _TypId; set => SetProperty(ref _TypId, value); }
        public string Branchen { get => _Branchen; set => SetProperty(ref _Branchen, value); }
        public string BranchenUe { get => _BranchenUe; set => SetProperty(ref _BranchenUe, value); }
        public string Zeiten { get => _Zeiten; set => SetProperty(ref _Zeiten, value); }
        public string Vorstand { get => _Vorstand; set => SetProperty(ref _Vorstand, value); }
        public string VorFunktion { get => _VorFunktion; set => SetProperty(ref _VorFunktion, value); }
        public string VorTitel { get => _VorTitel; set => SetProperty(ref _VorTitel, value); }
        public string VorHTitel { get => _VorHTitel; set => SetProperty(ref _VorHTitel, value); }
        public string VorVorname { get => _VorVorname; set => SetProperty(ref _VorVorname, value); }
        public string VorNachname { get => _VorNachname; set => SetProperty(ref _VorNachname, value); }
        public string VorAdress { get => _VorAdress; set => SetProperty(ref _VorAdress, value); }
        public string VorStrasse { get => _VorStrasse; set => SetProperty(ref _VorStrasse, value); }
        public string VorHNr { get => _VorHNr; set => SetProperty(ref _VorHNr, value); }
        public string VorPlz { get => _VorPlz; set => SetProperty(ref _VorPlz, value); }
        public string VorOrt { get => _VorOrt; set => SetProperty(ref _VorOrt, value); }
        public string VorTel1 { get => _VorTel1; set => SetProperty(ref _VorTel1, value); }
        public string VorEmail { get => _VorEmail; set => SetProperty(ref _VorEmail, value); }
        /// <summary>
        /// Two parallel contact blocks with the suffixes 1 and 2, each with a function, titles,
        /// names, an address, a phone number and an email.
        /// </summary>
        public string KonFunktion1 { get => _KonFunktion1; set => SetProperty(ref _KonFunktion1, value); }
        public string KonTitel1 { get => _KonTitel1; set => SetProperty(ref _KonTitel1, value); }
        public string KonHTitel1 { get => _KonHTitel1; set => SetProperty(ref _KonHTitel1, value); }
        public string KonVorname1 { get => _KonVorname1; set => SetProperty(ref _KonVorname1, value); }
        public string KonNachname1 { get => _KonNachname1; set => SetProperty(ref _KonNachname1, value); }
        public string KonName1 { get => _KonName1; set => SetProperty(ref _KonName1, value); }
        public string KonAdress1 { get => _KonAdress1; set => SetProperty(ref _KonAdress1, value); }
        public string KonStrasse1 { get => _KonStrasse1; set => SetProperty(ref _KonStrasse1, value); }
        public string KonHNr1 { get => _KonHNr1; set => SetProperty(ref _KonHNr1, value); }
        public string KonPlz1 { get => _KonPlz1; set => SetProperty(ref _KonPlz1, value); }
        public string KonOrt1 { get => _KonOrt1; set => SetProperty(ref _KonOrt1, value); }
        public string KonTel1 { get => _KonTel1; set => SetProperty(ref _KonTel1, value); }
        public string KonEmail1 { get => _KonEmail1; set => SetProperty(ref _KonEmail1, value); }
        public string KonFunktion2 { get => _KonFunktion2; set => SetProperty(ref _KonFunktion2, value); }
        public string KonTitel2 { get => _KonTitel2; set => SetProperty(ref _KonTitel2, value); }
        public string KonHTitel2 { get => _KonHTitel2; set => SetProperty(ref _KonHTitel2, value); }
        public string KonVorname2 { get => _KonVorname2; set => SetProperty(ref _KonVorname2, value); }
        public string KonNachname2 { get => _KonNachname2; set => SetProperty(ref _KonNachname2, value); }
        public string KonName2 { get => _KonName2; set => SetProperty(ref _KonName2, value); }
        public string KonAdress2 { get => _KonAdress2; set => SetProperty(ref _KonAdress2, value); }
        public string KonStrasse2 { get => _KonStrasse2; set => SetProperty(ref _KonStrasse2, value); }
        public string KonHNr2 { get => _KonHNr2; set => SetProperty(ref _KonHNr2, value); }
        public string KonPlz2 { get => _KonPlz2; set => SetProperty(ref _KonPlz2, value); }
        public string KonOrt2 { get => _KonOrt2; set => SetProperty(ref _KonOrt2, value); }
        public string KonTel2 { get => _KonTel2; set => SetProperty(ref _KonTel2, value); }
        public string KonEmail2 { get => _KonEmail2; set => SetProperty(ref _KonEmail2, value); }
        public bool? ShowKalendar { get => _ShowKalendar; set => SetProperty(ref _ShowKalendar, value); }
        public bool? ShowVa { get => _ShowVa; set => SetProperty(ref _ShowVa, value); }
        /// <summary>
        /// Datei, DateiBez, DateiSize and DateiExtension describe one attached file; DateiSize is a
        /// string, so its size is kept exactly as the source sends it.
        /// </summary>
        public string Datei { get => _Datei; set => SetProperty(ref _Datei, value); }
        public string DateiBez { get => _DateiBez; set => SetProperty(ref _DateiBez, value); }
        public string DateiSize { get => _DateiSize; set => SetProperty(ref _DateiSize, value); }
        public string DateiExtension { get => _DateiExtension; set => SetProperty(ref _DateiExtension, value); }
        public string Oeffnungszeitenue { get => _Oeffnungszeitenue; set => SetProperty(ref _Oeffnungszeitenue, value); }
        public string Oeffnungstext { get => _Oeffnungstext; set => SetProperty(ref _Oeffnungstext, value); }
        /// <summary>
        /// Returns Oeffnungstext, which holds the server's opentext, as the open-status text.
        /// [SQLite.Ignore] keeps this read-only value out of the table columns, so it is read from
        /// the stored Oeffnungstext each time.
        /// </summary>
        [SQLite.Ignore] public override string OpenStatus { get => Oeffnungstext; }

        /// <summary>
        /// The title is bez as loaded, with no fallback when it is null or empty.
        /// </summary>
        protected override string getTitle()
        {
            return bez;
        }

        /// <summary>
        /// These entries have no subtitle.
        /// </summary>
        protected override string getSubTitle()
        {
            return null;
        }

        /// <summary>
        /// The image is foto as loaded; logo is not used as a fallback.
        /// </summary>
        protected override string getImage()
        {
            return foto;
        }

        /// <summary>
        /// Trims adrort on the first call and stores the result in _ortfilter; a null, empty or
        /// whitespace adrort gives an empty string. Example: adrort "  Altstadt " gives "Altstadt",
        /// and adrort null gives "". Because "" is not null, an empty result is cached too, and an
        /// adrort assigned later is not picked up.
        /// </summary>
        protected override string getOrtFilter()
        {
            if (_ortfilter == null)
            {
                _ortfilter = !string.IsNullOrWhiteSpace(adrort) ? adrort.Trim() : "";
            }
            return _ortfilter;
        }

        /// <summary>
        /// Fills this entry and returns true when source is a jsonSehenswuerdigkeitListItem. For
        /// any other type, null included, it changes nothing and returns false. jsonIsList decides
        /// whether the source HTML is appended to text.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonSehenswuerdigkeitListItem)
            {
                // The is check above means js is not null here, because a null source fails that
                // check.
                var js = source as jsonSehenswuerdigkeitListItem;
                bez = js.bez;

                // List data keeps the raw text. Single-item data gets the output of
                // Tools.QuelleHtml for this entry appended, with default(DateTime) passed as its
                // second argument.
                if (jsonIsList)
                {
                    text = js.text;
                }
                else
                {
                    text = js.text + Tools.QuelleHtml(this, default(DateTime));
                }

                // The following assignments copy single JSON fields straight across with no
                // conversion, most of them from the JSON field with the same name.
                kurztext = js.kurztext;
                oeffnungszeiten = js.oeffnungszeiten;
                lat = js.lat;
                lng = js.lng;
                logo = js.logo;
                adrvorname = js.adrvorname;
                adrnachname = js.adrnachname;
                adrfirma = js.adrfirma;
                adrstrasse = js.adrstrasse;
                adrhnr = js.adrhnr;
                adrplz = js.adrplz;
                adrort = js.adrort;
                adrtel1 = js.adrtel1;
                adrtel2 = js.adrtel2;
                adremail = js.adremail;
                adrlink = js.adrlink;
                adrlinkbez = js.adrlinkbez;
                konstrasse = js.konstrasse;
                konhnr = js.konhnr;
                konplz = js.konplz;
                konstadt = js.konstadt;
                // Latitude and Longitude are read from their own JSON fields, separate from the
                // string lat and lng, so neither pair is derived from the other here.
                this.Latitude = js.latitude;
                this.Longitude = js.longitude;
                VorHtml = js.vorhtml;
                MapIcon = js.mapicon;
                MapIconDesc = js.mapicondesc;
                anfahrt = js.anfahrt;
                produkte = js.produkte;
                TypId = js.typid;
                Branchen = js.branchen;
                BranchenUe = js.branchenue;
                Zeiten = js.zeiten;
                Vorstand = js.vorstand;
                VorFunktion = js.vorfunktion;
                VorTitel = js.vortitel;
                VorHTitel = js.vorhtitel;
                VorVorname = js.vorvorname;
                VorNachname = js.vornachname;
                VorAdress = js.voradress;
                VorStrasse = js.vorstrasse;
                VorHNr = js.vorhnr;
                VorPlz = js.vorplz;
                VorOrt = js.vorort;
                VorTel1 = js.vortel1;
                VorEmail = js.voremail;
                KonFunktion1 = js.konfunktion1;
                KonTitel1 = js.kontitel1;
                KonHTitel1 = js.konhtitel1;
                KonVorname1 = js.konvorname1;
                KonNachname1 = js.konnachname1;
                KonName1 = js.konname1;
                KonAdress1 = js.konadress1;
                KonStrasse1 = js.konstrasse;
                KonHNr1 = js.konhnr1;
                KonPlz1 = js.konplz1;
                KonOrt1 = js.konort1;
                KonTel1 = js.kontel1;
                KonEmail1 = js.konemail1;
                KonFunktion2 = js.konfunktion2;
                KonTitel2 = js.kontitel2;
                KonHTitel2 = js.konhtitel2;
                KonVorname2 = js.konvorname2;
                KonNachname2 = js.konnachname2;
                KonName2 = js.konname2;
                KonAdress2 = js.konadress2;
                KonStrasse2 = js.konstrasse2;
                KonHNr2 = js.konhnr2;
                KonPlz2 = js.konplz2;
                KonOrt2 = js.konort2;
                KonTel2 = js.kontel2;
                KonEmail2 = js.konemail2;
                ShowKalendar = js.showkalendar;
                ShowVa = js.showva;
                Datei = js.datei;
                DateiBez = js.dateibez;
                DateiSize = js.dateisize;
                DateiExtension = js.dateiextension;
                Oeffnungszeitenue = js.oeffnungszeitenue;
                // js.open is converted to Oeffnungsstatus with an explicit enum cast. Such a cast
                // keeps numbers that match no named member, so eOeffnungsstatus can hold a status
                // with no name.
                eOeffnungsstatus = (Oeffnungsstatus)js.open;
                // OpenStatus returns Oeffnungstext, so this assignment sets the open-status text
                // that is displayed.
                Oeffnungstext = js.opentext;

                if (jsonIsList)
                {
                    foto = js.foto;
                }
                else
                {
                    foto = js.foto;
                }

                return true;
            }
            return false;
        }


    }
}
