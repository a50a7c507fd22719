/*
 * Holds one route category for display, loaded from a jsonRoutesKatListItem together with the
 * routes it contains. loadJsonData copies the category fields and builds a routeItem for each JSON
 * route, passing on this item's Gnr and the list flag. The color string is turned into a Color
 * each time it is read. The category id text is parsed to an int on first use and the result is
 * cached.
 */
using System.Collections.Generic;
using System.Net.Http;
using QuaroRix.Json;
using Microsoft.Maui.Graphics;

namespace QuaroRix.Sql
{
    // RoutesKatListItem - fuer die Anzeige der Themenkategorien
    public class routesKatListItem : itemBase
    {
        private string _bez = null;
        private string _katid = null;
        private string _color = null;
        private string _icon = null;
        private int _themaReihung = 0;
        private List<routeItem> _routes = null;
        public string bez
        {
            get
            {
                return _bez;
            }
            set
            {
                this.SetProperty(ref this._bez, value);
            }
        }
        public string katid
        {
            get
            {
                return _katid;
            }
            set
            {
                this.SetProperty(ref this._katid, value);
            }
        }
        public string color
        {
            get
            {
                return _color;
            }
            set
            {
                this.SetProperty(ref this._color, value);
            }
        }
        public string icon
        {
            get
            {
                return _icon;
            }
            set
            {
                this.SetProperty(ref this._icon, value);
            }
        }
        /// <summary>
        /// Recomputed from the color string through the inherited getColor on every read; it has no
        /// backing field or setter.
        /// </summary>
        public Color Farbe
        {
            get
            {
                return getColor(color);
            }
        }
        public int themaReihung
        {
            get
            {
                return _themaReihung;
            }
            set
            {
                this.SetProperty(ref this._themaReihung, value);
            }
        }
        /// <summary>
        /// Assigned directly rather than through SetProperty, unlike the other properties.
        /// loadJsonData leaves it null when the JSON has no routes.
        /// </summary>
        public List<routeItem> routes
        {
            get
            {
                return _routes;
            }
            set
            {
                _routes = value;
            }
        }

        /// <summary>
        /// Always false for a category.
        /// </summary>
        public bool HasRatings
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Cache for katIdAsInt, where 0 also means the id has not been parsed yet.
        /// </summary>
        private int _katIdAsInt = 0;
        [SQLite.Ignore]
        public int katIdAsInt
        {
            get
            {
                // Parses only while the cache is 0. A katid of 17 is parsed once and then served
                // from the cache. A null or non-numeric katid such as abc makes TryParse store 0,
                // so the parse runs again on every read. Once the cache is non-zero, setting katid
                // again does not refresh it.
                if (_katIdAsInt == 0)
                {
                    int.TryParse(katid, out _katIdAsInt);
                }

                return _katIdAsInt;
            }
        }

        protected override string getTitle()
        {
            return bez;
        }
        protected override string getSubTitle()
        {
            return null;
        }

        protected override string getImage()
        {
            return icon;
        }

        #region Json

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonRoutesKatListItem)
            {
                var jsonSource = source as jsonRoutesKatListItem;

                this.bez = jsonSource.bez;
                this.katid = jsonSource.katid;
                this.color = jsonSource.color;
                this.icon = jsonSource.icon;
                this.themaReihung = jsonSource.themaReihung;
                // Cleared first so routes from an earlier load do not survive. A null or empty
                // JSON list leaves routes null rather than an empty list.
                this.routes = null;
                if (jsonSource.routes != null && jsonSource.routes.Count > 0)
                {
                    this.routes = new List<routeItem>();
                    foreach (jsonRouteListItem item in jsonSource.routes)
                    {
                        var route = new routeItem();
                        // Each route loads itself from its JSON item with this category's Gnr and
                        // the same jsonIsList flag.
                        route.loadFromJson(this.Gnr, jsonIsList, item);
                        this.routes.Add(route);
                    }
                }

                return true;
            }

            return false;
        }
        #endregion Json
    }
}
