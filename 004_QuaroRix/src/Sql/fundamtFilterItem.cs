/*
 * Holds one lost-and-found type for filtering, made of an id, a name used as the title and a
 * VorgaengerId, all copied from a jsonFundamtTyp. It has no subtitle or image.
 */
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    public class fundamtFilterItem : itemBase
    {
        private int _TypId;
        public int TypId { get { return _TypId; } set { SetProperty<int>(ref _TypId, value); } }
        private string _Bezeichnung;
        public string Bezeichnung { get { return _Bezeichnung; } set { SetProperty<string>(ref _Bezeichnung, value); } }

        /// <summary>
        /// Filled from the source's vorgaengertypid; stays 0 until a load or direct assignment sets
        /// it.
        /// </summary>
        private int _VorgaengerId;
        public int VorgaengerId { get { return _VorgaengerId; } set { SetProperty<int>(ref _VorgaengerId, value); } }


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
            // Any other source type returns false and leaves all three values unchanged.
            if (source is jsonFundamtTyp)
            {
                jsonFundamtTyp jsonSource = source as jsonFundamtTyp;
                this.TypId = jsonSource.typid;
                this.Bezeichnung = jsonSource.bez;
                this.VorgaengerId = jsonSource.vorgaengertypid;
                return true;
            }
            else return false;
        }
    }
}
