/*
 * Represents one registered bin for display, titled by its Bezeichnung and marked with a trash-can
 * icon on the theme's primary color. loadJsonData copies a jsonJalravo and builds one
 * jalravoScanItem for each entry of its scans list. It passes this item's Gnr down, so every child
 * loads under the same Gnr.
 */
using SQLite;
using System.Collections.Generic;
using QuaroRix.Json;

namespace QuaroRix.Sql {
    /// <summary>
    /// Display item for one registered bin, with its scan history nested as jalravoScanItem
    /// entries.
    /// </summary>
    public class jalravoItem : itemBase {
        public bool _HasFontAwesomeIcon;
        #region properties

        string _Bezeichnung;
        public string Bezeichnung {
            get { return _Bezeichnung; }
            set { SetProperty(ref _Bezeichnung, value); }
        }
        int _RegId;
        public int RegId {
            get { return _RegId; }
            set { SetProperty(ref _RegId, value); }
        }
        string _FontChar;
        public string FontChar{
            get { return _FontChar; }
            set {  SetProperty(ref _FontChar, value);}
        }
        Microsoft.Maui.Graphics.Color _FontBackgroundColor = Microsoft.Maui.Graphics.Colors.Transparent;
        [Ignore]
        public Microsoft.Maui.Graphics.Color FontBackgroundColor {
            get { return _FontBackgroundColor; }
            set { SetProperty(ref _FontBackgroundColor, value); }
        }
          
        List<jalravoScanItem> _ScanList;
        /// <summary>
        /// Null until loadJsonData sees at least one scan, so callers must allow for a null list.
        /// </summary>
        public List<jalravoScanItem> ScanList {
            get { return _ScanList; }
            set { _ScanList = value; }
        }
        /// <summary>
        /// This is a stored flag rather than a derived one. loadJsonData sets it from FontChar, so
        /// changing FontChar later does not update it.
        /// </summary>
        public bool HasFontAwesomeIcon{
            get { return _HasFontAwesomeIcon;}
            set { SetProperty(ref _HasFontAwesomeIcon, value);}
        }

        #endregion

        protected override string getTitle() {
            return Bezeichnung;
        }

        protected override string getSubTitle() {
            return null;
        }

        protected override string getImage() {
            return null;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source) {
            if (source is Json.jsonJalravo) {
                Json.jsonJalravo r = source as Json.jsonJalravo;
                Bezeichnung = r.bez;
                RegId = r.regId;
                FontChar = FontAwesome.FATrashCan;
                HasFontAwesomeIcon = !string.IsNullOrEmpty(FontChar);
                FontBackgroundColor = ThemeColor.Instance.ColorPrimary;
                // When scans is null or empty, ScanList is not reassigned. A fresh item keeps
                // null, and a reloaded item keeps its earlier list.
                if (r.scans != null && r.scans.Count > 0) {
                    ScanList = new List<jalravoScanItem>();
                    foreach (Json.jsonJalravoScan s in r.scans) {
                        jalravoScanItem si = new jalravoScanItem();
                        // Each child gets the parent's jsonIsList flag. Nothing checks whether the
                        // child loaded, so every entry is added to the list.
                        si.loadFromJson(Gnr, jsonIsList, s);
                        ScanList.Add(si);
                    }
                }
                return true;
            }
            return false;
        }
    }
}
