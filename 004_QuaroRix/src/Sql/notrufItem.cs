/*
 * Holds one emergency-number entry whose four text fields are copied from a jsonNotrufListItem.
 * The name is the title, the phone number is the subtitle, and there is no image.
 */
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    /// <summary>
    /// One emergency number: name, phone, text and web address.
    /// </summary>
    public class notrufItem : itemBase
    {
        private string _bez;
        private string _tel;
        private string _text;
        private string _web;

        public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        public string tel { get => _tel; set => SetProperty(ref _tel, value); }
        public string text { get => _text; set => SetProperty(ref _text, value); }
        public string web { get => _web; set => SetProperty(ref _web, value); }

        protected override string getTitle()
        {
            return bez;
        }

        protected override string getSubTitle()
        {
            return tel;
        }

        protected override string getImage()
        {
            return null;
        }

        /// <summary>
        /// Returns false and changes nothing when the source is any other JSON type, so the caller
        /// can tell a mismatched record from a loaded one.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonNotrufListItem json)
            {
                bez = json.bez;
                tel = json.tel;
                text = json.text;
                web = json.web;
                return true;
            }

            return false;
        }
    }
}
