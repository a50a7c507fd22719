// Stand-in server: town-hall requests that name their entries by another key than detailonr, and votes.
using System.Collections.Specialized;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace Gem2Go.StandIn;

public sealed partial class StandInServer
{
    /// <summary>
    /// A notice or council resolution (amtstafelsgv, beschluessesgv) is asked for by its documentId,
    /// a life-situation page (lebenslagepage) by its lk or contentid: that entry only. The lists of
    /// a department, board or municipal facility ("personlistabteilung", "personlistgremium",
    /// "formularlistgemeindebetrieb" ...) name it in detailonr: the entries whose field of that
    /// name ("abteilung", "gremium", "gemeindebetrieb": one onr or a list of onrs) holds it.
    /// Clears detail where it names no entry. A voting's answers count the votes kept.
    /// </summary>
    IEnumerable<JsonNode> TownHallFilter(string type, NameValueCollection query, IEnumerable<JsonNode> items, ref string detail)
    {
        if (type.StartsWith("televoting", StringComparison.Ordinal)) { items = items.Select(CountVotes).ToList(); }

        foreach (string name in new[] { "documentId", "lk", "contentid" })
        {
            string value = query[name];
            if (!string.IsNullOrEmpty(value)) { items = items.Where(i => Str(i, name) == value); }
        }

        Match parent = Regex.Match(type, "list(abteilung|gremium|gemeindebetrieb)$");
        if (!parent.Success || string.IsNullOrEmpty(detail)) { return items; }
        string key = parent.Groups[1].Value, onr = detail;
        detail = null;
        return items.Where(i => i[key] is JsonArray a ? a.Any(x => x?.ToString() == onr) : Str(i, key) == onr);
    }

    /// <summary>
    /// A vote (televoting with keys: the chosen answers' onr) is kept once per voter (the device,
    /// person fields and session sent): status 0 when counted, -2 when that voter has voted on it
    /// before. A request without keys (the results) answers 0.
    /// </summary>
    JsonArray Televoting(Dictionary<string, string> form, JsonObject record)
    {
        string onr = form.GetValueOrDefault("onr"), voter = Voter(record);
        if (string.IsNullOrEmpty(form.GetValueOrDefault("keys"))) { return new JsonArray(new JsonObject { ["status"] = 0, ["success"] = true }); }
        if (Votes().Any(v => Str(v["fields"], "onr") == onr && Voter(v) == voter)) { return new JsonArray(new JsonObject { ["status"] = -2, ["success"] = false }); }
        Store("televoting", record);
        return new JsonArray(new JsonObject { ["status"] = 0, ["success"] = true });
    }

    static string Voter(JsonNode vote) =>
        string.Join("|", new[] { "deviceid", "vorname", "nachname", "plz", "ort", "strasse", "hnr", "gebdatum", "sicherheitscode" }.Select(k => Str(vote["fields"], k)).Append(Str(vote, "sessionid")));

    /// <summary>The stored votes (store/televoting.jsonl) that chose answers.</summary>
    IEnumerable<JsonNode> Votes()
    {
        return Stored("televoting").Where(v => !string.IsNullOrEmpty(Str(v["fields"], "keys"))).ToList();
    }

    /// <summary>A voting's answers count the stored votes for them on top of the counts in its file.</summary>
    JsonNode CountVotes(JsonNode voting)
    {
        if (voting["werte"] is not JsonArray answers) { return voting; }
        var chosen = Votes().Where(v => Str(v["fields"], "onr") == Str(voting, "onr")).SelectMany(v => Str(v["fields"], "keys").Split(',')).ToList();
        foreach (JsonNode answer in answers)
        {
            int stored = answer["anzahl"] is JsonValue n && n.TryGetValue(out int a) ? a : 0;
            answer["anzahl"] = stored + chosen.Count(k => k == Str(answer, "onr"));
        }
        return voting;
    }
}
