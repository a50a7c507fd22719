/*
 * Turns one business entry of a municipality from its JSON form into a bindable record that SQLite
 * can store. It also supplies the title, subtitle, address and image that itemBase asks for.
 * loadJsonData copies the scalar fields from a jsonGemeindeBetriebListItem and fills the
 * opening-hours fields. It builds child fuehrungspersonItem and zustaendigkeitItem objects through
 * their own loadFromJson, passing this item's Gnr. getSubTitle delegates to getAddress, which
 * builds the address string once and caches it. The jsonIsList flag decides whether extra HTML is
 * appended to Text.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

using SQLite;


using Microsoft.Maui;
using System.Security.AccessControl;

using QuaroRix.Data;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class gemeindebetriebItem : itemBase
    {
        private string _Bez;

        private string _Text;

        private string _Branchen;

        private string _Produkte;

        private string _Lat;

        private string _Lng;



        private string _Foto;

        private string _Logo;

        private string _AdrStrasse;

        private string _AdrHNr;

        private string _AdrPlz;

        private string _AdrOrt;

        private string _AdrTel1;

        private string _AdrTel2;

        private string _AdrEmail;

        private string _AdrLink;

        private string _AdrLinkBez;

        private string _Zeiten;

        private string _VorFunktion;

        private string _VorTitel;

        private string _VorHTitel;

        private string _VorVorname;

        private string _VorNachname;

        private string _VorAdress;

        private string _VorTel1;

        private string _VorEmail;

        private string _KonFunktion;

        private string _KonTitel;

        private string _KonHTitel;

        private string _KonVorname;

        private string _KonNachname;

        private string _KonName;

        private string _KonAdress;

        private string _KonTel1;

        private string _KonEmail;

        private string _KonFunktion2;

        private string _KonTitel2;

        private string _KonHTitel2;

        private string _KonVorname2;

        private string _KonNachname2;

        private string _KonName2;

        private string _KonAdress2;

        private string _KonTel2;

        private string _KonEmail2;

        private bool? _ShowKalendar;

        private string _Datei;

        private string _DateiBez;

        private string _DateiSize;

        private string _DateiExtension;

        private string _VCard;

        /// <summary>
        /// Person1 to Person3 each hold at most one person, taken from the first element of the
        /// matching JSON list. Each one is null when its list is null or empty.
        /// </summary>
        private fuehrungspersonItem _Person1;

        private fuehrungspersonItem _Person2;

        private fuehrungspersonItem _Person3;

        /// <summary>
        /// Null when the JSON staff list is null or empty. It is an empty list when entries exist
        /// but none of them carries a person.
        /// </summary>
        private List<fuehrungspersonItem> _Mitarbeiter;
        private string _VorHtml;
        private string _MapIcon;
        private string _MapIconDesc;
        private int _Darstellungkontakttypid;

        private string _Oeffnungszeitenue; // Rohstring
        private string _Oeffnungstext;     // aufgelöster Text
        /// <summary>
        /// Null rather than an empty list when the JSON delivers no responsibility entries.
        /// </summary>
        private List<zustaendigkeitItem> _Zustaendigkeiten;

        public string Bez
        {
            get { return _Bez; }
            set { SetProperty(ref _Bez, value); }
        }
        public string Text
        {
            get { return _Text; }
            set { SetProperty(ref _Text, value); }
        }
        public string Branchen
        {
            get { return _Branchen; }
            set { SetProperty(ref _Branchen, value); }
        }
        public string Produkte
        {
            get { return _Produkte; }
            set { SetProperty(ref _Produkte, value); }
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
        public string Foto
        {
            get { return _Foto; }
            set { SetProperty(ref _Foto, value); }
        }
        public string Logo
        {
            get { return _Logo; }
            set { SetProperty(ref _Logo, value); }
        }
        public string AdrStrasse
        {
            get { return _AdrStrasse; }
            set { SetProperty(ref _AdrStrasse, value); }
        }
        public string AdrHNr
        {
            get { return _AdrHNr; }
            set { SetProperty(ref _AdrHNr, value); }
        }
        public string AdrPlz
        {
            get { return _AdrPlz; }
            set { SetProperty(ref _AdrPlz, value); }
        }
        public string AdrOrt
        {
            get { return _AdrOrt; }
            set { SetProperty(ref _AdrOrt, value); }
        }
        public string AdrTel1
        {
            get { return _AdrTel1; }
            set { SetProperty(ref _AdrTel1, value); }
        }

        public string AdrTel2
        {
            get { return _AdrTel2; }
            set { SetProperty(ref _AdrTel2, value); }
        }
        public string AdrEmail
        {
            get { return _AdrEmail; }
            set { SetProperty(ref _AdrEmail, value); }
        }
        public string AdrLink
        {
            get { return _AdrLink; }
            set { SetProperty(ref _AdrLink, value); }
        }
        public string AdrLinkBez
        {
            get { return _AdrLinkBez; }
            set { SetProperty(ref _AdrLinkBez, value); }
        }
        public string Zeiten
        {
            get { return _Zeiten; }
            set { SetProperty(ref _Zeiten, value); }
        }
        public string VorFunktion
        {
            get { return _VorFunktion; }
            set { SetProperty(ref _VorFunktion, value); }
        }

        public string VorTitel
        {
            get { return _VorTitel; }
            set { SetProperty(ref _VorTitel, value); }
        }
        public string VorHTitel
        {
            get { return _VorHTitel; }
            set { SetProperty(ref _VorHTitel, value); }
        }

        public string VorVorname
        {
            get { return _VorVorname; }
            set { SetProperty(ref _VorVorname, value); }
        }
        public string VorNachname
        {
            get { return _VorNachname; }
            set { SetProperty(ref _VorNachname, value); }
        }
        public string VorAdress
        {
            get { return _VorAdress; }
            set { SetProperty(ref _VorAdress, value); }
        }
        public string VorTel1
        {
            get { return _VorTel1; }
            set { SetProperty(ref _VorTel1, value); }
        }

        public string VorEmail
        {
            get { return _VorEmail; }
            set { SetProperty(ref _VorEmail, value); }
        }
        public string KonFunktion
        {
            get { return _KonFunktion; }
            set { SetProperty(ref _KonFunktion, value); }
        }

        public string KonTitel
        {
            get { return _KonTitel; }
            set { SetProperty(ref _KonTitel, value); }
        }
        public string KonHTitel
        {
            get { return _KonHTitel; }
            set { SetProperty(ref _KonHTitel, value); }
        }

        public string KonVorname
        {
            get { return _KonVorname; }
            set { SetProperty(ref _KonVorname, value); }
        }
        public string KonNachname
        {
            get { return _KonNachname; }
            set { SetProperty(ref _KonNachname, value); }
        }
        public string KonName
        {
            get { return _KonName; }
            set { SetProperty(ref _KonName, value); }
        }
        public string KonAdress
        {
            get { return _KonAdress; }
            set { SetProperty(ref _KonAdress, value); }
        }
        public string KonTel1
        {
            get { return _KonTel1; }
            set { SetProperty(ref _KonTel1, value); }
        }

        public string KonEmail
        {
            get { return _KonEmail; }
            set { SetProperty(ref _KonEmail, value); }
        }
        public string KonFunktion2
        {
            get { return _KonFunktion2; }
            set { SetProperty(ref _KonFunktion2, value); }
        }

        public string KonTitel2
        {
            get { return _KonTitel2; }
            set { SetProperty(ref _KonTitel2, value); }
        }
        public string KonHTitel2
        {
            get { return _KonHTitel2; }
            set { SetProperty(ref _KonHTitel2, value); }
        }

        public string KonVorname2
        {
            get { return _KonVorname2; }
            set { SetProperty(ref _KonVorname2, value); }
        }
        public string KonNachname2
        {
            get { return _KonNachname2; }
            set { SetProperty(ref _KonNachname2, value); }
        }
        public string KonName2
        {
            get { return _KonName2; }
            set { SetProperty(ref _KonName2, value); }
        }
        public string KonAdress2
        {
            get { return _KonAdress2; }
            set { SetProperty(ref _KonAdress2, value); }
        }
        public string KonTel2
        {
            get { return _KonTel2; }
            set { SetProperty(ref _KonTel2, value); }
        }

        public string KonEmail2
        {
            get { return _KonEmail2; }
            set { SetProperty(ref _KonEmail2, value); }
        }
        public bool? ShowKalendar
        {
            get { return _ShowKalendar; }
            set { SetProperty(ref _ShowKalendar, value); }
        }


        public string Datei
        {
            get { return _Datei; }
            set { SetProperty(ref _Datei, value); }
        }
        public string DateiBez
        {
            get { return _DateiBez; }
            set { SetProperty(ref _DateiBez, value); }
        }
        public string DateiSize
        {
            get { return _DateiSize; }
            set { SetProperty(ref _DateiSize, value); }
        }
        public string DateiExtension
        {
            get { return _DateiExtension; }
            set { SetProperty(ref _DateiExtension, value); }
        }
        public string VCard
        {
            get { return _VCard; }
            set { SetProperty(ref _VCard, value); }
        }
        public fuehrungspersonItem Person1
        {
            get { return _Person1; }
            set { SetProperty(ref _Person1, value); }
        }
        public fuehrungspersonItem Person2
        {
            get { return _Person2; }
            set { SetProperty(ref _Person2, value); }
        }
        public fuehrungspersonItem Person3
        {
            get { return _Person3; }
            set { SetProperty(ref _Person3, value); }
        }
        public List<fuehrungspersonItem> Mitarbeiter
        {
            get { return _Mitarbeiter; }
            set { SetProperty(ref _Mitarbeiter, value); }
        }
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
        public int Darstellungkontakttypid
        {
            get { return _Darstellungkontakttypid; }
            set { SetProperty(ref _Darstellungkontakttypid, value); }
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
        /// Exposes the resolved opening text as the base class's open status. Ignore keeps it out
        /// of the table because it only mirrors Oeffnungstext.
        /// </summary>
        [SQLite.Ignore] public override string OpenStatus { get => Oeffnungstext; }

        public List<zustaendigkeitItem> Zustaendigkeiten
        {
            get { return _Zustaendigkeiten; }
            set { SetProperty(ref _Zustaendigkeiten, value); }
        }
        protected override string getTitle()
        {
            return Bez;
        }

        /// <summary>
        /// The image is Foto, which loadJsonData sets from the JSON field foto in both list and
        /// detail mode.
        /// </summary>
        protected override string getImage()
        {
            return Foto;
        }




        /// <summary>
        /// The subtitle equals the address, so it shares the cached value built in getAddress.
        /// </summary>
        protected override string getSubTitle()
        {
            return getAddress();
        }
        /// <summary>
        /// Cache for getAddress, where null means not yet built. Nothing in this class sets it back
        /// to null.
        /// </summary>
        string _address;
        /// <summary>
        /// Builds "street number, postcode town". For example, street S, number 3, postcode P and
        /// town T give "S 3, P T".
        /// </summary>
        protected override string getAddress()
        {
            // String concatenation treats null parts as empty text, so the result is never null.
            // The cache therefore fills on the first call even if every address field is null, in
            // which case the result is "".
            if (_address == null)
            {
                string res = (AdrStrasse + " " + AdrHNr).Trim();
                // The comma is added only when street or house number exist. If both are null, " "
                // trims to "" and the result is just "P T".
                if (!string.IsNullOrWhiteSpace(res))
                {
                    res += ", ";
                }

                string second = (AdrPlz + " " + AdrOrt).Trim();

                // Because the value is cached, address fields changed after the first call are not
                // reflected in later results. This includes changes made by a later loadJsonData.
                _address = res + second;
            }
            return _address;

        }



        /// <summary>
        /// Returns false and changes nothing when source is not a jsonGemeindeBetriebListItem.
        /// Otherwise it overwrites every mapped property, copying null values from the JSON as
        /// well, and returns true. jsonIsList distinguishes a list payload from a detail payload.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonGemeindeBetriebListItem)
            {
                jsonGemeindeBetriebListItem item = source as jsonGemeindeBetriebListItem;

                Bez = item.bez;
                // In detail mode the HTML from Tools.QuelleHtml is appended to the raw text. That
                // call runs after Bez is set but before the remaining assignments of this load.
                // Any other field it reads from this item still holds its earlier value.
                if (jsonIsList)
                {
                    Text = item.text;

                }
                else
                {
                    Text = item.text + Tools.QuelleHtml(this);
                }

                Branchen = item.branchen;

                Produkte = item.produkte;
                Lat = item.lat;
                Lng = item.lng;

                // Both the string coordinates Lat/Lng and the base class's Latitude/Longitude are
                // filled, from separate JSON fields. Neither pair is derived from the other here.
                Latitude = item.latitude;
                Longitude = item.longitude;

                Logo = item.logo;

                AdrStrasse = item.adrstrasse;
                AdrHNr = item.adrhnr;
                AdrPlz = item.adrplz;
                AdrOrt = item.adrort;
                AdrTel1 = item.adrtel1;
                AdrTel2 = item.adrtel2;
                AdrEmail = item.adremail;

                AdrLink = item.adrlink;
                AdrLinkBez = item.adrlinkbez;

                Zeiten = item.zeiten;

                VorFunktion = item.vorfunktion;
                VorTitel = item.vortitel;
                VorHTitel = item.vorhtitel;
                VorVorname = item.vorvorname;
                VorNachname = item.vornachname;
                VorAdress = item.voradress;
                VorTel1 = item.vortel1;

                VorEmail = item.voremail;

                KonFunktion = item.konfunktion;
                KonTitel = item.kontitel;
                KonHTitel = item.konhtitel;
                KonVorname = item.konvorname;
                KonNachname = item.konnachname;
                KonName = item.konname;
                KonAdress = item.konadress;
                KonTel1 = item.kontel1;

                KonEmail = item.konemail;

                KonFunktion2 = item.konfunktion2;
                KonTitel2 = item.kontitel2;
                KonHTitel2 = item.konhtitel2;
                KonVorname2 = item.konvorname2;
                KonNachname2 = item.konnachname2;
                KonName2 = item.konname2;
                KonAdress2 = item.konadress2;
                KonTel2 = item.kontel2;

                KonEmail2 = item.konemail2;

                ShowKalendar = item.showkalendar;

                Datei = item.datei;

                DateiBez = item.dateibez;
                DateiSize = item.dateisize;
                DateiExtension = item.dateiextension;

                VCard = item.vcard;

                VorHtml = item.vorhtml;
                MapIcon = item.mapicon;
                MapIconDesc = item.mapicondesc;
                Darstellungkontakttypid = item.darstellungkontakttypid;
                // The persons are cleared first, so reloading an entry whose JSON has no person
                // removes any person left from an earlier load.
                Person1 = null;
                Person2 = null;
                Person3 = null;
                if (item.person1 != null && item.person1.Count > 0)
                {
                    Person1 = new fuehrungspersonItem();
                    // Persons are loaded in detail mode (false) with this item's Gnr. Only element
                    // 0 of each JSON list is used; further elements are ignored.
                    Person1.loadFromJson(Gnr, false, item.person1[0]);
                }
                if (item.person2 != null && item.person2.Count > 0)
                {
                    Person2 = new fuehrungspersonItem();
                    Person2.loadFromJson(Gnr, false, item.person2[0]);
                }

                if (item.person3 != null && item.person3.Count > 0)
                {
                    Person3 = new fuehrungspersonItem();
                    Person3.loadFromJson(Gnr, false, item.person3[0]);
                }

                // Reset to null for the same reason as the persons, so a reload without staff
                // leaves no stale list behind.
                Mitarbeiter = null;
                if (item.mitarbeiter != null && item.mitarbeiter.Count > 0)
                {
                    Mitarbeiter = new List<fuehrungspersonItem>();

                    foreach (jsonFuehrungsPersonListItem p in item.mitarbeiter)
                    {
                        // A staff entry is kept only if it carries at least one person. Each kept
                        // entry is loaded in list mode (true) from the whole list item, not from
                        // p.person[0].
                        if (p.person != null && p.person.Count > 0)
                        {
                            fuehrungspersonItem betrieb = new fuehrungspersonItem();
                            betrieb.loadFromJson(Gnr, true, p);
                            Mitarbeiter.Add(betrieb);
                        }
                    }
                }

                // Unlike the staff list, every responsibility entry is added without a filter.
                // Each one is loaded in list mode with this item's Gnr, and a null or empty JSON
                // list clears the property to null.
                Zustaendigkeiten = null;
                if (item.zustaendigkeiten != null && item.zustaendigkeiten.Count > 0)
                {
                    Zustaendigkeiten = new List<zustaendigkeitItem>();

                    foreach (jsonZustaendigkeitListItem p in item.zustaendigkeiten)
                    {
                        zustaendigkeitItem betrieb = new zustaendigkeitItem();
                        betrieb.loadFromJson(Gnr, true, p);
                        Zustaendigkeiten.Add(betrieb);
                    }
                }

                // The raw opening-hours string, the base class's Oeffnungszeiten, the status and
                // the resolved text are each copied straight from the JSON. Nothing here derives
                // one of them from another, so OpenStatus shows exactly the text the JSON
                // delivered.
                Oeffnungszeitenue = item.oeffnungszeitenue;
                Oeffnungszeiten = item.oeffnungszeiten;
                // The JSON open value is converted by an explicit cast to Oeffnungsstatus. This
                // method does no range check on it.
                eOeffnungsstatus = (Oeffnungsstatus)item.open;
                Oeffnungstext = item.opentext;

                if (jsonIsList)
                {
                    Foto = item.foto;
                }
                else
                {
                    Foto = item.foto;
                }

                // True tells the caller that the source type matched and the properties were
                // filled.
                return true;
            }
            else return false;
        }
    }


}
