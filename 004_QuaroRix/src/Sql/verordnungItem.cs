/*
 * Maps a jsonVerordnungListItem record onto an itemBase-derived item with title, text, date,
 * image, an attached file's name, label, size and extension, and a nested list of typoItem
 * entries. loadJsonData fills it: list responses store text as delivered, while detail responses
 * append the HTML returned by Tools.QuelleHtml. Title, subtitle and image come from bez, datum and
 * foto.
 */
using QuaroRix.Json;
using System.Collections.Generic;

namespace QuaroRix.Sql
{
    public class verordnungItem : itemBase
    {
        private string _bez;
        private string _text;
        private string _datum;
        private string _foto;
        private string _datei;
        private string _dateibez;
        private string _dateisize;
        private string _dateiExtension;
        private List<typoItem> _Typolist;

        public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        public string text { get => _text; set => SetProperty(ref _text, value); }
        public string datum { get => _datum; set => SetProperty(ref _datum, value); }
        public string foto { get => _foto; set => SetProperty(ref _foto, value); }
        public string datei { get => _datei; set => SetProperty(ref _datei, value); }
        public string dateibez { get => _dateibez; set => SetProperty(ref _dateibez, value); }
        public string dateisize { get => _dateisize; set => SetProperty(ref _dateisize, value); }
        public string dateiExtension { get => _dateiExtension; set => SetProperty(ref _dateiExtension, value); }

        /// <summary>
        /// Set directly without SetProperty. loadJsonData resets it to null and builds a list only
        /// when the JSON typolist has entries.
        /// </summary>
        public List<typoItem> Typolist
        {
            get => _Typolist;
            set => _Typolist = value;
        }

        protected override string getTitle()
        {
            return bez;
        }
        protected override string getSubTitle()
        {
            return datum;
        }
        protected override string getImage()
        {
            return foto;
        }

        /// <summary>
        /// Returns false and changes nothing for any other source type.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonVerordnungListItem)
            {
                jsonVerordnungListItem item = source as jsonVerordnungListItem;
                bez = item.bez;
                if (jsonIsList)
                    text = item.text;
                else
                    text = item.text + Tools.QuelleHtml(this);
                datum = item.datum;
                datei = item.datei;
                dateibez = item.dateibez;
                dateisize = item.dateisize;
                dateiExtension = item.dateiextension;
                Typolist = null;
                if (item.typolist != null && item.typolist.Count > 0)
                {
                    Typolist = new List<typoItem>();
                    foreach (var i in item.typolist)
                    {
                        var itm = new typoItem();
                        // Each nested entry loads through typoItem.loadFromJson with this item's
                        // Gnr and the same list/detail flag.
                        itm.loadFromJson(Gnr, jsonIsList, i);
                        Typolist.Add(itm);
                    }
                }
                // Both branches assign the same foto, so the image does not depend on jsonIsList.
                if (jsonIsList)
                    foto = item.foto;
                else
                    foto = item.foto;
                return true;
            }
            return false;
        }
    }
}
