/*
 * Holds an authentication error's numeric code, message and the name of the missing input.
 */
namespace Gem2Go.Contracts.Models.Api.AccessControl.Auth;

public sealed class AuthErrorResponse
{
    public long Code { get; set; }
    public string Message { get; set; }
    public string MissingInput { get; set; }
}
