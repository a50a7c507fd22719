/*
 * Holds one beacon loaded from a jsonBeacon and builds the in-app link it opens. loadJsonData
 * copies the position, link and type fields. getObjektlinkUrl then combines them with the item's
 * onr and Gnr into a detailview route, preferring the link that buildObjektlinkUrl derives from
 * ObjektLink and Objekttyp. The title is Bezeichnung, with no subtitle or image.
 */
using System;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class beaconItem : itemBase
    {
        private string _Bezeichnung;
        private string _InstanceId;
        /// <summary>
        /// Lat and Lng hold the coordinates as strings next to the numeric Latitude and Longitude;
        /// loadJsonData fills both pairs straight from the source without converting one into the
        /// other.
        /// </summary>
        private string _Lat;
        private string _Lng;
        private double _Latitude;
        private double _Longitude;
        private int _Distance;
        private string _ExternalLink;
        private int _ObjektLink;
        private string _Objekttyp;
        private int _TypId;
        private int _KachelId;

        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public string InstanceId { get => _InstanceId; set => SetProperty(ref _InstanceId, value); }
        public string Lat { get => _Lat; set => SetProperty(ref _Lat, value); }
        public string Lng { get => _Lng; set => SetProperty(ref _Lng, value); }
        public double Latitude { get => _Latitude; set => SetProperty(ref _Latitude, value); }
        public double Longitude { get => _Longitude; set => SetProperty(ref _Longitude, value); }
        public int Distance { get => _Distance; set => SetProperty(ref _Distance, value); }
        public string ExternalLink { get => _ExternalLink; set => SetProperty(ref _ExternalLink, value); }
        public int ObjektLink { get => _ObjektLink; set => SetProperty(ref _ObjektLink, value); }
        public string Objekttyp { get => _Objekttyp; set => SetProperty(ref _Objekttyp, value); }
        public int TypId { get => _TypId; set => SetProperty(ref _TypId, value); }
        public int KachelId { get => _KachelId; set => SetProperty(ref _KachelId, value); }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            return null;
        }

        protected override string getImage()
        {
            return null;
        }

        /// <summary>
        /// Picks one of three routes. If buildObjektlinkUrl gives nothing and ExternalLink is set,
        /// only its presence matters: the route uses category=beacon and does not contain the link
        /// itself. Without ExternalLink, KachelId goes in as menukachelid, e.g. InstanceId abc and
        /// KachelId 7 give detailview?instanceid=abc&amp;menukachelid=7&amp;onr=…&amp;gnr=….
        /// </summary>
        public override string getObjektlinkUrl()
        {
            string zololine = buildObjektlinkUrl(ObjektLink, Objekttyp);

            if (string.IsNullOrEmpty(zololine))
            {
                if (!string.IsNullOrEmpty(ExternalLink))
                {
                    zololine = "detailview?category=beacon&instanceid=" + InstanceId + "&onr=" + onr + "&gnr=" + Gnr;
                }
                else
                {
                    zololine = "detailview?instanceid=" + InstanceId + "&menukachelid=" + KachelId.ToString() + "&onr=" + onr + "&gnr=" + Gnr;
                }
            }
            else
            {
                // A derived object link gets instanceid and gnr appended, and afterwards every '#'
                // in the whole string is removed, including any inside InstanceId.
                zololine = zololine + "&instanceid=" + InstanceId + "&gnr=" + Gnr;
                zololine = zololine.Replace("#", "");
            }

            return zololine;
        }

        /// <summary>
        /// Copies every field and returns true only for a jsonBeacon source; other types return
        /// false.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonBeacon)
            {
                jsonBeacon item = source as jsonBeacon;
                this.Bezeichnung = item.bez;
                this.InstanceId = item.instanceId;
                this.ExternalLink = item.externallink;
                this.ObjektLink = item.objektlink;
                this.Objekttyp = item.objekttyp;
                this.Lat = item.lat;
                this.Lng = item.lng;
                this.Latitude = item.latitude;
                this.Longitude = item.longitude;
                this.Distance = item.distance;
                this.TypId = item.typid;
                this.KachelId = item.kachelid;
                return true;
            }
            return false;
        }
    }
}
