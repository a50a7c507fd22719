/*
 * Maps a jsonZusatzseiteListItem onto an extra page entry whose title is Bezeichnung and image is
 * Foto. Name, photo and type text are copied on every load, but the page text is filled only on a
 * detail load.
 */
using QuaroRix.Data;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class zusatzseiteItem : itemBase
    {
        private string _Bezeichnung;
        private string _Foto;
        private string _ZusatzseiteText;
        private string _Typtext;

        public string Bezeichnung
        {
            get { return _Bezeichnung; }
            set { SetProperty(ref _Bezeichnung, value); }
        }

        public string Foto
        {
            get { return _Foto; }
            set { SetProperty(ref _Foto, value); }
        }


        public string ZusatzseiteText
        {
            get { return _ZusatzseiteText; }
            set { SetProperty(ref _ZusatzseiteText, value); }
        }


        public string Typtext
        {
            get { return _Typtext; }
            set { SetProperty(ref _Typtext, value); }
        }


        protected override string getTitle()
        {
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            return null;
        }

        /// <summary>
        /// Returns the Foto string exactly as it came from the JSON.
        /// </summary>
        protected override string getImage()
        {
            return Foto;
        }
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonZusatzseiteListItem)
            {
                jsonZusatzseiteListItem zusatzseite = source as jsonZusatzseiteListItem;

                Bezeichnung = zusatzseite.bez;

                Foto = zusatzseite.foto;
                Typtext = zusatzseite.typtext;
                
                // List loads leave ZusatzseiteText untouched, so it stays null on a new item.
                // Detail loads set it to the JSON text followed by the source HTML from
                // QuelleHtml(this).
                if (!jsonIsList)
                {
                    ZusatzseiteText = zusatzseite.text + QuaroRix.Data.Tools.QuelleHtml(this);
                }
                return true;
            }
            else return false;
        }
    }

}
