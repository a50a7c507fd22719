/*
 * ServerFixture starts the content server through dotnet run with its own store folder and API
 * key, and waits until it prints a line starting with "listening". Use then points the static
 * connection settings and the static database at that server and folder. The test constructor
 * calls Use before every test, and tests that repoint these statics call it again at their end.
 * Because those settings are static, this class and AppWideTests share one collection that never
 * runs in parallel.
 */
using System.Diagnostics;
using System.Reflection;
using Microsoft.Maui.Networking;
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;
using SQLite;
using Xunit;
using static QuaroRix.Data.Gem2GoHttpConnection;
using NativeFiles = QuaroRix.Data.FileInfo;

namespace Gem2Go.Tests;

/// <summary>
/// The data layer against the stand-in content server (stubs/Server), which each test class
/// starts on a free port of 127.0.0.1 and which the connection reaches through ServerUrl. It runs
/// alone, as the database and the caching switch are static. (Loading a municipality's
/// configuration and menu is tested through GemeindeData in ViewsTests.)
/// </summary>
[Collection(nameof(DataLayerTests))]
public class DataLayerTests : IClassFixture<DataLayerTests.ServerFixture>
{
    const int Gnr = 99001;
    /// <summary>
    /// Passed to the server as --api-key and set as IfCode in Use, so requests match unless a test
    /// overrides it.
    /// </summary>
    const string ApiKey = "test-key";
    readonly ServerFixture server;

    public DataLayerTests(ServerFixture server)
    {
        this.server = server;
        // Resets the URL, key and database before each test, whatever an earlier test left behind.
        server.Use();
    }

    [Fact]
    public async Task NewsEventsAndPersonsAreLoadedIntoTheirItems()
    {
        var connection = new Gem2GoHttpConnection(Gnr, 0);
        // Each JSON list item is turned into its view item with loadFromJson. The extra typ=0 pair
        // is sent as a query parameter.
        var news = (await connection.getDataList<jsonNewsListItem>(Gem2GoFunktion.newslist.ToString(), new KeyValuePair<string, string>("typ", "0")))
            .Select(j => { var n = new newsItem(); n.loadFromJson(connection.Gnr, true, j); return n; }).ToList();
        var events = (await connection.getDataList<jsonVeranstaltungListItem>(Gem2GoFunktion.veranstaltunglist.ToString()))
            .Select(j => { var v = new veranstaltungItem(); v.loadFromJson(connection.Gnr, true, j); return v; }).ToList();
        var persons = (await connection.getDataList<jsonPersonListItem>(Gem2GoFunktion.personlist.ToString()))
            .Select(j => { var p = new personItem(); p.loadFromJson(connection.Gnr, true, j); return p; }).ToList();

        // Titles come in the order the server lists them.
        Assert.Equal(new[] { "Sperre der Talstraße", "Neuer Spielplatz am Seeufer eröffnet", "Gemeinderatssitzung im Frühjahr" }, news.Select(n => n.Title));
        Assert.Equal("https://127.0.0.1/img/spielplatz.jpg", news[1].Image);
        // The served news date is relative to today: two days back at 09:00, shown as dd.MM.yyyy
        // HH:mm.
        Assert.Equal(DateTime.Today.AddDays(-2).AddHours(9), news[1].ItemDate);
        Assert.Equal(DateTime.Today.AddDays(-2).ToString("dd.MM.yyyy") + " 09:00", news[1].FormattedDate);
        Assert.Equal(new[] { "Bauernmarkt", "Seefest" }, events.Select(e => e.Title));
        Assert.Equal("Mag. Helga Wimmer", persons[0].Title);
        Assert.Equal("Bürgermeisterin", persons[0].SubTitle);
        Assert.Equal(5001, news[1].onrAsInt);
    }

