// Stand-in server: the waste calendar's request, which names the collection types of the chosen address.
using System.Collections.Specialized;
using System.Text.Json.Nodes;

namespace Gem2Go.StandIn;

public sealed partial class StandInServer
{
    /// <summary>
    /// The waste calendar asks "kalenderlist" with typeids (the collection types of the chosen house
    /// number): each calendar keeps only those of its entries, calendars left empty are dropped.
    /// Without typeids (or with none given) the list is served whole.
    /// </summary>
    static IEnumerable<JsonNode> CalendarFilter(string type, NameValueCollection query, IEnumerable<JsonNode> items)
    {
        string[] typeIds = (query["typeids"] ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries);
        if (type != "kalenderlist" || typeIds.Length == 0) { return items; }
        List<JsonNode> kept = new List<JsonNode>();
        foreach (JsonNode calendar in items)
        {
            if (calendar["kalenderitems"] is not JsonArray entries) { continue; }
            JsonNode[] wanted = entries.Where(e => typeIds.Contains(Str(e, "onr"))).Select(e => e.DeepClone()).ToArray();
            if (wanted.Length == 0) { continue; }
            calendar["kalenderitems"] = new JsonArray(wanted);
            kept.Add(calendar);
        }
        return kept;
    }
}
