/*
 * Wraps one Customer object as a response data payload.
 */
namespace Gem2Go.Contracts.Models.Api.AccessControl.Customer;

public sealed class CustomerData
{
    public Customer Customer { get; set; }
}
