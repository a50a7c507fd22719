// Stand-in of the access-control services (Talberex api/mobile, Telsarix entry systems, GemCard, Jalravo bins) on the stand-in server.
using System.Collections.Concurrent;
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace Gem2Go.StandIn;

/// <summary>
/// Answers from data/access/{talberex,telsarix,gemcard}.json:
/// - Talberex: api/mobile/authenticate issues a token for a known card (with its customer number,
///   or alone when it comes from a mobile code); the other calls need it in X-DevStorm-Token.
/// - Telsarix: POST telsarix/{system}/api/{cmd}, body {ApiKey, Geb, Tag, Pin, PermissionId}.
/// - GemCard: GET gemcard/{gnr}/api/secure/customers/..., key in X-API-KEY.
/// - Jalravo (through the content API): getData.axd type=jalravoscanlist with regid, setData.axd
///   type=registerjalravouser with the bin's code.
/// </summary>
public sealed partial class StandInServer
{
    sealed record TalberexSession(long CustomerId, string CardNumber, string DeviceId, DateTime Expires);

    readonly ConcurrentDictionary<string, TalberexSession> talberexTokens = new ConcurrentDictionary<string, TalberexSession>();

    static bool IsAccessControl(string path, System.Collections.Specialized.NameValueCollection query) =>
        path.StartsWith("api/mobile/") || path.StartsWith("telsarix/") || path.StartsWith("gemcard/")
        || (path == "getData.axd" && query["type"] == "jalravoscanlist") || (path == "setData.axd" && query["type"] == "registerjalravouser");

    (int, string) AccessControl(HttpListenerRequest req, string path, System.Collections.Specialized.NameValueCollection query)
    {
        string[] parts = path.Split('/');
        if (path.EndsWith(".axd")) { return Jalravo(req, path, query); }
        if (path.StartsWith("api/mobile/")) { return Talberex(req, parts[2], query); }
        if (parts.Length == 4 && parts[0] == "telsarix" && parts[2] == "api" && req.HttpMethod == "POST")
        {
            string posted = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
            return Telsarix(parts[1], parts[3], JsonNode.Parse(posted) as JsonObject ?? new JsonObject());
        }
        if (parts.Length >= 6 && parts[0] == "gemcard" && parts[2] == "api" && parts[3] == "secure" && parts[4] == "customers")
        {
            return GemCard(parts[1], req.Headers["X-API-KEY"], parts.Skip(5).ToArray(), query);
        }
        return (404, "{\"error\":\"unknown path\"}");
    }

    JsonObject AccessData(string name) => (JsonObject)ResolveDates(JsonNode.Parse(File.ReadAllText(Path.Combine(dataDir, "access", name + ".json"))));

    static string Json(JsonNode node) => node.ToJsonString();

    #region Talberex
    (int, string) Talberex(HttpListenerRequest req, string call, System.Collections.Specialized.NameValueCollection query)
    {
        JsonObject data = AccessData("talberex");
        JsonArray customers = (JsonArray)data["customers"];

        if (call == "authenticate")
        {
            if (req.HttpMethod != "POST") { return (405, Json(new JsonObject { ["code"] = 405, ["message"] = "POST erwartet" })); }
            foreach (string input in new[] { "rfid_card_id", "device_id", "device_name" })
            {
                if (string.IsNullOrEmpty(query[input])) { return (422, Json(new JsonObject { ["code"] = 422, ["message"] = "Eingabe fehlt", ["missing_input"] = input })); }
            }

            // A mobile code carries the card number with a suffix ("-Mobile"); without a customer
            // number (or with 0) the card alone identifies the customer.
            string card = query["rfid_card_id"].Split('-')[0];
            long.TryParse(query["client_id"], out long clientId);
            JsonNode customer = customers.FirstOrDefault(c => (clientId == 0 || (long)c["id"] == clientId) && Cards(c).Any(k => Str(k, "card_number") == card));
            if (customer == null)
            {
                return (401, Json(new JsonObject { ["code"] = 401, ["message"] = clientId == 0 ? "Die Karte ist nicht bekannt" : "Kundennummer und Karte passen nicht zusammen" }));
            }
            JsonNode cardNode = Cards(customer).First(k => Str(k, "card_number") == card);
            if (Date(cardNode, "valid_until") < DateTime.Today)
            {
                return (403, Json(new JsonObject { ["code"] = 403, ["message"] = "Die Karte ist abgelaufen" }));
            }

            string token = Convert.ToHexString(RandomNumberGenerator.GetBytes(20)).ToLowerInvariant();
            DateTime expires = DateTime.UtcNow.AddDays((int)data["token_days"]);
            talberexTokens[token] = new TalberexSession((long)customer["id"], card, query["device_id"], expires);
            return (200, Json(new JsonObject
            {
                ["code"] = 200,
                ["data"] = new JsonObject { ["access_token"] = token, ["token_type"] = "Bearer", ["expires_in"] = expires.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture) }
            }));
        }

