// The stand-in server's Seebach reached as a new user does (every tile, search, documents, competitions) and the answers it gives (Meine Seite, bonus membership and stamps).
using System.Text.Json.Nodes;
using QuaroRix;
using QuaroRix.Data;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Views;
using Xunit;
using static QuaroRix.Data.Gem2GoHttpConnection;
using Device = AndroidHost.Device;

namespace Gem2Go.Tests;

/// <summary>The app run from the start with the launcher, on a device of its own after the first start.</summary>
public class ServerReachTests : IClassFixture<AppHeadFixture>
{
    readonly AppHeadFixture app;

    public ServerReachTests(AppHeadFixture app) { this.app = app; }

    /// <summary>The tiles of the server's configuration (not the access-control worlds, which need their own servers).</summary>
    static List<string> Tiles()
    {
        var config = JsonNode.Parse(File.ReadAllText(Path.Combine(AppHeadFixture.ServerData, "99001", "gmdconfigx.json")));
        string[] worlds = { "talberexwelt", "asutwelt", "gemcardwelt", "jalravowelt" };
        return config["gruppen"].AsArray().SelectMany(g => g["funktionen"].AsArray())
            .Where(t => !worlds.Contains((string)t["funktion"])).Select(t => (string)t["icontext"]).ToList();
    }

    [Fact]
    public void EveryTileInErkundenOpensItsScreenWithTheServersEntries()
    {
        var tiles = Tiles();
        var steps = new List<string> { "wait Quicklinks", "tap Erkunden", "tap Rathaus", "tap Karten", "tap Service", "tap Wirtschaft", "tap Freizeit" };
        foreach (string tile in tiles) { steps.AddRange(new[] { "tap Erkunden", "tap " + tile }); }

        string output = app.RunOn(app.NewDevice(), steps.ToArray());

        string[] frame = { "TextLabel: Start", "TextLabel: Erkunden", "TextLabel: Mitteilungen", "TextLabel: Profil", "TextLabel: Sortieren", "TextLabel: Filtern" };
        foreach (string tile in tiles)
        {
            string screen = AppHeadFixture.After(output, "tap " + tile);
            Assert.DoesNotContain("Entry: Suchen …", screen);   // Erkunden is left
            var shown = screen.Split('\n').Select(l => l.Trim()).Where(l => (l.StartsWith("TextLabel: ") || l.StartsWith("Entry: ") || l.StartsWith("Label: ")) && !frame.Contains(l)).ToList();
            Assert.True(shown.Count >= 2, tile + ": " + string.Join(" | ", shown));   // its header and the server's entries
        }
    }

    [Fact]
    public void ASearchInErkundenFindsTheNewsByAWordOfItsTitle()
    {
        string output = app.RunOn(app.NewDevice(), "wait Quicklinks", "tap Erkunden", "tap Suchen …", "type Spielplatz", "wait Neuer Spielplatz am Seeufer eröffnet", "tap Neuer Spielplatz am Seeufer eröffnet");

        var found = AppHeadFixture.After(output, "wait Neuer Spielplatz am Seeufer eröffnet").Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("TextLabel: ")).ToList();
        int hit = found.IndexOf("TextLabel: Neuer Spielplatz am Seeufer eröffnet");
        Assert.Equal("TextLabel: Nachrichten", found[hit + 1]);   // under the title: the tile it belongs to
        Assert.Contains("<html Der Spielplatz am Seeufer wurde", AppHeadFixture.After(output, "tap Neuer Spielplatz am Seeufer eröffnet"));   // a tap opens the news
    }

    [Fact]
    public void ADocumentOpensAsAPdfWithTheFullscreenHintThenItsText()
    {
        string output = app.RunOn(app.NewDevice(), "wait Quicklinks", "tap Erkunden", "tap Rathaus", "tap Dokumente", "tap Ortsplan", "wait Vollbild", "tap OK", "wait Hauptplatz");

        // The first document shows its hint once the detail is on the screen's stack.
        Assert.Contains("TextLabel: Tippen Sie auf", AppHeadFixture.After(output, "wait Vollbild"));
        Assert.Contains("Label: Ortsplan der Gemeinde Seebach am Talgrund. Das Gemeindeamt steht am Hauptplatz 1.", AppHeadFixture.After(output, "wait Hauptplatz"));
    }

    [Fact]
    public void TheStartPageListsTheCompetition()
    {
        string output = app.RunOn(app.NewDevice(), "wait Gewinnspiel zum Seefest");

        Assert.Contains("TextLabel: Gewinnspiel zum Seefest", AppHeadFixture.After(output, "wait Gewinnspiel zum Seefest"));
    }
}

