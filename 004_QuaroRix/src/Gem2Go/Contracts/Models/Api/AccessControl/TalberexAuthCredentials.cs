/*
 * Bundles ClientIdInt, RfId, a device id and name, an auth token with its expiry and the IsPCard
 * flag in a mutable struct. Being a struct, it is copied on assignment, so setting a property on a
 * copy leaves the original unchanged.
 */
namespace Gem2Go.Contracts.Models.Api.AccessControl;

public struct TalberexAuthCredentials
{
    /// <summary>
    /// Sets every property from its matching argument; default(TalberexAuthCredentials) skips this
    /// and leaves strings null.
    /// </summary>
    public TalberexAuthCredentials(
        int clientIdInt,
        string rfId,
        string deviceId,
        string deviceName,
        string authToken,
        DateTime authTokenExpiry,
        bool isPCard
    )
    {
        ClientIdInt = clientIdInt;
        RfId = rfId;
        DeviceId = deviceId;
        DeviceName = deviceName;
        AuthToken = authToken;
        AuthTokenExpiry = authTokenExpiry;
        IsPCard = isPCard;
    }

    public int ClientIdInt { get; set; }
    public string RfId { get; set; }
    public string DeviceId { get; set; }
    public string DeviceName { get; set; }
    public string AuthToken { get; set; }
    public DateTime AuthTokenExpiry { get; set; }
    public bool IsPCard { get; set; }
}
