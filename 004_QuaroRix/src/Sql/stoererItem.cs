/*
 * Holds a record with an id, a last-viewed time and an interval, as an itemBase subclass with no
 * title, subtitle or image.
 */
#nullable disable

using QuaroRix.Json;
using System;

namespace QuaroRix.Sql
{
    public class stoererItem : itemBase
    {
        private Int32 _StoererId;
        private DateTime _Viewed;
        private Int32 _Intervall;

        public Int32 StoererId { get => _StoererId; set => SetProperty(ref _StoererId, value); }
        public DateTime Viewed { get => _Viewed; set => SetProperty(ref _Viewed, value); }
        public Int32 Intervall { get => _Intervall; set => SetProperty(ref _Intervall, value); }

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

        /// <summary>
        /// Returns true for any source without reading it, so StoererId, Viewed and Intervall are
        /// never set from JSON here.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            return true;
        }


    }
}
