namespace Gem2Go.Contracts.Models.Api.AccessControl.Customer;

/// <summary>
/// A credit of the customer; the same values as the stored talberexCreditItem.
/// </summary>
public sealed class Credit : QuaroRix.Sql.talberexCreditItem
{
}
