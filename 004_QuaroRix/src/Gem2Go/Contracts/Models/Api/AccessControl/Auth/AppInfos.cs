/*
 * Holds app text plus three booleans telling whether capacity, postings and products are shown.
 */
namespace Gem2Go.Contracts.Models.Api.AccessControl.Auth;

public sealed class AppInfos
{
    public string Text { get; set; }
    public bool ShowCapacity { get; set; }
    public bool ShowPostings { get; set; }
    public bool ShowProducts { get; set; }
}
