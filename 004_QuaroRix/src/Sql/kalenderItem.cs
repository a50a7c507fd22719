/*
 * Holds one calendar entry read from a jsonKalenderListItem and derives what its list row shows.
 * BeginnDate drives the computed HasDate, StartDay and StartMonth, and its setter refreshes all
 * three. loadJsonData picks the begin date from two JSON fields and passes both entry colours
 * through getColorStringNormalized. It resolves FontBackgroundColor once from the current theme
 * mode. Title, subtitle and image come from bez, time and foto, and both the item date and the
 * date-list date are BeginnDate.
 */
using QuaroRix.Json;
using System;
using System.Collections.Generic;

namespace QuaroRix.Sql
{
    /// <summary>
    /// One calendar entry (waste collection, appointment) with its dates. The list shows it with its
    /// begin date and an icon (FontChar) on the entry's colour (FAColor, FAColorDark in dark mode).
    /// </summary>
    public class kalenderItem : itemBase
    {
        private string _bez;
        private string _text;
        private string _vorschautext;
        private string _datum;
        private string _time;
        private bool _showtime;
        private int _typid;
        private string _typbez;
        private string _typtext;
        private string _interneInfo;
        private string _foto;
        private int _objektlink;
        private string _objekttyp;
        private string _Datei;
        private string _DateiBez;
        private string _DateiSize;
        private string _DateiExtension;
        private List<VeranstaltungDatum> _Dates;
        private DateTime _BeginnDate;
        private string _FontChar;
        private string _FAColor;
        private string _FAColorDark;
        /// <summary>
        /// Transparent until loadJsonData resolves the entry's colour, so an unloaded item has no
        /// coloured background.
        /// </summary>
        private Color _FontBackgroundColor = Colors.Transparent;
        private string _Strasse;
        private string _Hnr;
        private string _Plz;
        private string _Ort;
        private string _P;
        private string _PLogo;

        public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        public string text { get => _text; set => SetProperty(ref _text, value); }
        public string vorschautext { get => _vorschautext; set => SetProperty(ref _vorschautext, value); }
        public string datum { get => _datum; set => SetProperty(ref _datum, value); }
        public string time { get => _time; set => SetProperty(ref _time, value); }
        public bool showtime { get => _showtime; set => SetProperty(ref _showtime, value); }
        public int typid { get => _typid; set => SetProperty(ref _typid, value); }
        public string typbez { get => _typbez; set => SetProperty(ref _typbez, value); }
        public string typtext { get => _typtext; set => SetProperty(ref _typtext, value); }
        public string interneInfo { get => _interneInfo; set => SetProperty(ref _interneInfo, value); }
        public string foto { get => _foto; set => SetProperty(ref _foto, value); }
        public int objektlink { get => _objektlink; set => SetProperty(ref _objektlink, value); }
        public string objekttyp { get => _objekttyp; set => SetProperty(ref _objekttyp, value); }
        public string Datei { get => _Datei; set => SetProperty(ref _Datei, value); }
        public string DateiBez { get => _DateiBez; set => SetProperty(ref _DateiBez, value); }
        public string DateiSize { get => _DateiSize; set => SetProperty(ref _DateiSize, value); }
        public string DateiExtension { get => _DateiExtension; set => SetProperty(ref _DateiExtension, value); }
        public List<VeranstaltungDatum> Dates { get => _Dates; set => SetProperty(ref _Dates, value); }
        /// <summary>
        /// HasDate, StartDay and StartMonth have no setters and are computed from BeginnDate, so
        /// their change notices are raised here. Without them, bindings on the day and month would
        /// keep showing the old values.
        /// </summary>
        public DateTime BeginnDate { get => _BeginnDate; set { SetProperty(ref _BeginnDate, value); OnPropertyChanged(nameof(HasDate)); OnPropertyChanged(nameof(StartDay)); OnPropertyChanged(nameof(StartMonth)); } }
        public string FontChar { get => _FontChar; set => SetProperty(ref _FontChar, value); }
        public string FAColor { get => _FAColor; set => SetProperty(ref _FAColor, value); }
        public string FAColorDark { get => _FAColorDark; set => SetProperty(ref _FAColorDark, value); }
        public Color FontBackgroundColor { get => _FontBackgroundColor; set => SetProperty(ref _FontBackgroundColor, value); }
        public string Strasse { get => _Strasse; set => SetProperty(ref _Strasse, value); }
        public string Hnr { get => _Hnr; set => SetProperty(ref _Hnr, value); }
        public string Plz { get => _Plz; set => SetProperty(ref _Plz, value); }
        public string Ort { get => _Ort; set => SetProperty(ref _Ort, value); }
        public string P { get => _P; set => SetProperty(ref _P, value); }
        public string PLogo { get => _PLogo; set => SetProperty(ref _PLogo, value); }

