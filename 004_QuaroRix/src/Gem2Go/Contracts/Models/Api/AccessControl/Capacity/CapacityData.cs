/*
 * Wraps an array of Capacity entries as a response payload.
 */
namespace Gem2Go.Contracts.Models.Api.AccessControl.Capacity;

public sealed class CapacityData
{
    public Capacity[] Capacity { get; set; }
}
