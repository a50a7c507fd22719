/*
 * Holds a single loaded text as a cached item. loadJsonData copies the text of a jsonTextListItem
 * into Text, and the title, subtitle and image hooks all return null, so Text is the only data
 * this item carries.
 */
using System;
using SQLite;
using QuaroRix;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    /// <summary>Class for LoadingText</summary>
    public class textItem : itemBase
    {
        ///<inheritdoc/>
        protected override String getTitle()
        {
            return null;
        }

        ///<inheritdoc/>
        protected override String getSubTitle()
        {
            return null;
        }

        /// <summary>Store the text</summary>
        private String _Text;
        ///<inheritdoc/>
        public String Text {
            get { return _Text; }
            set { SetProperty(ref _Text, value); }
        }


        ///<inheritdoc/>
        protected override String getImage()
        {
            return null;
        }

        ///<inheritdoc/>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonTextListItem)
            {
                var item = source as jsonTextListItem;
                this.Text = item.text;
                return true;
            }
            // Any other source type returns false and leaves Text as it was.
            return false;
        }
    }
}
