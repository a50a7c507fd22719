using QuaroRix.Json;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace QuaroRix.Sql
{
    public class fotoinfoItem : itemBase
    {
        private string _bez;
        public string bez { get { return _bez; } set { SetProperty<string>(ref _bez, value); } }


        private string _copyright;
        public string copyright { get { return _copyright; } set { SetProperty<string>(ref _copyright, value); } }

        private string _quelle;
        public string quelle { get { return _quelle; } set { SetProperty<string>(ref _quelle, value); } }

        private string _foto;
        public string foto { get { return _foto; } set { SetProperty<string>(ref _foto, value); } }

        private string _altbez;
        public string altbez { get { return _altbez; } set { SetProperty<string>(ref _altbez, value); } }

        private string _groupbez;
        public string groupbez { get { return _groupbez; } set { SetProperty<string>(ref _groupbez, value); } }


        protected override string getTitle()
        {
            //
            // Überschrift
            //
            return copyright;
        }

        protected override string getSubTitle()
        {
            //
            // Text
            //
            return quelle;
        }

        protected override string getImage()
        {
            //
            // Bild
            //
            return foto;
        }

        /// <summary>
        /// Turns a null or empty altbez into an empty string, so callers always get a non-null alt
        /// text.
        /// </summary>
        protected string getAltText()
        {
            if (string.IsNullOrEmpty(altbez))
            {
                return "";
            }
            return altbez;
        }

        protected override string getGroupText()
        {
            return groupbez;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            // Returns false for any source that is not a jsonFotoInfo; bez is copied but not used
            // by any getter in this class.
            if (source is jsonFotoInfo)
            {
                jsonFotoInfo jsonSource = source as jsonFotoInfo;
                this.bez = jsonSource.bez;
                this.copyright = jsonSource.copyright;
                this.quelle = jsonSource.quelle;
                this.foto = jsonSource.foto;
                this.altbez = jsonSource.altbez;
                return true;
            }
            else return false;
        }
    }
}