    [Fact]
    public async Task ASecondLoadWithTheServerStoppedComesFromTheFileCache()
    {
        // A private server, so stopping it leaves the shared fixture running.
        using var own = new ServerFixture();
        own.Use();
        string cacheDir = Directory.CreateTempSubdirectory("gem2go-cache").FullName;
        // Routes the cache files into a temporary folder, the way the Android head would.
        NativeFiles.NativeFile = (mode, name, maxAge) => CacheFile(cacheDir, mode, name);
        SetConnectivity();
        HttpRequest.EnableCaching = true;
        try
        {
            var first = await new Gem2GoHttpConnection(Gnr, 0).getDataList<jsonPersonListItem>(Gem2GoFunktion.personlist.ToString());
            // With the server stopped, the second load can only be answered from the cache files.
            own.Stop();
            var second = await new Gem2GoHttpConnection(Gnr, 0).getDataList<jsonPersonListItem>(Gem2GoFunktion.personlist.ToString());

            Assert.Equal(2, first.Count);
            Assert.Equal(first.Select(p => p.nachname), second.Select(p => p.nachname));
        }
        finally
        {
            // Caching is switched off again, and the statics are pointed back from the stopped
            // private server to the shared one.
            HttpRequest.EnableCaching = false;
            server.Use();
        }
    }

    [Fact]
    public void SettingsPushTagsAndFavouritesSurviveATableVersionBump()
    {
        string db = Path.Combine(Directory.CreateTempSubdirectory("gem2go-db").FullName, "sqlite.db");
        SqlDatabase.openDatabase(db);
        SqlDatabase.setSetting(Gnr, userSetting.SettingType.Language, 2);
        SqlDatabase.gemeindePushTagAdd(new pushTags { Gnr = Gnr, Onr = 5, Bez = "Müllabfuhr" });
        SqlDatabase.gemeindeFavoriteAddFavorite(new gemeindeFavorite { Gnr = Gnr, LastUsed = DateTime.UtcNow });
        SqlDatabase.gemeindeKachelAdd(new menuItem { Gnr = Gnr, Text = "Nachrichten" });

        using (var direct = new SQLiteConnection(db))
        {
            foreach (string table in new[] { "pushTags", "gemeindeFavorite", "menuItem" })
            {
                // The recorded version of three tables is set to 1, so the next open finds it
                // differs from the current one.
                direct.Execute("UPDATE gem2goTables SET TableVersion = ? WHERE TableName = ?", 1, table);
            }
        }
        SqlDatabase.openDatabase(db);

        // After the reopen, settings, push tags and favourites keep their rows. The menu tiles
        // table comes back empty, and a setting never written still reads as null.
        Assert.Equal(2, SqlDatabase.getSetting(Gnr, userSetting.SettingType.Language, 0));
        Assert.Null(SqlDatabase.getSetting<string>(Gnr, userSetting.SettingType.push_regid));
        Assert.Equal("Müllabfuhr", Assert.Single(SqlDatabase.gemeindePushList(Gnr)).Bez);
        Assert.Equal(Gnr, Assert.Single(SqlDatabase.favoritesGetAll(Gnr)).Gnr);
        Assert.Empty(SqlDatabase.gemeindeKachelGetList(Gnr));
        server.Use();
    }

    [Fact]
    public async Task APostedFeedbackArrivesAtTheServer()
    {
        var connection = new Gem2GoHttpConnection(Gnr, 0);
        // The stream is sent as an attachment under the name bank.jpg. The server stores it in its
        // files folder under a name ending in bank.jpg.
        int status = await connection.setFeedback("Anna Berger", "anna@example.org", "", "", "Parkbank", "Die Bank am See ist kaputt.",
            new Stream[] { new MemoryStream(new byte[] { 1, 2, 3 }) }, new[] { "bank.jpg" });

        string stored = File.ReadAllLines(Path.Combine(server.StoreDir, "feedback.jsonl")).Last();
        Assert.True(status > 0);
        Assert.Contains("Die Bank am See ist kaputt.", stored);
        Assert.Contains("\"gnr\":\"99001\"", stored);
        Assert.Single(Directory.GetFiles(Path.Combine(server.StoreDir, "files"), "*bank.jpg"));
    }

    [Fact]
    public async Task ARequestWithAWrongKeyIsRefusedAndLeavesItsStatus()
    {
        // The server refuses the request because IfCode no longer matches its --api-key.
        Gem2GoHttpConnection.IfCode = "wrong";
        var connection = new Gem2GoHttpConnection(Gnr, 0);
        var news = await connection.getDataList<jsonNewsListItem>(Gem2GoFunktion.newslist.ToString());

        // A refused request yields a null list, not an exception, and LastError keeps the kind and
        // the HTTP reason.
        Assert.Null(news);
        Assert.Equal("nonSuccess|Unauthorized", connection.LastError);
        // Use restores the right key for later tests.
        server.Use();
    }