        /// <summary>
        /// DateTime.MinValue, the default of an unset DateTime, stands for no date.
        /// </summary>
        public bool HasDate => BeginnDate != DateTime.MinValue;
        /// <summary>
        /// Two-digit day, e.g. the 5th gives "05"; empty when there is no date.
        /// </summary>
        public string StartDay => HasDate ? BeginnDate.ToString("dd") : "";
        /// <summary>
        /// Abbreviated month name in the current culture, e.g. "Mar" under an English culture;
        /// empty when there is no date.
        /// </summary>
        public string StartMonth => HasDate ? BeginnDate.ToString("MMM") : "";

        protected override string getTitle()
        {
            return bez;
        }

        protected override string getSubTitle()
        {
            // An empty time yields null rather than "", so a row without a time has no subtitle.
            return string.IsNullOrEmpty(time) ? null : time;
        }

        protected override string getImage()
        {
            return foto;
        }

        protected override DateTime getItemDate()
        {
            return BeginnDate;
        }

        protected override object getDateListViewDate()
        {
            return BeginnDate;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonKalenderListItem json)
            {
                bez = json.name;
                text = json.text;
                vorschautext = json.vorschautext;
                datum = json.datum;
                time = json.time;
                showtime = json.showtime;
                typid = json.typid;
                typbez = json.typbez;
                typtext = json.typtext;
                interneInfo = json.interneInfo;
                foto = json.foto;
                objektlink = json.objektlink;
                objekttyp = json.objekttyp;
                Datei = json.datei;
                DateiBez = json.dateibez;
                DateiSize = json.dateisize;
                DateiExtension = json.dateiextension;
                Dates = json.dates;
                // dtBeginnDate wins whenever it is set; beginndate applies only when dtBeginnDate
                // is DateTime.MinValue. If both are unset, BeginnDate stays MinValue and HasDate
                // is false.
                BeginnDate = json.dtBeginnDate != DateTime.MinValue ? json.dtBeginnDate : json.beginndate;
                FontChar = json.fontChar;
                FAColor = getColorStringNormalized(json.facolor);
                FAColorDark = getColorStringNormalized(json.facolordark);
                // The dark colour is used only when a ThemeColor instance exists, its mode is Dark
                // and FAColorDark is not null; in every other case FAColor is used. The colour is
                // fixed at load time, and nothing in this class recomputes it when the theme mode
                // changes later.
                FontBackgroundColor = getColor(ThemeColor.Instance?.eThemeMode == ThemeColor.ThemeMode.Dark && FAColorDark != null ? FAColorDark : FAColor);
                P = json.p;
                // The category text is the type name, the same value stored in typbez.
                KategorieText = json.typbez;
                ImgW = json.imgw;
                ImgH = json.imgh;
                // SetFormattedDate is called only with a real date, so an entry without one never
                // gets DateTime.MinValue formatted into its date text.
                if (HasDate) { SetFormattedDate(BeginnDate); }
                return true;
            }

            return false;
        }
    }
}
