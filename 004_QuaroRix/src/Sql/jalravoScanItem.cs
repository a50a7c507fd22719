/*
 * Represents one scan of a bin in its history: date, result type, photo and an optional raw
 * measurement loaded as a nested jalravoMeasurementItem. The result type id selects both a color
 * key and a localized label through two lazily cached properties. The title is the scan date shown
 * in local time.
 */
using SQLite;
using System;
using QuaroRix.Json;
using QuaroRix.Texts;
using Microsoft.Maui.Graphics;

namespace QuaroRix.Sql {
    public class jalravoScanItem : itemBase {
        public bool _HasFontAwesomeIcon;
        #region properties
        DateTime _Datum;
        public DateTime Datum {
            get { return _Datum; }
            set { SetProperty(ref _Datum, value); }
        }
        int _ResultTypId;
        public int ResultTypId {
            get { return _ResultTypId; }
            set { SetProperty(ref _ResultTypId, value); }
        }
        string _Foto;
        public string Foto {
            get { return _Foto; }
            set { SetProperty(ref _Foto, value); }
        }
        /// <summary>
        /// Derived from FontChar on every read. loadJsonData never sets FontChar, so this stays
        /// false until a caller assigns one.
        /// </summary>
        public bool HasFontAwesomeIcon => !string.IsNullOrEmpty(FontChar);
        string _FontChar;
        public string FontChar {
            get { return _FontChar; }
            set { SetProperty(ref _FontChar, value); }
        }
        Microsoft.Maui.Graphics.Color _FontColor = Microsoft.Maui.Graphics.Colors.Transparent;
        [Ignore]
        public Microsoft.Maui.Graphics.Color FontColor {
            get { return _FontColor; }
            set { SetProperty(ref _FontColor, value); }
        }
        jalravoMeasurementItem _Measurement;
        public jalravoMeasurementItem Measurement {
            get { return _Measurement; }
            set { _Measurement = value; }
        }

        string _ResultColor = null;
        [Ignore]
        public string ResultColor {
            // The three known result type ids map to the success, warning and error color keys,
            // and any other id maps to the headings key. The value is a key name, not a color. It
            // is cached in _ResultColor on first read, so changing ResultTypId afterwards has no
            // effect unless ResultColor is set back to null.
            get {
                if (_ResultColor == null) {
                    switch (ResultTypId) {
                        case (7870): _ResultColor = "ColorSuccess"; break;
                        case (7871): _ResultColor = "ColorWarning"; break;
                        case (7872): _ResultColor = "ColorError"; break;
                        default: _ResultColor = "ColorHeadingsDark"; break;
                    }
                    return _ResultColor;
                } else {
                    return _ResultColor;
                }
            }
            set { SetProperty(ref _ResultColor, value); }
        }
        string _ResultText = null;
        [Ignore]
        public string ResultText {
            // Uses the same id mapping and caching as ResultColor, giving the matching
            // AppResourceTexts label, with the unknown label for any other id.
            get {
                if (_ResultText == null) {
                    switch (ResultTypId) {
                        case (7870): _ResultText = AppResourceTexts.lblJalravoGut; break;
                        case (7871): _ResultText = AppResourceTexts.lblJalravoMittel; break;
                        case (7872): _ResultText = AppResourceTexts.lblJalravoSchlecht; break;
                        default: _ResultText = AppResourceTexts.lblJalravoUnbekannt; break;
                    }
                    return _ResultText;
                } else {
                    return _ResultText;
                }
            }
            set { SetProperty(ref _ResultText, value); }
        }

        #endregion

        protected override string getTitle() {
            // ToLocalTime treats a Datum of unspecified kind as UTC and leaves a local one
            // unchanged. The fixed pattern gives day.month.year, then the 24-hour time.
            return Datum.ToLocalTime().ToString("dd.MM.yyyy, HH:mm");
        }

        protected override string getSubTitle() {
            return null;
        }

        protected override string getImage() {
            return null;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source) {
            if (source is Json.jsonJalravoScan) {
                Json.jsonJalravoScan s = source as Json.jsonJalravoScan;
                Datum = s.datum;
                ResultTypId = s.ResultTypid;
                Foto = s.foto;
                if (s.raw != null) {
                    Measurement = new jalravoMeasurementItem();
                    Measurement.loadFromJson(Gnr, jsonIsList, s.raw);
                }
                return true;
            }
            return false;
        }
    }
}
