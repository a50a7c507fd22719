using QuaroRix.Json;

namespace QuaroRix.Sql
{
    /// <summary>
    /// The notice a page shows for a function that is not available here: a title and a text.
    /// </summary>
    public class notAvailable : itemBase
    {
        private string _Bezeichnung;
        private string _Text;

        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public string Text { get => _Text; set => SetProperty(ref _Text, value); }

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

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonNotAvailable json)
            {
                Bezeichnung = json.bez;
                Text = json.text;
                return true;
            }

            return false;
        }
    }
}