    /// <summary>What the Android head's CacheFile does: files below a cache folder, by mode.</summary>
    static NativeFiles.NativeFileInfo CacheFile(string dir, NativeFiles.StreamMode mode, string name)
    {
        // Only READ reads the write time, and only STREAM_READ opens the file. STREAM_WRITE
        // creates or truncates it, and maxAge is ignored.
        var info = new NativeFiles.NativeFileInfo { FileName = Path.Combine(dir, name) };
        info.FileExists = File.Exists(info.FileName);
        if (mode == NativeFiles.StreamMode.READ && info.FileExists) { info.LastWriteTime = File.GetLastWriteTime(info.FileName); }
        if (mode == NativeFiles.StreamMode.STREAM_READ && info.FileExists) { info.FileStream = File.OpenRead(info.FileName); }
        if (mode == NativeFiles.StreamMode.STREAM_WRITE) { info.FileStream = File.Create(info.FileName); }
        return info;
    }

    /// <summary>The host's part: MAUI's Connectivity answers "online" as on a phone.</summary>
    static void SetConnectivity()
    {
        // SetCurrent is found by reflection with both public and non-public flags, so it is
        // reached whichever access it has.
        typeof(Connectivity).GetMethod("SetCurrent", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
            .Invoke(null, new object[] { new Online() });
    }

    sealed class Online : IConnectivity
    {
        public IEnumerable<ConnectionProfile> ConnectionProfiles => new[] { ConnectionProfile.WiFi };
        public NetworkAccess NetworkAccess => NetworkAccess.Internet;
        /// <summary>
        /// Empty accessors: no connectivity change is ever raised.
        /// </summary>
        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged { add { } remove { } }
    }

    /// <summary>Runs stubs/Server (dotnet run) with its own store folder and a fresh database.</summary>
    public sealed class ServerFixture : IDisposable
    {
        readonly Process process;
        readonly string url;
        readonly string db;
        public string StoreDir { get; } = Directory.CreateTempSubdirectory("gem2go-store").FullName;

        public ServerFixture()
        {
            int port = AppHeadFixture.FreePort();

            // The repository folder is found from this source file's compile-time path, two levels
            // up, not from the build output.
            string root = Path.GetFullPath(Path.Combine(SourceDir(), "..", ".."));
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            foreach (string a in new[] { "run", "--project", Path.Combine(root, "stubs", "Server", "Server.csproj"), "--", "--port", port.ToString(), "--store", StoreDir, "--api-key", ApiKey })
            {
                start.ArgumentList.Add(a);
            }
            process = Process.Start(start);
            string line;
            // Blocks until the server prints a line starting with "listening". A null line means
            // its output ended first.
            while ((line = process.StandardOutput.ReadLine()) != null && !line.StartsWith("listening")) { }
            Assert.NotNull(line);
            url = $"http://127.0.0.1:{port}/";
            db = Path.Combine(StoreDir, "sqlite.db");
        }

        static string SourceDir([System.Runtime.CompilerServices.CallerFilePath] string file = null) => Path.GetDirectoryName(file);

        /// <summary>Points the app at this server and at this fixture's database.</summary>
        public void Use()
        {
            Gem2GoHttpConnection.ServerUrl = url;
            Gem2GoHttpConnection.IfCode = ApiKey;
            // Each fixture has its own database file in its store folder.
            SqlDatabase.openDatabase(db);
        }

        public void Stop()
        {
            // Kills the whole process tree, so whatever dotnet run started ends too, then waits
            // for the exit.
            if (!process.HasExited) { process.Kill(entireProcessTree: true); process.WaitForExit(); }
        }

        public void Dispose() => Stop();
    }
}

/// <summary>
/// DataLayerTests and AppWideTests use this collection name, so none of their tests run in
/// parallel.
/// </summary>
[CollectionDefinition(nameof(DataLayerTests), DisableParallelization = true)]
public class DataLayerCollection
{
}
