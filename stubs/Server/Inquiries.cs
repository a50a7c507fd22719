// Stand-in of the citizen requests a device sent (anfragelist, anfrage: "Meine Anfragen"): from the data and from what the device posted.
using System.Collections.Specialized;
using System.Globalization;
using System.Text.Json.Nodes;

namespace Gem2Go.StandIn;

public sealed partial class StandInServer
{
    /// <summary>
    /// anfragelist and anfrage answer the requests of the device in deviceId: the entries of
    /// anfrage.json sent from it (their deviceid) and the requests it posted (store/anfrage.jsonl,
    /// each numbered by its line as the post was answered, dated when it came).
    /// </summary>
    IEnumerable<JsonNode> InquiryFilter(string type, int gnr, NameValueCollection query, IEnumerable<JsonNode> items)
    {
        if (type != "anfragelist" && type != "anfrage") { return items; }
        string device = query["deviceId"];
        IEnumerable<JsonNode> posted = Stored("anfrage").Select((record, i) => (Record: record, Number: i + 1))
            .Where(r => Str(r.Record, "gnr") == gnr.ToString(CultureInfo.InvariantCulture) && Str(r.Record["fields"], "deviceid") == device)
            .Select(r => (JsonNode)new JsonObject
            {
                ["onr"] = r.Number.ToString(CultureInfo.InvariantCulture),
                ["onrgnr"] = gnr.ToString(CultureInfo.InvariantCulture),
                ["bez"] = Str(r.Record["fields"], "betreff"),
                ["text"] = Str(r.Record["fields"], "text"),
                ["datum"] = Date(r.Record, "time").ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture),
                ["typoonr"] = int.TryParse(Str(r.Record["fields"], "typoonr"), out int typo) ? typo : 0,
                ["absender"] = Str(r.Record["fields"], "name"),
                ["email"] = Str(r.Record["fields"], "email"),
                ["tel"] = Str(r.Record["fields"], "telefon"),
                ["adresse"] = Str(r.Record["fields"], "anschrift")
            });
        return items.Where(i => Str(i, "deviceid") == device).Concat(posted);
    }
}
