/*
 * Describes one route, with display texts, address and coordinate strings, many numeric and
 * boolean attributes, and nested lists of ratings, elevation points, topic and category entries
 * and POIs. Every DataMember setter routes through base.SetProperty. longitude, latitude and the
 * overridden getOrtFilter are computed on demand and carry no DataMember, so under the
 * DataContract they are not serialized. Route and category objects can reference each other
 * through themen, kategorien and jsonRoutesKatListItem.routes, so one graph can form a cycle.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract()]
    public class jsonRouteListItem : jsonDataItem
    {
        public jsonRouteListItem() : base()
        {
        }

        /// <summary>
        /// Every string field from here on except _mapicon and _mapicondesc starts as String.Empty
        /// when the constructor runs, so reads return an empty string rather than null unless null
        /// is assigned.
        /// </summary>
        string _bez = String.Empty;
        [DataMember()]
        public string bez
        {
            get
            {
                return _bez;
            }
            set
            {
                base.SetProperty(ref _bez, value);
            }
        }
        string _destination = String.Empty;
        [DataMember()]
        public string destination
        {
            get
            {
                return _destination;
            }
            set
            {
                base.SetProperty(ref _destination, value);
            }
        }

        string _text = String.Empty;
        [DataMember()]
        public string text
        {
            get
            {
                return _text;
            }
            set
            {
                base.SetProperty(ref _text, value);
            }
        }

        string _vorschautext = String.Empty;
        [DataMember()]
        public string vorschautext
        {
            get
            {
                return _vorschautext;
            }
            set
            {
                base.SetProperty(ref _vorschautext, value);
            }
        }

        /// <summary>
        /// polygon is kept as one opaque string. This class never parses it, so its format is fixed
        /// only by whatever code produces and consumes it.
        /// </summary>
        string _polygon = String.Empty;
        [DataMember()]
        public string polygon
        {
            get
            {
                return _polygon;
            }
            set
            {
                base.SetProperty(ref _polygon, value);
            }
        }

        string _web = String.Empty;
        [DataMember()]
        public string web
        {
            get
            {
                return _web;
            }
            set
            {
                base.SetProperty(ref _web, value);
            }
        }

        string _startort = String.Empty;
        [DataMember()]
        public string startort
        {
            get
            {
                return _startort;
            }
            set
            {
                base.SetProperty(ref _startort, value);
            }
        }

        /// <summary>
        /// length, time, highest and lowest are strings, not numbers. No parsing happens here, so
        /// sorting or adding them needs a conversion wherever they are used.
        /// </summary>
        string _length = String.Empty;
        [DataMember()]
        public string length
        {
            get
            {
                return _length;
            }
            set
            {
                base.SetProperty(ref _length, value);
            }
        }

        string _time = String.Empty;
        [DataMember()]
        public string time
        {
            get
            {
                return _time;
            }
            set
            {
                base.SetProperty(ref _time, value);
            }
        }

        string _highest = String.Empty;
        [DataMember()]
        public string highest
        {
            get
            {
                return _highest;
            }
            set
            {
                base.SetProperty(ref _highest, value);
            }
        }

        string _lowest = String.Empty;
        [DataMember()]
        public string lowest
        {
            get
            {
                return _lowest;
            }
            set
            {
                base.SetProperty(ref _lowest, value);
            }
        }

        /// <summary>
        /// This backing field and the ones like it below are public, so code that writes to them
        /// directly skips base.SetProperty. Only the property with DataMember is serialized, not
        /// the field.
        /// </summary>
        public int _wildpaths;
        [DataMember()]
        public int wildpaths
        {
            get
            {
                return _wildpaths;
            }
            set
            {
                base.SetProperty(ref _wildpaths, value);
            }
        }

        public int _garvalpaths;
        [DataMember()]
        public int garvalpaths
        {
            get
            {
                return _garvalpaths;
            }
            set
            {
                base.SetProperty(ref _garvalpaths, value);
            }
        }

        /// <summary>
        /// The property name asphaltpahts is also its wire key, because no DataMember Name is
        /// given. Renaming the property changes the key that is read and written.
        /// </summary>
        public int _asphaltpahts;
        [DataMember()]
        public int asphaltpahts
        {
            get
            {
                return _asphaltpahts;
            }
            set
            {
                base.SetProperty(ref _asphaltpahts, value);
            }
        }

        /// <summary>
        /// The boolean attributes from here through geraeumt take the default false, so a route
        /// built through the constructor reports none of them until they are set.
        /// </summary>
        public bool _familyfriendly;
        [DataMember()]
        public bool familyfriendly
        {
            get
            {
                return _familyfriendly;
            }
            set
            {
                base.SetProperty(ref _familyfriendly, value);
            }
        }

        /// <summary>
        /// difficulttypid is an int whose allowed values are not defined here.
        /// </summary>
        public int _difficulttypid;
        [DataMember()]
        public int difficulttypid
        {
            get
            {
                return _difficulttypid;
            }
            set
            {
                base.SetProperty(ref _difficulttypid, value);
            }
        }

        public bool _kinderwagentauglich;
        [DataMember()]
        public bool kinderwagentauglich
        {
            get
            {
                return _kinderwagentauglich;
            }
            set
            {
                base.SetProperty(ref _kinderwagentauglich, value);
            }
        }

        public bool _wildwasser;
        [DataMember()]
        public bool wildwasser
        {
            get
            {
                return _wildwasser;
            }
            set
            {
                base.SetProperty(ref _wildwasser, value);
            }
        }

        public bool _hindernisse;
        [DataMember()]
        public bool hindernisse
        {
            get
            {
                return _hindernisse;
            }
            set
            {
                base.SetProperty(ref _hindernisse, value);
            }
        }

        public bool _ladestation;
        [DataMember()]
        public bool ladestation
        {
            get
            {
                return _ladestation;
            }
            set
            {
                base.SetProperty(ref _ladestation, value);
            }
        }

        public bool _beschilderung;
        [DataMember()]
        public bool beschilderung
        {
            get
            {
                return _beschilderung;
            }
            set
            {
                base.SetProperty(ref _beschilderung, value);
            }
        }

        public bool _gefahren;
        [DataMember()]
        public bool gefahren
        {
            get
            {
                return _gefahren;
            }
            set
            {
                base.SetProperty(ref _gefahren, value);
            }
        }

        public bool _geraeumt;
        [DataMember()]
        public bool geraeumt
        {
            get
            {
                return _geraeumt;
            }
            set
            {
                base.SetProperty(ref _geraeumt, value);
            }
        }

        public string _anstieg = String.Empty;

        [DataMember()]
        public string anstieg
        {
            get
            {
                return _anstieg;
            }
            set
            {
                base.SetProperty(ref _anstieg, value);
            }
        }

        public string _bootstype = String.Empty;
        [DataMember()]
        public string bootstype
        {
            get
            {
                return _bootstype;
            }
            set
            {
                base.SetProperty(ref _bootstype, value);
            }
        }
        /// <summary>
        /// lat and lng are stored as strings on the wire. The latitude and longitude properties
        /// below convert them to double on each read.
        /// </summary>
        public string _lat = String.Empty;
        [DataMember()]
        public string lat
        {
            get
            {
                return _lat;
            }
            set
            {
                base.SetProperty(ref _lat, value);
            }
        }
        public string _lng = String.Empty;
        [DataMember()]
        public string lng
        {
            get
            {
                return _lng;
            }
            set
            {
                base.SetProperty(ref _lng, value);
            }
        }

        /// <summary>
        /// The address parts are separate strings, and ort is also the source of the value that
        /// getOrtFilter returns.
        /// </summary>
        public string _strasse = String.Empty;
        [DataMember()]
        public string strasse
        {
            get
            {
                return _strasse;
            }
            set
            {
                base.SetProperty(ref _strasse, value);
            }
        }

        public string _hnr = String.Empty;
        [DataMember()]
        public string hnr
        {
            get
            {
                return _hnr;
            }
            set
            {
                base.SetProperty(ref _hnr, value);
            }
        }

        public string _plz = String.Empty;
        [DataMember()]
        public string plz
        {
            get
            {
                return _plz;
            }
            set
            {
                base.SetProperty(ref _plz, value);
            }
        }

        public string _ort = String.Empty;
        [DataMember()]
        public string ort
        {
            get
            {
                return _ort;
            }
            set
            {
                base.SetProperty(ref _ort, value);
            }
        }

        /// <summary>
        /// punkte is a plain int with no range check.
        /// </summary>
        public int _punkte;
        [DataMember()]
        public int punkte
        {
            get
            {
                return _punkte;
            }
            set
            {
                base.SetProperty(ref _punkte, value);
            }
        }

        /// <summary>
        /// mapicon and mapicondesc start as String.Empty like the other strings.
        /// </summary>
        string _mapicon = String.Empty;
        [DataMember()]
        public string mapicon
        {
            get
            {
                return _mapicon;
            }
            set
            {
                base.SetProperty(ref _mapicon, value);
            }
        }

        string _mapicondesc = String.Empty;
        [DataMember()]
        public string mapicondesc
        {
            get
            {
                return _mapicondesc;
            }
            set
            {
                base.SetProperty(ref _mapicondesc, value);
            }
        }

        /// <summary>
        /// ratings and elevationData have no initializer and stay null until they are assigned.
        /// </summary>
        List<jsonRating> _ratings;
        [DataMember()]
        public List<jsonRating> ratings
        {
            get
            {
                return _ratings;
            }
            set
            {
                base.SetProperty(ref _ratings, value);
            }
        }

        List<jsonElevation> _elevationData;
        [DataMember()]
        public List<jsonElevation> elevationData
        {
            get
            {
                return _elevationData;
            }
            set
            {
                base.SetProperty(ref _elevationData, value);
            }
        }

        /// <summary>
        /// longitude has no setter or DataMember. It runs doubleFromString of the base class on lng
        /// at every read, so a change to lng shows up at once.
        /// </summary>
        public double longitude
        {
            get
            {
                return doubleFromString(lng);
            }
        }
        /// <summary>
        /// latitude reads lat in the same way that longitude reads lng.
        /// </summary>
        public double latitude
        {
            get
            {
                return doubleFromString(lat);
            }
        }

        /// <summary>
        /// schnitzeljagdtyp, randomStartPoi and schnitzeljagdneustarterlaubt are independent
        /// values. Nothing here checks them against each other or against the pois list.
        /// </summary>
        int _schnitzeljagdtyp;
        [DataMember()]
        public int schnitzeljagdtyp
        {
            get
            {
                return _schnitzeljagdtyp;
            }
            set
            {
                base.SetProperty(ref _schnitzeljagdtyp, value);
            }
        }

        public bool _randomStartPoi;
        [DataMember()]
        public bool randomStartPoi
        {
            get
            {
                return _randomStartPoi;
            }
            set
            {
                base.SetProperty(ref _randomStartPoi, value);
            }
        }

        public bool _schnitzeljagdneustarterlaubt;
        [DataMember()]
        public bool schnitzeljagdneustarterlaubt
        {
            get
            {
                return _schnitzeljagdneustarterlaubt;
            }
            set
            {
                base.SetProperty(ref _schnitzeljagdneustarterlaubt, value);
            }
        }


        /// <summary>
        /// themaReihung has the same name as the field on jsonRoutesKatListItem, but the two are
        /// stored apart, and nothing copies one into the other.
        /// </summary>
        int _themaReihung;
        [DataMember()]
        public int themaReihung
        {
            get
            {
                return _themaReihung;
            }
            set
            {
                base.SetProperty(ref _themaReihung, value);
            }
        }

        /// <summary>
        /// themen and kategorien share the type jsonRoutesKatListItem, whose routes list holds
        /// route items again. If a nested category lists this same route, the graph becomes a
        /// cycle, and a serializer that writes by value cannot write a cycle, because no
        /// IsReference is set on these contracts.
        /// </summary>
        List<jsonRoutesKatListItem> _themen;
        [DataMember()]
        public List<jsonRoutesKatListItem> themen
        {
            get
            {
                return _themen;
            }
            set
            {
                base.SetProperty(ref _themen, value);
            }
        }

        List<jsonRoutesKatListItem> _kategorien;
        [DataMember()]
        public List<jsonRoutesKatListItem> kategorien
        {
            get
            {
                return _kategorien;
            }
            set
            {
                base.SetProperty(ref _kategorien, value);
            }
        }

        /// <summary>
        /// The field is named _poiList, but the wire key comes from the property pois. The field is
        /// public, so writing to it directly skips base.SetProperty.
        /// </summary>
        public List<jsonPoiListItem> _poiList;
        [DataMember()]
        public List<jsonPoiListItem> pois
        {
            get
            {
                return _poiList;
            }
            set
            {
                base.SetProperty(ref _poiList, value);
            }
        }

        /// <summary>
        /// _ortfilter caches the result of getOrtFilter. A null value means not yet computed, which
        /// is why an empty string can still be cached as a result.
        /// </summary>
        string _ortfilter;
        /// <summary>
        /// The value is computed once from ort on the first call and then reused. For ort "  X "
        /// the result is "X", and for a null, empty or whitespace ort it is "". Because "" is not
        /// null, later changes to ort are never seen by this method.
        /// </summary>
        protected override string getOrtFilter()
        {
            if (_ortfilter == null)
            {
                _ortfilter = !String.IsNullOrWhiteSpace(ort) ? ort.Trim() : "";
            }
            return _ortfilter;
        }
    }
}
