/*
 * Holds an error response's numeric code and message text.
 */
namespace Gem2Go.Contracts.Models.Api.AccessControl._Base;

public sealed class ApiErrorResponse
{
    public long Code { get; set; }
    public string Message { get; set; }
}
