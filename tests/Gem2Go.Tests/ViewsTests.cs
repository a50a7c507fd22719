/*
 * Exercises the app from the outside. The first two tests call GemeindeData directly and read its
 * results from the static Tools.instanceConfig and Tools.instanceMenuItems and from SqlDatabase.
 * MainPageJobsTests instead drive the running app through AppHeadFixture.RunOn with scripted steps
 * such as wait, tap, type and link, then check the printed screen text and the device's sqlite.db.
 * AppHeadFixture.After picks out the output that follows a given step, so each assertion looks at
 * one screen. Rows seeded into a new device's database before a run, and the state a run leaves
 * there, carry over into the next RunOn on the same device.
 */
using QuaroRix;
using QuaroRix.Data;
using QuaroRix.Sql;
using Xunit;

namespace Gem2Go.Tests;

/// <summary>
/// The first start: the municipality list and the chosen municipality's configuration come from
/// the stand-in content server (stubs/Server) through GemeindeData, as IntroStartView and
/// MainPage.LoadGemeinde call it.
/// </summary>
[Collection(nameof(DataLayerTests))]
public class ViewsTests : IClassFixture<DataLayerTests.ServerFixture>
{
    /// <summary>
    /// The municipality number the first test expects the chosen list entry to load; the second
    /// test also uses Gnr + 1, for which loading must fail.
    /// </summary>
    const int Gnr = 99001;
    readonly DataLayerTests.ServerFixture server;

    /// <summary>
    /// xUnit builds a new instance for each test, so server.Use() runs before both tests on the one
    /// fixture the class shares.
    /// </summary>
    public ViewsTests(DataLayerTests.ServerFixture server)
    {
        this.server = server;
        server.Use();
    }

    [Fact]
    public async Task FirstStartListsTheMunicipalitiesAndOpensTheChosenOne()
    {
        // The single match fails if the list holds no Seebach entry or more than one, and the
        // hasGemeindeList check then requires that fetching the list also stored it.
        List<gemeindeListItem> gemeinden = new GemeindeData(App.IndependentGnr).GetGemeindeList(false, true);
        gemeindeListItem seebach = Assert.Single(gemeinden, g => g.searchModifiedOrtname.Contains("seebach"));
        Assert.True(SqlDatabase.hasGemeindeList());

        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(seebach.Gnr, false));

        // LoadGmdConfig reports its result through static state; Superset requires the menu texts
        // to include at least the four names, and further items are allowed.
        Assert.Equal(Gnr, Tools.instanceConfig.Gnr);
        Assert.Equal("Seebach am Talgrund", Tools.instanceConfig.MobileName);
        Assert.Superset(new HashSet<string> { "Nachrichten", "Veranstaltungen", "Ansprechpersonen", "Feedback" }, Tools.instanceMenuItems.Select(m => m.Text).ToHashSet());
    }

    [Fact]
    public async Task WithoutTheServerTheStoredConfigurationIsOpened()
    {
        // The first load runs with the server reachable, so the offline load below has a stored
        // configuration to open.
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
        // ServerUrl is static and shared across the collection, so it is saved here and restored
        // in finally even when an assertion throws.
        string url = Gem2GoHttpConnection.ServerUrl;
        try
        {
            Gem2GoHttpConnection.ServerUrl = "http://127.0.0.1:9/";
            // Clearing the static results makes the values asserted below come from the offline
            // load rather than the one before it.
            Tools.instanceConfig = null;
            Tools.instanceMenuItems = null;

            Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
            Assert.Equal("Seebach am Talgrund", Tools.instanceConfig.MobileName);
            Assert.NotEmpty(Tools.instanceMenuItems);
            // No configuration was ever loaded for this number, so opening it offline must return
            // false.
            Assert.False(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr + 1, false));
        }
        finally
        {
            Gem2GoHttpConnection.ServerUrl = url;
        }
    }
}

/// <summary>
/// MainPage's jobs after the first start, run as the README runs the app (stubs/AndroidLauncher on
/// the stand-in server), each on a device of its own that starts where the first start left off.
/// </summary>
public class MainPageJobsTests : IClassFixture<AppHeadFixture>
{
    readonly AppHeadFixture app;

    public MainPageJobsTests(AppHeadFixture app) { this.app = app; }

    /// <summary>
    /// Opens a device's own database so a test can seed rows before a run and inspect them after.
    /// </summary>
    static SQLite.SQLiteConnection Db(string device) => new SQLite.SQLiteConnection(Path.Combine(device, "sqlite.db"));

    [Fact]
    public void ATileOpensTheScreenOfItsFunctionAndItsEntriesOpenTheirDetail()
    {
        // Tile, list and detail all happen in one run; the missing Quicklinks text after the tile
        // tap shows the home screen was left.
        string output = app.RunOn(app.NewDevice(), "wait Quicklinks", "tap Nachrichten", "tap Sperre der Talstraße");

        string list = AppHeadFixture.After(output, "tap Nachrichten");
        Assert.Contains("TextLabel: Gemeinderatssitzung im Frühjahr", list);
        Assert.DoesNotContain("Quicklinks", list);
        Assert.Contains("Die Umleitung erfolgt über die Mühlgasse", AppHeadFixture.After(output, "tap Sperre der Talstraße"));
    }

