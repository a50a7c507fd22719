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
    const int Gnr = 99001;
    readonly DataLayerTests.ServerFixture server;

    public ViewsTests(DataLayerTests.ServerFixture server)
    {
        this.server = server;
        server.Use();
    }

    [Fact]
    public async Task FirstStartListsTheMunicipalitiesAndOpensTheChosenOne()
    {
        List<gemeindeListItem> gemeinden = new GemeindeData(App.IndependentGnr).GetGemeindeList(false, true);
        gemeindeListItem seebach = Assert.Single(gemeinden, g => g.searchModifiedOrtname.Contains("seebach"));
        Assert.True(SqlDatabase.hasGemeindeList());

        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(seebach.Gnr, false));

        Assert.Equal(Gnr, Tools.instanceConfig.Gnr);
        Assert.Equal("Seebach am Talgrund", Tools.instanceConfig.MobileName);
        Assert.Equal(new[] { "Nachrichten", "Veranstaltungen", "Ansprechpersonen", "Feedback" }, Tools.instanceMenuItems.Select(m => m.Text));
    }

    [Fact]
    public async Task WithoutTheServerTheStoredConfigurationIsOpened()
    {
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
        string url = Gem2GoHttpConnection.ServerUrl;
        try
        {
            Gem2GoHttpConnection.ServerUrl = "http://127.0.0.1:9/";
            Tools.instanceConfig = null;
            Tools.instanceMenuItems = null;

            Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
            Assert.Equal("Seebach am Talgrund", Tools.instanceConfig.MobileName);
            Assert.NotEmpty(Tools.instanceMenuItems);
            Assert.False(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr + 1, false));
        }
        finally
        {
            Gem2GoHttpConnection.ServerUrl = url;
        }
    }
}
