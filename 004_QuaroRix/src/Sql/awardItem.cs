/*
 * Turns a jsonAwardItem into an itemBase entry. loadJsonData copies its fields into properties
 * that all write through SetProperty, and the title and image overrides then return bez and foto
 * while the subtitle stays null.
 */
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class awardItem : itemBase
    {
        private string _bez;
        private string _text;
        private string _info;
        private int _punkte;
        private string _foto;
        private int _routesonr;
        private string _routesbez;
        private bool _reached;

        public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        public string text { get => _text; set => SetProperty(ref _text, value); }
        public string info { get => _info; set => SetProperty(ref _info, value); }
        public int punkte { get => _punkte; set => SetProperty(ref _punkte, value); }
        public string foto { get => _foto; set => SetProperty(ref _foto, value); }
        public int routesonr { get => _routesonr; set => SetProperty(ref _routesonr, value); }
        public string routesbez { get => _routesbez; set => SetProperty(ref _routesbez, value); }
        public bool reached { get => _reached; set => SetProperty(ref _reached, value); }

        /// <summary>
        /// Returns bez as it stands, so a null bez gives a null title.
        /// </summary>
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
            return foto;
        }

        /// <summary>
        /// Acts only on a jsonAwardItem, copying its values and returning true; any other
        /// jsonDataItem returns false with nothing changed. routesbez and reached are not touched
        /// here, so they keep whatever they held before.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonAwardItem)
            {
                jsonAwardItem item = source as jsonAwardItem;
                this.bez = item.bez;
                this.text = item.text;
                this.info = item.info;
                this.punkte = item.punkte;
                this.routesonr = item.routesonr;
                if (jsonIsList)
                {
                    this.foto = item.foto;
                }
                else
                {
                    this.foto = item.foto;
                }
                return true;
            }
            return false;
        }


    }
}
