/*
 * Wraps one raw measurement of a scan: its timestamp, the smartscan image (used as the item's
 * image) and an optional nested analysis. jalravoScanItem creates it from the scan's raw field and
 * passes its Gnr on. This item in turn builds a jalravoSmartscanAnalysisItem when an analysis is
 * present.
 */
using QuaroRix.Json;

namespace QuaroRix.Sql {
    public class jalravoMeasurementItem : itemBase {

        #region properties
        long _TimeStamp;
        public long TimeStamp {
            get { return _TimeStamp; }
            set { SetProperty(ref _TimeStamp, value); }
        }

        string _SmartscanImg;
        public string SmartscanImg {
            get { return _SmartscanImg; }
            set { SetProperty(ref _SmartscanImg, value); }
        }
        jalravoSmartscanAnalysisItem _SmartscanAnalysis;
        public jalravoSmartscanAnalysisItem SmartscanAnalysis {
            get { return _SmartscanAnalysis; }
            set { _SmartscanAnalysis = value; }
        }
        #endregion

        protected override string getTitle() {
            return null;
        }

        protected override string getSubTitle() {
            return null;
        }

        protected override string getImage() {
            return SmartscanImg;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source) {
            if (source is Json.jsonJalravoMeasurement) {
                Json.jsonJalravoMeasurement s = source as Json.jsonJalravoMeasurement;
                TimeStamp = s.Timestamp;
                SmartscanImg = s.SmartscanImg;
                // SmartscanAnalysis is replaced only when the source has one. Otherwise it stays
                // null on a fresh item, or keeps the earlier analysis on a reload.
                if (s.SmartscanAnalysis != null) {
                    SmartscanAnalysis = new jalravoSmartscanAnalysisItem();
                    SmartscanAnalysis.loadFromJson(Gnr, jsonIsList, s.SmartscanAnalysis);
                }
                return true;
            }
            return false;
        }
    }
}
