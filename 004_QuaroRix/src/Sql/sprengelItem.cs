/*
 * Maps one jsonSprengelListItem onto a list item whose title is its Bezeichnung, with no subtitle
 * or image. WahlOnr is not read from the JSON; wahlItem sets it right after loading each entry, so
 * a standalone load leaves it at 0.
 */
namespace QuaroRix.Sql
{
    public class sprengelItem : itemBase
    {
        private string _Bezeichnung;
        private int _WahlOnr;

        public string Bezeichnung
        {
            get { return _Bezeichnung; }
            set { SetProperty(ref _Bezeichnung, value); }
        }

        public int WahlOnr
        {
            get { return _WahlOnr; }
            set { SetProperty(ref _WahlOnr, value); }
        }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            return null;
        }

        protected override string getImage()
        {
            return null;
        }
        /// <summary>
        /// Any other source type is rejected with false and no field is touched; onr goes into the
        /// base field as it comes.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
        {
            if (source is Json.jsonSprengelListItem)
            {
                Json.jsonSprengelListItem item = source as Json.jsonSprengelListItem;

                Bezeichnung = item.bez;
                onr = item.onr;
                return true;
            }
            return false;
        }
    }
}
