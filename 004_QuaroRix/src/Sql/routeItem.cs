/*
 * Holds a route loaded from a jsonRouteListItem. loadJsonData copies the descriptive and path
 * values, then calls loadRouteExtras. That method sets position and photo, parses the polygon
 * string into gpsLocation points, and builds topic, category and stop children through their own
 * loadFromJson with this route's Gnr. Stops are full poiItem objects, so each runs the
 * point-of-interest loading too. The photo, topic and category lists carry SQLite.Ignore, so they
 * are not table columns and only hold data filled from JSON.
 */
using QuaroRix.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaroRix.Sql
{
    /// <summary>
    /// A route (hike, bike, ski run) with its line, values and stops.
    /// </summary>
    public class routeItem : itemBase
    {
        private string _bez;
        private string _destination;
        private string _text;
        private string _vorschautext;
        private string _web;
        private string _startort;
        private string _length;
        private string _time;
        private string _highest;
        private string _lowest;
        private int _wildpaths;
        private int _garvalpaths;
        private int _asphaltpahts;
        private bool _familyfriendly;
        private int _difficulttypid;
        private bool _kinderwagentauglich;
        private bool _beschilderung;
        private string _strasse;
        private string _hnr;
        private string _plz;
        private string _ort;
        private string _MapIcon;
        private string _MapIconDesc;
        private List<jsonRating> _Ratings;
        /// <summary>
        /// Stays null when the JSON has no polygon text; a text whose points all fail to parse
        /// gives an empty list instead.
        /// </summary>
        private List<gpsLocation> _polygon;
        private List<poiItem> _pois;
        private bool _Loaded;
        private View _mv;

        public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        public string destination { get => _destination; set => SetProperty(ref _destination, value); }
        public string text { get => _text; set => SetProperty(ref _text, value); }
        public string vorschautext { get => _vorschautext; set => SetProperty(ref _vorschautext, value); }
        public string web { get => _web; set => SetProperty(ref _web, value); }
        public string startort { get => _startort; set => SetProperty(ref _startort, value); }
        public string length { get => _length; set => SetProperty(ref _length, value); }
        public string time { get => _time; set => SetProperty(ref _time, value); }
        public string highest { get => _highest; set => SetProperty(ref _highest, value); }
        public string lowest { get => _lowest; set => SetProperty(ref _lowest, value); }
        public int wildpaths { get => _wildpaths; set => SetProperty(ref _wildpaths, value); }
        public int garvalpaths { get => _garvalpaths; set => SetProperty(ref _garvalpaths, value); }
        public int asphaltpahts { get => _asphaltpahts; set => SetProperty(ref _asphaltpahts, value); }
        public bool familyfriendly { get => _familyfriendly; set => SetProperty(ref _familyfriendly, value); }
        public int difficulttypid { get => _difficulttypid; set => SetProperty(ref _difficulttypid, value); }
        public bool kinderwagentauglich { get => _kinderwagentauglich; set => SetProperty(ref _kinderwagentauglich, value); }
        public bool beschilderung { get => _beschilderung; set => SetProperty(ref _beschilderung, value); }
        public string strasse { get => _strasse; set => SetProperty(ref _strasse, value); }
        public string hnr { get => _hnr; set => SetProperty(ref _hnr, value); }
        public string plz { get => _plz; set => SetProperty(ref _plz, value); }
        public string ort { get => _ort; set => SetProperty(ref _ort, value); }
        public string MapIcon { get => _MapIcon; set => SetProperty(ref _MapIcon, value); }
        public string MapIconDesc { get => _MapIconDesc; set => SetProperty(ref _MapIconDesc, value); }
        public List<jsonRating> Ratings { get => _Ratings; set => SetProperty(ref _Ratings, value); }
        public List<gpsLocation> polygon { get => _polygon; set => SetProperty(ref _polygon, value); }
        public List<poiItem> pois { get => _pois; set => SetProperty(ref _pois, value); }
        public bool Loaded { get => _Loaded; set => SetProperty(ref _Loaded, value); }
        public View mv { get => _mv; set => SetProperty(ref _mv, value); }

        protected override string getTitle()
        {
            return bez;
        }

        protected override string getSubTitle()
        {
            // The preview text doubles as the subtitle in lists.
            return vorschautext;
        }

        protected override string getImage()
        {
            // foto is not a table column, so the route image is only present after JSON loading.
            return foto;
        }

        [SQLite.Ignore]
        public string foto { get => _foto; set => SetProperty(ref _foto, value); }
        private string _foto;

        /// <summary>The topics and the categories the route belongs to.</summary>
        [SQLite.Ignore]
        public List<routesKatListItem> Themen { get => _Themen; set => SetProperty(ref _Themen, value); }
        private List<routesKatListItem> _Themen;
        [SQLite.Ignore]
        public List<routesKatListItem> kategorien { get => _kategorien; set => SetProperty(ref _kategorien, value); }
        private List<routesKatListItem> _kategorien;

        /// <summary>
        /// Fills position, photo, line ("lat,lng;lat,lng...", unreadable points left out, numbering
        /// kept) and the stops.
        /// </summary>
        private void loadRouteExtras(jsonRouteListItem json)
        {
            foto = json.foto;
            Latitude = json.latitude;
            Longitude = json.longitude;
            // Cleared first so that reloading with an empty or missing polygon does not keep the
            // line from an earlier load.
            polygon = null;
            if (!string.IsNullOrEmpty(json.polygon))
            {
                polygon = new List<gpsLocation>();
                int pos = 1;
                // Segments are split on ';' only; a trailing ';' yields an empty segment that is
                // handed to readFromString like any other.
                foreach (string gpsstring in json.polygon.Split(';'))
                {
                    // The number is taken before readFromString decides on the point. So for
                    // "47.1,13.2;x;47.2,13.3" with the middle segment rejected, the kept points
                    // are "Pos 1" and "Pos 3".
                    gpsLocation g = new gpsLocation() { Title = "Pos " + pos++.ToString() };
                    // Only points for which readFromString returns true enter the line; rejected
                    // ones are dropped without any notice.
                    if (g.readFromString(gpsstring)) { polygon.Add(g); }
                }
            }
            // Topics and categories are built the same way, each as a routesKatListItem list entry
            // with this route's Gnr, and stay null when the JSON list is null.
            Themen = json.themen?.Select(t => { routesKatListItem kat = new routesKatListItem(); kat.loadFromJson(Gnr, true, t); return kat; }).ToList();
            kategorien = json.kategorien?.Select(t => { routesKatListItem kat = new routesKatListItem(); kat.loadFromJson(Gnr, true, t); return kat; }).ToList();
            // Stops are built as list entries with this route's Gnr; a null list in the JSON
            // leaves pois null.
            pois = json.pois?.Select(p => { poiItem poi = new poiItem(); poi.loadFromJson(Gnr, true, p); return poi; }).ToList();
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonRouteListItem json)
            {
                bez = json.bez;
                destination = json.destination;
                text = json.text;
                vorschautext = json.vorschautext;
                web = json.web;
                startort = json.startort;
                length = json.length;
                time = json.time;
                highest = json.highest;
                lowest = json.lowest;
                wildpaths = json.wildpaths;
                garvalpaths = json.garvalpaths;
                asphaltpahts = json.asphaltpahts;
                familyfriendly = json.familyfriendly;
                difficulttypid = json.difficulttypid;
                kinderwagentauglich = json.kinderwagentauglich;
                beschilderung = json.beschilderung;
                strasse = json.strasse;
                hnr = json.hnr;
                plz = json.plz;
                ort = json.ort;
                MapIcon = json.mapicon;
                MapIconDesc = json.mapicondesc;
                // The rating list is taken over by reference from the JSON item.
                Ratings = json.ratings;
                // The extras run last and read only the JSON item and this route's Gnr, not the
                // fields set above.
                loadRouteExtras(json);
                return true;
            }

            // Other JSON types leave the route unchanged and report false.
            return false;
        }
    }
}
