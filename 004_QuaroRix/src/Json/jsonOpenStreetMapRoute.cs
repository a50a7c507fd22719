/*
 * Models a route result made of a code string and a list of routes. Each nested Route item carries
 * a geometry string, a weight name, a weight and a duration as doubles, and a distance as a long.
 * Both levels derive from jsonDataItem and write through SetProperty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QuaroRix.Json
{
    [DataContract]
    public class jsonOpenStreetMapRoute : jsonDataItem
    {
        #region -- Backingfields --

        string _code;
        /// <summary>
        /// _code and _routes have no initializer, so code and routes are null until they are
        /// assigned.
        /// </summary>
        List<Route> _routes;
        #endregion


        #region -- Public Properties --

        [DataMember]
        public String code

        {
            get { return _code; }
            set { SetProperty(ref _code, value); }
        }

        [DataMember]
        public List<Route> routes
        {
            get { return _routes; }
            set { SetProperty(ref _routes, value); }
        }
        #endregion

        /// <summary>
        /// Route is nested, so code outside this class refers to it as
        /// jsonOpenStreetMapRoute.Route.
        /// </summary>
        public class Route : jsonDataItem
        {
            #region -- Backingfields --

            string _geometry;
            string _weightName;
            double _weight;
            double _duration;
            /// <summary>
            /// None of the Route fields has an initializer: geometry and weightName start as null,
            /// and weight, duration and distance start at 0.
            /// </summary>
            long _distance;
            #endregion

            #region -- Public Properties --

            [DataMember]
            public string geometry
            {
                get { return _geometry; }
                set { SetProperty(ref _geometry, value); }
            }

            [DataMember]
            public string weightName
            {
                get { return _weightName; }
                set { SetProperty(ref _weightName, value); }
            }

            [DataMember]
            public double weight
            {
                get { return _weight; }
                set { SetProperty(ref _weight, value); }
            }

            [DataMember]
            public double duration
            {
                get { return _duration; }
                set { SetProperty(ref _duration, value); }
            }

            [DataMember]
            public long distance
            {
                get { return _distance; }
                set { SetProperty(ref _distance, value); }
            }
            #endregion
        }
    }
}
