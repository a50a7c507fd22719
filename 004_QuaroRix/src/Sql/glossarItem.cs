/*
 * Holds a glossary entry that loadJsonData fills by copying five fields from a jsonGlossar. The
 * entry shows Bez as its title and the data-source name as its subtitle, and it has no image.
 */
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class glossarItem : itemBase
    {
        private string _Bez;
        private string _Text;
        private string _Link;
        private int _DatenquelleId;
        private string _DatenquelleBez;

        public string Bez
        {
            get { return _Bez; }
            set { SetProperty(ref _Bez, value); }
        }

        public string Text
        {
            get { return _Text; }
            set { SetProperty(ref _Text, value); }
        }

        public string Link
        {
            get { return _Link; }
            set { SetProperty(ref _Link, value); }
        }
        public int DatenquelleId
        {
            get { return _DatenquelleId; }
            set { SetProperty(ref _DatenquelleId, value); }
        }

        public string DatenquelleBez
        {
            get { return _DatenquelleBez; }
            set { SetProperty(ref _DatenquelleBez, value); }
        }

        protected override string getTitle()
        {
            return Bez;
        }

        protected override string getSubTitle()
        {
            // An empty name is turned into null, so callers get either null or non-empty text.
            if(string.IsNullOrEmpty(DatenquelleBez))
            {
                return null;
            }
            return DatenquelleBez;
        }

        protected override string getImage()
        {
            return null;
        }

        /// <summary>
        /// jsonIsList is not used. A source that is not a jsonGlossar returns false and leaves the
        /// fields unchanged.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonGlossar)
            {
                var item = source as jsonGlossar;
                Bez = item.bez;
                Text = item.text;
                Link = item.link;
                DatenquelleId = item.datenquelleid;
                DatenquelleBez = item.datenquellebez;

                return true;
            }

            return false;
        }
    }
}
