/*
 * Holds one topic or category entry: a name, a colour string, a string katid, an icon string, an
 * integer themaReihung and a list of jsonRouteListItem routes. All setters route through
 * base.SetProperty, and members use their property names as wire keys. The routes list points back
 * to route items, which can list categories again through themen and kategorien.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{

    [DataContract()]
    public class jsonRoutesKatListItem : jsonDataItem
    {
        public jsonRoutesKatListItem() : base()
        {
        }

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

        string _color = String.Empty;
        [DataMember()]
        public string color
        {
            get
            {
                return _color;
            }
            set
            {
                base.SetProperty(ref _color, value);
            }
        }

        /// <summary>
        /// katid is a string, not an int, so two ids that differ only in text, such as "01" and
        /// "1", count as different values.
        /// </summary>
        string _katid = String.Empty;
        [DataMember()]
        public string katid
        {
            get
            {
                return _katid;
            }
            set
            {
                base.SetProperty(ref _katid, value);
            }
        }

        string _icon = String.Empty;
        [DataMember()]
        public string icon
        {
            get
            {
                return _icon;
            }
            set
            {
                base.SetProperty(ref _icon, value);
            }
        }

        /// <summary>
        /// themaReihung is a plain int and is not used for ordering anywhere in this class, so any
        /// sorting by it happens where the list is consumed.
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
        /// routes is null until it is assigned. If it holds a route whose themen or kategorien
        /// contain this entry, the object graph becomes a cycle, which must not happen when it is
        /// serialized by value.
        /// </summary>
        List<jsonRouteListItem> _routes;
        [DataMember()]
        public List<jsonRouteListItem> routes
        {
            get
            {
                return _routes;
            }
            set
            {
                base.SetProperty(ref _routes, value);
            }
        }

    }
}
