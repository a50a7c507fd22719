using System;
using System.Collections.Generic;
using SQLite;
using QuaroRix;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    /// <summary>Item for storing the themen categories in the Sql 'cache'</summary>
    public class themaKatListItem : itemBase
    {
        /// <summary>Store the name of the category</summary>
        private String _bez;
        ///<inheritdoc/>
        public String bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }

        /// <summary>Store the katid of the category </summary>
        private String _katid;
        ///<inheritdoc/>
        public String katid
        {
            get { return _katid; }
            set { SetProperty(ref _katid, value); }
        }

        /// <summary>Store the color for the category</summary>
        private String _color;
        ///<inheritdoc/>
        public String color
        {
            get { return _color; }
            set { SetProperty(ref _color, value); }
        }

        /// <summary>Store the image icon URL</summary>
        private String _icon;
        ///<inheritdoc/>
        public String icon
        {
            get { return _icon; }
            set { SetProperty(ref _icon, value); }
        }

        /// <summary>Return a Maui Color based on Hex-String stored in color</summary>
        public Microsoft.Maui.Graphics.Color Farbe
        {
            get
            {
                // Worked out again from the hex string on each read. Nothing is stored, so
                // changing color changes Farbe at once.
                return getColor(color);
            }
        }

        /// <summary>Store a list with themalist items for the categorie</summary>
        public List<themaListListItem> items { get; set; }

        /// <summary>Give the treemenu integration the imformation about themen having Ratings</summary>
        public bool HasRatings { get { return false; } }

        ///<inheritdoc/>
        protected override String getTitle()
        {
            return bez;
        }

        ///<inheritdoc/>
        protected override String getSubTitle()
        {
            return null; //aktuell die Themen den keinen Subtitle
        }

        ///<inheritdoc/>
        protected override String getImage()
        {
            return icon;
        }

        ///<inheritdoc/>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonThemaKatListItem)
            {
                var item = source as jsonThemaKatListItem;
                this.bez = item.bez;
                this.katid = item.katid;
                this.color = item.color;
                this.icon = item.icon;

                // Reset first so a reload without entries drops the old ones. An empty or missing
                // list leaves items null.
                this.items = null;
                if (item.items != null && item.items.Count > 0)
                {
                    items = new List<themaListListItem>();
                    foreach (jsonThemaListListItem tItem in item.items)
                    {
                        themaListListItem tSqlItem = new themaListListItem();
                        // The parent's Gnr and list flag are passed down, so children load in the
                        // same mode as their category.
                        tSqlItem.loadFromJson(this.Gnr, jsonIsList, tItem);
                        items.Add(tSqlItem);
                    }
                }

                return true;
            }

            return false;
        }
    }

    /// <summary>Item for storing the themen entries in the Sql 'cache'</summary>
    public class themaListListItem : itemBase
    {
        /// <summary>Store a list with routes that belong to the thema</summary>
        public List<routeItem> Routes { get; set; }

        /// <summary>Store a list with POIS that belong to the thema</summary>
        public List<poiItem> Pois { get; set; }

        /// <summary>Give the treemenu integration the imformation about themenlist not having Ratings. (Themenlisten = Genuss- und Ausflugstipps)</summary>
        public bool HasRatings { get { return false; } }

        ///<inheritdoc/>
        protected override String getTitle()
        {
            return null;
        }

        ///<inheritdoc/>
        protected override String getSubTitle()
        {
            return null; //aktuell die Themen den keinen Subtitle
        }

        ///<inheritdoc/>
        protected override String getImage()
        {
            return null;
        }

        ///<inheritdoc/>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonThemaListListItem)
            {
                // Category fields stay unset here. The parent category holds katid, bez, icon and
                // color.
                var item = source as jsonThemaListListItem;

                //The Themacategory is set by the parent as this is one deep structure => No set of katid,bez,icon and color

                this.Routes = null;
                if (item.routes != null && item.routes.Count > 0)
                {
                    this.Routes = new List<routeItem>();
                    foreach (jsonRouteListItem rItem in item.routes)
                    {
                        routeItem rSqlItem = new routeItem();
                        // Each route and POI takes this.Gnr, so Gnr must be set before
                        // loadJsonData runs.
                        rSqlItem.loadFromJson(this.Gnr, jsonIsList, rItem);
                        Routes.Add(rSqlItem);
                    }
                }

                this.Pois = null;
                if (item.pois != null && item.pois.Count > 0)
                {
                    this.Pois = new List<poiItem>();
                    foreach (jsonPoiListItem pItem in item.pois)
                    {
                        poiItem pSqlItem = new poiItem();
                        pSqlItem.loadFromJson(this.Gnr, jsonIsList, pItem);
                        this.Pois.Add(pSqlItem);
                    }
                }

                return true;
            }

            return false;
        }
    }

}
