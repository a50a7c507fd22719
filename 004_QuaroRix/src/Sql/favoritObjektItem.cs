/*
 * Holds a Bezeichnung and an integer Funktiontypid, filled from a Json.jsonFavoritObjekt.
 * loadJsonData copies bez, passes objekttyp through getFunktionTypid and returns true; any other
 * source type returns false and changes nothing. The title hook returns Bezeichnung, and the
 * subtitle and image hooks return null.
 */
namespace QuaroRix.Sql
{
    public class favoritObjektItem : itemBase
    {
        #region properties
        private string _Bezeichnung;
        public string Bezeichnung
        {
            get { return _Bezeichnung; }
            set { SetProperty(ref _Bezeichnung, value); }
        }
        public int _Funktiontypid;
        public int Funktiontypid
        {
            get { return _Funktiontypid; }
            set { SetProperty(ref _Funktiontypid, value); }
        }
        #endregion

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
            return null;
        }

        protected override bool loadJsonData(bool jsonIsList, Json.jsonDataItem source)
        {
            if(source is Json.jsonFavoritObjekt)
            {
                var favorit = source as Json.jsonFavoritObjekt;
                Bezeichnung = favorit.bez;
                Funktiontypid = getFunktionTypid(favorit.objekttyp);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns 0 for every objekttyp, null included, so Funktiontypid is 0 after each load.
        /// </summary>
        private int getFunktionTypid(string objekttyp)
        {
            return 0;
        }

    }
}