    [Fact]
    public void BookmarksAndTheFavouriteMunicipalityAreKeptAndShownAfterARestart()
    {
        // Bookmarks need a login (the login itself is the next test's job).
        string device = app.NewDevice();
        // A userLoging row with a session for 99001 lets the bookmark tap go through without the
        // login dialog.
        using (var db = Db(device))
            db.Insert(new userLoging { Gnr = 99001, SessionId = "4f1c2a", UserName = "anna.berger", BenutzerOnr = 7001, LastLoggedIn = DateTime.Now });
        app.RunOn(device, "wait Quicklinks", "tap Zu Favoriten hinzufügen");
        using (var db = Db(device))
        {
            // One tap must store both the bookmark of entry 5001 and a favourite row for the
            // municipality.
            Assert.Equal("5001", db.ExecuteScalar<string>("select onr from bookmarkItem where Gnr = 99001"));
            Assert.Equal(1, db.ExecuteScalar<int>("select count(*) from gemeindeFavorite where Gnr = 99001"));
        }

        // After a restart the favourite municipality opens and the profile lists the bookmark.
        string restart = app.RunOn(device, "wait Quicklinks", "tap Profil");
        Assert.Contains("TextLabel: Seebach am Talgrund", AppHeadFixture.After(restart, "wait Quicklinks"));
        string profil = AppHeadFixture.After(restart, "tap Profil");

        // Only the text from the Gemerkte Beiträge heading onward is checked, so a title shown
        // elsewhere on the profile cannot satisfy these assertions.
        string bookmarks = profil.Substring(profil.IndexOf("Gemerkte Beiträge"));
        Assert.Contains("Neuer Spielplatz am Seeufer eröffnet", bookmarks);
        Assert.DoesNotContain("Seefest", bookmarks);
    }

    [Fact]
    public void LoginRefusesAWrongPasswordKeepsTheUserAndLogoutEndsTheSession()
    {
        string device = app.NewDevice();
        // A bookmark needs a login: the app offers it instead.
        string login = app.RunOn(device, "wait Quicklinks", "tap Zu Favoriten hinzufügen", "tap Ja", "tap Anmelden",
            "tap Benutzername", "type anna.berger", "tap Passwort", "type falsch", "tap Anmelden", "wait fehlgeschlagen", "tap falsch", "type seebach", "tap Anmelden", "wait Sie sind jetzt angemeldet");

        // The bookmark tap must ask for a login instead of bookmarking.
        Assert.Contains("Dafür müssen Sie angemeldet sein.", AppHeadFixture.After(login, "tap Zu Favoriten hinzufügen"));
        Assert.Contains("TextLabel: Die Anmeldung ist fehlgeschlagen.", AppHeadFixture.After(login, "wait fehlgeschlagen"));
        Assert.Contains("Quicklinks", AppHeadFixture.After(login, "wait Sie sind jetzt angemeldet"));
        using (var db = Db(device))
        {
            Assert.Equal("anna.berger", db.ExecuteScalar<string>("select UserName from userLoging where Gnr = 99001 and SessionId <> ''"));
            // The bookmark that led to the login is not stored afterwards.
            Assert.Equal(0, db.ExecuteScalar<int>("select count(*) from bookmarkItem"));
        }

        // The login screen is reached through a gem2go deep link instead of taps.
        string logout = app.RunOn(device, "wait Quicklinks", "link gem2go://detailview?category=login&gnr=99001", "tap Abmelden", "tap Ja", "wait Sie wurden abgemeldet");

        Assert.Contains("Wollen Sie sich wirklich abmelden?", AppHeadFixture.After(logout, "tap Abmelden"));
        using (var db = Db(device))
            Assert.Equal(0, db.ExecuteScalar<int>("select count(*) from userLoging"));
        // The last line of logout.jsonl in StoreDir must carry the user onr 7001 of the account
        // that logged in.
        Assert.Contains("\"useronr\":\"7001\"", File.ReadAllLines(Path.Combine(app.StoreDir, "logout.jsonl")).Last());
    }

    [Fact]
    public void AKioskShowsItsScreensaverAfterTheIdleTimeOfItsPlayer()
    {
        // A kiosk terminal is set up in its settings: the municipality it shows and its player (the
        // server's kioskplaylist 1, idle after 8 seconds, a news timeline).
        string device = app.NewDevice();
        using (var db = Db(device))
        {
            // Both settings are stored before the first run, so the app starts as a kiosk for
            // 99001 with player 1.
            db.Insert(new userSetting { Gnr = 0, Setting = userSetting.SettingType.KioskGnr, Value = "99001" });
            db.Insert(new userSetting { Gnr = 0, Setting = userSetting.SettingType.KioskPlayerOnr, Value = "1" });
        }

        string output = app.RunOn(device, "wait Quicklinks", "wait Gemeinderatssitzung im Frühjahr", "tap Gemeinderatssitzung im Frühjahr");

        // Right after Quicklinks the news title must not show yet; it appears only once the wait
        // outlasts the player's idle time.
        Assert.Contains("TextLabel: Kiosk", AppHeadFixture.After(output, "wait Quicklinks"));
        Assert.DoesNotContain("Gemeinderatssitzung im Frühjahr", AppHeadFixture.After(output, "wait Quicklinks"));
        Assert.Contains("TextLabel: Gemeinderatssitzung im Frühjahr", AppHeadFixture.After(output, "wait Gemeinderatssitzung im Frühjahr"));
        // A tap ends the screensaver: the kiosk's home again.
        string home = AppHeadFixture.After(output, "tap Gemeinderatssitzung im Frühjahr");
        // The first line of the output after the tap is left out, so only what follows is checked
        // for the title.
        Assert.DoesNotContain("Gemeinderatssitzung im Frühjahr", home.Substring(home.IndexOf('\n')));
        Assert.Contains("Quicklinks", home);
    }
}
