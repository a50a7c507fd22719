// The app head's jobs, run as the README runs them: the launcher (stubs/AndroidLauncher) starts the app as Android does, on the stand-in server.
using System.Diagnostics;
using Gem2Go.StandIn;
using System.Net;
using System.Net.Sockets;
using SkiaSharp;
using Xunit;

namespace Gem2Go.Tests;

/// <summary>The stand-in server, and a first start (municipality chosen) whose data folder the other runs start from.</summary>
public class AppHeadFixture : IDisposable
{
    readonly StandInServer server;
    public string Url { get; }
    public string StoreDir { get; } = Directory.CreateTempSubdirectory("apphead-store").FullName;
    public string DataDir { get; } = Directory.CreateTempSubdirectory("apphead-device").FullName;
    public string FirstStart { get; }

    /// <summary>The repository's folder (where stubs/ stands) and the stand-in server's shipped data in it.</summary>
    public static string Root { get; } = FindRoot(AppContext.BaseDirectory);
    public static string ServerData => Path.Combine(Root, "stubs", "Server", "data");

    /// <summary>A port that no one on this machine listens on.</summary>
    public static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    static string FindRoot(string dir) => Directory.Exists(Path.Combine(dir, "stubs", "Server", "data")) ? dir : FindRoot(Path.GetDirectoryName(dir));

    public AppHeadFixture() : this(data => data) { }

    /// <summary>The server serves the folder that data makes of the shipped data folder.</summary>
    protected AppHeadFixture(Func<string, string> data)
    {
        int port = FreePort();
        server = new StandInServer(port, data(ServerData), StoreDir, null);
        server.Start();
        Url = $"http://127.0.0.1:{port}/";
        FirstStart = Run("grant", "tap Weiter", "type Seebach", "tap Seebach am Talgrund", "tap Weiter", "tap Weiter", "wait Quicklinks");
    }

    /// <summary>Starts the app with the launcher on this fixture's device folder and returns what it printed.</summary>
    public string Run(params string[] steps) => RunOn(DataDir, steps);

    /// <summary>A device of its own that starts where the first start left off (a copy of its data folder).</summary>
    public string NewDevice() => CopyDevice(DataDir);

    /// <summary>A copy of a device's data folder.</summary>
    public static string CopyDevice(string from)
    {
        string device = Directory.CreateTempSubdirectory("apphead-device").FullName;
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string to = Path.Combine(device, Path.GetRelativePath(from, file));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(file, to);
        }
        return device;
    }

    /// <summary>Starts the app with the launcher on the given device folder and returns what it printed.</summary>
    public string RunOn(string device, params string[] steps) => Launch(device, new Dictionary<string, string> { ["GEM2GO_SERVER_URL"] = Url }, steps);

    /// <summary>Starts the app with the launcher on the device folder, with these settings, and returns what it printed.</summary>
    public static string Launch(string device, IDictionary<string, string> settings, string[] steps)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
        foreach (string a in new[] { "run", "--no-build", "--project", Path.Combine(Root, "stubs", "AndroidLauncher", "AndroidLauncher.csproj"), "--", "--data", device }.Concat(steps))
            start.ArgumentList.Add(a);
        foreach (var setting in settings) { start.Environment[setting.Key] = setting.Value; }
        using var process = Process.Start(start);
        var errors = process.StandardError.ReadToEndAsync();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output + errors.Result;
    }

    /// <summary>What was printed after the first such step, up to the next.</summary>
    public static string After(string output, string step)
    {
        int at = output.IndexOf("> " + step + "\n");
        int end = output.IndexOf("\n> ", at + 1);
        return end < 0 ? output.Substring(at) : output.Substring(at, end - at);
    }

    public void Dispose() => server.Dispose();
}

public class AppHeadTests : IClassFixture<AppHeadFixture>
{
    readonly AppHeadFixture app;

    public AppHeadTests(AppHeadFixture app) { this.app = app; }

    [Fact]
    public void TheFirstStartAsksForTheMunicipalityFromTheServerThenShowsItsHome()
    {
        Assert.Contains("Wählen Sie Ihre Gemeinde", AppHeadFixture.After(app.FirstStart, "tap Weiter"));
        Assert.Contains("TextLabel: Seebach am Talgrund", AppHeadFixture.After(app.FirstStart, "type Seebach"));
        string home = AppHeadFixture.After(app.FirstStart, "wait Quicklinks");
        Assert.Contains("Quicklinks", home);
        Assert.Contains("Neuer Spielplatz am Seeufer eröffnet", home);
        Assert.DoesNotContain("error on the main thread", app.FirstStart);
    }

