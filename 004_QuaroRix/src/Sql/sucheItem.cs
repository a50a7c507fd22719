/*
 * Holds one search result as an itemBase subclass, with a name, coordinates, a photo, a link, a
 * text and a map icon, filled by loadJsonData from a jsonSuche source. Its title, subtitle and
 * image come from Bez, SubTitle and Foto.
 */
#nullable disable

using QuaroRix.Json;
using System;

namespace QuaroRix.Sql
{
    public class sucheItem : itemBase
    {
        private string _bez;
        private int _KachelId;
        private int _TypoOnr;
        private double _lat;
        private double _lng;
        private string _Foto;
        private string _link;
        private string _text;
        private string _MapIcon;
        private string _MapIconDesc;

        public string Bez { get => _bez; set => SetProperty(ref _bez, value); }
        public int KachelId { get => _KachelId; set => SetProperty(ref _KachelId, value); }
        public int TypoOnr { get => _TypoOnr; set => SetProperty(ref _TypoOnr, value); }
        /// <summary>
        /// Latitude and Longitude are declared in this class as doubles over _lat and _lng;
        /// loadJsonData fills them from js.lat and js.lng.
        /// </summary>
        public Double Latitude { get => _lat; set => SetProperty(ref _lat, value); }
        public Double Longitude { get => _lng; set => SetProperty(ref _lng, value); }
        public string Foto { get => _Foto; set => SetProperty(ref _Foto, value); }
        public string Link { get => _link; set => SetProperty(ref _link, value); }
        public string Text { get => _text; set => SetProperty(ref _text, value); }
        public string MapIcon { get => _MapIcon; set => SetProperty(ref _MapIcon, value); }
        public string MapIconDesc { get => _MapIconDesc; set => SetProperty(ref _MapIconDesc, value); }
        /// <summary>
        /// A plain auto-property outside SetProperty. loadJsonData never sets it, so the subtitle
        /// stays null until other code assigns it.
        /// </summary>
        public string SubTitle { get; set; }

        protected override string getTitle()
        {
            return Bez;
        }

        protected override string getSubTitle()
        {
            return SubTitle;
        }

        protected override string getImage()
        {
            return Foto;
        }

        /// <summary>
        /// Copies a jsonSuche source, including its onr into the inherited onr, and returns true.
        /// jsonIsList has no effect here, and any other source returns false with nothing changed.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonSuche)
            {
                var js = source as jsonSuche;
                this.onr = js.onr;
                Bez = js.bez;
                Latitude = js.lat;
                Longitude = js.lng;
                KachelId = js.kachelId;
                TypoOnr = js.typoOnr;
                Link = js.link;
                Text = js.text;
                Foto = js.foto;
                MapIcon = js.mapicon;
                MapIconDesc = js.mapicondesc;
                return true;
            }
            return false;
        }


    }
}
