/*
 * Wraps a single AppInfos object as a response data payload.
 */
namespace Gem2Go.Contracts.Models.Api.AccessControl.Auth;

public sealed class ValidData
{
    public AppInfos AppInfos { get; set; }
}
