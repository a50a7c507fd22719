/*
 * Holds one radius option for the lost-and-found search: a TypId and a Bezeichnung taken from a
 * jsonFundamtUmkreis, with Bezeichnung as the title and no subtitle or image.
 */
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class fundamtUmkreisItem : itemBase
    {
        private int _TypId;
        public int TypId { get { return _TypId; } set { SetProperty<int>(ref _TypId, value); } }
        private string _Bezeichnung;
        public string Bezeichnung { get { return _Bezeichnung; } set { SetProperty<string>(ref _Bezeichnung, value); } }


        protected override string getTitle()
        {
            //
            // Überschrift
            //
            return Bezeichnung;
        }

        protected override string getSubTitle()
        {
            //
            // Text
            //
            return null;
        }

        protected override string getImage()
        {
            //
            // Bild
            //
            return null;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            // Returns false and changes nothing when source is not a jsonFundamtUmkreis.
            if (source is jsonFundamtUmkreis)
            {
                jsonFundamtUmkreis jsonSource = source as jsonFundamtUmkreis;
                this.TypId = jsonSource.typid;
                this.Bezeichnung = jsonSource.bez;
                return true;
            }
            else return false;
        }


    }
}
