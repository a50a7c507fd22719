/*
 * Declares an empty Message type; ApiResponse uses it for its Message property.
 */
namespace Gem2Go.Contracts.Models.Api.AccessControl._Base;

public sealed class Message
{
    public Message() { }
}
