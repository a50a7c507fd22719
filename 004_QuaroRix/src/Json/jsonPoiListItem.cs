/*
 * Describes one point of interest as a flat data-contract record that also carries the values a
 * route stop needs, such as points, distances, a quiz reference and ratings. Every property stores
 * its value through the inherited SetProperty, and no member is computed from another here. Themes
 * and categories arrive as nested jsonRoutesKatListItem lists, so one point can sit in several of
 * each.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// Point of interest with address, map icon and the route-game values of a stop.
    /// </summary>
    [DataContract]
    public class jsonPoiListItem : jsonDataItem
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
        private double _latitude;
        private double _longitude;
        private string _mapicon;
        private string _mapicondesc;
        private string _oeffnungszeiten;
        private string _oeffnungszeitenue;
        private int _open;
        private string _opentext;
        /// <summary>
        /// querverweisobjekttyp is text while querverweis is a number; the pair is only meaningful
        /// together, and either can arrive without the other.
        /// </summary>
        private string _querverweisobjekttyp;
        /// <summary>
        /// katid is an int on the point but a string on jsonPoiKatListItem, so a lookup between the
        /// two must convert one side.
        /// </summary>
        private int _katid;
        private int _poiOnr;
        /// <summary>
        /// aktiv reads as false when missing from the data, so an absent flag looks the same as an
        /// inactive point.
        /// </summary>
        private bool _aktiv;
        /// <summary>
        /// punkte, maxDistance and sicherheitsstufe are plain ints with no range check here; zero
        /// or negative values are stored as given.
        /// </summary>
        private int _punkte;
        private int _maxDistance;
        private int _sicherheitsstufe;
        private string _instanceId;
        /// <summary>
        /// beacondistance is a double while maxDistance is an int, so comparing them widens the
        /// int; no unit for either is given in this class.
        /// </summary>
        private double _beacondistance;
        private int _quizOnr;
        /// <summary>
        /// imgw and imgh default to 0 when absent, so any division by either needs a zero check.
        /// </summary>
        private int _imgw;
        private int _imgh;
        /// <summary>
        /// themen and kategorien share the element type jsonRoutesKatListItem, so only the member
        /// an item is read from tells a theme from a category.
        /// </summary>
        private List<jsonRoutesKatListItem> _themen;
        private List<jsonRoutesKatListItem> _kategorien;
        private int _querverweis;
        /// <summary>
        /// ratings is a list reference that stays null when the data carries none, and edits made
        /// inside the list bypass SetProperty.
        /// </summary>
        private List<jsonRating> _ratings;

        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public string text { get => _text; set => SetProperty(ref _text, value); }
        [DataMember] public string kurztext { get => _kurztext; set => SetProperty(ref _kurztext, value); }
        [DataMember] public string strasse { get => _strasse; set => SetProperty(ref _strasse, value); }
        [DataMember] public string hnr { get => _hnr; set => SetProperty(ref _hnr, value); }
        [DataMember] public string plz { get => _plz; set => SetProperty(ref _plz, value); }
        [DataMember] public string ort { get => _ort; set => SetProperty(ref _ort, value); }
        [DataMember] public string tel { get => _tel; set => SetProperty(ref _tel, value); }
        [DataMember] public string mail { get => _mail; set => SetProperty(ref _mail, value); }
        [DataMember] public string web { get => _web; set => SetProperty(ref _web, value); }
        [DataMember] public double latitude { get => _latitude; set => SetProperty(ref _latitude, value); }
        [DataMember] public double longitude { get => _longitude; set => SetProperty(ref _longitude, value); }
        [DataMember] public string mapicon { get => _mapicon; set => SetProperty(ref _mapicon, value); }
        [DataMember] public string mapicondesc { get => _mapicondesc; set => SetProperty(ref _mapicondesc, value); }
        [DataMember] public string oeffnungszeiten { get => _oeffnungszeiten; set => SetProperty(ref _oeffnungszeiten, value); }
        [DataMember] public string oeffnungszeitenue { get => _oeffnungszeitenue; set => SetProperty(ref _oeffnungszeitenue, value); }
        [DataMember] public int open { get => _open; set => SetProperty(ref _open, value); }
        [DataMember] public string opentext { get => _opentext; set => SetProperty(ref _opentext, value); }
        [DataMember] public string querverweisobjekttyp { get => _querverweisobjekttyp; set => SetProperty(ref _querverweisobjekttyp, value); }
        [DataMember] public int katid { get => _katid; set => SetProperty(ref _katid, value); }
        [DataMember] public int poiOnr { get => _poiOnr; set => SetProperty(ref _poiOnr, value); }
        [DataMember] public bool aktiv { get => _aktiv; set => SetProperty(ref _aktiv, value); }
        [DataMember] public int punkte { get => _punkte; set => SetProperty(ref _punkte, value); }
        [DataMember] public int maxDistance { get => _maxDistance; set => SetProperty(ref _maxDistance, value); }
        [DataMember] public int sicherheitsstufe { get => _sicherheitsstufe; set => SetProperty(ref _sicherheitsstufe, value); }
        [DataMember] public string instanceId { get => _instanceId; set => SetProperty(ref _instanceId, value); }
        [DataMember] public double beacondistance { get => _beacondistance; set => SetProperty(ref _beacondistance, value); }
        [DataMember] public int quizOnr { get => _quizOnr; set => SetProperty(ref _quizOnr, value); }
        [DataMember] public int imgw { get => _imgw; set => SetProperty(ref _imgw, value); }
        [DataMember] public int imgh { get => _imgh; set => SetProperty(ref _imgh, value); }
        [DataMember] public List<jsonRoutesKatListItem> themen { get => _themen; set => SetProperty(ref _themen, value); }
        [DataMember] public List<jsonRoutesKatListItem> kategorien { get => _kategorien; set => SetProperty(ref _kategorien, value); }
        /// <summary>The onr of the object (of type querverweisobjekttyp) the point's detail shows.</summary>
        [DataMember] public int querverweis { get => _querverweis; set => SetProperty(ref _querverweis, value); }
        [DataMember] public List<jsonRating> ratings { get => _ratings; set => SetProperty(ref _ratings, value); }
    }
}
