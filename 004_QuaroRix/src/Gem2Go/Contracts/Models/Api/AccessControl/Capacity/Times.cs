/*
 * Holds a Now string and one string array per day property, Sonntag through Samstag; all values
 * stay unparsed text.
 */
namespace Gem2Go.Contracts.Models.Api.AccessControl.Capacity;

public sealed class Times
{
    public string Now { get; set; }
    public string[] Sonntag { get; set; }
    public string[] Montag { get; set; }
    public string[] Dienstag { get; set; }
    public string[] Mittwoch { get; set; }
    public string[] Donnerstag { get; set; }
    public string[] Freitag { get; set; }
    public string[] Samstag { get; set; }
}
