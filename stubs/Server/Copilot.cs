// Stand-in of the copilot service (appio/api/copilot/chat, appio/api/copilot/explanation/{id}, appio/api/copilot/explanation/check): answers from the municipalities' data files and documents.
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace Gem2Go.StandIn;

/// <summary>
/// The app posts {outputLanguage, languageLevel, markdownResponse, messages: [{role, content}]}
/// (roles as numbers: 0 user, 1 assistant, 2 system) and reads {answer: {role, content, references}}.
/// - chat: the entries of the data files that share the most words with the last question (a word
///   in the title counts twice); the answer is their title and the sentences that hold those
///   words, each marked [Rn] with its reference (a gem2go:// link to the entry).
/// - explanation/{id}: the document with onr id (an entry whose datei is a served PDF) or with the
///   id the check gave it: without a question its first sentences, else the sentences that share
///   words with the question.
/// - explanation/check ({chat_uuid, doc_download_url}): {message: "ok", fileId} for a PDF this server
///   serves (files/{gnr}/{name}) with text to explain, else {message} saying why not.
/// Nothing found or no question: a system answer that says so.
/// </summary>
public sealed partial class StandInServer
{
    static bool IsCopilot(string path) => path.StartsWith("appio/api/copilot/");

    static readonly HashSet<string> StopWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
    {
        "wann", "wird", "wie", "gibt", "eine", "einen", "einer", "habe", "bitte", "kann", "welche", "welcher", "haben", "sind",
        "werden", "nicht", "auch", "diese", "dieser", "dass", "wenn", "über", "nach", "mein", "meine", "unsere", "gemeinde", "erkläre"
    };

    (int, string) Copilot(HttpListenerRequest req, string path)
    {
        if (req.HttpMethod != "POST") { return (405, "{\"error\":\"POST erwartet\"}"); }
        JsonObject request = JsonNode.Parse(new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd()) as JsonObject ?? new JsonObject();
        string question = (request["messages"] as JsonArray ?? new JsonArray())
            .Where(m => m != null && RoleOf(m["role"]) == 0).Select(m => Str(m, "content")).LastOrDefault();
        string[] words = Words(question);
        if (path == "appio/api/copilot/explanation/check") { return Check(req, Str(request, "doc_download_url")); }

        JsonObject answer;
        string[] parts = path.Split('/');
        if (parts.Length == 5 && parts[3] == "explanation")
        {
            answer = Explain(parts[4], words, question == null);
        }
        else if (parts.Length == 4 && parts[3] == "chat")
        {
            answer = words.Length == 0 ? null : Search(words);
        }
        else
        {
            return (404, "{\"error\":\"unknown path\"}");
        }

        answer ??= new JsonObject { ["role"] = 2, ["content"] = "Dazu habe ich in den Daten der Gemeinde leider nichts gefunden.", ["references"] = new JsonArray() };
        Store("copilot", new JsonObject { ["time"] = DateTime.UtcNow.ToString("O"), ["path"] = path, ["question"] = question, ["answer"] = answer["content"]?.GetValue<string>() });
        return (200, new JsonObject
        {
            ["outputLanguage"] = request["outputLanguage"]?.DeepClone(),
            ["languageLevel"] = request["languageLevel"]?.DeepClone(),
            ["markdownResponse"] = request["markdownResponse"]?.DeepClone(),
            ["answer"] = answer
        }.ToJsonString());
    }

    static int RoleOf(JsonNode role) => role is JsonValue v && v.TryGetValue(out int n) ? n
        : (role?.ToString().ToLowerInvariant()) switch { "user" => 0, "assistant" => 1, _ => 2 };

    static string[] Words(string text) => text == null ? Array.Empty<string>()
        : Regex.Matches(text, @"\p{L}{4,}").Select(m => m.Value.ToLowerInvariant()).Where(w => !StopWords.Contains(w)).Distinct().ToArray();

