// Stand-in server: the Erkunden search (suche) over the entries of the tiles, and the user's own page (getmeineseiteurl, meineseite/).
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace Gem2Go.StandIn;

public sealed partial class StandInServer
{
    /// <summary>
    /// suche?search=WORD[&amp;kachelids=1,2]: the entries of the tiles' lists (the list of a tile's
    /// function, "newslist" the news; the tiles of gmdconfigx named in kachelids, all without) that
    /// GetData's search filter finds, each with its tile and a link to its detail
    /// (detailview?category=&lt;file&gt;&amp;gnr=&amp;onr=).
    /// </summary>
    JsonNode Search(int gnr, NameValueCollection query)
    {
        string word = (query["search"] ?? "").Trim();
        string config = Path.Combine(dataDir, gnr.ToString(CultureInfo.InvariantCulture), "gmdconfigx.json");
        if (word.Length == 0 || !File.Exists(config)) { return null; }
        string[] wanted = (query["kachelids"] ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries);

        JsonArray hits = new JsonArray();
        HashSet<string> searched = new HashSet<string>();
        foreach (JsonNode tile in (JsonNode.Parse(File.ReadAllText(config))["gruppen"] as JsonArray ?? new JsonArray()).SelectMany(g => g?["funktionen"] as JsonArray ?? new JsonArray()))
        {
            string stem = Regex.Replace((Str(tile, "funktion") ?? "").Split('?')[0], "list.*$", "");
            if ((wanted.Length > 0 && !wanted.Contains(Str(tile, "kachelId"))) || !searched.Add(stem)) { continue; }
            // The tile's list, as GetData serves it with the word as its search filter.
            if (GetData(stem, System.Web.HttpUtility.ParseQueryString("gnr=" + gnr.ToString(CultureInfo.InvariantCulture) + "&search=" + Uri.EscapeDataString(word))) is not JsonArray entries) { continue; }
            foreach (JsonNode entry in entries.Where(e => e is JsonObject && Str(e, "onr") != null && Str(e, "bez") != null))
            {
                string text = WebUtility.HtmlDecode(Regex.Replace(Str(entry, "vorschautext") ?? Str(entry, "text") ?? "", "<[^>]+>", " ")).Trim();
                hits.Add(new JsonObject
                {
                    ["onr"] = Str(entry, "onr"),
                    ["onrgnr"] = Str(entry, "onrgnr") ?? gnr.ToString(CultureInfo.InvariantCulture),
                    ["bez"] = Str(entry, "bez"),
                    ["text"] = text,
                    ["foto"] = Str(entry, "foto"),
                    ["kachelId"] = Int(tile, "kachelId"),
                    ["link"] = "detailview?category=" + stem + "&gnr=" + gnr.ToString(CultureInfo.InvariantCulture) + "&onr=" + Str(entry, "onr")
                });
            }
        }
        return hits;
    }

    /// <summary>The page of the session's user (meineseite/{gnr}/{user}); none without a login.</summary>
    JsonNode MeineSeiteUrl(int gnr, string sessionId)
    {
        return sessionId != null && sessionUsers.TryGetValue(sessionId, out string user)
            ? new JsonArray(new JsonObject { ["url"] = "@server/meineseite/" + gnr.ToString(CultureInfo.InvariantCulture) + "/" + user })
            : new JsonArray();
    }

    /// <summary>meineseite/{gnr}/{user}: the user's page, naming the user and the municipality.</summary>
    (int, string) MeineSeite(string path)
    {
        string[] parts = path.Split('/');
        string usersFile = Path.Combine(dataDir, "users.json");
        JsonNode user = parts.Length == 3 && File.Exists(usersFile)
            ? (JsonNode.Parse(File.ReadAllText(usersFile)) as JsonArray)?.FirstOrDefault(u => Str(u, "onr") == parts[2] && (Str(u, "gnr") == null || Str(u, "gnr") == parts[1])) : null;
        JsonNode konfig = user == null || !int.TryParse(parts[1], out int gnr) ? null : GetData("gmdconfigx", System.Web.HttpUtility.ParseQueryString("gnr=" + gnr));
        if (konfig == null) { return (404, "<html><body><p>Diese Seite gibt es nicht.</p></body></html>"); }
        return (200, "<html><body><h1>Meine Seite</h1><p>" + WebUtility.HtmlEncode(Str(user, "username")) + ", " + WebUtility.HtmlEncode(Str(konfig, "mobilename")) + "</p></body></html>");
    }
}
