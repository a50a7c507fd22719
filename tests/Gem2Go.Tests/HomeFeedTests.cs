// Run from the start with the launcher: Erkunden's tile groups, home's feed entries and the header after a switch of municipality.
using System.Text.Json.Nodes;
using Xunit;

namespace Gem2Go.Tests;

/// <summary>
/// The stand-in server on a copy of its data with a second municipality (Bergdorf am Hang, 99002)
/// added, and a first start that chose Seebach; each test starts from a copy of that device.
/// </summary>
public sealed class HomeFeedFixture : AppHeadFixture
{
    public HomeFeedFixture() : base(WithBergdorf) { }

    /// <summary>
    /// Builds the data this fixture runs on: a copy of the shipped data in which the 99001 folder,
    /// copied once more through CopyDevice, is moved to the name 99002 and rewritten as the second
    /// municipality.
    /// </summary>
    static string WithBergdorf(string shipped)
    {
        string data = CopyDevice(shipped);
        Directory.Move(CopyDevice(Path.Combine(data, "99001")), Path.Combine(data, "99002"));
        string konfig = Path.Combine(data, "99002", "gmdconfigx.json");
        // A plain text Replace on the whole file, so every "99001" and every "Seebach am Talgrund"
        // in the config changes, not just one field.
        File.WriteAllText(konfig, File.ReadAllText(konfig).Replace("99001", "99002").Replace("Seebach am Talgrund", "Bergdorf am Hang"));
        string gemeinden = Path.Combine(data, "0", "gemeindeinfo.json");
        // AsArray throws unless the file's root is a JSON array.
        var list = JsonNode.Parse(File.ReadAllText(gemeinden)).AsArray();
        list.Add(new JsonObject { ["onr"] = "99002", ["bez"] = "Bergdorf am Hang", ["ortname"] = "Bergdorf am Hang", ["plz"] = "5998", ["blnr"] = 9, ["hasapp"] = true });
        File.WriteAllText(gemeinden, list.ToJsonString());
        return data;
    }
}

public class HomeFeedTests : IClassFixture<HomeFeedFixture>
{
    readonly HomeFeedFixture app;

    public HomeFeedTests(HomeFeedFixture app) { this.app = app; }

    [Fact]
    public void ErkundenListsTheConfiguredGroupsWithTheirTilesAndATileOpensItsScreen()
    {
        // Each string is one launcher step; the assertions below read the output that follows a
        // given step through After.
        string output = app.RunOn(app.NewDevice(), "wait Quicklinks", "tap Erkunden", "tap Rathaus", "tap Ansprechpersonen");

        // The first group is open with its own tiles, the others closed until tapped.
        string erkunden = AppHeadFixture.After(output, "tap Erkunden");
        Assert.Contains("TextLabel: Aktuelles", erkunden);
        Assert.Contains("TextLabel: Nachrichten", erkunden);
        Assert.Contains("TextLabel: Karten", erkunden);
        // Ansprechpersonen is missing right after Erkunden opens and shows up only after the
        // Rathaus tap, so this checks that the Rathaus group starts closed.
        Assert.DoesNotContain("Ansprechpersonen", erkunden);
        Assert.Contains("TextLabel: Ansprechpersonen", AppHeadFixture.After(output, "tap Rathaus"));
        Assert.Contains("Mag. Helga Wimmer", AppHeadFixture.After(output, "tap Ansprechpersonen"));
    }

    [Fact]
    public void AFeedEntryOnHomeOpensItsOwnDetail()
    {
        string output = app.RunOn(app.NewDevice(), "wait Quicklinks", "tap Neuer Spielplatz am Seeufer eröffnet", "back", "tap Seefest");

        // The "<html" prefix is how the detail's web content shows up in the output.
        Assert.Contains("<html Der Spielplatz am Seeufer", AppHeadFixture.After(output, "tap Neuer Spielplatz am Seeufer eröffnet"));
        string veranstaltung = AppHeadFixture.After(output, "tap Seefest");
        Assert.Contains("TextLabel: Erinnerung", veranstaltung);
        // No Quicklinks in the output after the tap shows that the event detail replaced home.
        Assert.DoesNotContain("Quicklinks", veranstaltung);
    }