    /// <summary>A word is found in a text when the text holds its first five letters (so "Müllabfuhr" finds "Müllabfuhrtermine").</summary>
    static bool Holds(string text, string word) => text.Contains(word.Length > 5 ? word.Substring(0, 5) : word, StringComparison.OrdinalIgnoreCase);

    static string[] Sentences(string html) => Regex.Split(WebUtility.HtmlDecode(Regex.Replace(html ?? "", "<[^>]+>", " ")), @"(?<=[.!?])\s+")
        .Select(s => Regex.Replace(s, @"\s+", " ").Trim()).Where(s => s.Length > 0).ToArray();

    /// <summary>The entries of every municipality's data files (gnr, function, entry).</summary>
    IEnumerable<(string gnr, string type, JsonNode entry)> Entries()
    {
        foreach (string dir in Directory.GetDirectories(dataDir).Where(d => int.TryParse(Path.GetFileName(d), out _)).Order())
        {
            foreach (string file in Directory.GetFiles(dir, "*.json").Where(f => !Path.GetFileName(f).StartsWith("gmdconfigx") && !Path.GetFileName(f).StartsWith("copilot")).Order())
            {
                if (JsonNode.Parse(File.ReadAllText(file)) is not JsonArray all) { continue; }
                foreach (JsonNode entry in all.Where(e => e is JsonObject && Str(e, "bez") != null))
                {
                    yield return (Path.GetFileName(dir), Path.GetFileNameWithoutExtension(file), entry);
                }
            }
        }
    }

    JsonObject Search(string[] words)
    {
        var hits = Entries()
            .Select(e => (e.gnr, e.type, e.entry, text: Str(e.entry, "bez") + ". " + Str(e.entry, "vorschautext") + " " + Str(e.entry, "text")))
            .Select(e => (e.gnr, e.type, e.entry, e.text, score: words.Count(w => Holds(e.text, w)) + words.Count(w => Holds(Str(e.entry, "bez"), w))))
            .Where(e => e.score > 0).OrderByDescending(e => e.score).Take(2).ToList();
        if (hits.Count == 0) { return null; }

        StringBuilder content = new StringBuilder();
        JsonArray references = new JsonArray();
        foreach (var hit in hits)
        {
            string r = "R" + (references.Count + 1).ToString(CultureInfo.InvariantCulture);
            string[] found = Sentences(Str(hit.entry, "vorschautext") + " " + Str(hit.entry, "text")).Where(s => words.Any(w => Holds(s, w))).Take(2).ToArray();
            content.Append("**").Append(Str(hit.entry, "bez")).Append("**: ").Append(found.Length > 0 ? string.Join(" ", found) : Sentences(Str(hit.entry, "text")).FirstOrDefault()).Append(" [").Append(r).Append("]\n\n");
            references.Add(new JsonObject
            {
                ["text"] = r,
                ["sourceId"] = hit.gnr + "/" + hit.type + "/" + Str(hit.entry, "onr"),
                ["pageNumber"] = 0,
                ["backlink"] = "gem2go://detailview?category=" + hit.type + "&gnr=" + hit.gnr + "&onr=" + Str(hit.entry, "onr"),
                ["customMetadata"] = new JsonObject { ["title"] = Str(hit.entry, "bez"), ["copilotTypId"] = 0, ["ispdf"] = false }
            });
        }
        return new JsonObject { ["role"] = 1, ["content"] = content.ToString().TrimEnd(), ["references"] = references };
    }

