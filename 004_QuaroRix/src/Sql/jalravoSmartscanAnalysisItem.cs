/*
 * Holds the smartscan analysis of one measurement: the percentage not allowed and a breakdown of
 * pixels by fraction. loadJsonData copies a jsonJalravoSmartscanAnalysis. It turns each PixelCount
 * entry into a jalravoFractionPixelItem, in source order and under this item's Gnr.
 */
using System.Collections.Generic;
using QuaroRix.Json;

namespace QuaroRix.Sql {
    public class jalravoSmartscanAnalysisItem : itemBase {

        #region properties

        int _PercentageNotAllowed;
        public int PercentageNotAllowed {
            get { return _PercentageNotAllowed; }
            set { SetProperty(ref _PercentageNotAllowed, value); }
        }

        List<jalravoFractionPixelItem> _JalravoFractionPixelItems;
        public List<jalravoFractionPixelItem> JalravoFractionPixelItems {
            get { return _JalravoFractionPixelItems; }
            set { _JalravoFractionPixelItems = value; }
        }

        #endregion

        protected override string getTitle() {
            return null;
        }

        protected override string getSubTitle() {
            return null;
        }

        protected override string getImage() {
            return null;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source) {
            if (source is Json.jsonJalravoSmartscanAnalysis) {
                Json.jsonJalravoSmartscanAnalysis s = source as Json.jsonJalravoSmartscanAnalysis;
                // The percentage is copied as given; no range is enforced here.
                PercentageNotAllowed = s.PercentageNotAllowed;
                // Cleared first, so a reload without PixelCount leaves null rather than the
                // previous list. An empty PixelCount gives an empty list, not null.
                JalravoFractionPixelItems = null;
                if (s.PixelCount != null) {
                    JalravoFractionPixelItems = new List<jalravoFractionPixelItem>();
                    foreach (Json.jsonJalravoFractionPixel p in s.PixelCount) {
                        jalravoFractionPixelItem ps = new jalravoFractionPixelItem();
                        ps.loadFromJson(Gnr, jsonIsList, p);
                        JalravoFractionPixelItems.Add(ps);
                    }

                }
                return true;
            }
            return false;
        }

    }
}
