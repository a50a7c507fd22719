/*
 * Holds one transaction row and derives display values from it: unit texts, a total price, a
 * status color, visibility flags and an image size. Derived values are computed anew on each read.
 */
using System;
using QuaroRix;
using Microsoft.Maui.Graphics;

namespace Gem2Go.Contracts.Models.Api.AccessControl.Transactions;

public sealed class TransactionsData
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
    public RecyclingHof Terminal { get; set; }
    public string CardNumber { get; set; }
    public string CommunityName { get; set; }
    public string Status { get; set; }
    public string ImgUrl { get; set; }
    
    public string QuantityWithUnit => $"{Quantity} {ProductUnitShort}";
    public string PriceUnit => $"{Price} {Currency}";
    /// <summary>
    /// Total is price times quantity, e.g. 2.5 × 4 = 10; PriceTotalUnit formats it with at most two
    /// decimals, so 10 shows as "10".
    /// </summary>
    public double PriceTotal => Price * Quantity;
    public string PriceTotalUnit => PriceTotal.ToString("0.##") + " " + Currency;

    public Color StatusColor
    {
        get
        {
            // Only the exact status "Gebucht" gives green; any other value, null included, gives
            // light slate gray.
            return Status == "Gebucht"? Colors.Green : Colors.LightSlateGray;
        }
    }
    
    public string NoteText
    {
        get
        {
            if(Note == null)
                return "";
            
            return Note;
        }
    }

    public bool NotesVisible
    {
        get
        {
            // True only when Note holds text, since NoteText turns null into empty.
            return !String.IsNullOrEmpty(NoteText);
        }
    }
    
    public bool BildUrlVisible
    {
        get
        {
            return !String.IsNullOrEmpty(ImgUrl);
        }
    }
    
    public int BildSize
    {
        get
        {
            // One quarter of the LayoutDimensions container width, truncated toward zero: 403
            // gives 100.
            return (int)(LayoutDimensions.Instance.appContainerWidthCurrentWithFaktor / 4);
        }
    }

}
