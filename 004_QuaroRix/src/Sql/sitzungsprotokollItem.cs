/*
 * Holds one meeting-minutes entry as an itemBase subclass, with a title, a text, an exact date or
 * only a year, and an attached file. loadJsonData fills it from a jsonSitzungsprotokollListItem.
 * getSubTitle chooses between the exact date and the year for display.
 */
#nullable disable

using QuaroRix.Json;
using System;

namespace QuaroRix.Sql
{
    public class sitzungsprotokollItem : itemBase
    {
        private string _bez;
        private string _text;
        private DateTime _datum;
        private DateTime _jahr;
        private string _datei;
        private string _dateibez;
        private string _dateisize;
        private string _dateiExtension;

        public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        public string text { get => _text; set => SetProperty(ref _text, value); }
        public DateTime datum { get => _datum; set => SetProperty(ref _datum, value); }
        public DateTime jahr { get => _jahr; set => SetProperty(ref _jahr, value); }
        public string datei { get => _datei; set => SetProperty(ref _datei, value); }
        public string dateibez { get => _dateibez; set => SetProperty(ref _dateibez, value); }
        public string dateisize { get => _dateisize; set => SetProperty(ref _dateisize, value); }
        public string dateiExtension { get => _dateiExtension; set => SetProperty(ref _dateiExtension, value); }

        protected override string getTitle()
        {
            return bez;
        }

        /// <summary>
        /// Shows datum as dd.MM.yyyy, or only the year of jahr when datum equals DateTime.MinValue.
        /// Both values go through ToLocalTime first, so a datum late in the UTC day can show the
        /// next day's date east of UTC.
        /// </summary>
        protected override string getSubTitle()
        {
            if (datum!= DateTime.MinValue)
            {
                return datum.ToLocalTime().ToString(@"dd.MM.yyyy");
            }
            else
            {
                return jahr.ToLocalTime().ToString(@"yyyy");
            }
        }

        /// <summary>
        /// These entries have no image.
        /// </summary>
        protected override string getImage()
        {
            return null;
        }

        /// <summary>
        /// Returns false and leaves the item unchanged unless source is a
        /// jsonSitzungsprotokollListItem. Only loads that are not lists append the output of
        /// Tools.QuelleHtml to text.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonSitzungsprotokollListItem)
            {
                var js = source as jsonSitzungsprotokollListItem;
                bez = js.bez;

                if (jsonIsList)
                {
                    text = js.text;
                }
                else
                {
                    text = js.text + Tools.QuelleHtml(this, default(DateTime));
                }

                // datum and jahr are copied as they arrive; a datum the source leaves at
                // DateTime.MinValue makes getSubTitle fall back to jahr.
                datum = js.datum;
                jahr = js.jahr;
                datei = js.datei;
                dateibez = js.dateibez;
                dateisize = js.dateisize;
                dateiExtension = js.dateiextension;

                return true;
            }

            return false;
        }
    }
}
