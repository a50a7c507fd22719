/*
 * Holds an entry made of a Bezeichnung and a Text, filled from a Json.jsonFaqListItem.
 * loadJsonData copies both fields and returns true only for that source type; any other source
 * leaves the item unchanged and returns false. The title hook returns Bezeichnung, while the
 * subtitle and image hooks return null.
 */
namespace QuaroRix.Sql
{
    public class faqItem : itemBase
    {
        #region properties
        private string _Bezeichnung;
        public string Bezeichnung
        {
            get { return _Bezeichnung; }
            set { SetProperty(ref _Bezeichnung, value); }
        }

        private string _Text;
        public string Text
        {
            get { return _Text; }
            set { SetProperty(ref _Text, value); }
        }
        #endregion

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

        protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
        {
            if (source is Json.jsonFaqListItem)
            {
                var favorit = source as Json.jsonFaqListItem;
                Bezeichnung = favorit.bez;
                Text = favorit.text;
                return true;
            }

            return false;
        }



    }
}