    [Fact]
    public void ADeepLinkOpensItsContentAndBackLeavesItThenMovesTheAppToTheBackground()
    {
        string output = app.Run("wait Quicklinks", "link gem2go://detailview?category=news&gnr=99001&onr=5001", "back", "back");

        Assert.Contains("<html Der Spielplatz am Seeufer", AppHeadFixture.After(output, "link gem2go://detailview?category=news&gnr=99001&onr=5001"));
        string home = AppHeadFixture.After(output, "back");
        Assert.Contains("Quicklinks", home);
        Assert.DoesNotContain("(in the background)", home);
        Assert.Contains("== MainPage (in the background)", output.Substring(output.LastIndexOf("> back")));
    }

    [Fact]
    public void APushMessageIsStoredNotifiedAndOpensItsContentWhenTapped()
    {
        var msgId = Guid.NewGuid();
        string output = app.Run("grant", "wait Quicklinks", $"push Neuer Spielplatz|gem2go://detailview?category=news&gnr=99001&onr=5001&msgid={msgId}&pushid=42|", "notification");

        Assert.Contains("notification: [Gem2Go] Neuer Spielplatz", output);
        using (var db = new SQLite.SQLiteConnection(Path.Combine(app.DataDir, "sqlite.db")))
            Assert.Equal(1, db.ExecuteScalar<int>("select count(*) from pushmsg where MsgId = ?", msgId.ToString()));
        Assert.Contains("<html Der Spielplatz am Seeufer", AppHeadFixture.After(output, "notification"));
    }

    [Fact]
    public void APhotoChosenForFeedbackArrivesAtTheServer()
    {
        string photo = Path.Combine(app.DataDir, "..", Guid.NewGuid().ToString("N") + ".png");
        using (var bitmap = new SKBitmap(32, 24))
        {
            bitmap.Erase(SKColors.OrangeRed);
            using var png = bitmap.Encode(SKEncodedImageFormat.Png, 100);
            File.WriteAllBytes(photo, png.ToArray());
        }

        app.Run("grant", "wait Quicklinks", "link gem2go://detailview?category=feedback&gnr=99001",
            "tap Name *", "type Max Muster", "tap E-Mail *", "type max@example.org", "tap Betreff *", "type Laterne",
            "tap Feedback *", "type Die Laterne ist kaputt", "tap Foto auswählen", "grant", "tap Foto auswählen", "photo " + photo, "tap Senden");

        string post = File.ReadAllLines(Path.Combine(app.StoreDir, "feedback.jsonl")).Last();
        Assert.Contains("\"betreff\":\"Laterne\"", post);
        string stored = Path.Combine(app.StoreDir, System.Text.RegularExpressions.Regex.Match(post, "\"file0\":\"([^\"]+)\"").Groups[1].Value);
        // The app sends the photo scaled, as JPEG: the same picture.
        using var sent = SKBitmap.Decode(stored);
        Assert.Equal(32 * sent.Height, 24 * sent.Width);
        Assert.Equal(SKColors.OrangeRed.Red, sent.GetPixel(sent.Width / 2, sent.Height / 2).Red, 8f);
    }

    [Fact]
    public void ThePaymentLinkStartsTheSdkThroughTheBindings()
    {
        string output = app.Run("wait Quicklinks", "link gem2go://vas-request?code=https://go.teltevia.com/app/TELTEVIA_APP_ID");

        string link = AppHeadFixture.After(output, "link gem2go://vas-request?code=https://go.teltevia.com/app/TELTEVIA_APP_ID");
        Assert.Contains("java: at.teltevia.sdk.telteviasdk.public.FennoFenSdk$Companion.initialize", link);
        Assert.Contains("java: at.teltevia.sdk.telteviasdk.public.FennoFenSdk$Companion.handleDeepLinkIfNeeded", link);
    }

    [Fact]
    public void APickedFileThatCannotBeDecodedAddsNoPhotoAndTheFormStays()
    {
        string photo = Path.Combine(app.DataDir, "..", Guid.NewGuid().ToString("N") + ".jpg");
        File.WriteAllBytes(photo, new byte[0]);

        string output = app.RunOn(app.NewDevice(), "grant", "wait Quicklinks", "link gem2go://detailview?category=feedback&gnr=99001",
            "tap Foto auswählen", "grant", "tap Foto auswählen", "photo " + photo, "screen");

        Assert.DoesNotContain("Unhandled exception", output);
        Assert.Contains("Foto auswählen", AppHeadFixture.After(output, "screen"));
    }
}
