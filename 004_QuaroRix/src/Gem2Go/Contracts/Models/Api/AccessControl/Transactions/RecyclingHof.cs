/*
 * Holds a nullable id and a name; TransactionsData uses it as Terminal.
 */
namespace Gem2Go.Contracts.Models.Api.AccessControl.Transactions;

public sealed class RecyclingHof
{
    public int? Id { get; set; }
    public string Name { get; set; }
}
