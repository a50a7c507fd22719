/*
 * Holds a card number in plain, hex and hashed form, plus validity strings and info text.
 */
using Newtonsoft.Json;

namespace Gem2Go.Contracts.Models.Api.AccessControl.Card;

public sealed class CardData
{
    public string CardNumber { get; set; }
    public string CardNumberHex { get; set; }
    public string CardHashed { get; set; }

    [JsonProperty("validFrom")]
    public string ValidFrom { get; set; }

    [JsonProperty("validUntil")]
    public string ValidUntil { get; set; }
    public string Info { get; set; }
    /// <summary>
    /// InfoText can only be set from inside this assembly.
    /// </summary>
    public string InfoText { get; internal set; }
}
