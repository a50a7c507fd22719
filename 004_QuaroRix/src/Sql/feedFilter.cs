/*
 * Carries two id lists, integer UIds and string FIds, taken from a Json.jsonFeedFilter.
 * loadJsonData assigns both source lists to the properties without checking them, so nulls pass
 * through, and returns true; any other source type returns false and leaves the lists unchanged.
 * The title, subtitle and image hooks all return null.
 */
using System.Collections.Generic;

namespace QuaroRix.Sql
{
    public class feedFilter : itemBase
    {
        #region properties
        private List<int> _UIds;
        public List<int> UIds
        {
            get { return _UIds; }
            set { SetProperty(ref _UIds, value); }
        }
        private List<string> _FIds;
        public List<string> FIds
        {
            get { return _FIds; }
            set { SetProperty(ref _FIds, value); }
        }
        #endregion

        protected override string getTitle()
        {
            return null;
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
            if (source is Json.jsonFeedFilter)
            {
                var favorit = source as Json.jsonFeedFilter;
                UIds = favorit.UIds;
                FIds = favorit.FIds;
                return true;
            }

            return false;
        }



    }
}
