/*
 * Holds a customer's ids, address parts, community and credit entries, plus formatted address
 * strings.
 */
namespace Gem2Go.Contracts.Models.Api.AccessControl.Customer;

public sealed class Customer
{
    public long Id { get; set; }
    public long InternalId { get; set; }
    public string AddressStreet { get; set; }
    public long AddressStreetNumber { get; set; }
    public long AddressZip { get; set; }
    public string AddressCity { get; set; }
    public string AddressCountry { get; set; }
    public string Community { get; set; }
    public Credit[] Credit { get; set; }

    /// <summary>
    /// Zero or negative zips show as empty text; 1010 becomes "1010".
    /// </summary>
    public string AddressZipString => AddressZip > 0 ? AddressZip.ToString() : "";
    /// <summary>
    /// The space stays even when the number is 0: street "Weg" with 0 gives "Weg ".
    /// </summary>
    public string AddressWithNumber => AddressStreet + " " + (AddressStreetNumber > 0 ? AddressStreetNumber.ToString() : "");
}
