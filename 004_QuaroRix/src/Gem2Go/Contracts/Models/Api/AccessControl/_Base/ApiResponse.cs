/*
 * Wraps a Data payload of type TData with a code and Message.
 */
using Newtonsoft.Json;

namespace Gem2Go.Contracts.Models.Api.AccessControl._Base;

public sealed class ApiResponse<TData>
    where TData : class, new()
{
    public long Code { get; set; }

    public Message Message { get; set; }

    public TData Data { get; set; }
}
