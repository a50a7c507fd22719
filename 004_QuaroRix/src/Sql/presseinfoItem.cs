/*
 * Holds a press release copied field by field from a jsonPresseinfoListItem, with the attachment
 * described by file, name, size and extension. Datum drives both the formatted datum string, which
 * serves as subtitle, and getItemDate.
 */
using QuaroRix.Json;
using System;

namespace QuaroRix.Sql
{
    /// <summary>
    /// One press release: title, date (dd.MM.yyyy) as subtitle, text and attachment.
    /// </summary>
    public class presseinfoItem : itemBase
    {
        private string _bez;
        private string _text;
        private string _vorschautext;
        private DateTime _Datum;
        private string _datei;
        private string _dateibez;
        private string _dateisize;
        private string _dateiExtension;
        private string _foto;

        public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        public string text { get => _text; set => SetProperty(ref _text, value); }
        public string vorschautext { get => _vorschautext; set => SetProperty(ref _vorschautext, value); }
        /// <summary>
        /// The setter also raises a change for datum, since that string is computed from Datum on
        /// every read and has no field of its own.
        /// </summary>
        public DateTime Datum { get => _Datum; set { SetProperty(ref _Datum, value); OnPropertyChanged(nameof(datum)); } }
        /// <summary>The date as dd.MM.yyyy, null without one.</summary>
        public string datum { get => Datum == DateTime.MinValue ? null : Datum.ToString("dd.MM.yyyy"); }
        public string datei { get => _datei; set => SetProperty(ref _datei, value); }
        public string dateibez { get => _dateibez; set => SetProperty(ref _dateibez, value); }
        public string dateisize { get => _dateisize; set => SetProperty(ref _dateisize, value); }
        public string dateiExtension { get => _dateiExtension; set => SetProperty(ref _dateiExtension, value); }
        public string foto { get => _foto; set => SetProperty(ref _foto, value); }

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

        protected override DateTime getItemDate()
        {
            return Datum;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonPresseinfoListItem json)
            {
                bez = json.bez;
                text = json.text;
                vorschautext = json.vorschautext;
                // Assigning through the Datum property rather than the field makes the datum
                // notification fire as well.
                Datum = json.datum;
                datei = json.datei;
                dateibez = json.dateibez;
                dateisize = json.dateisize;
                dateiExtension = json.dateiextension;
                foto = json.foto;
                return true;
            }

            // Any other JSON type leaves the item unchanged and reports false.
            return false;
        }
    }
}
