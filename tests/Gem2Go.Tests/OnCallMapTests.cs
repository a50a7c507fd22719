// An on-call entry opens its detail; a list's map icon shows the map with the list's pins.
using QuaroRix;
using Xunit;

namespace Gem2Go.Tests;

/// <summary>Run from the start with the launcher, the lists reached by their deep links.</summary>
public class OnCallMapTests : IClassFixture<AppHeadFixture>
{
    readonly AppHeadFixture app;

    public OnCallMapTests(AppHeadFixture app) { this.app = app; }

    /// <summary>An entry of the on-call list opens its detail, whose address leads to its phone number.</summary>
    [Fact]
    public void AnOnCallEntryOpensItsDetailAndItsPhoneNumber()
    {
        string output = app.RunOn(app.NewDevice(), "wait Quicklinks", "link gem2go://detailview?category=notdienstlist&gnr=99001", "tap Apotheke am See", "tap Seestraße 12");

        Assert.Contains("TorreviaWebView: <html Bitte läuten.>", AppHeadFixture.After(output, "tap Apotheke am See"));
        Assert.Contains("TextLabel: +43 6500 2001", AppHeadFixture.After(output, "tap Seestraße 12"));
    }

    /// <summary>The map icon puts the map with the list's pins in the list's place, also after a switch back to the list.</summary>
    [Fact]
    public void TheMapIconOfThePoiListShowsTheMapInsteadOfTheList()
    {
        string output = app.RunOn(app.NewDevice(), "wait Quicklinks", "link gem2go://detailview?category=poilist&gnr=99001", "tap " + FontAwesome.FAMap, "tap " + FontAwesome.FAList, "screen", "tap " + FontAwesome.FAMap);

        Assert.Contains("Badeplatz Seeufer", AppHeadFixture.After(output, "link gem2go://detailview?category=poilist&gnr=99001"));
        Assert.Matches("<map: .*Badeplatz Seeufer.*>", AppHeadFixture.After(output, "tap " + FontAwesome.FAMap));
        Assert.DoesNotContain("Label: Badeplatz Seeufer", AppHeadFixture.After(output, "tap " + FontAwesome.FAMap));
        Assert.Contains("Badeplatz Seeufer", AppHeadFixture.After(output, "screen"));
        Assert.DoesNotContain("Label: Badeplatz Seeufer", output.Substring(output.LastIndexOf("> tap " + FontAwesome.FAMap)));
    }
}