    JsonObject Explain(string id, string[] words, bool noQuestion)
    {
        var doc = Entries().FirstOrDefault(e => Str(e.entry, "onr") == id && (Str(e.entry, "datei") ?? "").EndsWith(".pdf", StringComparison.OrdinalIgnoreCase));
        string file = doc.entry != null ? Path.Combine(dataDir, doc.gnr, Path.GetFileName(Str(doc.entry, "datei")))
            : Directory.GetDirectories(dataDir).SelectMany(d => Directory.GetFiles(d, "*.pdf")).FirstOrDefault(f => DocumentId(f) == id);
        if (file == null || !File.Exists(file)) { return null; }
        string title = Str(doc.entry, "bez") ?? Path.GetFileName(file);

        string[] sentences = Sentences(PdfText(File.ReadAllBytes(file)));
        string[] chosen = noQuestion ? sentences.Take(3).ToArray() : sentences.Where(s => words.Any(w => Holds(s, w))).Take(3).ToArray();
        if (chosen.Length == 0) { return null; }
        return new JsonObject
        {
            ["role"] = 1,
            ["content"] = (noQuestion ? "Kurz erklärt, worum es in **" + title + "** geht: " : "") + string.Join(" ", chosen) + " [R1]",
            ["references"] = new JsonArray(new JsonObject
            {
                ["text"] = "R1",
                ["sourceId"] = id,
                ["pageNumber"] = 1,
                ["backlink"] = Str(doc.entry, "datei") ?? "@server/files/" + Path.GetFileName(Path.GetDirectoryName(file)) + "/" + Path.GetFileName(file),
                ["customMetadata"] = new JsonObject { ["title"] = title, ["copilotTypId"] = 0, ["ispdf"] = true }
            })
        };
    }

    /// <summary>Whether the copilot can explain the document at url: one this server serves (files/{gnr}/{name}.pdf) whose text has sentences.</summary>
    (int, string) Check(HttpListenerRequest req, string url)
    {
        Match m = Regex.Match(url ?? "", "^" + Regex.Escape(req.Url.GetLeftPart(UriPartial.Authority)) + @"/files/(\d+)/([^/?#]+\.pdf)$", RegexOptions.IgnoreCase);
        string file = m.Success ? Path.Combine(dataDir, m.Groups[1].Value, m.Groups[2].Value) : null;
        string message = file == null || !File.Exists(file) ? "Dieses Dokument liegt nicht bei der Gemeinde."
            : Sentences(PdfText(File.ReadAllBytes(file))).Length == 0 ? "Dieses Dokument enthält keinen Text, den ich erklären kann." : "ok";
        JsonObject answer = new JsonObject { ["message"] = message, ["fileId"] = message == "ok" ? DocumentId(file) : null };
        Store("copilot", new JsonObject { ["time"] = DateTime.UtcNow.ToString("O"), ["path"] = "appio/api/copilot/explanation/check", ["document"] = url, ["answer"] = answer.DeepClone() });
        return (200, answer.ToJsonString());
    }

    /// <summary>A served document's id for explanation/{id}: a number from its folder (gnr) and name, the same at every start.</summary>
    static string DocumentId(string file) => (BitConverter.ToInt32(SHA256.HashData(Encoding.UTF8.GetBytes(Path.GetFileName(Path.GetDirectoryName(file)) + "/" + Path.GetFileName(file)))) & int.MaxValue).ToString(CultureInfo.InvariantCulture);

    /// <summary>The text a PDF shows with Tj/TJ in uncompressed content streams (WinAnsi bytes: umlauts as in Latin-1), one line each.</summary>
    static string PdfText(byte[] pdf)
    {
        string raw = Encoding.Latin1.GetString(pdf);
        StringBuilder text = new StringBuilder();
        foreach (Match m in Regex.Matches(raw, @"\((?<t>(?:\\.|[^\\)])*)\)\s*Tj|\[(?<a>[^\]]*)\]\s*TJ"))
        {
            string line = m.Groups["t"].Success ? m.Groups["t"].Value : string.Concat(Regex.Matches(m.Groups["a"].Value, @"\(((?:\\.|[^\\)])*)\)").Select(p => p.Groups[1].Value));
            line = Regex.Replace(line, @"\\([()\\])", "$1");
            text.Append(line).Append('\n');
        }
        return text.ToString();
    }
}
