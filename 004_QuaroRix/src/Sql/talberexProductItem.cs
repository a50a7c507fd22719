/*
 * Holds a product's name, unit, consumer and business prices and currency, and formats each price
 * together with the currency for display. The title is the name and the subtitle is the unit.
 * loadJsonData ignores its source, so values are assigned directly.
 */
using QuaroRix.Json;
using Microsoft.Maui.Graphics;

namespace QuaroRix.Sql
{
    public class talberexProductItem : itemBase
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            set { this.SetProperty(ref this._name, value); }
        }

        private string _unit;
        public string Unit
        {
            get { return _unit; }
            set { this.SetProperty(ref this._unit, value); }
        }

        private double _price;
        public double Price
        {
            get { return _price; }
            set { this.SetProperty(ref this._price, value); }
        }

        private double _priceBusiness;
        public double PriceBusiness
        {
            get { return _priceBusiness; }
            set { this.SetProperty(ref this._priceBusiness, value); }
        }

        private string _currency;
        public string Currency
        {
            get { return _currency; }
            set { this.SetProperty(ref this._currency, value); }
        }

        /// <summary>
        /// Uses the current culture's default number format. For example, 0.35 with "EUR" gives
        /// "0.35 EUR", and a null currency leaves a trailing space.
        /// </summary>
        public string PriceUnit => $"{Price} {Currency ?? ""}";


        /// <summary>
        /// Formatted the same way as PriceUnit, but from PriceBusiness.
        /// </summary>
        public string PriceBusinessUnit => $"{PriceBusiness} {Currency ?? ""}";

        protected override string getTitle()
        {
            return Name ?? string.Empty;
        }

        protected override string getSubTitle()
        {
            return Unit ?? string.Empty;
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
