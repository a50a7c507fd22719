/*
 * Represents one weather forecast entry loaded from a jsonWetterInfo, with each value copied
 * unchanged into its property. The title is the image file name in Bez and the subtitle is the raw
 * date string, so a list shows the date in yyyymmdd form unless a binding reformats it.
 */
using QuaroRix.Data;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class wetterItem : itemBase
    {
        /// <summary>Bezeichnung der Bilddatei</summary>
        private string _Bez;
        /// <summary>Min. Temp.</summary>
        private int _Tempminc;
        /// <summary>Max. Temp.</summary>
        private int _Tempmaxc;
        /// <summary>Tageszeit (Tag/Nacht)</summary>
        private string _Daytimetext;
        /// <summary>Datum als yyyymmdd</summary>
        private string _Datum;
        /// <summary>Wochentag</summary>
        private string _Dayname;
        /// <summary>Windrichtung Bezeichnung</summary>
        private string _Winddirectionname;
        /// <summary>Windrichtung</summary>
        private int _Winddirection;
        /// <summary>Windstärke</summary>
        private string _Wind;
        /// <summary>Wetter Bezeichnung</summary>
        private string _Wettername;
        /// <summary>Niederschlagshöhe</summary>
        private string _Precipitationtext;
        /// <summary>Niederschlagswahrscheinlichkeit</summary>
        private int _Precipitation;

        /// <summary>
        /// Glyph text from the JSON fontChar field, stored as it comes; getImage does not use it
        /// and returns null.
        /// </summary>
        private string _FontChar;
        /// <summary>
        /// Copied from the JSON isnow flag; this class never works it out from Datum.
        /// </summary>
        private bool _IsNow;

        public string Bez
        {
            get { return _Bez; }
            set { SetProperty(ref _Bez, value); }
        }

        /// <summary>
        /// Minimum and maximum are whole numbers, copied without checking that the minimum is not
        /// above the maximum.
        /// </summary>
        public int Tempminc
        {
            get { return _Tempminc; }
            set { SetProperty(ref _Tempminc, value); }
        }

        public int Tempmaxc
        {
            get { return _Tempmaxc; }
            set { SetProperty(ref _Tempmaxc, value); }
        }

        /// <summary>Tageszeit (Tag/Nacht)</summary>
        public string Daytimetext
        {
            get { return _Daytimetext; }
            set { SetProperty(ref _Daytimetext, value); }
        }

        /// <summary>Datum als yyyymmdd</summary>
        public string Datum
        {
            get { return _Datum; }
            set { SetProperty(ref _Datum, value); }
        }

        /// <summary>Wochentag</summary>
        public string Dayname
        {
            get { return _Dayname; }
            set { SetProperty(ref _Dayname, value); }
        }

        /// <summary>Windrichtung Bezeichnung</summary>
        public string Winddirectionname
        {
            get { return _Winddirectionname; }
            set { SetProperty(ref _Winddirectionname, value); }
        }

        /// <summary>Windrichtung</summary>
        public int Winddirection
        {
            get { return _Winddirection; }
            set { SetProperty(ref _Winddirection, value); }
        }

        /// <summary>Windstärke</summary>
        public string Wind
        {
            get { return _Wind; }
            set { SetProperty(ref _Wind, value); }
        }

        /// <summary>Wetter Bezeichnung</summary>
        public string Wettername
        {
            get { return _Wettername; }
            set { SetProperty(ref _Wettername, value); }
        }

        /// <summary>Niederschlagshöhe</summary>
        public string Precipitationtext
        {
            get { return _Precipitationtext; }
            set { SetProperty(ref _Precipitationtext, value); }
        }

        /// <summary>Niederschlagswahrscheinlichkeit</summary>
        public int Precipitation
        {
            get { return _Precipitation; }
            set { SetProperty(ref _Precipitation, value); }
        }
        public string FontChar
        {
            get { return _FontChar; }
            set { SetProperty(ref _FontChar, value); }
        }
        public bool IsNow
        {
            get { return _IsNow; }
            set { SetProperty(ref _IsNow, value); }
        }

        
        /// <summary>
        /// Only the getter is public; this class never assigns it, so it stays null unless code in
        /// the same assembly sets it.
        /// </summary>
        public object SelectedItem { get; internal set; }


        /// <summary>
        /// The title is Bez, the image file name, not the weather text in Wettername.
        /// </summary>
        protected override string getTitle()
        {
            return Bez;
        }

        /// <summary>
        /// Returns the date text as stored, without parsing, so a null or malformed value passes
        /// through unchanged.
        /// </summary>
        protected override string getSubTitle()
        {
            return Datum;
        }

        protected override string getImage()
        {
            return null;
        }
        /// <summary>
        /// Any other source type returns false and leaves every property as it was. jsonIsList is
        /// ignored, so list and detail loads fill the same fields.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonWetterInfo)
            {
                jsonWetterInfo wetter = source as jsonWetterInfo;
                Bez = wetter.bez;
                Tempminc = wetter.tempminc;
                Tempmaxc = wetter.tempmaxc;
                Daytimetext = wetter.daytimetext;
                Datum = wetter.datum;
                Dayname = wetter.dayname;
                Winddirectionname = wetter.winddirectionname;
                // The numeric direction and its name are taken separately from the JSON, with no
                // check that they match.
                Winddirection = wetter.winddirection;
                Wind = wetter.wind;
                Wettername = wetter.wettername;
                Precipitationtext = wetter.precipitationtext;
                Precipitation = wetter.precipitation;
                IsNow = wetter.isnow;
                FontChar = wetter.fontChar;
                return true;
            }
            else return false;
        }

    }
}
