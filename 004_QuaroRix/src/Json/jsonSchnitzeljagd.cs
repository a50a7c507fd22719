/*
 * Holds a list of route items together with a help text. Both setters route through
 * base.SetProperty, and members use their property names as wire keys.
 */
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract()]
    public class jsonSchnitzeljagd : jsonDataItem
    {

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
        /// <summary>
        /// _helptext has no initializer, unlike most string fields in these types, so it reads null
        /// until it is assigned.
        /// </summary>
        string _helptext;
        [DataMember()]
        public string helptext
        {
            get
            {
                return _helptext;

            }
            set
            {
                base.SetProperty(ref _helptext, value);
            }
        }

    }
}
