/*
 * Wraps an array of Product entries as a response payload.
 */
namespace Gem2Go.Contracts.Models.Api.AccessControl.Products;

public sealed class ProductsData
{
    public Product[] Products { get; set; }
}
