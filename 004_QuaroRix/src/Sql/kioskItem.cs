/*
 * Copies one kiosk entry from a jsonKioskItem into bindable properties. It hands itemBase its
 * title (Bezeichnung), subtitle (the stripped DateString), image (Foto) and date (BeginnDate).
 * loadJsonData fills the content fields only. Funktion, ExitScreensaverKachelId, KioskWetter and
 * AndroidLink are not touched by it and keep their values until other code assigns them.
 */
using QuaroRix.Json;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace QuaroRix.Sql
{
    /// <summary>
    /// One entry a kiosk screen line shows in turn: a news/event/notice page, a video, a web page, a
    /// ticker text or the weather (KioskWetter), with the tile its exit button opens.
    /// </summary>
    public class kioskItem : itemBase
    {
        private string _Bezeichnung;
        private string _AltBez;
        private string _DateString;
        private DateTime _BeginnDate;
        private DateTime _DatumBis;
        private string _Datei;
        private string _DateiExtension;
        private string _Videourl;
        private string _WebUrl;
        private string _VorschauText;
        private string _Text;
        private bool _ShowImage;
        private string _Foto;
        private string _Funktion;
        private int _ExitScreensaverKachelId;
        private List<kioskWetterItem> _KioskWetter;
        private string _AndroidLink;

        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public string AltBez { get => _AltBez; set => SetProperty(ref _AltBez, value); }
        /// <summary>
        /// StrippedDateString is computed from DateString and has no setter, so its change notice
        /// is raised here together with DateString's.
        /// </summary>
        public string DateString { get => _DateString; set { SetProperty(ref _DateString, value); OnPropertyChanged(nameof(StrippedDateString)); } }
        /// <summary>DateString without its HTML tags.</summary>
        public string StrippedDateString { get => DateString == null ? null : Regex.Replace(DateString, "<[^>]+>", ""); }
        public DateTime BeginnDate { get => _BeginnDate; set => SetProperty(ref _BeginnDate, value); }
        public DateTime DatumBis { get => _DatumBis; set => SetProperty(ref _DatumBis, value); }
        public string Datei { get => _Datei; set => SetProperty(ref _Datei, value); }
        public string DateiExtension { get => _DateiExtension; set => SetProperty(ref _DateiExtension, value); }
        public string Videourl { get => _Videourl; set => SetProperty(ref _Videourl, value); }
        public string WebUrl { get => _WebUrl; set => SetProperty(ref _WebUrl, value); }
        public string VorschauText { get => _VorschauText; set => SetProperty(ref _VorschauText, value); }
        public string Text { get => _Text; set => SetProperty(ref _Text, value); }
        public bool ShowImage { get => _ShowImage; set => SetProperty(ref _ShowImage, value); }
        public string Foto { get => _Foto; set => SetProperty(ref _Foto, value); }
        /// <summary>The function of the line's tile, as its name.</summary>
        public string Funktion { get => _Funktion; set => SetProperty(ref _Funktion, value); }
        public int ExitScreensaverKachelId { get => _ExitScreensaverKachelId; set => SetProperty(ref _ExitScreensaverKachelId, value); }
        public List<kioskWetterItem> KioskWetter { get => _KioskWetter; set => SetProperty(ref _KioskWetter, value); }
        /// <summary>The app link a QR code on the kiosk screen offers for this entry.</summary>
        public string AndroidLink { get => _AndroidLink; set => SetProperty(ref _AndroidLink, value); }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            // The regex removes every run from "<" to the next ">", so "<b>Fri</b> 18:00" becomes
            // "Fri 18:00"; a "<" with no closing ">" stays in the text. A null DateString gives a
            // null subtitle.
            return StrippedDateString;
        }

        protected override string getImage()
        {
            return Foto;
        }

        protected override DateTime getItemDate()
        {
            return BeginnDate;
        }

        /// <summary>
        /// jsonIsList is not read. Any source that is not a jsonKioskItem returns false and leaves
        /// the item as it was.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonKioskItem json)
            {
                Bezeichnung = json.bez;
                AltBez = json.altbez;
                DateString = json.datestring;
                // BeginnDate is what getItemDate returns; DatumBis is stored but not read by this
                // class's getters.
                BeginnDate = json.beginndate;
                DatumBis = json.datumbis;
                Datei = json.datei;
                DateiExtension = json.dateiextension;
                // Videourl and WebUrl are stored side by side; neither is read by this class's
                // getters.
                Videourl = json.videourl;
                WebUrl = json.weburl;
                VorschauText = json.vorschautext;
                Text = json.text;
                // ShowImage is stored next to Foto; getImage returns Foto whatever ShowImage says.
                ShowImage = json.showImage;
                Foto = json.foto;
                return true;
            }

            return false;
        }
    }
}