    [Fact]
    public void AWasteFilterChangeReplacesTheHomeCarouselWithTheFilteredDates()
    {
        // These steps set up the waste calendar for Talstraße, then change one filter switch
        // before going back twice to home.
        string output = app.RunOn(app.NewDevice(), "wait Quicklinks", "tap Hier einrichten", "tap Straße wählen", "tap Talstraße", "tap Keine Auswahl", "tap 1", "tap Weiter",
            "tap Filtern", "tap [on] #2", "back", "back", "wait Müll im Blick");

        // Restmüll is filtered out: home shows one carousel with the Biotonne date alone.
        string home = AppHeadFixture.After(output, "wait Müll im Blick");
        // Counting trimmed lines catches a second carousel left next to the filtered one, which
        // Contains alone would let through.
        Assert.Single(home.Split('\n'), l => l.Trim() == "TextLabel: Müll im Blick");
        Assert.Contains("TextLabel: Biotonne", home);
        Assert.DoesNotContain("TextLabel: Restmüll", home);
    }

    [Fact]
    public void AfterASwitchOfMunicipalityTheHeaderNamesTheNewOne()
    {
        string output = app.RunOn(app.NewDevice(), "wait Quicklinks", "tap Seebach am Talgrund", "tap Gemeinde hinzufügen", "type Bergdorf", "tap Bergdorf am Hang", "tap Weiter", "tap Weiter", "wait Bergdorf am Hang");

        // The header first names Seebach, so the later DoesNotContain checks for a real change and
        // not for a header that was never shown.
        Assert.Contains("TextLabel: Seebach am Talgrund", AppHeadFixture.After(output, "wait Quicklinks"));
        string home = AppHeadFixture.After(output, "wait Bergdorf am Hang");
        Assert.Contains("Quicklinks", home);
        Assert.Contains("TextLabel: Bergdorf am Hang", home);
        Assert.DoesNotContain("Seebach am Talgrund", home);
    }
}

/// <summary>
/// Sharing DataLayerTests' collection keeps these tests from running in parallel with it, since
/// both use the static main looper and LayoutDimensions.Instance.
/// </summary>
[Collection(nameof(DataLayerTests))]
public class HomeRefreshTests
{
    [Fact]
    public void PullingTheHomeListInLandscapeTakesTheTopBarOutOnTheMainThread()
    {
        // Sets up the platform and makes this test thread the main looper's thread, so IsCurrent
        // below can tell which thread the handler ran on.
        typeof(AndroidHost.Device).Assembly.GetType("Microsoft.Maui.HostPlatform").GetMethod("Init").Invoke(null, null);
        AndroidHost.Device.MainLooper.Prepare();
        var home = new QuaroRix.Views.GemeindeStartView();
        bool? onMainThread = null;
        // Stays null until ParentChanged fires, which the wait loop relies on.
        home.alTopBar.ParentChanged += (s, e) => onMainThread = AndroidHost.Device.MainLooper.IsCurrent;
        try
        {
            QuaroRix.LayoutDimensions.Instance.isLandscape = true;
            home.collectionViewList.PerformPullToRefresh();
            // Pumps for at most 5 s; if ParentChanged never fires, onMainThread stays null and
            // Assert.True fails.
            for (var until = DateTime.UtcNow.AddSeconds(5); onMainThread == null && DateTime.UtcNow < until;) { AndroidHost.Device.MainLooper.RunUntilIdle(50, 500); }
        }
        finally
        {
            // isLandscape lives on a shared singleton, so it is reset even on failure so that
            // later tests start in portrait.
            QuaroRix.LayoutDimensions.Instance.isLandscape = false;
        }

        Assert.True(onMainThread);
    }
}
