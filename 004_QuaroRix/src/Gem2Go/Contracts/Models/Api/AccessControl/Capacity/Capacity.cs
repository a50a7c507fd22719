/*
 * Describes one location's capacity: maximum, used count, status text, color and per-day times.
 */
using QuaroRix.Sql;

namespace Gem2Go.Contracts.Models.Api.AccessControl.Capacity;

public sealed class Capacity
{
    public string Location { get; set; }
    public int Max { get; set; }
    public int Used { get; set; }
    public string Status { get; set; }
    public string Color { get; set; }
    public Times Times { get; set; }
}
