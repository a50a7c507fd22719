// The screens of issue 8 (news, town hall, calendar ...) loading the stand-in content server's data as MainPage opens them.
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Gem2Go.StandIn;
using QuaroRix;
using QuaroRix.BelraZo;
using QuaroRix.Data;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.Views;
using Xunit;
using static QuaroRix.Data.Gem2GoHttpConnection;
using Device = AndroidHost.Device;

namespace Gem2Go.Tests;

/// <summary>The stand-in content server with its shipped data, in this process.</summary>
public sealed class ScreensServerFixture : IDisposable
{
    public StandInServer Server { get; }
    public string StoreDir { get; } = Directory.CreateTempSubdirectory("screens-store").FullName;

    public ScreensServerFixture()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs", "Server", "data"))) { dir = Path.GetDirectoryName(dir); }
        Server = new StandInServer(port, Path.Combine(dir, "stubs", "Server", "data"), StoreDir, null);
        Server.Start();
        // The app opens its SQLite store at start.
        SqlDatabase.openDatabase(Path.Combine(StoreDir, "sqlite.db"));

        // The app comes first (it sets the logger); the host's platform services make its looper the main thread.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(App).TypeHandle);
        typeof(Device).Assembly.GetType("Microsoft.Maui.HostPlatform").GetMethod("Init").Invoke(null, null);
    }

    public void Dispose() => Server.Dispose();
}

public class ScreensTests : IClassFixture<ScreensServerFixture>
{
    readonly ScreensServerFixture fixture;
    readonly Gem2GoHttpConnection seebach;

    public ScreensTests(ScreensServerFixture fixture)
    {
        this.fixture = fixture;
        seebach = new Gem2GoHttpConnection(99001, 0, null, false) { BaseUrl = fixture.Server.BaseUrl };
        // The start view loads the bookmarks before any list opens; there are none without a session.
        Tools.bookmarkItems ??= new List<bookmarkItem>();
    }

    /// <summary>Loads a list screen as MainPage does and runs the main thread until it is shown.</summary>
    List<itemBase> Open(MasterListView view, Gem2GoFunktion funktion)
    {
        bool loaded = false;
        view.ContentLoaded += (s, e) => loaded = true;
        Device.MainLooper.Prepare();
        view.LoadListData(seebach, new MasterListView.ListLoadingData { Funktion = funktion });
        Pump(() => loaded);
        return view.Items.ToList();
    }

    /// <summary>Loads a detail screen as MainPage does; the texts of the labels it shows.</summary>
    List<string> Open(MasterDetailView view, Gem2GoFunktion funktion, int onr)
    {
        bool loaded = false;
        view.ContentLoaded += (s, e) => loaded = true;
        Device.MainLooper.Prepare();
        view.LoadDetailData(seebach, new MasterDetailView.DetailLoadingData { Funktion = funktion, DetailOnr = onr, DetailOnrGnr = 99001 });
        Pump(() => loaded);
        return Texts(view).ToList();
    }

    /// <summary>Runs the main thread until done (at most 20 s).</summary>
    static void Pump(Func<bool> done)
    {
        for (var until = DateTime.UtcNow.AddSeconds(20); !done() && DateTime.UtcNow < until;) { Device.MainLooper.RunUntilIdle(50, 500); }
    }

    static IEnumerable<T> All<T>(IVisualTreeElement e)
    {
        if (e is T t) { yield return t; }
        foreach (var c in e.GetVisualChildren()) { foreach (var x in All<T>(c)) { yield return x; } }
    }

    /// <summary>A tap on the view, as the device sends it to its tap recognizer.</summary>
    static void Tap(View v, TapGestureRecognizer tap)
    {
        var send = typeof(TapGestureRecognizer).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).First(m => m.Name == "SendTapped");
        send.Invoke(tap, send.GetParameters().Select((p, i) => i == 0 ? (object)v : null).ToArray());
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
    public void TownHallInfoShowsTheMunicipalityOffice()
    {
        var texts = Open(new gemeindeinfoDetailView(), Gem2GoFunktion.gemeindeinfo, 99001);

        // The header is the office name after its kind (amtsbez and bez).
        Assert.Contains(texts, t => t.EndsWith("Gemeindeamt Seebach am Talgrund"));
    }

    [Fact]
    public void FeedbackIsSentToTheServerAndConfirmed()
    {
        string shown = null;
        App.GetMessageBoxDialog = (title, text, buttons, callback) => shown = text;
        var view = new feedbackDetailView(new busyIndicatorView());
        Open(view, Gem2GoFunktion.feedback, 0);
        var fields = All<TorreviaMaterialTextField>(view).ToList();
        fields.First(f => f.Placeholder.StartsWith(AppResourceTexts.frmName)).Text = "Anna Berger";
        fields.First(f => f.Placeholder.StartsWith(AppResourceTexts.frmEMail)).Text = "anna@example.org";
        fields.First(f => f.Placeholder.StartsWith(AppResourceTexts.frmBetreff)).Text = "Laterne defekt";
        All<TorreviaMaterialEditor>(view).First().Text = "Die Laterne am Hauptplatz ist aus.";

        var send = All<TorreviaIconButton>(view).First(b => Texts(b).Contains(AppResourceTexts.frmSend));
        Tap(send, send.tgr);
        Pump(() => shown != null);

        Assert.Equal(AppResourceTexts.lblFeedbackSuccess, shown);
        Assert.Contains("Laterne defekt", File.ReadAllLines(Path.Combine(fixture.StoreDir, "feedback.jsonl")).Last());
    }
}
