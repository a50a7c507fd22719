/*
 * Maps a jsonBarrierefreiheit record onto an itemBase entry, putting its bez, foto and text fields
 * into Bezeichnung, Foto and Text, which then serve as title and image; no subtitle is given.
 */
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class barrierefreiheitItem : itemBase
    {
        private string _Bezeichnung;
        private string _Foto;
        private string _Text;

        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public string Foto { get => _Foto; set => SetProperty(ref _Foto, value); }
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
            return Foto;
        }

        /// <summary>
        /// Copies the three values and returns true only for a jsonBarrierefreiheit source; any
        /// other jsonDataItem returns false and leaves the item unchanged.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonBarrierefreiheit)
            {
                jsonBarrierefreiheit item = source as jsonBarrierefreiheit;
                this.Bezeichnung = item.bez;
                this.Foto = item.foto;
                this.Text = item.text;
                return true;
            }
            return false;
        }
    }
}