/// <summary>The server's answers as the app's screens and connection read them.</summary>
public class ServerAnswersTests : ScreenSteps, IClassFixture<ScreensServerFixture>
{
    const int Gnr = 99001;

    public ServerAnswersTests(ScreensServerFixture fixture)
    {
        Gem2GoHttpConnection.ServerUrl = fixture.Server.BaseUrl;
        seebach = new Gem2GoHttpConnection(Gnr, 0);
        Tools.bookmarkItems ??= new List<bookmarkItem>();
        App.CheckPermission = (permissions, toast, callback) => false;   // MainActivity's: location not granted
        Gem2GoHttpConnection.AppUniqueDeviceId ??= "server-answers-device";   // set by the start
    }

    /// <summary>Logs in as the login screen does: keeps the session and the bonus status the server answers; the connection then carries them.</summary>
    static async Task<(int status, Gem2GoHttpConnection connection)> LogIn()
    {
        var answer = (await new Gem2GoHttpConnection(Gnr, 0, null, false).setLogin("anna.berger", "seebach", new List<pushTags>(), "", "")).Single();
        SqlDatabase.userLoginDel(Gnr);
        SqlDatabase.userLoginAdd(new userLoging { Gnr = Gnr, SessionId = answer.response, BenutzerOnr = answer.onrAsInt, UserName = "anna.berger", LastLoggedIn = DateTime.Now, BonusStatusTypId = answer.bonusStatusTypId });
        return (answer.bonusStatusTypId, new Gem2GoHttpConnection(Gnr, 0));
    }

    [Fact]
    public async Task MeineSeiteOpensTheLoggedInUsersPage()
    {
        var (_, connection) = await LogIn();

        string url = (await connection.getDataList<jsonHtmlLink>("getmeineseiteurl")).Single().url;

        using var http = new HttpClient();
        Assert.Contains("anna.berger", await http.GetStringAsync(url));
    }

    /// <summary>The server keeps who joined the bonus world: a member redeems and stamps with a readable answer, its news open, and leaving ends it.</summary>
    [Fact]
    public async Task AUserWhoJoinsTheBonusWorldIsAMemberAtTheNextLogin()
    {
        var (before, connection) = await LogIn();
        Assert.Equal(3901, before);

        Assert.Equal(3902, await connection.setJoinBonusProgram(0, UserAgent, false));
        (int joined, connection) = await LogIn();
        Assert.Equal(eBonusweltUserStatus.VALID, new Gem2GoHttpConnection(Gnr, 0) { BonusStatusTypId = joined }.BonusweltUserStatus);
        Assert.True((await connection.setCashCoupon(9801, Gnr, UserAgent)).success);
        Assert.Equal("Stempel gesammelt: 1 von 5", (await connection.setCollectStempelpass(98110, Gnr, UserAgent)).response);

        await connection.setJoinBonusProgram(int.MinValue, UserAgent, true);   // the profile's "leave"
        Assert.Equal(3901, (await LogIn()).status);
        Assert.Contains("Neue Partner in der Bonuswelt", Open(new newsDetailView(), Gem2GoFunktion.news, 9821));
    }
}
