using System;
using SQLite;
using QuaroRix;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    /// <summary>Item for storing the typo entries in the Sql 'cache'</summary>
    public class typoItem : itemBase
    {
        /// <summary>Store the name of the typo</summary>
        private String _Bez;
        ///<inheritdoc/>
        public String Bez {
            get { return _Bez; }
            set { SetProperty(ref _Bez, value); }
        }

        /// <summary>Store the sort order of the typo</summary>
        private int _Reihung;
        ///<inheritdoc/>
        public int Reihung {
            get { return _Reihung; }
            set { SetProperty(ref _Reihung, value); }
        }

        ///<inheritdoc/>
        protected override String getTitle()
        {
            return Bez;
        }

        ///<inheritdoc/>
        protected override String getSubTitle()
        {
            return null;
        }

        ///<inheritdoc/>
        protected override String getImage()
        {
            return null;
        }

        ///<inheritdoc/>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            // Only a typo list JSON fills this record. For other types it returns false.
            if (source is jsonTypoListItem)
            {
                var item = source as jsonTypoListItem;
                this.Bez = item.bez;
                // Reihung keeps the server sort order. Callers sort by it, not by Bez.
                this.Reihung = item.reihung;
                return true;
            }
            return false;
        }
    }
}
