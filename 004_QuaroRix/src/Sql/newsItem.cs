/*
 * Copies one news entry from a jsonNewsListItem into bindable properties. It hands itemBase its
 * title, preview-text subtitle, image URL and date. On load it classifies the image's shape from
 * its width and height, and it sets the formatted date only when the JSON's showdate flag is set.
 * SenderItem is not filled by loadJsonData and keeps whatever other code assigns.
 */
using QuaroRix.Json;
using System;
using System.Collections.Generic;

namespace QuaroRix.Sql
{
    /// <summary>
    /// One news entry: the headline is the title, the preview text the subtitle, the date shown
    /// only when the server asks for it.
    /// </summary>
    public class newsItem : itemBase
    {
        private string _Bezeichnung;
        private string _NewsText;
        private string _VorschauText;
        private DateTime _Datum;
        private string _ExternalLink;
        private int _IsRss;
        private string _RssLink;
        private string _BildUrl;
        private string _Datei;
        private string _DateiSize;
        private string _DateiBez;
        private string _DateiExtension;
        private string _Objekttypbez;
        private int _Extrapiwikid;
        private string _Piwikortname;
        private List<int> _Interessen;
        private string _P;
        private string _PLogo;
        private itemBase _SenderItem;

        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public string NewsText { get => _NewsText; set => SetProperty(ref _NewsText, value); }
        public string VorschauText { get => _VorschauText; set => SetProperty(ref _VorschauText, value); }
        public DateTime Datum { get => _Datum; set => SetProperty(ref _Datum, value); }
        public string ExternalLink { get => _ExternalLink; set => SetProperty(ref _ExternalLink, value); }
        public int IsRss { get => _IsRss; set => SetProperty(ref _IsRss, value); }
        public string RssLink { get => _RssLink; set => SetProperty(ref _RssLink, value); }
        public string BildUrl { get => _BildUrl; set => SetProperty(ref _BildUrl, value); }
        public string Datei { get => _Datei; set => SetProperty(ref _Datei, value); }
        public string DateiSize { get => _DateiSize; set => SetProperty(ref _DateiSize, value); }
        public string DateiBez { get => _DateiBez; set => SetProperty(ref _DateiBez, value); }
        public string DateiExtension { get => _DateiExtension; set => SetProperty(ref _DateiExtension, value); }
        public string Objekttypbez { get => _Objekttypbez; set => SetProperty(ref _Objekttypbez, value); }
        public int Extrapiwikid { get => _Extrapiwikid; set => SetProperty(ref _Extrapiwikid, value); }
        public string Piwikortname { get => _Piwikortname; set => SetProperty(ref _Piwikortname, value); }
        public List<int> Interessen { get => _Interessen; set => SetProperty(ref _Interessen, value); }
        public string P { get => _P; set => SetProperty(ref _P, value); }
        public string PLogo { get => _PLogo; set => SetProperty(ref _PLogo, value); }
        public itemBase SenderItem { get => _SenderItem; set => SetProperty(ref _SenderItem, value); }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            return VorschauText;
        }

        protected override string getImage()
        {
            return BildUrl;
        }

        protected override DateTime getItemDate()
        {
            // The item date is Datum whether or not the date is shown; showdate only controls the
            // formatted date.
            return Datum;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonNewsListItem json)
            {
                Bezeichnung = json.bez;
                NewsText = json.text;
                VorschauText = json.vorschautext;
                Datum = json.datum;
                ExternalLink = json.externallink;
                IsRss = json.isrss;
                RssLink = json.rsslink;
                // The JSON photo URL becomes BildUrl, which getImage returns.
                BildUrl = json.foto;
                Datei = json.datei;
                DateiSize = json.dateisize;
                DateiBez = json.dateibez;
                DateiExtension = json.dateiextension;
                Objekttypbez = json.objekttypbez;
                Extrapiwikid = json.extrapiwikid;
                Piwikortname = json.piwikortname;
                // Interessen takes the JSON list as it is and may be null.
                Interessen = json.interessen;
                P = json.p;
                // The category text comes from json.typobez; Objekttypbez is a separate field
                // copied above.
                KategorieText = json.typobez;
                ImgW = json.imgw;
                ImgH = json.imgh;
                // Equal positive sizes give Square, a taller image gives Portrait, and anything
                // else gives Landscape. Examples: 400×400 gives Square, 300×600 Portrait and
                // 800×450 Landscape. 0×0 fails ImgW > 0 and is not taller, so an image without
                // known sizes counts as Landscape, while 0×200 counts as Portrait.
                eImageAspect = ImgW > 0 && ImgW == ImgH ? ImageAspect.Square : (ImgH > ImgW ? ImageAspect.Portrait : ImageAspect.Landscape);
                // Datum is stored in every case, but this method calls SetFormattedDate only when
                // showdate is true.
                if (json.showdate) { SetFormattedDate(json.datum); }
                return true;
            }

            // Any other source type returns false and leaves the item unchanged.
            return false;
        }
    }
}
