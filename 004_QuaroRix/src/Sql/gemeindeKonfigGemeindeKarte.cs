/*
 * Holds the map-card configuration. Its stored columns, its '#'-split StartseitenBilderList cache
 * and its gray-fallback GetBackgroundColor are the same as in gemeindeKonfigGemCard. The one
 * difference is that loadJsonData accepts a jsonGmdKonfig.Gemeindekarte and copies only its
 * headertitle. The remaining stored values are never set from JSON here.
 */
using QuaroRix.Json;
using Microsoft.Maui.Graphics;
using SQLite;

namespace QuaroRix.Sql
{
    public class gemeindeKonfigGemeindeKarte : itemBase
    {
        private string _HeaderTitle;
        /// <summary>
        /// SQLite-net caps this column at 56 characters.
        /// </summary>
        [MaxLength(56)]
        public string HeaderTitle
        {
            get { return _HeaderTitle; }
            set { SetProperty(ref _HeaderTitle, value); }
        }

        private string _StartImage;
        /// <summary>
        /// SQLite-net caps this column at 1024 characters.
        /// </summary>
        [MaxLength(1024)]
        public string StartImage
        {
            get { return _StartImage; }
            set { SetProperty(ref _StartImage, value); }
        }

        private string _BackgroundColor;
        /// <summary>
        /// The colour is stored as text, and only GetBackgroundColor converts it, through getColor.
        /// </summary>
        public string BackgroundColor
        {
            get { return _BackgroundColor; }
            set { SetProperty(ref _BackgroundColor, value); }
        }

        private string _MenuTextColor;
        public string MenuTextColor
        {
            get { return _MenuTextColor; }
            set { SetProperty(ref _MenuTextColor, value); }
        }

        private DateTime _LastModifyDate;
        public DateTime LastModifyDate
        {
            get { return _LastModifyDate; }
            set { SetProperty(ref _LastModifyDate, value); }
        }

        private int _NrOfHighlightEntries;
        public int NrOfHighlightEntries
        {
            get { return _NrOfHighlightEntries; }
            set { SetProperty(ref _NrOfHighlightEntries, value); }
        }

        private int _StartseitenInterval;
        public int StartseitenInterval
        {
            get { return _StartseitenInterval; }
            set { SetProperty(ref _StartseitenInterval, value); }
        }

        /// <summary>
        /// This holds several image entries packed into one '#'-separated string, which
        /// StartseitenBilderList unpacks.
        /// </summary>
        private string _StartseitenBilder;
        public string StartseitenBilder
        {
            get { return _StartseitenBilder; }
            set { SetProperty(ref _StartseitenBilder, value); }
        }

        private string _LightTextColor;
        public string LightTextColor
        {
            get { return _LightTextColor; }
            set { SetProperty(ref _LightTextColor, value); }
        }

        private string _DarkTextColor;
        public string DarkTextColor
        {
            get { return _DarkTextColor; }
            set { SetProperty(ref _DarkTextColor, value); }
        }


        private List<fotoinfoItem> _StartseitenBilderList;
        /// <summary>
        /// [Ignore] keeps this property out of the table, because it is derived from
        /// StartseitenBilder.
        /// </summary>
        [Ignore]
        public List<fotoinfoItem> StartseitenBilderList
        {
            get
            {
                // The list is built on the first read and cached after that. Setting
                // StartseitenBilder later does not rebuild it.
                if (_StartseitenBilderList == null)
                {
                    if (StartseitenBilder != null && !string.IsNullOrEmpty(StartseitenBilder))
                    {
                        _StartseitenBilderList = new List<fotoinfoItem>();
                        // Split keeps empty pieces. "x#y" gives two photos, while a doubled or
                        // trailing '#' also adds an entry whose foto is empty.
                        var list = StartseitenBilder.Split('#');
                        foreach (string item in list)
                        {
                            _StartseitenBilderList.Add(new fotoinfoItem() { foto = item });
                        }
                    }
                    else
                    {
                        // When there are no images the result is an empty list, so the getter
                        // never returns null.
                        _StartseitenBilderList = new List<fotoinfoItem>();
                    }
                }

                return _StartseitenBilderList;
            }
        }
        /// <summary>
        /// The title comes from HeaderTitle. There is no subtitle or image for this card.
        /// </summary>
        protected override string getTitle() { return HeaderTitle; }

        protected override string getSubTitle() { return null; }

        protected override string getImage()
        {
            return null;
        }

        [Ignore]
        public Color GetBackgroundColor
        {
            get
            {
                var c = getColor(BackgroundColor);
                // When getColor yields Transparent, Gray is returned instead, so this property
                // never returns Transparent.
                if (c == Colors.Transparent)
                {
                    return Colors.Gray;
                }

                return c;
            }
        }

        /// <summary>
        /// Only a jsonGmdKonfig.Gemeindekarte is accepted, and jsonIsList is not used. Any other
        /// source returns false and leaves every property unchanged.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonGmdKonfig.Gemeindekarte)
            {
                jsonGmdKonfig.Gemeindekarte item = source as jsonGmdKonfig.Gemeindekarte;

                HeaderTitle = item.headertitle;
                return true;
            }
            return false;
        }
    }
}
