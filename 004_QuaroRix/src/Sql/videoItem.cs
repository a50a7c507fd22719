/*
 * Maps a jsonVideoItem onto an itemBase-derived item with title, text, date, video URL and web
 * URL. The title comes from bez and the subtitle from datum, and no image is ever returned.
 * loadJsonData accepts only jsonVideoItem sources and returns false otherwise.
 */
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class videoItem : itemBase
    {
        private string _bez;
        private string _text;
        private string _datum;
        private string _videourl;
        private string _weburl;

        public string bez { get => _bez; set => SetProperty(ref _bez, value); }
        public string text { get => _text; set => SetProperty(ref _text, value); }
        public string datum { get => _datum; set => SetProperty(ref _datum, value); }
        public string videourl { get => _videourl; set => SetProperty(ref _videourl, value); }
        public string weburl { get => _weburl; set => SetProperty(ref _weburl, value); }

        protected override string getTitle()
        {
            return bez;
        }
        protected override string getSubTitle()
        {
            return datum;
        }
        protected override string getImage()
        {
            return null;
        }

        /// <summary>
        /// Every field is overwritten on a successful load, and videourl and weburl are copied as
        /// delivered.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonVideoItem)
            {
                jsonVideoItem item = source as jsonVideoItem;
                bez = item.bez;
                // In detail mode, Tools.QuelleHtml(this) runs before datum and the URLs are
                // assigned from the new record.
                if (jsonIsList)
                    text = item.text;
                else
                    text = item.text + Tools.QuelleHtml(this);
                datum = item.datum;
                videourl = item.videourl;
                weburl = item.weburl;
                return true;
            }
            return false;
        }
    }
}
