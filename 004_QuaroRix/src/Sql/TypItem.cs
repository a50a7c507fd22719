using System;
using SQLite;
using QuaroRix;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    /// <summary>Item for storing the typ entries in the Sql 'cache'</summary>
    public class typItem : itemBase
    {
        /// <summary>Store the typ id</summary>
        private int _TypId;
        ///<inheritdoc/>
        public int TypId {
            get { return _TypId; }
            set { SetProperty(ref _TypId, value); }
        }

        /// <summary>Store the name of the typ</summary>
        private String _Bez;
        ///<inheritdoc/>
        public String Bez {
            get { return _Bez; }
            set { SetProperty(ref _Bez, value); }
        }

        /// <summary>Store additional data of the typ</summary>
        private String _ExtraData;
        ///<inheritdoc/>
        public String ExtraData {
            get { return _ExtraData; }
            set { SetProperty(ref _ExtraData, value); }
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
            if (source is jsonTyp)
            {
                var item = source as jsonTyp;
                // TypId comes from the server and is kept separate from the record's own key.
                this.TypId = item.typid;
                this.Bez = item.bez;
                // ExtraData is stored as raw text and is not parsed here.
                this.ExtraData = item.extraData;
                return true;
            }
            return false;
        }
    }
}
