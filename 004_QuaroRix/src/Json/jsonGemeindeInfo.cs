/*
 * Carries one municipality's office details as a single data-contract record, with every member a
 * [DataMember] property over a private field. Each setter hands its field by reference to
 * SetProperty inherited from jsonDataItem, so every assignment takes the same path, including
 * those made by a data-contract serializer filling the properties. No member is computed from
 * another; the class holds each value exactly as it was set.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    /// <summary>
    /// Town hall information of a municipality: address, contact, opening hours and welcome text.
    /// </summary>
    [DataContract]
    public class jsonGemeindeInfo : jsonDataItem
    {
        private string _bez;
        private string _ortname;
        private string _amtsbez;
        private string _plz;
        private string _ort;
        private string _str;
        /// <summary>
        /// zeiten, oeffnungszeiten and oeffnungszeitenue are three separate strings; none is filled
        /// from another here.
        /// </summary>
        private string _zeiten;
        private string _welcometext;
        private string _url;
        private string _kontaktdaten;
        private string _gemeindebeschreibung;
        private string _tel1;
        private string _tel2;
        /// <summary>
        /// lat and lng are kept as text beside the numeric latitude and longitude; no code here
        /// converts one pair into the other, so each pair is only as current as whatever last set
        /// it.
        /// </summary>
        private string _lat;
        private string _lng;
        /// <summary>
        /// If latitude or longitude is absent from the incoming data, the field stays at 0.0, which
        /// is itself a valid coordinate, so 0.0 alone does not show that a position was missing.
        /// </summary>
        private double _latitude;
        private double _longitude;
        private string _email;
        private string _zertifizierteemail;
        private string _oeffnungszeitenue;
        private string _oeffnungszeiten;
        /// <summary>
        /// open is an int beside opentext; its range is not checked here, and any integer is stored
        /// as given.
        /// </summary>
        private int _open;
        private string _opentext;
        private string _vorhtml;
        private string _mapicon;
        private string _mapicondesc;
        private string _stdfoto;
        private int _blnr;
        /// <summary>
        /// The three has flags default to false, so a record read without them reports none of the
        /// features.
        /// </summary>
        private bool _hasapp;
        private bool _hasamtswege;
        private bool _hasmapfinder;

        /// <summary>
        /// No Name is given on DataMember, so each member's contract name is the property name
        /// itself, and renaming a property changes the key it is read and written under.
        /// </summary>
        [DataMember] public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        [DataMember] public string ortname { get => _ortname; set => SetProperty(ref _ortname, value); }
        [DataMember] public string amtsbez { get => _amtsbez; set => SetProperty(ref _amtsbez, value); }
        [DataMember] public string plz { get => _plz; set => SetProperty(ref _plz, value); }
        [DataMember] public string ort { get => _ort; set => SetProperty(ref _ort, value); }
        [DataMember] public string str { get => _str; set => SetProperty(ref _str, value); }
        [DataMember] public string zeiten { get => _zeiten; set => SetProperty(ref _zeiten, value); }
        [DataMember] public string welcometext { get => _welcometext; set => SetProperty(ref _welcometext, value); }
        [DataMember] public string url { get => _url; set => SetProperty(ref _url, value); }
        [DataMember] public string kontaktdaten { get => _kontaktdaten; set => SetProperty(ref _kontaktdaten, value); }
        [DataMember] public string gemeindebeschreibung { get => _gemeindebeschreibung; set => SetProperty(ref _gemeindebeschreibung, value); }
        [DataMember] public string tel1 { get => _tel1; set => SetProperty(ref _tel1, value); }
        [DataMember] public string tel2 { get => _tel2; set => SetProperty(ref _tel2, value); }
        [DataMember] public string lat { get => _lat; set => SetProperty(ref _lat, value); }
        [DataMember] public string lng { get => _lng; set => SetProperty(ref _lng, value); }
        [DataMember] public double latitude { get => _latitude; set => SetProperty(ref _latitude, value); }
        [DataMember] public double longitude { get => _longitude; set => SetProperty(ref _longitude, value); }
        [DataMember] public string email { get => _email; set => SetProperty(ref _email, value); }
        [DataMember] public string zertifizierteemail { get => _zertifizierteemail; set => SetProperty(ref _zertifizierteemail, value); }
        [DataMember] public string oeffnungszeitenue { get => _oeffnungszeitenue; set => SetProperty(ref _oeffnungszeitenue, value); }
        [DataMember] public string oeffnungszeiten { get => _oeffnungszeiten; set => SetProperty(ref _oeffnungszeiten, value); }
        [DataMember] public int open { get => _open; set => SetProperty(ref _open, value); }
        [DataMember] public string opentext { get => _opentext; set => SetProperty(ref _opentext, value); }
        [DataMember] public string vorhtml { get => _vorhtml; set => SetProperty(ref _vorhtml, value); }
        [DataMember] public string mapicon { get => _mapicon; set => SetProperty(ref _mapicon, value); }
        [DataMember] public string mapicondesc { get => _mapicondesc; set => SetProperty(ref _mapicondesc, value); }
        [DataMember] public string stdfoto { get => _stdfoto; set => SetProperty(ref _stdfoto, value); }
        [DataMember] public int blnr { get => _blnr; set => SetProperty(ref _blnr, value); }
        [DataMember] public bool hasapp { get => _hasapp; set => SetProperty(ref _hasapp, value); }
        [DataMember] public bool hasamtswege { get => _hasamtswege; set => SetProperty(ref _hasamtswege, value); }
        [DataMember] public bool hasmapfinder { get => _hasmapfinder; set => SetProperty(ref _hasmapfinder, value); }
    }
}