        string tokenHeader = req.Headers["X-DevStorm-Token"] ?? "";
        if (!talberexTokens.TryGetValue(tokenHeader, out TalberexSession session) || session.Expires < DateTime.UtcNow
            || (call == "checkValid" && query["device_id"] != session.DeviceId))
        {
            return (401, Json(new JsonObject { ["code"] = 401, ["message"] = "Token ungültig oder abgelaufen" }));
        }
        JsonNode me = customers.First(c => (long)c["id"] == session.CustomerId);
        JsonNode myCard = Cards(me).First(k => Str(k, "card_number") == session.CardNumber);

        switch (call)
        {
            case "checkValid":
                return (200, Json(new JsonObject { ["code"] = 200, ["data"] = new JsonObject { ["app_infos"] = data["app_infos"].DeepClone() } }));
            case "customer":
                JsonObject c = (JsonObject)me.DeepClone();
                c.Remove("cards");
                return (200, Json(new JsonObject { ["code"] = 200, ["data"] = new JsonObject { ["customer"] = c } }));
            case "getCard":
                // The QR value changes every 30 seconds: a hash of the card and the time window.
                long window = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 30;
                string hashed = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(session.CardNumber + ":" + window))).ToLowerInvariant();
                return (200, Json(new JsonObject
                {
                    ["code"] = 200,
                    ["data"] = new JsonObject
                    {
                        ["card_number"] = session.CardNumber,
                        ["card_number_hex"] = long.TryParse(session.CardNumber, out long n) ? n.ToString("X", CultureInfo.InvariantCulture) : null,
                        ["card_hashed"] = hashed,
                        ["validFrom"] = Date(myCard, "valid_from").ToString("dd.MM.yyyy", CultureInfo.InvariantCulture),
                        ["validUntil"] = Date(myCard, "valid_until").ToString("dd.MM.yyyy", CultureInfo.InvariantCulture),
                        ["info"] = Str(myCard, "info")
                    }
                }));
            case "products":
                return (200, Json(new JsonObject { ["code"] = 200, ["data"] = new JsonObject { ["products"] = data["products"].DeepClone() } }));
            case "capacity":
                return (200, Json(new JsonObject { ["code"] = 200, ["data"] = new JsonObject { ["capacity"] = new JsonArray(((JsonArray)data["capacity"]).Select(Capacity).ToArray()) } }));
            case "transactions":
                return TalberexTransactions(data, me, query, req.Url);
            default:
                return (404, Json(new JsonObject { ["code"] = 404, ["message"] = "Unbekannter Aufruf" }));
        }
    }

    static IEnumerable<JsonNode> Cards(JsonNode customer) => ((JsonArray)customer["cards"]).Where(k => k != null);

    static readonly string[] WeekDays = { "sonntag", "montag", "dienstag", "mittwoch", "donnerstag", "freitag", "samstag" };

    /// <summary>
    /// The site with its slots per weekday ("08:00-12:00"); now, status and color follow from the
    /// slots of today and the time of the request.
    /// </summary>
    static JsonNode Capacity(JsonNode site)
    {
        JsonObject result = (JsonObject)site.DeepClone();
        JsonObject times = (JsonObject)result["times"];
        DateTime now = DateTime.Now;
        var today = ((times[WeekDays[(int)now.DayOfWeek]] as JsonArray) ?? new JsonArray())
            .Select(s => ((string)s).Split('-'))
            .Select(s => (From: TimeSpan.Parse(s[0], CultureInfo.InvariantCulture), Until: TimeSpan.Parse(s[1], CultureInfo.InvariantCulture)))
            .OrderBy(s => s.From).ToList();
        var open = today.FirstOrDefault(s => s.From <= now.TimeOfDay && now.TimeOfDay < s.Until);
        var next = today.FirstOrDefault(s => s.From > now.TimeOfDay);
        bool isOpen = today.Any(s => s.From <= now.TimeOfDay && now.TimeOfDay < s.Until);

        times["now"] = isOpen ? "Geöffnet bis " + open.Until.ToString(@"hh\:mm", CultureInfo.InvariantCulture)
            : next != default ? "Geschlossen, öffnet um " + next.From.ToString(@"hh\:mm", CultureInfo.InvariantCulture) : "Heute geschlossen";
        result["status"] = isOpen ? "geöffnet" : "geschlossen";
        result["color"] = isOpen ? "#2E7D32" : "#C62828";
        if (!isOpen) { result["used"] = 0; }
        return result;
    }

    /// <summary>
    /// The customer's transactions on the card asked for, from date_from to date_until (whole
    /// days, dd.MM.yyyy), newest first, per_page a page; page counts from 1.
    /// </summary>
    (int, string) TalberexTransactions(JsonObject data, JsonNode customer, System.Collections.Specialized.NameValueCollection query, Uri url)
    {
        string card = query["rfid_card_id"];
        if (!Cards(customer).Any(k => Str(k, "card_number") == card))
        {
            return (403, Json(new JsonObject { ["code"] = 403, ["message"] = "Die Karte gehört nicht zum Kunden" }));
        }
        if (!DateTime.TryParseExact(query["date_from"], "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime from)
            || !DateTime.TryParseExact(query["date_until"], "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime until))
        {
            return (422, Json(new JsonObject { ["code"] = 422, ["message"] = "date_from und date_until im Format dd.MM.yyyy erwartet" }));
        }

        List<JsonNode> all = ((JsonArray)data["transactions"])
            .Where(t => Str(t, "card_number") == card && Date(t, "date_time") >= from && Date(t, "date_time") < until.AddDays(1))
            .OrderByDescending(t => Date(t, "date_time")).ToList();
        int perPage = (int)data["per_page"];
        int lastPage = Math.Max(1, (all.Count + perPage - 1) / perPage);
        int page = int.TryParse(query["page"], out int p) && p > 0 ? p : 1;
        List<JsonNode> slice = all.Skip((page - 1) * perPage).Take(perPage).ToList();

        string PageUrl(int number)
        {
            var q = System.Web.HttpUtility.ParseQueryString(url.Query);
            q["page"] = number.ToString(CultureInfo.InvariantCulture);
            return url.GetLeftPart(UriPartial.Path) + "?" + q;
        }

        return (200, Json(new JsonObject
        {
            ["code"] = 200,
            ["message"] = "OK",
            ["data"] = new JsonArray(slice.Select(t => t.DeepClone()).ToArray()),
            ["pagination"] = new JsonObject
            {
                ["total"] = all.Count,
                ["per_page"] = perPage,
                ["current_page"] = page,
                ["last_page"] = lastPage,
                ["first_page_url"] = PageUrl(1),
                ["prev_page_url"] = page > 1 ? PageUrl(page - 1) : null,
                ["next_page_url"] = page < lastPage ? PageUrl(page + 1) : null,
                ["last_page_url"] = PageUrl(lastPage),
                ["from"] = slice.Count > 0 ? (page - 1) * perPage + 1 : null,
                ["to"] = slice.Count > 0 ? (page - 1) * perPage + slice.Count : null
            }
        }));
    }
    #endregion

    #region Telsarix
    /// <summary>
    /// The card is found by Pin, else by Tag; Geb (seconds since 1970 of the birth day) must be
    /// the owner's. ErrorCode: 1 key, 2 no card given, 3 card unknown, 4 card blocked, 5 card
    /// expired, 6 owner unknown, 7 owner blocked, 8 permission unknown.
    /// </summary>
    (int, string) Telsarix(string systemName, string cmd, JsonObject body)
    {
        if (AccessData("telsarix")["systems"]?[systemName] is not JsonObject system) { return (404, "{\"error\":\"unknown system\"}"); }
        JsonObject Fail(string code) => new JsonObject { ["Error"] = true, ["ErrorCode"] = code };

        string pin = Str(body, "Pin");
        string tag = Str(body, "Tag");
        JsonNode card = ((JsonArray)system["cards"]).FirstOrDefault(c => !string.IsNullOrEmpty(pin) ? Str(c, "pin") == pin : !string.IsNullOrEmpty(tag) && Str(c, "tag") == tag);
        long geb = body["Geb"] != null ? (long)body["Geb"] : long.MinValue;

        JsonObject answer =
            Str(body, "ApiKey") != Str(system, "api_key") ? Fail("1")
            : string.IsNullOrEmpty(pin) && string.IsNullOrEmpty(tag) ? Fail("2")
            : card == null ? Fail("3")
            : (bool)card["blocked"] ? Fail("4")
            : Date(card, "valid_until") < DateTime.Today ? Fail("5")
            : Unix(Date(card, "birth_date")) != geb ? Fail("6")
            : (bool)card["owner"]["blocked"] ? Fail("7")
            : null;

        if (answer == null)
        {
            JsonArray permissions = (JsonArray)card["permissions"];
            switch (cmd)
            {
                case "getcard":
                    // The code at the gate changes every minute: card pin, time window and a hash of both.
                    long window = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 60;
                    string hash = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(Str(card, "pin") + ":" + window + ":" + systemName)))[..16];
                    answer = new JsonObject { ["Error"] = false, ["Data"] = $"TX:{Str(card, "pin")}:{window}:{hash}", ["Pin"] = Str(card, "pin") };
                    break;
                case "getpersoninfo":
                    JsonNode owner = card["owner"];
                    answer = new JsonObject { ["Error"] = false, ["FirstName"] = Str(owner, "first_name"), ["LastName"] = Str(owner, "last_name"), ["Photo"] = Str(owner, "photo") };
                    break;
                case "getcardpermissions":
                    answer = new JsonObject
                    {
                        ["Error"] = false,
                        ["CardValidUntil"] = Unix(Date(card, "valid_until")),
                        ["Permissions"] = new JsonArray(permissions.Select(p => (JsonNode)new JsonObject
                        {
                            ["id"] = Str(p, "id"), ["Article"] = Str(p, "article"), ["Description"] = Str(p, "description"), ["Name"] = Str(p, "name"),
                            ["ValidUntil"] = Unix(Date(p, "valid_until")), ["Latitude"] = Str(p, "latitude"), ["Longitude"] = Str(p, "longitude")
                        }).ToArray())
                    };
                    break;
                case "getpermissionjournal":
                    string id = body["PermissionId"]?.ToString();
                    JsonNode permission = permissions.FirstOrDefault(p => Str(p, "id") == id);
                    answer = permission == null ? Fail("8") : new JsonObject
                    {
                        ["Error"] = false,
                        ["Journal"] = new JsonArray(((JsonArray)permission["journal"]).OrderByDescending(j => Date(j, "time"))
                            .Select(j => (JsonNode)new JsonObject { ["Article"] = Str(j, "article"), ["Amound"] = (double)j["amount"], ["Timestamp"] = Unix(Date(j, "time")) }).ToArray())
                    };
                    break;
                default:
                    return (404, "{\"error\":\"unknown command\"}");
            }
        }
        return (200, Json(answer));
    }

    /// <summary>Seconds since 1970, counted from the local clock time as the app counts them.</summary>
    static long Unix(DateTime d) => (long)(d - new DateTime(1970, 1, 1)).TotalSeconds;
    #endregion

    #region Jalravo
    /// <summary>
    /// A bin's QR code registers the device for the bin (its regId is the answer's status, -1 for
    /// an unknown code); the scan list answers the bin of regid, or status -1 when the municipality
    /// has no such bin (any more).
    /// </summary>
    (int, string) Jalravo(HttpListenerRequest req, string path, System.Collections.Specialized.NameValueCollection query)
    {
        JsonArray bins = AccessData("jalravo")[query["gnr"] ?? ""] as JsonArray ?? new JsonArray();
        if (path == "setData.axd")
        {
            string code = ReadForm(req).GetValueOrDefault("code");
            JsonNode bin = bins.FirstOrDefault(b => Str(b, "code") == code);
            Store("registerjalravouser", new JsonObject { ["time"] = DateTime.UtcNow.ToString("O"), ["gnr"] = query["gnr"], ["code"] = code, ["success"] = bin != null });
            return (200, Json(new JsonArray(new JsonObject { ["status"] = bin == null ? -1 : (int)bin["regId"], ["success"] = bin != null })));
        }

        JsonNode found = bins.FirstOrDefault(b => Str(b, "regId") == query["regid"]);
        if (found == null)
        {
            return (200, Json(new JsonArray(new JsonObject { ["regId"] = int.TryParse(query["regid"], out int regId) ? regId : 0, ["status"] = -1 })));
        }
        JsonObject shown = (JsonObject)found.DeepClone();
        shown.Remove("code");
        return (200, Json(new JsonArray(shown)));
    }
    #endregion

    #region GemCard
    /// <summary>
    /// search?identifier=&amp;pin= finds the customer by card code or number and PIN (an empty
    /// list otherwise); {id}/picture; {id}/identifications/{id}/bookings|transactions, newest
    /// first, paged by page (from 0) and size.
    /// </summary>
    (int, string) GemCard(string gnr, string key, string[] rest, System.Collections.Specialized.NameValueCollection query)
    {
        if (AccessData("gemcard")["systems"]?[gnr] is not JsonObject system) { return (404, "{\"error\":\"unknown system\"}"); }
        if (key != Str(system, "api_key")) { return (401, "{\"error\":\"missing or wrong X-API-KEY\"}"); }
        JsonArray customers = (JsonArray)system["customers"];

        if (rest.Length == 1 && rest[0] == "search")
        {
            string identifier = query["identifier"] ?? "";
            JsonNode found = customers.FirstOrDefault(c => Str(c, "pin") == query["pin"]
                && ((JsonArray)c["identifications"]).Any(i => Str(i, "idCode") == identifier || Str(i, "idNumber") == identifier));
            if (found == null) { return (200, "[]"); }
            JsonObject shown = (JsonObject)found.DeepClone();
            shown.Remove("pin");
            shown.Remove("picture");
            foreach (JsonObject i in ((JsonArray)shown["identifications"]).Cast<JsonObject>()) { i.Remove("bookings"); i.Remove("transactions"); }
            return (200, Json(new JsonArray(shown)));
        }

        JsonNode customer = customers.FirstOrDefault(c => Str(c, "id") == rest[0]);
        if (customer == null) { return (404, "{\"error\":\"unknown customer\"}"); }
        if (rest.Length == 2 && rest[1] == "picture") { return (200, Json(new JsonObject { ["image"] = Str(customer, "picture") })); }

        if (rest.Length == 4 && rest[1] == "identifications" && (rest[3] == "bookings" || rest[3] == "transactions"))
        {
            JsonNode identification = ((JsonArray)customer["identifications"]).FirstOrDefault(i => Str(i, "id") == rest[2]);
            if (identification == null) { return (404, "{\"error\":\"unknown identification\"}"); }
            string dateKey = rest[3] == "bookings" ? "bookDate" : "date";
            int page = int.TryParse(query["page"], out int p) && p >= 0 ? p : 0;
            int size = int.TryParse(query["size"], out int s) && s > 0 ? s : 20;
            var entries = ((JsonArray)identification[rest[3]]).OrderByDescending(e => Date(e, dateKey)).Skip(page * size).Take(size).Select(e => e.DeepClone());
            return (200, Json(new JsonArray(entries.ToArray())));
        }
        return (404, "{\"error\":\"unknown path\"}");
    }
    #endregion
}
