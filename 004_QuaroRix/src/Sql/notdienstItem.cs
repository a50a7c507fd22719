/*
 * Copies one on-duty entry from a jsonNotdienstListItem and builds its display texts. getSubTitle
 * turns Von and Bis into one of three time formats, and getAddress joins the non-blank address
 * parts. IsList and both format strings are plain properties that must be set before the subtitle
 * is read; while a format string is null, its case falls back to the plain range. Coordinates
 * become NaN when missing or unreadable.
 */
using QuaroRix.Json;
using System;
using System.Globalization;
using System.Linq;

namespace QuaroRix.Sql
{
    /// <summary>
    /// One on-duty service (doctor, pharmacy) with its duty time: the subtitle is "HH:mm - HH:mm",
    /// AllDayLongFormatString for a whole day, UntilEndOfDayFormatString ({0} = start) up to midnight.
    /// </summary>
    public class notdienstItem : itemBase
    {
        private string _Bezeichnung;
        private int _Typ;
        private DateTime _Von;
        private DateTime _Bis;
        private string _Titel;
        private string _Vorname;
        private string _Name;
        private string _Strasse;
        private string _HNr;
        private string _Plz;
        private string _Ort;
        private string _Info;
        private string _Tel;
        private string _Zeiten;

        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public int Typ { get => _Typ; set => SetProperty(ref _Typ, value); }
        public DateTime Von { get => _Von; set => SetProperty(ref _Von, value); }
        public DateTime Bis { get => _Bis; set => SetProperty(ref _Bis, value); }
        public string Titel { get => _Titel; set => SetProperty(ref _Titel, value); }
        public string Vorname { get => _Vorname; set => SetProperty(ref _Vorname, value); }
        public string Name { get => _Name; set => SetProperty(ref _Name, value); }
        public string Strasse { get => _Strasse; set => SetProperty(ref _Strasse, value); }
        public string HNr { get => _HNr; set => SetProperty(ref _HNr, value); }
        public string Plz { get => _Plz; set => SetProperty(ref _Plz, value); }
        public string Ort { get => _Ort; set => SetProperty(ref _Ort, value); }
        public string Info { get => _Info; set => SetProperty(ref _Info, value); }
        public string Tel { get => _Tel; set => SetProperty(ref _Tel, value); }
        public string Zeiten { get => _Zeiten; set => SetProperty(ref _Zeiten, value); }
        /// <summary>In a list the date is shown with the times; the detail shows the times only.</summary>
        public bool IsList { get; set; } = true;
        /// <summary>
        /// Null leaves the all-day case to the later branches of getSubTitle.
        /// </summary>
        public string AllDayLongFormatString { get; set; }
        /// <summary>
        /// {0} receives the start time as HH:mm; a placeholder index above 0 would make
        /// string.Format throw.
        /// </summary>
        public string UntilEndOfDayFormatString { get; set; }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            // A row without a duty time (Von is DateTime.MinValue) gets no subtitle.
            if (Von == DateTime.MinValue) { return null; }

            string day = IsList ? Von.ToString("dd.MM.yyyy") + " " : "";
            // The entry runs to midnight when Bis is 23:59 or later, or exactly 00:00 on the day
            // after Von. Example: Von 18:00 with Bis 00:00 the next day gives true; Bis 00:00 on
            // Von's own day gives false.
            bool untilEndOfDay = Bis.TimeOfDay >= new TimeSpan(23, 59, 0) || (Bis.TimeOfDay == TimeSpan.Zero && Bis.Date == Von.Date.AddDays(1));
            if (Von.TimeOfDay == TimeSpan.Zero && untilEndOfDay && AllDayLongFormatString != null)
            {
                // TrimStart drops leading commas and spaces of the format text, and Trim then
                // removes the date's trailing space if that text is empty.
                return (day + AllDayLongFormatString.TrimStart(',', ' ')).Trim();
            }
            if (untilEndOfDay && UntilEndOfDayFormatString != null)
            {
                // Example: Von 18:00, Bis 00:00 the next day and the format "from {0}" give "from
                // 18:00", with the date and a space before it in a list.
                return (day + string.Format(UntilEndOfDayFormatString.TrimStart(',', ' '), Von.ToString("HH:mm"))).Trim();
            }
            // Otherwise the plain range is shown, e.g. "08:00 - 18:00", with the date first in a
            // list; Bis shows only its time even when it falls on a later day.
            return day + Von.ToString("HH:mm") + " - " + Bis.ToString("HH:mm");
        }

        protected override string getImage()
        {
            return null;
        }

        protected override string getAddress()
        {
            string street = string.Join(" ", new[] { Strasse, HNr }.Where(w => !string.IsNullOrWhiteSpace(w)));
            string place = string.Join(" ", new[] { Plz, Ort }.Where(w => !string.IsNullOrWhiteSpace(w)));
            // Blank parts are skipped, so no stray spaces or commas appear. Strasse "Hauptstr.",
            // HNr "5", a blank Plz and Ort "Ort" give "Hauptstr. 5, Ort"; all blank gives an empty
            // string.
            return string.Join(", ", new[] { street, place }.Where(w => w.Length > 0));
        }

        protected override DateTime getItemDate()
        {
            return Von;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonNotdienstListItem json)
            {
                Bezeichnung = json.bez;
                // Only a row without a duty time stands for a type (it opens that type's list); a
                // service keeps Typ 0 and opens its detail.
                Typ = json.von == DateTime.MinValue && int.TryParse(json.typid, out int typ) ? typ : 0;
                Von = json.von;
                Bis = json.bis;
                Titel = json.titel;
                Vorname = json.vorname;
                Name = json.name;
                Strasse = json.strasse;
                HNr = json.hnr;
                Plz = json.plz;
                Ort = json.ort;
                Info = json.info;
                Tel = json.tel;
                Zeiten = json.zeiten;
                // The invariant culture makes "48.2" parse the same on every device culture; a
                // missing or unreadable value becomes NaN, not 0.
                Latitude = double.TryParse(json.lat, NumberStyles.Float, CultureInfo.InvariantCulture, out double lat) ? lat : double.NaN;
                Longitude = double.TryParse(json.lng, NumberStyles.Float, CultureInfo.InvariantCulture, out double lng) ? lng : double.NaN;
                return true;
            }

            return false;
        }
    }
}
