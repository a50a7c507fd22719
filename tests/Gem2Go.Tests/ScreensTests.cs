// The screens of issue 8 (news, town hall, calendar ...) loading the stand-in content server's data as MainPage opens them.
// Off (GEM2GO_SCREENS) until the view bases (MasterListView, MasterDetailView) and these screens are in the 004 build.
#if GEM2GO_SCREENS
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Gem2Go.StandIn;
using QuaroRix.Data;
using QuaroRix.Sql;
using QuaroRix.Views;
using Xunit;
using static QuaroRix.Data.Gem2GoHttpConnection;
using Device = AndroidHost.Device;

namespace Gem2Go.Tests;

/// <summary>The stand-in content server with its shipped data, in this process.</summary>
public sealed class ScreensServerFixture : IDisposable
{
    public StandInServer Server { get; }

    public ScreensServerFixture()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs", "Server", "data"))) { dir = Path.GetDirectoryName(dir); }
        Server = new StandInServer(port, Path.Combine(dir, "stubs", "Server", "data"), Path.Combine(Path.GetTempPath(), "screens-store-" + port), null);
        Server.Start();

        // The app's main thread is the host's main looper, as on the device.
        typeof(MainThread).GetMethod("SetCustomImplementation", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
            .Invoke(null, new object[] { new Func<bool>(() => Device.MainLooper.IsCurrent), new Action<Action>(a => Device.MainLooper.Post(a)) });
    }

    public void Dispose() => Server.Dispose();
}

public class ScreensTests : IClassFixture<ScreensServerFixture>
{
    readonly Gem2GoHttpConnection seebach;

    public ScreensTests(ScreensServerFixture fixture)
    {
        seebach = new Gem2GoHttpConnection(99001, 0, null, false) { BaseUrl = fixture.Server.BaseUrl };
    }

    /// <summary>Loads a list screen as MainPage does and runs the main thread until it is shown.</summary>
    List<itemBase> Open(MasterListView view, Gem2GoFunktion funktion)
    {
        bool loaded = false;
        view.ContentLoaded += (s, e) => loaded = true;
        Device.MainLooper.Prepare();
        view.LoadListData(seebach, new MasterListView.ListLoadingData { Funktion = funktion });
        while (!loaded) { Device.MainLooper.RunUntilIdle(100, 20000); }
        return view.Items.ToList();
    }

    /// <summary>Loads a detail screen as MainPage does; the texts of the labels it shows.</summary>
    List<string> Open(MasterDetailView view, Gem2GoFunktion funktion, int onr)
    {
        bool loaded = false;
        view.ContentLoaded += (s, e) => loaded = true;
        Device.MainLooper.Prepare();
        view.LoadDetailData(seebach, new MasterDetailView.DetailLoadingData { Funktion = funktion, DetailOnr = onr, DetailOnrGnr = 99001 });
        while (!loaded) { Device.MainLooper.RunUntilIdle(100, 20000); }
        return Texts(view).ToList();
    }

    static IEnumerable<string> Texts(IVisualTreeElement e)
    {
        if (e is Label l && !string.IsNullOrEmpty(l.Text)) { yield return l.Text; }
        foreach (var c in e.GetVisualChildren()) { foreach (var t in Texts(c)) { yield return t; } }
    }

    [Fact]
    public void NewsListShowsTheServersNewsNewestFirst()
    {
        var items = Open(new newsListView(), Gem2GoFunktion.newslist);

        Assert.Equal(new[] { "Sperre der Talstraße", "Neuer Spielplatz am Seeufer eröffnet", "Gemeinderatssitzung im Frühjahr" }, items.Select(i => i.Title));
        Assert.Equal("https://127.0.0.1/img/spielplatz.jpg", items[1].Image);
    }

    [Fact]
    public void NewsDetailShowsTitleAndText()
    {
        var texts = Open(new newsDetailView(), Gem2GoFunktion.news, 5001);

        Assert.Contains("Neuer Spielplatz am Seeufer eröffnet", texts);
    }

    [Fact]
    public void PersonListShowsTheServersPersons()
    {
        var items = Open(new personListView(), Gem2GoFunktion.personlist);

        Assert.Equal("Mag. Helga Wimmer", items[0].Title);
    }

    [Fact]
    public void EventListShowsTheComingEvents()
    {
        var items = Open(new veranstaltungListView(), Gem2GoFunktion.veranstaltunglist);

        Assert.Contains("Seefest", items.Select(i => i.Title));
    }

    [Fact]
    public void TownHallInfoShowsTheMunicipalityOffice()
    {
        var texts = Open(new gemeindeinfoDetailView(), Gem2GoFunktion.gemeindeinfo, 99001);

        Assert.Contains("Gemeindeamt Seebach am Talgrund", texts);
    }
}
#endif
