/*
 * Represents a link to web content. Only the URL is taken from a jsonHtmlLink source, and it
 * doubles as the title, while the subtitle and image stay null.
 */
using System.Dynamic;
using System.Web;
using QuaroRix.Json;
using Newtonsoft.Json;
using SQLite;

namespace QuaroRix.Sql
{
    public class htmlLinkItem : itemBase
    {
        private string _Url;
        private bool _UseMauiWebview;
        private bool _IsSocialMediaLogin;
        private string _additionalHeader;

        public string Url { get { return _Url; } set { SetProperty(ref _Url, value); } }
        public bool UseMauiWebview { get { return _UseMauiWebview; } set { SetProperty(ref _UseMauiWebview, value); } }
        public bool IsSocialMediaLogin { get { return _IsSocialMediaLogin; } set { SetProperty(ref _IsSocialMediaLogin, value); } }
        /// <summary>The heading the page shows above the web content, when set.</summary>
        public string additionalHeader { get { return _additionalHeader; } set { SetProperty(ref _additionalHeader, value); } }

        protected override string getTitle()
        {
            return Url;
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
        /// UseMauiWebview, IsSocialMediaLogin and additionalHeader are not set here and keep their
        /// current values unless assigned directly.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if(source is jsonHtmlLink)
            {
                var jsonItem = (source as jsonHtmlLink);
                Url = jsonItem.url;
                return true;
            }

            // A source of any other type is rejected, and Url stays unchanged.
            return false;
        }
    }
}
