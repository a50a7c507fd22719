/*
 * Declares an empty Error type with only a public parameterless constructor.
 */
namespace Gem2Go.Contracts.Models.Api.AccessControl._Base;

public sealed class Error
{
    public Error() { }
}
