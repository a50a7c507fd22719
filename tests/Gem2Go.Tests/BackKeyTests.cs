// The back key as the launcher delivers it: after a closed sheet, and on the intro's welcome page.
using Xunit;

namespace Gem2Go.Tests;

public class BackKeyTests : IClassFixture<AppHeadFixture>
{
    readonly AppHeadFixture app;

    public BackKeyTests(AppHeadFixture app) { this.app = app; }

    [Fact]
    public void BackStepsBackAfterASheetWasClosedAndLeavesTheAppFromTheWelcomePage()
    {
        // What each step printed, in order ([0] is the start).
        string[] steps = app.RunOn(app.NewDevice(), "wait Quicklinks", "tap Nachrichten", "tap Sortieren", "back",
            "tap Sperre der Talstraße", "back", "back", "back").Split("\n> ");
        // Split on "\n> ", the output gives [0] the start, then one entry per step in order. The
        // sheet opened by "tap Sortieren" shows Anwenden, and the first back closes it.
        Assert.Contains("Anwenden", steps[3]);
        Assert.DoesNotContain("Anwenden", steps[4]);
        // After the sheet is closed, the next back leaves the news detail for the list, then
        // returns home, and only the last back sends the app to the background.
        Assert.Contains("<html Die Umleitung", steps[5]);
        Assert.Contains("Wegen Kanalarbeiten ist die Talstraße gesperrt.", steps[6]);
        Assert.DoesNotContain("<html Die Umleitung", steps[6]);
        Assert.Contains("Quicklinks", steps[7]);
        Assert.DoesNotContain("(in the background)", steps[7]);
        Assert.Contains("== MainPage (in the background)", steps[8]);

        // An empty device folder starts the intro. A back on its welcome page moves the app to the
        // background, and the later steps still finish the intro and reach the home page.
        string fresh = app.RunOn(Directory.CreateTempSubdirectory("apphead-device").FullName,
            "grant", "back", "tap Weiter", "type Seebach", "tap Seebach am Talgrund", "tap Weiter", "tap Weiter", "wait Quicklinks");
        string back = AppHeadFixture.After(fresh, "back");
        Assert.Contains("== MainPage (in the background)", back);
        Assert.Contains("Willkommen bei Gem2Go", back);
        Assert.Contains("Neuer Spielplatz am Seeufer eröffnet", AppHeadFixture.After(fresh, "wait Quicklinks"));
    }
}
