/*
 * Holds a named set of photos for a municipality, mapped from a jsonGemeindeFotos payload into a
 * list of fotoinfoItem children. Only bez serves as the title; the subtitle and image are null.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

using SQLite;


using Microsoft.Maui;
using System.Security.AccessControl;

using QuaroRix.Data;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class gemeindefotoItem : itemBase
    {
        private string _bez;
        public string bez
        {
            get { return _bez; }
            set { SetProperty(ref _bez, value); }
        }
        private List<fotoinfoItem> _fotos;
        public List<fotoinfoItem> fotos
        {
            get { return _fotos; }
            set { SetProperty(ref _fotos, value); }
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
            return null;
        }

        /// <summary>
        /// Returns false for other source types. Each photo is loaded with this item's Gnr and the
        /// same jsonIsList flag. When the JSON has no photos, fotos keeps whatever list it held
        /// before instead of being cleared.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonGemeindeFotos)
            {
                jsonGemeindeFotos fi = source as jsonGemeindeFotos;

                this.bez = fi.bez;
                if (fi.fotos != null && fi.fotos.Count > 0)
                {
                    fotos = new List<fotoinfoItem>();
                    foreach (jsonFotoInfo f in fi.fotos)
                    {
                        fotoinfoItem foto = new fotoinfoItem();
                        foto.loadFromJson(this.Gnr, jsonIsList, f);
                        fotos.Add(foto);
                    }
                }
                return true;
            }
            else return false;
        }
    }
}
