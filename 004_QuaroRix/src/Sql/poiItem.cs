/*
 * Holds a point of interest loaded from a jsonPoiListItem. loadJsonData copies the plain fields,
 * then calls loadPoiExtras for position, photo, image size, opening hours and the topic and
 * category lists. Several members carry SQLite.Ignore, so they are not table columns and only hold
 * values filled from JSON or derived from other members. These include the photo, the topic and
 * category lists, OpenStatus and RatingValue. The same type also serves as a stop inside
 * routeItem, loaded as a list entry.
 */
using QuaroRix.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaroRix.Sql
{
    /// <summary>
    /// A point of interest; route games add their stop values (points, beacon, quiz).
    /// </summary>
    public class poiItem : itemBase
    {
        private string _bez;
        private string _text;
        private string _kurztext;
        private string _strasse;
        private string _hnr;
        private string _plz;
        private string _ort;
        private string _tel;
        private string _mail;
        private string _web;
        private string _mapIcon;
        private string _mapIconDesc;
        private string _querverweisobjekttyp;
        private int _querverweis;
        private string _Oeffnungszeitenue;
        private string _Oeffnungstext;
        private int _katid;
        private int _punkte;
        private int _maxDistance;
        private int _sicherheitsstufe;
        private string _instanceId;
        private int _beacondistance;
        private int _quizOnr;
        private int _userpunkte;
        private List<jsonRating> _ratings;

        public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        public string text { get => _text; set => SetProperty(ref _text, value); }
        public string kurztext { get => _kurztext; set => SetProperty(ref _kurztext, value); }
        public string strasse { get => _strasse; set => SetProperty(ref _strasse, value); }
        public string hnr { get => _hnr; set => SetProperty(ref _hnr, value); }
        public string plz { get => _plz; set => SetProperty(ref _plz, value); }
        public string ort { get => _ort; set => SetProperty(ref _ort, value); }
        public string tel { get => _tel; set => SetProperty(ref _tel, value); }
        public string mail { get => _mail; set => SetProperty(ref _mail, value); }
        public string web { get => _web; set => SetProperty(ref _web, value); }
        public string mapIcon { get => _mapIcon; set => SetProperty(ref _mapIcon, value); }
        public string mapIconDesc { get => _mapIconDesc; set => SetProperty(ref _mapIconDesc, value); }
        public string querverweisobjekttyp { get => _querverweisobjekttyp; set => SetProperty(ref _querverweisobjekttyp, value); }
        public int querverweis { get => _querverweis; set => SetProperty(ref _querverweis, value); }
        public string Oeffnungszeitenue { get => _Oeffnungszeitenue; set => SetProperty(ref _Oeffnungszeitenue, value); }
        public string Oeffnungstext { get => _Oeffnungstext; set => SetProperty(ref _Oeffnungstext, value); }
        /// <summary>
        /// OpenStatus is served from the opening text delivered with the JSON and is left out of
        /// the table, since it only mirrors Oeffnungstext.
        /// </summary>
        [SQLite.Ignore] public override string OpenStatus { get => Oeffnungstext; }
        public int katid { get => _katid; set => SetProperty(ref _katid, value); }
        public int punkte { get => _punkte; set => SetProperty(ref _punkte, value); }
        public int maxDistance { get => _maxDistance; set => SetProperty(ref _maxDistance, value); }
        public int sicherheitsstufe { get => _sicherheitsstufe; set => SetProperty(ref _sicherheitsstufe, value); }
        public string instanceId { get => _instanceId; set => SetProperty(ref _instanceId, value); }
        public int beacondistance { get => _beacondistance; set => SetProperty(ref _beacondistance, value); }
        public int quizOnr { get => _quizOnr; set => SetProperty(ref _quizOnr, value); }
        public int userpunkte { get => _userpunkte; set => SetProperty(ref _userpunkte, value); }
        public List<jsonRating> ratings { get => _ratings; set => SetProperty(ref _ratings, value); }
        /// <summary>The mean of the ratings with one decimal; null without ratings.</summary>
        [SQLite.Ignore] public string RatingValue { get => ratings == null || ratings.Count == 0 ? null : ratings.Average(r => r.rating).ToString("0.0"); }

        protected override string getTitle()
        {
            return bez;
        }

        protected override string getSubTitle()
        {
            return kurztext;
        }

        protected override string getImage()
        {
            // foto is excluded from the table, so the image is only there when the item was filled
            // from JSON.
            return foto;
        }

        [SQLite.Ignore]
        public string foto { get => _foto; set => SetProperty(ref _foto, value); }
        private string _foto;

        /// <summary>The topics (route categories) the point belongs to.</summary>
        [SQLite.Ignore]
        public List<routesKatListItem> themen { get => _themen; set => SetProperty(ref _themen, value); }
        private List<routesKatListItem> _themen;

        /// <summary>The categories the point belongs to.</summary>
        [SQLite.Ignore]
        public List<routesKatListItem> kategorien { get => _kategorien; set => SetProperty(ref _kategorien, value); }
        private List<routesKatListItem> _kategorien;

        protected override string getAddress()
        {
            // Composes the address like personItem but with IsNullOrEmpty, so a whitespace-only
            // part is kept. For example, strasse "Hauptstraße", hnr "5", an empty plz and ort
            // "Linz" give "Hauptstraße 5, Linz".
            return string.Join(", ", new[] { string.Join(" ", new[] { strasse, hnr }.Where(w => !string.IsNullOrEmpty(w))), string.Join(" ", new[] { plz, ort }.Where(w => !string.IsNullOrEmpty(w))) }.Where(w => w.Length > 0));
        }

        /// <summary>
        /// Fills the fields the generated part does not: position, photo, image size, opening hours.
        /// </summary>
        private void loadPoiExtras(jsonPoiListItem json)
        {
            foto = json.foto;
            Latitude = json.latitude;
            Longitude = json.longitude;
            ImgW = json.imgw;
            ImgH = json.imgh;
            Oeffnungszeiten = json.oeffnungszeiten;
            Oeffnungszeitenue = json.oeffnungszeitenue;
            // The numeric open value becomes an Oeffnungsstatus by a plain cast.
            eOeffnungsstatus = (Oeffnungsstatus)json.open;
            Oeffnungstext = json.opentext;
            // Topics and categories are both built as routesKatListItem children with this point's
            // Gnr; a null list in the JSON leaves the property null.
            themen = json.themen?.Select(t => { routesKatListItem kat = new routesKatListItem(); kat.loadFromJson(Gnr, true, t); return kat; }).ToList();
            kategorien = json.kategorien?.Select(t => { routesKatListItem kat = new routesKatListItem(); kat.loadFromJson(Gnr, true, t); return kat; }).ToList();
        }

        /// <summary>
        /// Returns false without touching any member when the source is not a jsonPoiListItem.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonPoiListItem json)
            {
                bez = json.bez;
                text = json.text;
                kurztext = json.kurztext;
                strasse = json.strasse;
                hnr = json.hnr;
                plz = json.plz;
                ort = json.ort;
                tel = json.tel;
                mail = json.mail;
                web = json.web;
                mapIcon = json.mapicon;
                mapIconDesc = json.mapicondesc;
                querverweisobjekttyp = json.querverweisobjekttyp;
                querverweis = json.querverweis;
                // The rating list is taken over from the JSON item by reference and feeds
                // RatingValue.
                ratings = json.ratings;
                katid = json.katid;
                punkte = json.punkte;
                maxDistance = json.maxDistance;
                sicherheitsstufe = json.sicherheitsstufe;
                instanceId = json.instanceId;
                // The distance is converted to int by the explicit cast, dropping any fractional
                // part.
                beacondistance = (int)json.beacondistance;
                quizOnr = json.quizOnr;
                // The extras run last, after all plain fields are set, and create their child
                // lists with the Gnr this item already has.
                loadPoiExtras(json);
                return true;
            }

            return false;
        }
    }
}
