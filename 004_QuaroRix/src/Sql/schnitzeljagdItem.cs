/*
 * Loads one route from a jsonRouteListItem and, when the route has pois, reconciles them with the
 * progress rows kept for each user in the local database. First, every stored row of the route is
 * marked inactive. Then the poi list is rotated to a start index, either recovered from the stored
 * order or chosen at random. Each poi is then written back as an active row, with its 1-based
 * position in reihung, earned points carried over and new pois given fresh rows. Finally, the
 * polygon string is parsed into gpsLocation points.
 */
using QuaroRix.Json;
using System;
using System.Collections.Generic;
using System.Linq;

using QuaroRix.Data;
using QuaroRix.Texts;
using System.Text.Json;

namespace QuaroRix.Sql {
    public  class schnitzeljagdItem : itemBase {
        #region properties

        string _bez;
        public string bez {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        string _destination;
        public string destination {
            get { return _destination; }
            set { SetProperty(ref _destination, value); }
        }

        List<gpsLocation> _polygon;
        public List<gpsLocation> polygon{
            get { return _polygon; }
            set { SetProperty(ref _polygon, value); }
        }

        string _web;
        public string web{
            get { return _web; }
            set { SetProperty(ref _web, value); }
        }

        string _startort;
        public string startort {
            get { return _startort; }
            set { SetProperty(ref _startort, value); }
        }

        string _foto;
        public string foto {
            get { return _foto; }
            set { SetProperty(ref _foto, value); }
        }

        string _length;
        public string length {
            get { return _length; }
            set { SetProperty(ref _length, value); }
        }

        string _time;
        public string time {
            get { return _time; }
            set { SetProperty(ref _time, value); }
        }

        string _highest;
        public string highest {
            get { return _highest; }
            set { SetProperty(ref _highest, value); }
        }

        string _lowest;
        public string lowest {
            get { return _lowest; }
            set { SetProperty(ref _lowest, value); }
        }


        string _text;
        public string text {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }

        int _wildpaths;
        public int wildpaths {
            get { return _wildpaths; }
            set { SetProperty(ref _wildpaths, value); }
        }

        int _garvalpaths;
        public int garvalpaths {
            get { return _garvalpaths; }
            set { SetProperty(ref _garvalpaths, value); }
        }

        int _asphaltpahts;
        public int asphaltpahts {
            get { return _asphaltpahts; }
            set { SetProperty(ref _asphaltpahts, value); }
        }

        bool _familyfriendly;
        public bool familyfriendly {
            get { return _familyfriendly; }
            set { SetProperty(ref _familyfriendly, value); }
        }

        int _difficulttypid;
        public int difficulttypid {
            get { return _difficulttypid; }
            set { SetProperty(ref _difficulttypid, value); }
        }

        bool _kinderwagentauglich;
        public bool kinderwagentauglich {
            get { return _kinderwagentauglich; }
            set { SetProperty(ref _kinderwagentauglich, value); }
        }

        bool _wildwasser;
        public bool wildwasser {
            get { return _wildwasser; }
            set { SetProperty(ref _wildwasser, value); }
        }

        bool _hindernisse;
        public bool hindernisse {
            get { return _hindernisse; }
            set { SetProperty(ref _hindernisse, value); }
        }

        bool _ladestation;
        public bool ladestation {
            get { return _ladestation; }
            set { SetProperty(ref _ladestation, value); }
        }

        bool _beschilderung;
        public bool beschilderung {
            get { return _beschilderung; }
            set { SetProperty(ref _beschilderung, value); }
        }

        bool _gefahren;
        public bool gefahren {
            get { return _gefahren; }
            set { SetProperty(ref _gefahren, value); }
        }

        bool _geraeumt;
        public bool geraeumt {
            get { return _geraeumt; }
            set { SetProperty(ref _geraeumt, value); }
        }

        string _bootstype;
        public string bootstype {
            get { return _bootstype; }
            set { SetProperty(ref _bootstype, value); }
        }

        string _strasse;
        public string strasse {
            get { return _strasse; }
            set { SetProperty(ref _strasse, value); }
        }

        string _hnr;
        public string hnr {
            get { return _hnr; }
            set { SetProperty(ref _hnr, value); }
        }

        string _plz;
        public string plz {
            get { return _plz; }
            set { SetProperty(ref _plz, value); }
        }

        string _ort;
        public string ort {
            get { return _ort; }
            set { SetProperty(ref _ort, value); }
        }

        string _anstieg;
        public string anstieg {
            get { return _anstieg; }
            set { SetProperty(ref _anstieg, value); }
        }

        int _punkte;
        public int punkte {
            get { return _punkte; }
            set { SetProperty(ref _punkte, value); }
        }

        List<poiItem> _pois;
        public List<poiItem> pois {
            get { return _pois; }
            set { SetProperty(ref _pois, value); }
        }

        string _punkteBez;
        public string punkteBez {
            get { return _punkteBez; }
            set { SetProperty(ref _punkteBez, value); }
        }
        string _MapIcon;
        public string MapIcon {
            get { return _MapIcon; }
            set { SetProperty(ref _MapIcon, value); }
        }

        string _MapIconDesc;
        public string MapIconDesc
        {
            get { return _MapIconDesc; }
            set { SetProperty(ref _MapIconDesc, value); }
        }

        int _schnitzeljagdtyp;
        public int schnitzeljagdtyp {
            get { return _schnitzeljagdtyp; }
            set { SetProperty(ref _schnitzeljagdtyp, value); }
        }

        bool _schnitzeljagdNeustartErlaubt;
        public bool schnitzeljagdNeustartErlaubt {
            get { return _schnitzeljagdNeustartErlaubt; }
            set { SetProperty(ref _schnitzeljagdNeustartErlaubt, value); }
        }
        #endregion

        protected override string getTitle() {
            return bez;
        }

        protected override string getSubTitle() {
            return punkteBez;
        }

        protected override string getImage() {
            return foto;
        }

        /// <summary>
        /// Every scalar is copied straight from the source. punkteBez is not set here, so the
        /// subtitle depends on a caller assigning it.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source) {
            if (source is Json.jsonRouteListItem) {
                Json.jsonRouteListItem s = source as Json.jsonRouteListItem;
                bez = s.bez;
                destination = s.destination;
                text = s.text;
                web = s.web;
                foto = s.foto;
                startort = s.startort;
                length = s.length;
                time = s.time;
                highest = s.highest;
                lowest = s.lowest;
                wildpaths = s.wildpaths;
                garvalpaths = s.garvalpaths;
                asphaltpahts = s.asphaltpahts;
                familyfriendly = s.familyfriendly;
                difficulttypid = s.difficulttypid;
                anstieg = s.anstieg;
                kinderwagentauglich = s.kinderwagentauglich;
                wildwasser = s.wildwasser;
                hindernisse = s.hindernisse;
                ladestation = s.ladestation;
                beschilderung = s.beschilderung;
                gefahren = s.gefahren;
                geraeumt = s.geraeumt;
                bootstype = s.bootstype;
                Latitude = s.latitude;
                Longitude = s.longitude;
                strasse = s.strasse;
                hnr = s.hnr;
                plz = s.plz;
                ort = s.ort;
                schnitzeljagdtyp = s.schnitzeljagdtyp;
                punkte = s.punkte;
                MapIcon = s.mapicon;
                MapIconDesc = s.mapicondesc;
                schnitzeljagdNeustartErlaubt = s.schnitzeljagdneustarterlaubt;
                // Reset so that a route without pois ends with null rather than a list left from
                // an earlier load.
                pois = null;
                if (s.pois != null && s.pois.Count > 0) {
                    // Nickname and email come from the user settings and default to empty strings.
                    // They are passed with Gnr to the list query and written into any new row.
                    string snNickname = SqlDatabase.getSetting<string>(0, userSetting.SettingType.SNUser, "");
                    string snEmail = SqlDatabase.getSetting<string>(0, userSetting.SettingType.SNEmail, "");
                    var sqlSchnitzelJagdItems = SqlDatabase.SchnitzelJagdList(Gnr, snNickname, snEmail);
                    // Keeps only this route's rows, matched on onrAsInt, in ascending reihung. A
                    // null result from the query gives null here, so the later checks skip it.
                    var sqlSchnitzelJagdItemsRoute = sqlSchnitzelJagdItems != null ? sqlSchnitzelJagdItems.Where(w => w.onrAsInt.Equals(s.onrAsInt)).OrderBy(o => o.reihung).ToList() : null;

                    List<jsonPoiListItem> poilist = new List<jsonPoiListItem>();
                    int randomStart = -1;
                    if (sqlSchnitzelJagdItemsRoute != null && sqlSchnitzelJagdItemsRoute.Any()) {
                        foreach (schnitzeljagdUserPunkteItem item in sqlSchnitzelJagdItemsRoute) {
                            // Only the first stored row in reihung order whose poi still exists
                            // sets randomStart to that poi's index, so the route keeps its earlier
                            // start. Example: the stored rows point at poi 12, then poi 7. The new
                            // list has 12 at index 2, so the rotation starts at 2. If 12 were
                            // missing, poi 7 would decide.
                            if (randomStart == -1) {
                                var poiItem = s.pois.FirstOrDefault(f => f.onrAsInt.Equals(item.poiOnr));
                                 if (poiItem != null) {
                                    randomStart = s.pois.IndexOf(poiItem);
                                }
                            }
                            // Every stored row of the route is set inactive and saved, including
                            // rows whose poi no longer exists. The loop below reactivates only the
                            // pois in the current list, so removed pois stay inactive.
                            item.aktiv = false;
                            SqlDatabase.SchnitzelJagdUpdate(item);
                        }
                    }
                    // A recovered start index takes precedence over randomStartPoi. Without
                    // either, the source order is used unchanged.
                    if (randomStart >= 0 || s.randomStartPoi) {
                        // Random.Next(0, Count) yields 0 to Count-1. The two loops rotate the
                        // list: with 5 pois and startindex 3 the order becomes 3, 4, 0, 1, 2,
                        // while startindex 0 leaves it as it is.
                        int startindex = randomStart >= 0 ? randomStart : new Random().Next(0, s.pois.Count);
                        poilist = new List<jsonPoiListItem>();
                        for (int i = startindex; i < s.pois.Count; i++) {
                            poilist.Add(s.pois[i]);
                        }
                        for (int i = 0; i < startindex; i++) {
                            poilist.Add(s.pois[i]);
                        }
                    } else {
                        // This shares the source list instead of copying it; below it is only
                        // read.
                        poilist = s.pois;
                    }
                    pois = new List<poiItem>();
                    int reihung = 1;
                    // Quiz routes are recognized by three fixed schnitzeljagdtyp ids, and the flag
                    // is the same for every poi of the route.
                    bool isQuiz = this.schnitzeljagdtyp == 6991 || this.schnitzeljagdtyp == 6992 || this.schnitzeljagdtyp == 6993;
                    foreach (jsonPoiListItem item in poilist) {
                        bool newPoi = false;
                        poiItem poi = new poiItem();
                        poi.loadFromJson(Gnr, jsonIsList, item);
                        schnitzeljagdUserPunkteItem sqlSchnitzelItem = null;
                        // The lookup searches the full stored list by poi and route, not just the
                        // filtered route rows. If there are duplicates, FirstOrDefault takes the
                        // first.
                        if (sqlSchnitzelJagdItems != null && sqlSchnitzelJagdItems.Any(a => a.poiOnr == poi.onrAsInt && a.onrAsInt == s.onrAsInt))
                        {
                            sqlSchnitzelItem = sqlSchnitzelJagdItems.FirstOrDefault(f => f.poiOnr == poi.onrAsInt && f.onrAsInt == s.onrAsInt);
                        } else {
                            // A new row starts unsent, with no earned points, and is tagged with
                            // the current nickname and email.
                            sqlSchnitzelItem = new schnitzeljagdUserPunkteItem {
                                    Gnr = Gnr, onr = s.onr,
                                    poiOnr = poi.onrAsInt,
                                    sent = false,
                                    userpunkte = 0,
                                    nickname = snNickname,
                                    email = snEmail
                            };
                            newPoi = true;
                        }
                        // These fields are refreshed from the current poi on every load, so stored
                        // rows follow changes to position, distances, points and order.
                        sqlSchnitzelItem.aktiv = true;
                        sqlSchnitzelItem.Latitude = poi.Latitude;
                        sqlSchnitzelItem.Longitude = poi.Longitude;
                        sqlSchnitzelItem.maxDistance = poi.maxDistance;
                        sqlSchnitzelItem.sicherheitsstufe = poi.sicherheitsstufe;
                        sqlSchnitzelItem.punkte = poi.punkte;
                        sqlSchnitzelItem.instanceId = poi.instanceId;
                        sqlSchnitzelItem.beaconDistance = poi.beacondistance;
                        sqlSchnitzelItem.reihung = reihung;
                        sqlSchnitzelItem.isQuiz = isQuiz;
                        // For routes that are not quizzes, quizOnr keeps whatever value the row
                        // already had.
                        if (sqlSchnitzelItem.isQuiz)
                        {
                            sqlSchnitzelItem.quizOnr = poi.quizOnr;
                        }
                        // Keeps earned points in step with the poi's current points. A nonzero
                        // userpunkte that differs is replaced by punkte, while zero means nothing
                        // earned and stays zero. Example: a stored userpunkte of 10 with the poi
                        // now worth 15 becomes 15.
                        if (sqlSchnitzelItem.userpunkte != 0 && sqlSchnitzelItem.punkte != sqlSchnitzelItem.userpunkte) {
                            sqlSchnitzelItem.userpunkte = sqlSchnitzelItem.punkte;
                        }
                        // The poi shown in the list carries the reconciled value, so earned points
                        // appear without a further lookup.
                        poi.userpunkte = sqlSchnitzelItem.userpunkte;
                        pois.Add(poi);
                        // New rows are inserted and existing ones updated, with one database call
                        // per poi.
                        if (newPoi) {
                            SqlDatabase.SchnitzelJagdAdd(sqlSchnitzelItem);
                        } else {
                            SqlDatabase.SchnitzelJagdUpdate(sqlSchnitzelItem);
                        }
                        // reihung counts from 1 in the rotated order, so the stored rows record
                        // the start used here for the next load.
                        reihung++;
                    }
                }

                // Reset so that a route without a polygon ends with null.
                polygon = null;
                if (!string.IsNullOrEmpty(s.polygon)) {
                    polygon = new List<gpsLocation>();
                    int pos = 1;
                    // Each piece separated by ';' is parsed by readFromString and kept only if
                    // parsing succeeds. The counter advances for every piece, so for "a;b;c" with
                    // b failing, the kept points are titled Pos 1 and Pos 3.
                    foreach(string gpsstring in s.polygon.Split(';')) {
                        gpsLocation g = new gpsLocation() { Title = "Pos " + pos++.ToString() };
                        if (g.readFromString(gpsstring)) {
                            polygon.Add(g);
                        }
                    }
                }
                // Returns true once the source type matches, whether or not pois or a polygon were
                // present.
                return true;
            }
            return false;
        }
    }
}
