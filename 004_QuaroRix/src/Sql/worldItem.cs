/*
 * Describes one tile: a short text, an optional icon image, an optional glyph and the function the
 * tile triggers, with SQLite length limits on the text columns. The JSON load copies nothing.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace QuaroRix.Sql
{
    public class worldItem : itemBase
    {
        private Data.Gem2GoHttpConnection.Gem2GoFunktion _funktion;
        private string _IconImage;
        private string _Text;
        private string _FontChar;

        /// <summary>
        /// SQLite length limits: 56 characters for the text, 1024 for the image and 6 for the
        /// glyph.
        /// </summary>
        [SQLite.MaxLength(56)]
        public string Text
        {
            get { return _Text; }
            set { SetProperty(ref _Text, value); }
        }
        
        [SQLite.MaxLength(1024)]
        public string IconImage
        {
            get { return _IconImage; }
            set { SetProperty(ref _IconImage, value); }
        }
        
        public Data.Gem2GoHttpConnection.Gem2GoFunktion KachelFunktion
        {
            get { return _funktion; }
            set { SetProperty(ref _funktion, value); }
        }
        
        [SQLite.MaxLength(6)]
        public string FontChar
        {
            get { return _FontChar; }
            set { SetProperty(ref _FontChar, value); }
        }

        /// <summary>
        /// True for any non-empty glyph, so a whitespace-only FontChar still counts as an icon.
        /// </summary>
        public bool HasFontAwesomeIcon 
        { 
            get { return !string.IsNullOrEmpty(_FontChar); } 
        }

        public bool HasIconImage
        {
            get { return !string.IsNullOrEmpty(_IconImage); }
        }



        protected override string getTitle()
        {
            return Text;
        }

        protected override string getSubTitle()
        {
            return null;
        }

        /// <summary>
        /// The image slot returns the glyph text in FontChar, not a path, so it is null when no
        /// glyph is set.
        /// </summary>
        protected override string getImage()
        {
            return FontChar;
        }
        /// <summary>
        /// Returns true for a KachelGruppeItem without reading it, so each property keeps what its
        /// setter was given.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is Json.jsonGmdKonfig.KachelGruppeItem)
                return true;
            else return false;
        }
    }
}
