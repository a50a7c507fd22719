// Issue 18, run from the start with the launcher: Erkunden's tile groups, home's feed entries and the header after a switch of municipality.
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using Gem2Go.StandIn;
using Xunit;

namespace Gem2Go.Tests;

/// <summary>
/// The stand-in server on a copy of its data with a second municipality (Bergdorf am Hang, 99002)
/// added, and a first start that chose Seebach; each test starts from a copy of that device.
/// </summary>
public sealed class HomeFeedFixture : IDisposable
{
    readonly StandInServer server;
    readonly string root;
    readonly string url;
    readonly string device = Directory.CreateTempSubdirectory("homefeed-device").FullName;

    public HomeFeedFixture()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        root = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(root, "stubs", "Server", "data"))) { root = Path.GetDirectoryName(root); }

        string data = AppHeadFixture.CopyDevice(Path.Combine(root, "stubs", "Server", "data"));
        Directory.Move(AppHeadFixture.CopyDevice(Path.Combine(data, "99001")), Path.Combine(data, "99002"));
        string konfig = Path.Combine(data, "99002", "gmdconfigx.json");
        File.WriteAllText(konfig, File.ReadAllText(konfig).Replace("99001", "99002").Replace("Seebach am Talgrund", "Bergdorf am Hang"));
        string gemeinden = Path.Combine(data, "0", "gemeindeinfo.json");
        var list = JsonNode.Parse(File.ReadAllText(gemeinden)).AsArray();
        list.Add(new JsonObject { ["onr"] = "99002", ["bez"] = "Bergdorf am Hang", ["ortname"] = "Bergdorf am Hang", ["plz"] = "5998", ["blnr"] = 9, ["hasapp"] = true });
        File.WriteAllText(gemeinden, list.ToJsonString());

        server = new StandInServer(port, data, Directory.CreateTempSubdirectory("homefeed-store").FullName, null);
        server.Start();
        url = $"http://127.0.0.1:{port}/";
        Run(device, "grant", "tap Weiter", "type Seebach", "tap Seebach am Talgrund", "tap Weiter", "tap Weiter", "wait Quicklinks");
    }

    /// <summary>Starts the app on a copy of the first start's device and returns what the launcher printed.</summary>
    public string Run(params string[] steps) => Run(AppHeadFixture.CopyDevice(device), steps);

    string Run(string on, params string[] steps) => AppHeadFixture.Launch(root, on, new Dictionary<string, string> { ["GEM2GO_SERVER_URL"] = url }, steps);

    public void Dispose() => server.Dispose();
}

public class HomeFeedTests : IClassFixture<HomeFeedFixture>
{
    readonly HomeFeedFixture app;

    public HomeFeedTests(HomeFeedFixture app) { this.app = app; }

    [Fact]
    public void ErkundenListsTheConfiguredGroupsWithTheirTilesAndATileOpensItsScreen()
    {
        string output = app.Run("wait Quicklinks", "tap Erkunden", "tap Rathaus", "tap Ansprechpersonen");

        // The first group is open with its own tiles, the others closed until tapped.
        string erkunden = AppHeadFixture.After(output, "tap Erkunden");
        Assert.Contains("TextLabel: Aktuelles", erkunden);
        Assert.Contains("TextLabel: Nachrichten", erkunden);
        Assert.Contains("TextLabel: Karten", erkunden);
        Assert.DoesNotContain("Ansprechpersonen", erkunden);
        Assert.Contains("TextLabel: Ansprechpersonen", AppHeadFixture.After(output, "tap Rathaus"));
        Assert.Contains("Mag. Helga Wimmer", AppHeadFixture.After(output, "tap Ansprechpersonen"));
    }

    [Fact]
    public void AFeedEntryOnHomeOpensItsOwnDetail()
    {
        string output = app.Run("wait Quicklinks", "tap Neuer Spielplatz am Seeufer eröffnet", "back", "tap Seefest");

        Assert.Contains("<html Der Spielplatz am Seeufer", AppHeadFixture.After(output, "tap Neuer Spielplatz am Seeufer eröffnet"));
        string veranstaltung = AppHeadFixture.After(output, "tap Seefest");
        Assert.Contains("TextLabel: Erinnerung", veranstaltung);
        Assert.DoesNotContain("Quicklinks", veranstaltung);
    }

    [Fact]
    public void AfterASwitchOfMunicipalityTheHeaderNamesTheNewOne()
    {
        string output = app.Run("wait Quicklinks", "tap Seebach am Talgrund", "tap Gemeinde hinzufügen", "type Bergdorf", "tap Bergdorf am Hang", "tap Weiter", "tap Weiter", "wait Bergdorf am Hang");

        Assert.Contains("TextLabel: Seebach am Talgrund", AppHeadFixture.After(output, "wait Quicklinks"));
        string home = AppHeadFixture.After(output, "wait Bergdorf am Hang");
        Assert.Contains("Quicklinks", home);
        Assert.Contains("TextLabel: Bergdorf am Hang", home);
        Assert.DoesNotContain("Seebach am Talgrund", home);
    }
}
