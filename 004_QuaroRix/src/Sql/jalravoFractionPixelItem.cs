/*
 * Holds one fraction's pixel count from a smartscan analysis for display, copied from a
 * jsonJalravoFractionPixel by loadJsonData. jalravoSmartscanAnalysisItem creates one of these for
 * each entry of its PixelCount list. The item keeps both a light and a dark color and picks
 * ItemColor between them from the theme mode read at load time.
 */
using SQLite;
using System;
using QuaroRix.Json;
using QuaroRix.Texts;
using Microsoft.Maui.Graphics;

namespace QuaroRix.Sql {
    /// <summary>
    /// Display item for one fraction's pixel share in a smartscan analysis, filled from
    /// jsonJalravoFractionPixel.
    /// </summary>
    public class jalravoFractionPixelItem : itemBase {

        #region properties
        DateTime _Datum;
        public DateTime Datum{
            get { return _Datum; }
            set { SetProperty(ref _Datum, value); }
        }

        int _Value;
        public int Value{
            get { return _Value; }
            set { SetProperty(ref _Value, value); }
        }

        string _Name;
        public string Name{
            // Returns LangName whenever _LangName is non-empty and _Name otherwise. The setter
            // always writes _Name, so assigning Name while LangName is set leaves the shown value
            // unchanged.
            get { 
                if (string.IsNullOrEmpty(_LangName)) {
                    return _Name;
                } else {
                   return LangName;
                }
            }
            set { SetProperty(ref _Name, value); }
        }

        bool _IsAllowed;
        public bool IsAllowed {
            get { return _IsAllowed; }
            set { SetProperty(ref _IsAllowed, value); }
        }
        Color _ColorLight;
        public Color ColorLight {
            get { return _ColorLight; }
            set { SetProperty(ref _ColorLight, value); }
        }

        Color _ColorDark;
        public Color ColorDark {
            get { return _ColorDark; }
            set { SetProperty(ref _ColorDark, value); }
        }

        Color _ItemColor = Microsoft.Maui.Graphics.Colors.Transparent;
        public Color ItemColor {
            get { return _ItemColor; }
            set { SetProperty(ref _ItemColor, value); }
        }
        #endregion

        protected override string getTitle() {
            return Name;
        }

        protected override string getSubTitle() {
            // The subtitle is the plain count as text, so a Value of 1234 gives "1234".
            return Value.ToString();
        }

        protected override string getImage() {
            return null;
        }
        String _LangName;
        public string LangName{
            get { return _LangName; }
            set { SetProperty(ref _LangName, value); }
        }
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source) {
            // Any source other than a jsonJalravoFractionPixel returns false and leaves every
            // property as it was.
            if (source is Json.jsonJalravoFractionPixel) {
                Json.jsonJalravoFractionPixel s = source as Json.jsonJalravoFractionPixel;
                // LangName is not touched here, so a LangName set earlier keeps overriding Name
                // after a reload.
                Name = s.Name;
                Value = s.Value;
                IsAllowed = s.IsAllowed;
                ColorLight = getColor(s.ColorLight);
                ColorDark = getColor(s.ColorDark);
                // ItemColor is fixed from the theme mode at load time. A later theme change does
                // not update it unless ItemColor is set again.
                ItemColor = ThemeColor.Instance.eThemeMode == ThemeColor.ThemeMode.Dark ? ColorDark : ColorLight;
                return true;
            }
            return false;
        }

    }
}
