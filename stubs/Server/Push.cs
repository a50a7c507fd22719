// Stand-in of push: the categories a municipality offers (getgemeindepush) from the tiles of its configuration, and notices answered read as the asking device marked them (pushgelesen).
using System.Collections.Specialized;
using System.Globalization;
using System.Text.Json.Nodes;

namespace Gem2Go.StandIn;

public sealed partial class StandInServer
{
    /// <summary>
    /// getgemeindepush?gnrs=N[&amp;kachelgid=G]: one group for N whose kacheldetail are the tiles of
    /// N's gmdconfigx groups that have a function type (one tile when kachelgid names it), each
    /// with its label, group name, function type, position and tile id.
    /// </summary>
    JsonNode GemeindePush(NameValueCollection query)
    {
        if (!int.TryParse(query["gnrs"] ?? query["gnr"], out int gnr)) { return null; }
        string file = Path.Combine(dataDir, gnr.ToString(CultureInfo.InvariantCulture), "gmdconfigx.json");
        if (!File.Exists(file)) { return null; }

        string kachelgid = query["kachelgid"];
        bool oneTile = !string.IsNullOrEmpty(kachelgid) && kachelgid != Guid.Empty.ToString();
        JsonArray tiles = new JsonArray();
        foreach (JsonNode group in JsonNode.Parse(File.ReadAllText(file))["gruppen"] as JsonArray ?? new JsonArray())
        {
            foreach (JsonNode tile in group?["funktionen"] as JsonArray ?? new JsonArray())
            {
                if (Int(tile, "funktiontypid") <= 0 || (oneTile && !string.Equals(Str(tile, "kachelgid"), kachelgid, StringComparison.OrdinalIgnoreCase))) { continue; }
                tiles.Add(new JsonObject
                {
                    ["bez"] = Str(tile, "icontext"),
                    ["icontext"] = Str(tile, "icontext"),
                    ["gruppenName"] = Str(group, "bez"),
                    ["funktiontypid"] = Int(tile, "funktiontypid"),
                    ["position"] = Int(tile, "position"),
                    ["kachelgid"] = Str(tile, "kachelgid"),
                    ["kachelGid"] = Str(tile, "kachelgid")
                });
            }
        }
        return new JsonArray(new JsonObject { ["gnr"] = gnr, ["kacheldetail"] = tiles });
    }

    /// <summary>
    /// notification answers gelesen on each notice whose msgid the device in deviceId marked read
    /// (store/pushgelesen.jsonl, its fields msgid and deviceid).
    /// </summary>
    IEnumerable<JsonNode> NotificationFilter(string type, NameValueCollection query, IEnumerable<JsonNode> items)
    {
        if (type != "notification") { return items; }
        HashSet<string> read = Stored("pushgelesen").Select(r => r["fields"]).Where(f => Str(f, "deviceid") == query["deviceId"])
            .Select(f => Str(f, "msgid")).ToHashSet(StringComparer.OrdinalIgnoreCase);
        return items.Select(i => { i["gelesen"] = read.Contains(Str(i, "msgid") ?? ""); return i; });
    }
}
