/*
 * Holds a product's name, unit, regular and business prices, and currency.
 */
namespace Gem2Go.Contracts.Models.Api.AccessControl.Products;

public sealed class Product
{
    public string Name { get; set; }
    public string Unit { get; set; }
    public double Price { get; set; }
    public double PriceBusiness { get; set; }
    public string Currency { get; set; }
    
    /// <summary>
    /// A null currency leaves a trailing space: Price 3 with no currency gives "3 ".
    /// </summary>
    public string PriceUnit => $"{Price} {Currency ?? ""}";
    public string PriceBusinessUnit => $"{PriceBusiness} {Currency ?? ""}";
}
