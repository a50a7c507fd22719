/*
 * Holds a customer's ids, postal address parts, community and credit entries, and builds display
 * strings from them. In list display, the community name is the title and the street with its
 * house number is the subtitle. Zip and street number are numeric, and a value of zero or less
 * counts as absent. loadJsonData ignores its source and always returns true, so values have to be
 * assigned directly.
 */
using QuaroRix.Json;
using Microsoft.Maui.Graphics;
using System;

namespace QuaroRix.Sql
{
    public class talberexCustomerItem : itemBase
    {
        private long _id;
        public long Id
        {
            get { return _id; }
            set { this.SetProperty(ref this._id, value); }
        }

        private long _internalId;
        public long InternalId
        {
            get { return _internalId; }
            set { this.SetProperty(ref this._internalId, value); }
        }


        private string _addressStreet = string.Empty;
        public string AddressStreet
        {
            get { return _addressStreet; }
            set { this.SetProperty(ref this._addressStreet, value); }
        }

        /// <summary>
        /// Zero or less means no house number, and AddressWithNumber then leaves it out.
        /// </summary>
        private long _addressStreetNumber;
        public long AddressStreetNumber
        {
            get { return _addressStreetNumber; }
            set { this.SetProperty(ref this._addressStreetNumber, value); }
        }

        /// <summary>
        /// Stored as a long, which cannot keep leading zeros, so a postcode beginning with 0 loses
        /// that digit here.
        /// </summary>
        private long _addressZip;
        public long AddressZip
        {
            get { return _addressZip; }
            set { this.SetProperty(ref this._addressZip, value); }
        }
        public string AddressZipString
        {
            get
            {
                // Zero or negative zip values become an empty string instead of "0".
                var zip = AddressZip <= 0 ? "" : AddressZip.ToString();
                return zip ?? "";
            }
        }

        private string _addressCity = string.Empty;
        public string AddressCity
        {
            get { return _addressCity; }
            set { this.SetProperty(ref this._addressCity, value); }
        }


        private string _addressCountry = string.Empty;
        public string AddressCountry
        {
            get { return _addressCountry; }
            set { this.SetProperty(ref this._addressCountry, value); }
        }


        private string _community = string.Empty;
        public string Community
        {
            get { return _community; }
            set { this.SetProperty(ref this._community, value); }
        }

        /// <summary>
        /// Starts as an empty array, so a customer without credits needs no null check.
        /// </summary>
        private talberexCreditItem[] _credit = Array.Empty<talberexCreditItem>();
        public talberexCreditItem[] Credit
        {
            get { return _credit; }
            set { this.SetProperty(ref this._credit, value); }
        }


        /// <summary>
        /// "Hauptstraße" with 12 becomes "Hauptstraße 12". Without a number, the result keeps a
        /// trailing space, for example "Hauptstraße ".
        /// </summary>
        public string AddressWithNumber =>
            AddressStreet + " " + (AddressStreetNumber > 0 ? AddressStreetNumber.ToString() : "");

        protected override string getTitle()
        {
            return Community ?? string.Empty;
        }

        protected override string getSubTitle()
        {
            return AddressWithNumber;
        }

        protected override string getImage()
        {
            return null;
        }

        /// <summary>
        /// Ignores the source and always reports success.
        /// </summary>
        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            return true;
        }
    }
}
