/*
 * Maps a jsonArchivListItem into an item whose title is bez and whose subtitle is the datum string
 * as delivered. Detail loads, unlike list loads, append the HTML from Tools.QuelleHtml to text.
 */
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class archivItem : itemBase
    {
        string _bez;
        string _text;
        string _datum;
        string _datei;
        string _dateibez;
        string _dateisize;
        string _dateiExtension;

        public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        public string text { get => _text; set => SetProperty(ref _text, value); }
        public string datum { get => _datum; set => SetProperty(ref _datum, value); }
        public string datei { get => _datei; set => SetProperty(ref _datei, value); }
        public string dateibez { get => _dateibez; set => SetProperty(ref _dateibez, value); }
        public string dateisize { get => _dateisize; set => SetProperty(ref _dateisize, value); }
        public string dateiExtension { get => _dateiExtension; set => SetProperty(ref _dateiExtension, value); }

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
            return null;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonArchivListItem)
            {
                jsonArchivListItem json = source as jsonArchivListItem;

                bez = json.bez;
                // new DateTime() passes DateTime.MinValue as the date argument; list loads keep
                // text exactly as received.
                text = jsonIsList ? json.text : json.text + Tools.QuelleHtml(this, new DateTime());
                datum = json.datum;
                datei = json.datei;
                dateibez = json.dateibez;
                dateisize = json.dateisize;
                dateiExtension = json.dateiextension;

                return true;
            }

            return false;
        }
    }
}
