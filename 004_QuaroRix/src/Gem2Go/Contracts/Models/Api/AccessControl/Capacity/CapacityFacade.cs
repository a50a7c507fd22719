namespace Gem2Go.Contracts.Models.Api.AccessControl.Capacity;

/// <summary>
/// A capacity of the API as shown on the dashboard: the values of the stored talberexCapacityItem
/// (free places, load, opening state) with the capacity it was made from.
/// </summary>
public sealed class CapacityFacade : QuaroRix.Sql.talberexCapacityItem
{
    public CapacityFacade(Capacity capacity)
    {
        Capacity = capacity;
        Location = capacity.Location;
        Max = capacity.Max;
        Used = capacity.Used;
        Status = capacity.Status;
        ColorHex = capacity.Color;
        Times = capacity.Times;
    }

    public Capacity Capacity { get; }
}
