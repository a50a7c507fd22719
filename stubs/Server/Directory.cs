// Stand-in server: the directory and weather requests whose detailonr names no entry of the file.
using System.Text.Json.Nodes;

namespace Gem2Go.StandIn;

public sealed partial class StandInServer
{
    /// <summary>
    /// gslist's detailonr is an industry (the id of a branchenlist entry): the businesses listed
    /// under it in their branchenfilter. The weather is the municipality's: its detailonr (0 from
    /// the start page's badge) picks nothing. Clears detail where it names no entry.
    /// </summary>
    static IEnumerable<JsonNode> DirectoryFilter(string type, IEnumerable<JsonNode> items, ref string detail)
    {
        string branche = detail;
        if (type == "wetter") { detail = null; }
        if (type != "gslist" || string.IsNullOrEmpty(branche)) { return items; }
        detail = null;
        return items.Where(i => i["branchenfilter"] is JsonArray b && b.Any(x => Str(x, "id") == branche));
    }
}
