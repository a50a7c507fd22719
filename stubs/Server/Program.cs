// Stand-in of the app's servers (content API getData.axd/gmdconfigx/setData.axd/generateAccess.axd, documents, copilot, tracking) on 127.0.0.1.
using System.Collections.Concurrent;
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Web;

namespace Gem2Go.StandIn;

/// <summary>
/// Serves the municipalities in the data folder (one folder per gnr, one JSON file per function)
/// and keeps what the app sends in the store folder (one JSON line per request, per type).
/// Start: dotnet run --project stubs/Server -- --port 5080 [--data DIR] [--store DIR] [--api-key KEY]
/// </summary>
public sealed partial class StandInServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly string dataDir;
    readonly string storeDir;
    readonly string apiKey;
    readonly ConcurrentDictionary<string, DateTime> accessTokens = new ConcurrentDictionary<string, DateTime>();
    readonly object storeLock = new object();

    public int Port { get; }
    public string BaseUrl => $"http://127.0.0.1:{Port}/";

    public StandInServer(int port, string dataDir, string storeDir, string apiKey)
    {
        Port = port;
        this.dataDir = dataDir;
        this.storeDir = storeDir;
        this.apiKey = string.IsNullOrEmpty(apiKey) ? null : apiKey;
        Directory.CreateDirectory(storeDir);
        listener.Prefixes.Add(BaseUrl);
    }

    public static int Main(string[] args)
    {
        string Arg(string name, string def) { int i = Array.IndexOf(args, name); return i >= 0 && i + 1 < args.Length ? args[i + 1] : def; }

        int port = int.Parse(Arg("--port", "5080"), CultureInfo.InvariantCulture);
        string data = Arg("--data", Path.Combine(AppContext.BaseDirectory, "data"));
        string store = Arg("--store", Path.Combine(Directory.GetCurrentDirectory(), "server-store"));
        string key = Arg("--api-key", Environment.GetEnvironmentVariable("GEM2GO_API_KEY"));

        using StandInServer server = new StandInServer(port, data, store, key);
        server.Start();
        Console.WriteLine("listening on " + server.BaseUrl);
        Console.Out.Flush();
        // Runs until the process is ended.
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    public void Start()
    {
        listener.Start();
        Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { break; }
                _ = Task.Run(() => Handle(ctx));
            }
        });
    }

    public void Dispose()
    {
        if (listener.IsListening) { listener.Stop(); }
        listener.Close();
    }

    void Handle(HttpListenerContext ctx)
    {
        HttpListenerRequest req = ctx.Request;
        string path = req.Url.AbsolutePath.Trim('/');
        var query = HttpUtility.ParseQueryString(req.Url.Query);
        int status = 200;
        string body;
        string contentType = "application/json; charset=utf-8";

        try
        {
            bool keyed = path == "getData.axd" || path == "gmdconfigx" || path == "setData.axd";
            if (keyed && apiKey != null && req.Headers["X-API-KEY"] != apiKey)
            {
                status = 401;
                body = "{\"error\":\"missing or wrong X-API-KEY\"}";
            }
            else if (IsCopilot(path))
            {
                (status, body) = Copilot(req, path);
            }
            else if (path.StartsWith("files/") && req.HttpMethod == "GET")
            {
                // files/{gnr}/{name}: a document of the municipality's data folder (the PDFs its entries link as @server/files/...).
                string[] parts = path.Split('/');
                string file = parts.Length == 3 && int.TryParse(parts[1], out int fileGnr) ? Path.Combine(dataDir, fileGnr.ToString(CultureInfo.InvariantCulture), Path.GetFileName(parts[2])) : null;
                if (file == null || !File.Exists(file) || file.EndsWith(".json")) { status = 404; body = "{\"error\":\"no file\"}"; }
                else
                {
                    byte[] content = File.ReadAllBytes(file);
                    ctx.Response.ContentType = file.EndsWith(".pdf") ? "application/pdf" : "application/octet-stream";
                    ctx.Response.ContentLength64 = content.Length;
                    ctx.Response.OutputStream.Write(content, 0, content.Length);
                    ctx.Response.Close();
                    return;
                }
            }
            else if (path.StartsWith("meineseite/") && req.HttpMethod == "GET")
            {
                (status, body) = MeineSeite(path);
                contentType = "text/html; charset=utf-8";
            }
            else if (IsAccessControl(path, query))
            {
                (status, body) = AccessControl(req, path, query);
            }
            else if (path == "getData.axd" || path == "gmdconfigx")
            {
                string type = path == "gmdconfigx" ? "gmdconfigx" : query["type"];
                JsonNode result = GetData(type, query);
                if (int.TryParse(query["gnr"], out int bonusGnr)) { result = BonusCounts(type ?? "", bonusGnr, query["sessionid"], result); }
                if (result == null) { status = 404; body = "{\"error\":\"no data\"}"; }
                else { body = result.ToJsonString(); }
            }
            else if (path == "generateAccess.axd")
            {
                string token = Guid.NewGuid().ToString("N");
                accessTokens[token] = DateTime.UtcNow.AddHours(1);
                body = new JsonObject { ["Token"] = token }.ToJsonString();
            }
            else if (path == "setData.axd" && req.HttpMethod == "POST")
            {
                body = SetData(query["type"] ?? "", query, ReadForm(req)).ToJsonString();
            }
            else if (path.EndsWith("piwik.php"))
            {
                Store("tracking", new JsonObject { ["kind"] = "piwik", ["path"] = path, ["query"] = ToJson(query) });
                body = "";
                contentType = "image/gif";
            }
            else if (path == "newsadoo/api/a" && req.HttpMethod == "POST")
            {
                string posted = new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd();
                Store("tracking", new JsonObject { ["kind"] = "newsadoo", ["body"] = JsonNode.Parse(posted) });
                body = "{\"ok\":true}";
            }
            else
            {
                status = 404;
                body = "{\"error\":\"unknown path\"}";
            }
        }
        catch (Exception ex)
        {
            status = 500;
            body = JsonSerializer.Serialize(new { error = ex.Message });
        }

        // "@server/..." in the data is a link to this server as the request reached it.
        body = body.Replace("\"@server/", "\"" + req.Url.GetLeftPart(UriPartial.Authority) + "/");
        byte[] bytes = Encoding.UTF8.GetBytes(body);
        ctx.Response.StatusCode = status;
        ctx.Response.ContentType = contentType;
        ctx.Response.ContentLength64 = bytes.Length;
        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        ctx.Response.Close();
    }

    #region reading
    /// <summary>
    /// "gmdconfigx" and entry types read &lt;type&gt;.json; list types ("newslist", "personlistabteilung",
    /// "veranstaltunglistfromkat") read the file of their stem ("news", "person", "veranstaltung").
    /// A detailonr picks one entry. typ, kachelgid and search filter; events that are over are
    /// dropped and the rest sorted by begin, dated entries newest first (the weather stays in the
    /// order of its days).
    /// </summary>
    JsonNode GetData(string type, System.Collections.Specialized.NameValueCollection query)
    {
        if (string.IsNullOrEmpty(type) || !int.TryParse(query["gnr"], out int gnr)) { return null; }
        if (type == "getgemeindepush") { return GemeindePush(query); }
        if (type == "suche") { return Search(gnr, query); }
        if (type == "getmeineseiteurl") { return MeineSeiteUrl(gnr, query["sessionid"]); }
        // The competitions the start page lists are the prize draws of gewinnspielfeed.
        if (type == "getappgewinnspiellist") { type = "gewinnspielfeed"; }
        // "getdomain" asks for the configuration of another municipality (onrgnr), as a list.
        if (type == "getdomain")
        {
            return int.TryParse(query["onrgnr"], out int other) && GetData("gmdconfigx", System.Web.HttpUtility.ParseQueryString("gnr=" + other)) is JsonNode konfig ? new JsonArray(konfig) : null;
        }

        string dir = Path.Combine(dataDir, gnr.ToString(CultureInfo.InvariantCulture));
        string stem = Regex.Replace(type, "list.*$", "");
        string file = File.Exists(Path.Combine(dir, type + ".json")) ? Path.Combine(dir, type + ".json") : Path.Combine(dir, stem + ".json");
        if (!Directory.Exists(dir) || !File.Exists(file)) { return null; }

        JsonNode node = ResolveDates(JsonNode.Parse(File.ReadAllText(file)));
        if (node is not JsonArray all) { return node; }

        IEnumerable<JsonNode> items = all.Where(i => i != null);
        string detail = query["detailonr"] ?? query["id"];
        items = DirectoryFilter(type, items, ref detail);
        items = TownHallFilter(type, query, items, ref detail);
        items = CalendarFilter(type, query, items);
        items = InquiryFilter(type, gnr, query, items);
        items = NotificationFilter(type, query, items);
        if (!string.IsNullOrEmpty(detail))
        {
            items = items.Where(i => Str(i, "onr") == detail && (string.IsNullOrEmpty(query["onrgnr"]) || query["onrgnr"] == "0" || Str(i, "onrgnr") == null || Str(i, "onrgnr") == query["onrgnr"]));
        }
        if (int.TryParse(query["typ"], out int typ) && typ > 0)
        {
            items = items.Where(i => Str(i, "typid") == null || Str(i, "typid") == typ.ToString(CultureInfo.InvariantCulture));
        }
        string kachelgid = query["kachelgid"];
        if (!string.IsNullOrEmpty(kachelgid) && kachelgid != Guid.Empty.ToString())
        {
            items = items.Where(i => Str(i, "kachelgid") == null || string.Equals(Str(i, "kachelgid"), kachelgid, StringComparison.OrdinalIgnoreCase));
        }
        // Texts in several languages (copilottexte) carry their language; "sprache" picks it.
        if (!string.IsNullOrEmpty(query["sprache"]))
        {
            items = items.Where(i => Str(i, "sprache") == null || Str(i, "sprache") == query["sprache"]);
        }
        string search = query["search"];
        if (!string.IsNullOrEmpty(search))
        {
            items = items.Where(i => (Str(i, "bez") ?? "").Contains(search, StringComparison.OrdinalIgnoreCase) || (Str(i, "text") ?? "").Contains(search, StringComparison.OrdinalIgnoreCase));
        }

        if (items.Any(i => i["beginndate"] != null))
        {
            DateTime today = DateTime.Today;
            items = items.Where(i => LastDate(i) >= today).OrderBy(i => Date(i, "beginndate"));
        }
        else if (!type.StartsWith("wetter") && items.Any(i => Date(i, "datum") != DateTime.MinValue))
        {
            items = items.OrderByDescending(i => Date(i, "datum"));
        }

        JsonArray answer = new JsonArray(items.Select(i => i.DeepClone()).ToArray());
        // The bonus world's news open in the news detail: an entry news.json doesn't hold is one of bonusweltnews.
        return answer.Count == 0 && type == "news" && !string.IsNullOrEmpty(query["detailonr"]) ? GetData("bonusweltnews", query) : answer;
    }

    /// <summary>
    /// Text values "@today", "@today+3", "@today-2T18:30" become dates relative to the day the
    /// request is served, so the shipped data never goes stale. A format after "|" writes the date
    /// in it, in German ("@today+1|dd.MM.yyyy", "@today+1|dddd" for the weekday).
    /// </summary>
    static JsonNode ResolveDates(JsonNode node)
    {
        switch (node)
        {
            case JsonArray a:
                for (int i = 0; i < a.Count; i++) { a[i] = ResolveDates(a[i]?.DeepClone()); }
                return a;
            case JsonObject o:
                foreach (string k in o.Select(p => p.Key).ToList()) { o[k] = ResolveDates(o[k]?.DeepClone()); }
                return o;
            case JsonValue v when v.TryGetValue(out string s):
                Match m = Regex.Match(s, @"^@today([+-]\d+)?(?:T(\d\d):(\d\d))?(?:\|(.+))?$");
                if (!m.Success) { return v; }
                DateTime d = DateTime.Today.AddDays(m.Groups[1].Success ? int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) : 0);
                if (m.Groups[2].Success) { d = d.AddHours(int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture)).AddMinutes(int.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture)); }
                return JsonValue.Create(m.Groups[4].Success ? d.ToString(m.Groups[4].Value, CultureInfo.GetCultureInfo("de-DE")) : d.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture));
            default:
                return node;
        }
    }

    static DateTime LastDate(JsonNode item)
    {
        DateTime last = Date(item, "beginndate");
        if (item["dates"] is JsonArray dates)
        {
            foreach (JsonNode d in dates) { DateTime bis = Date(d, "datumbis"); if (bis > last) { last = bis; } }
        }
        return last;
    }

    static DateTime Date(JsonNode item, string key)
    {
        return DateTime.TryParse(Str(item, key), CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d) ? d : DateTime.MinValue;
    }

    static string Str(JsonNode item, string key)
    {
        JsonNode v = item?[key];
        return v == null ? null : v is JsonValue jv && jv.TryGetValue(out string s) ? s : v.ToJsonString();
    }
    #endregion

    #region sending
    /// <summary>
    /// Keeps the posted fields (files under store/files) as one line of store/&lt;type&gt;.jsonl.
    /// "login" checks users.json and answers the session in response, the user in onr and the
    /// user's bonus status; the bonus world's requests may be refused (Bonus.cs); every other type
    /// answers its running number in status (joining or leaving the bonus world the user's new
    /// status, a stamp collected its message in response).
    /// </summary>
    JsonArray SetData(string type, System.Collections.Specialized.NameValueCollection query, Dictionary<string, string> form)
    {
        JsonObject record = new JsonObject
        {
            ["time"] = DateTime.UtcNow.ToString("O"),
            ["gnr"] = query["gnr"],
            ["sessionid"] = query["sessionid"],
            ["fields"] = new JsonObject(form.Select(f => KeyValuePair.Create(f.Key, (JsonNode)JsonValue.Create(f.Value))))
        };

        if (type == "login")
        {
            string usersFile = Path.Combine(dataDir, "users.json");
            JsonArray users = File.Exists(usersFile) ? JsonNode.Parse(File.ReadAllText(usersFile)) as JsonArray : new JsonArray();
            JsonNode user = users.FirstOrDefault(u => Str(u, "username") == form.GetValueOrDefault("username") && Str(u, "password") == form.GetValueOrDefault("password") && (Str(u, "gnr") == null || Str(u, "gnr") == query["gnr"]));
            ((JsonObject)record["fields"]).Remove("password");
            record["success"] = user != null;
            Store(type, record);
            if (user == null) { return new JsonArray(new JsonObject { ["status"] = -1, ["success"] = false, ["response"] = "" }); }
            string session = Guid.NewGuid().ToString("N");
            sessionUsers[session] = Str(user, "onr");
            return new JsonArray(new JsonObject { ["status"] = 1, ["success"] = true, ["response"] = session, ["onr"] = Str(user, "onr"), ["bonusStatusTypId"] = BonusStatus(query["gnr"], Str(user, "onr")) });
        }

        // The bonus world's rules (Bonus.cs) may refuse the request; it is kept as refused and the reason answered.
        string refused = int.TryParse(query["gnr"], out int bonusGnr) ? BonusRefusal(type, bonusGnr, form) : null;
        if (refused != null)
        {
            record["success"] = false;
            Store(type, record);
            return new JsonArray(new JsonObject { ["status"] = -1, ["success"] = false, ["response"] = refused });
        }

        if (type == "televoting") { return Televoting(form, record); }
        int number = Store(type, record);
        // Joining or leaving the bonus world answers the user's status; a stamp answers the message shown.
        if (type == "joinbonusprogram" || type == "leavebonusprogram") { number = BonusStatus(query["gnr"], form.GetValueOrDefault("useronr")); }
        string message = type == "collectstempelpass" ? StampMessage(bonusGnr, form) : null;
        return new JsonArray(new JsonObject { ["status"] = number, ["success"] = true, ["response"] = message ?? number.ToString(CultureInfo.InvariantCulture) });
    }

    Dictionary<string, string> ReadForm(HttpListenerRequest req)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        byte[] raw;
        using (MemoryStream ms = new MemoryStream()) { req.InputStream.CopyTo(ms); raw = ms.ToArray(); }
        string ct = req.ContentType ?? "";

        if (ct.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
        {
            string boundary = "--" + Regex.Match(ct, "boundary=\"?([^\";]+)\"?").Groups[1].Value;
            string text = Encoding.Latin1.GetString(raw);
            foreach (string part in text.Split(boundary).Skip(1))
            {
                int split = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (split < 0) { continue; }
                string head = part.Substring(0, split);
                string content = part.Substring(split + 4);
                if (content.EndsWith("\r\n")) { content = content.Substring(0, content.Length - 2); }
                string name = Regex.Match(head, "name=\"?([^\";\r\n]+)\"?").Groups[1].Value;
                Match fileName = Regex.Match(head, "filename=\"?([^\";\r\n]+)\"?");
                if (fileName.Success)
                {
                    string dir = Path.Combine(storeDir, "files");
                    Directory.CreateDirectory(dir);
                    string saved = Guid.NewGuid().ToString("N") + "_" + Path.GetFileName(fileName.Groups[1].Value);
                    File.WriteAllBytes(Path.Combine(dir, saved), Encoding.Latin1.GetBytes(content));
                    form[name] = "files/" + saved;
                }
                else if (name.Length > 0)
                {
                    form[name] = Encoding.UTF8.GetString(Encoding.Latin1.GetBytes(content));
                }
            }
        }
        else
        {
            var fields = HttpUtility.ParseQueryString(Encoding.UTF8.GetString(raw));
            foreach (string k in fields.AllKeys.Where(k => k != null)) { form[k] = fields[k]; }
        }

        return form;
    }

    /// <summary>Appends the record to store/&lt;name&gt;.jsonl and returns its line number.</summary>
    int Store(string name, JsonObject record)
    {
        lock (storeLock)
        {
            string file = Path.Combine(storeDir, Regex.Replace(name, "[^A-Za-z0-9_]", "_") + ".jsonl");
            File.AppendAllText(file, record.ToJsonString() + "\n");
            return File.ReadLines(file).Count();
        }
    }

    /// <summary>The records of store/&lt;name&gt;.jsonl in the order they came; none before the first.</summary>
    List<JsonNode> Stored(string name)
    {
        string file = Path.Combine(storeDir, name + ".jsonl");
        lock (storeLock) { return File.Exists(file) ? File.ReadLines(file).Select(l => JsonNode.Parse(l)).ToList() : new List<JsonNode>(); }
    }

    static JsonObject ToJson(System.Collections.Specialized.NameValueCollection query)
    {
        return new JsonObject(query.AllKeys.Where(k => k != null).Select(k => KeyValuePair.Create(k, (JsonNode)JsonValue.Create(query[k]))));
    }
    #endregion
}
