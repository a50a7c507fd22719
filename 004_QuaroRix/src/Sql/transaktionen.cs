/*
 * Holds one transaction entry in the cache, filled by loadJsonData from a
 * jsonPcardTransactionListItem. Unlike the other items, its data properties are plain
 * auto-properties, so assignments bypass SetProperty. Title, subtitle and image all return null.
 */
using System;
using SQLite;
using QuaroRix;
using QuaroRix.Json;

namespace QuaroRix.Sql
{
    /// <summary>Item for storing the trasanction in the Sql 'cache'</summary>
    public class transaktionen : itemBase
    {
        /// <inheritdoc/>
        public string Transaktionsnummer { get; set; }

        /// <inheritdoc/>
        public int Praemie { get; set; }

        /// <inheritdoc/>
        public string PraemieBez { get; set; }

        /// <inheritdoc/>
        public DateTime Transaktionstarted { get; set; }

        /// <inheritdoc/>
        public int UserOnr { get; set; }

        /// <inheritdoc/>
        public int FahrgastOnr { get; set; }

        /// <inheritdoc/>
        [Ignore]
        public DateTime TransaktionstartedLocalDate
        {
            get
            {
                // Returns the stored start time as it is, with no time zone conversion here.
                // [Ignore] keeps it from being stored as a second column.
                return this.Transaktionstarted;
            }
        }

        ///<inheritdoc/>
        protected override String getImage()
        {
            return null;
        }

        ///<inheritdoc/>
        protected override String getSubTitle()
        {
            return null;
        }

        ///<inheritdoc/>
        protected override String getTitle()
        {
            return null;
        }


        ///<inheritdoc/>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            // Any other source type returns false and leaves all six fields untouched.
            if (source is jsonPcardTransactionListItem)
            {
                var item = source as jsonPcardTransactionListItem;
                this.Transaktionsnummer = item.transaktionsnummer;
                this.Praemie = item.praemie;
                this.PraemieBez = item.praemieBez;
                // The JSON field started feeds Transaktionstarted, and through it
                // TransaktionstartedLocalDate.
                this.Transaktionstarted = item.started;
                this.FahrgastOnr = item.fahrgastOnr;
                this.UserOnr = item.userOnr;

                return true;
            }
            return false;
        }

    }

}
