/*
 * Holds one booking with its product, quantity, prices, terminal and card, community, status and
 * an optional image URL. It derives display strings, a status color, visibility flags and an image
 * size from the layout width. Unlike the other items, its properties are plain auto-properties
 * that do not go through SetProperty. loadJsonData ignores its source.
 */
using System;
using System.Text.Json.Serialization;
using QuaroRix.Json;
using Microsoft.Maui.Graphics;

namespace QuaroRix.Sql
{
    public class talberexTransactionItem : itemBase
    {
        public int Id { get; set; }
        public DateTimeOffset DateTime { get; set; }

        public string ProductName { get; set; }
        public string ProductUnit { get; set; }
        public string ProductUnitShort { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public double PricePre { get; set; }
        public string Currency { get; set; }


        public string Note { get; set; }
        public string Alibi { get; set; }
        public int? TerminalId { get; set; }
        public string TerminalName { get; set; }
        public string CardNumber { get; set; }


        public string CommunityName { get; set; }


        public string Status { get; set; }

        public string ImgUrl { get; set; }

        public string QuantityWithUnit => $"{Quantity} {ProductUnitShort}";
        public string PriceUnit => $"{Price} {Currency}";
        /// <summary>
        /// Price is treated as a unit price: 0.35 times a quantity of 12 gives 4.2.
        /// </summary>
        public double PriceTotal => Price * Quantity;
        /// <summary>
        /// Uses the invariant culture with at most two decimals, so 4.2 becomes "4.2 EUR" under any
        /// culture. PriceUnit, by contrast, uses the current culture.
        /// </summary>
        public string PriceTotalUnit => (PriceTotal).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + " " + Currency;

        public Color StatusColor
        {
            get
            {
                // Exact, case-sensitive match. Null and any other status show LightSlateGray.
                if (Status == "Gebucht")
                {
                    return Microsoft.Maui.Graphics.Colors.Green;
                }
                else
                {
                    return Microsoft.Maui.Graphics.Colors.LightSlateGray;
                }
            }

        }

        public string NoteText => Note ?? string.Empty;
        /// <summary>
        /// A null Note counts as empty, so it hides the notes.
        /// </summary>
        public bool NotesVisible => !string.IsNullOrEmpty(NoteText);
        public bool BildUrlVisible => !string.IsNullOrEmpty(ImgUrl);

        /// <summary>
        /// A quarter of the current layout width; the cast to int drops any fraction.
        /// </summary>
        public int BildSize => (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor / 4);

        protected override string getTitle()
        {
            return Id.ToString();
        }

        protected override string getSubTitle()
        {
            // Joined with an en dash, for example "12 kWh – 4.2 EUR".
            return QuantityWithUnit + " – " + PriceTotalUnit;
        }

        protected override string getImage()
        {
            return ImgUrl;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            return true;
        }

    }
}
