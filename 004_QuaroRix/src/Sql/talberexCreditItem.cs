/*
 * Holds a customer's credit as a numeric value with a unit, a product description and an array of
 * product tokens, each wrapped in a ProduktToken. The string and array fields start empty rather
 * than null.
 */
using QuaroRix.Data;
using QuaroRix.Json;
using Microsoft.Maui.Graphics;
using System;

namespace QuaroRix.Sql
{
    public class talberexCreditItem : BindableBase
    {
        private string _unit = string.Empty;
        public string Unit
        {
            get { return _unit; }
            set { this.SetProperty(ref this._unit, value); }
        }

        private double _value;
        public double Value
        {
            get { return _value; }
            set { this.SetProperty(ref this._value, value); }
        }
        /// <summary>
        /// Uses the current culture's default number format. For example, 12.5 with "kWh" becomes
        /// "12.5 kWh", or "12,5 kWh" under a German culture.
        /// </summary>
        public string ValueWithUnit => $"{Value} {Unit}";


        private string _products = string.Empty;
        public string Products
        {
            get { return _products; }
            set { this.SetProperty(ref this._products, value); }
        }




        private ProduktToken[] _productTokens = Array.Empty<ProduktToken>();
        public ProduktToken[] ProductTokens
        {
            get { return _productTokens; }
            set { this.SetProperty(ref this._productTokens, value); }
        }

    }

    public class ProduktToken : BindableBase
    {
        private string _token = string.Empty;
        public string Token
        {
            get { return _token; }
            set { this.SetProperty(ref this._token, value); }
        }

        public ProduktToken()
        {

        }
        /// <summary>
        /// Writes the field directly instead of going through SetProperty. A null argument is
        /// stored as null despite the empty-string default.
        /// </summary>
        public ProduktToken(string token)
        {
            _token = token;
        }

    }

}
