/*
 * Maps a jsonAnfrageListItem, including its nested answers and files, into bindable items.
 * loadJsonData copies the scalar fields, then builds anfrageAntwortItem and dateiItem children
 * through their own loadFromJson, passing this item's Gnr and a list flag of true. The subtitle
 * shows the local date and time, or null for an unset date.
 */
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class anfrageItem : itemBase
    {
        string _bez;
        string _text;
        DateTime _datum;
        string _datei;
        string _dateiExtension;
        string _absender;
        string _email;
        string _tel;
        string _adresse;
        int _typoonr;
        string _typobez;
        List<anfrageAntwortItem> _antworten;
        List<dateiItem> _dateien;

        public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        public string text { get => _text; set => SetProperty(ref _text, value); }
        public DateTime datum { get => _datum; set => SetProperty(ref _datum, value); }
        public string datei { get => _datei; set => SetProperty(ref _datei, value); }
        public string dateiExtension { get => _dateiExtension; set => SetProperty(ref _dateiExtension, value); }
        public string absender { get => _absender; set => SetProperty(ref _absender, value); }
        public string email { get => _email; set => SetProperty(ref _email, value); }
        public string tel { get => _tel; set => SetProperty(ref _tel, value); }
        public string adresse { get => _adresse; set => SetProperty(ref _adresse, value); }
        public int typoonr { get => _typoonr; set => SetProperty(ref _typoonr, value); }
        public string typobez { get => _typobez; set => SetProperty(ref _typobez, value); }
        public List<anfrageAntwortItem> antworten { get => _antworten; set => SetProperty(ref _antworten, value); }
        public List<dateiItem> dateien { get => _dateien; set => SetProperty(ref _dateien, value); }

        protected override string getTitle()
        {
            return bez;
        }

        protected override string getSubTitle()
        {
            // DateTime.MinValue marks no date and yields null; any other value is converted to
            // local time and shown as dd.MM.yyyy HH:mm.
            return datum != DateTime.MinValue ? datum.ToLocalTime().ToString("dd.MM.yyyy HH:mm") : null;
        }

        protected override string getImage()
        {
            return null;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonAnfrageListItem)
            {
                jsonAnfrageListItem json = source as jsonAnfrageListItem;

                bez = json.bez;
                text = json.text;
                datum = json.datum;
                datei = json.datei;
                dateiExtension = json.dateiextension;
                Latitude = json.latitude;
                Longitude = json.longitude;
                absender = json.absender;
                email = json.email;
                tel = json.tel;
                adresse = json.adresse;
                typoonr = json.typoonr;
                typobez = json.typobez;

                // The lists are created only when the JSON has them, so a null list in the JSON
                // leaves any previous antworten or dateien in place.
                if (json.antworten != null)
                {
                    antworten = new List<anfrageAntwortItem>();
                    foreach (var antwort in json.antworten)
                    {
                        anfrageAntwortItem it = new anfrageAntwortItem();
                        // Children always load as list entries, whatever jsonIsList is for the
                        // parent.
                        it.loadFromJson(Gnr, true, antwort);
                        antworten.Add(it);
                    }
                }
                if (json.dateien != null)
                {
                    dateien = new List<dateiItem>();
                    // Inside this loop, datei refers to the JSON entry and hides the datei
                    // property.
                    foreach (var datei in json.dateien)
                    {
                        dateiItem di = new dateiItem();
                        di.loadFromJson(Gnr, true, datei);
                        // bez and fileextenstion are written after loadFromJson, so they replace
                        // whatever it set; the name is taken from dateibez.
                        di.bez = datei.dateibez;
                        di.fileextenstion = datei.fileextenstion;

                        dateien.Add(di);
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Answer holding only text and date; its title, subtitle and image are all null.
        /// </summary>
        public class anfrageAntwortItem : itemBase
        {
            string _text;
            DateTime _datum;

            public string text { get => _text; set => SetProperty(ref _text, value); }
            public DateTime datum { get => _datum; set => SetProperty(ref _datum, value); }
            protected override string getTitle()
            {
                return null;
            }

            protected override string getSubTitle()
            {
                return null;
            }

            protected override string getImage()
            {
                return null;
            }

            protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
            {
                // Accepts only jsonAnfrageListItem.AnfrageAntwort and ignores jsonIsList.
                if (source is jsonAnfrageListItem.AnfrageAntwort)
                {
                    jsonAnfrageListItem.AnfrageAntwort json = source as jsonAnfrageListItem.AnfrageAntwort;

                    text = json.text;
                    datum = json.datum;

                    return true;
                }

                return false;
            }
        }
    }
}
