using System.Text.Json.Nodes;
#if GEM2GO_SCREENS2
using System.Reflection;
using AndroidHost;
using QuaroRix;
using QuaroRix.BelraZo;
using QuaroRix.Texts;
using QuaroRix.Views;
#endif
using QuaroRix.Data;
using QuaroRix.Sql;
using Xunit;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace Gem2Go.Tests;

/// <summary>
/// The screens of issue 9 (emergency numbers, on-call services, settings ...) as MainPage opens
/// them, and the rules their actions (push subscriptions, bonus world) rest on, against the
/// stand-in content server (stubs/Server). The screen tests are off (GEM2GO_SCREENS2) until the
/// view bases and these screens are in the 004 build.
/// </summary>
[Collection(nameof(DataLayerTests))]
public class Screens2Tests : IClassFixture<DataLayerTests.ServerFixture>
{
    const int Gnr = 99001;
    readonly DataLayerTests.ServerFixture server;

    public Screens2Tests(DataLayerTests.ServerFixture server)
    {
        this.server = server;
        server.Use();
    }

    /// <summary>Coupons and stamp passes are only redeemed for a VALID bonus user.</summary>
    [Fact]
    public void BonusUserStatusFollowsTheStatusTypeOfTheLogin()
    {
        Assert.Equal(eBonusweltUserStatus.INVALID, new Gem2GoHttpConnection(Gnr, 0) { BonusStatusTypId = 3901 }.BonusweltUserStatus);
        Assert.Equal(eBonusweltUserStatus.BLOCKED, new Gem2GoHttpConnection(Gnr, 0) { BonusStatusTypId = 3903 }.BonusweltUserStatus);
        Assert.Equal(eBonusweltUserStatus.VALID, new Gem2GoHttpConnection(Gnr, 0) { BonusStatusTypId = 3902 }.BonusweltUserStatus);
    }

    /// <summary>
    /// A push switch turned on keeps its tag in SQLite (as pushListView writes it) and the push
    /// sync posts the kept tags (as MainPage sends them); turned off, the tag is gone from both.
    /// </summary>
    [Fact]
    public async Task ASwitchedPushTagIsKeptAndPostedAndRemovedAgain()
    {
        var tag = new pushTags { Gnr = Gnr, TypoOnr = "4711", Bez = "Altpapier" };
        SqlDatabase.gemeindePushTagDel(tag);
        SqlDatabase.gemeindePushTagAdd(tag);
        var connection = new Gem2GoHttpConnection(Gnr, 0);

        Assert.True(await connection.setPush(SqlDatabase.gemeindePushList(Gnr), false, false));
        Assert.Contains("typoonr=4711", PostedTags());

        SqlDatabase.gemeindePushTagDel(tag);
        Assert.True(await connection.setPush(SqlDatabase.gemeindePushList(Gnr), false, false));
        Assert.Empty(SqlDatabase.gemeindePushList(Gnr));
        Assert.DoesNotContain("typoonr=4711", PostedTags());
    }

#if GEM2GO_SCREENS2
    [Fact]
    public void EmergencyNumbersAreListedAndOneShowsItsText()
    {
        var items = Open(new notrufListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.notruflist });
        var texts = Open(new notrufDetailView(), Gem2GoFunktion.notruf, 8101);

        Assert.Equal(new[] { "Feuerwehr", "Polizei", "Rettung" }, items.Select(i => i.Title));
        Assert.Contains("Feuerwehr", texts);
    }

    [Fact]
    public void OnCallServicesOfOneTypeAreListed()
    {
        var items = Open(new notdienstListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.notdienstlist, NotDienstTyp = 2 });

        Assert.Equal("Ärztenotdienst", Assert.Single(items).Title);
    }

    [Fact]
    public void ChoosingTheDarkDesignIsKeptAndApplied()
    {
        var view = new appsettingsDetailView(new busyIndicatorView());
        Open(view, Gem2GoFunktion.appsettings, 0);
        var design = Find<TorreviaFilterCombo>(view).Single(c => c.titel.Text == AppResourceTexts.lblDesign);

        design.SetSelectedValue((int)ThemeColor.ThemeMode.Dark);

        Assert.Equal((int)ThemeColor.ThemeMode.Dark, SqlDatabase.getSetting(0, userSetting.SettingType.ThemeMode, 0));
        Assert.Equal(ThemeColor.ThemeMode.Dark, ThemeColor.Instance.eThemeMode);
    }

    /// <summary>Loads a list screen as MainPage does and runs the main thread until it is shown.</summary>
    static List<itemBase> Open(MasterListView view, MasterListView.ListLoadingData data)
    {
        bool loaded = false;
        view.ContentLoaded += (s, e) => loaded = true;
        OnMainLooper();
        view.LoadListData(new Gem2GoHttpConnection(Gnr, 0), data);
        while (!loaded) { Device.MainLooper.RunUntilIdle(100, 20000); }
        return view.Items.ToList();
    }

    /// <summary>Loads a detail screen as MainPage does; the texts of the labels it shows.</summary>
    static List<string> Open(MasterDetailView view, Gem2GoFunktion funktion, int onr)
    {
        bool loaded = false;
        view.ContentLoaded += (s, e) => loaded = true;
        OnMainLooper();
        view.LoadDetailData(new Gem2GoHttpConnection(Gnr, 0), new MasterDetailView.DetailLoadingData { Funktion = funktion, DetailOnr = onr, DetailOnrGnr = Gnr });
        while (!loaded) { Device.MainLooper.RunUntilIdle(100, 20000); }
        return Find<Label>(view).Select(l => l.Text).Where(t => !string.IsNullOrEmpty(t)).ToList();
    }

    /// <summary>The app's main thread is the host's main looper, as on the device.</summary>
    static void OnMainLooper()
    {
        typeof(MainThread).GetMethod("SetCustomImplementation", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
            .Invoke(null, new object[] { new Func<bool>(() => Device.MainLooper.IsCurrent), new Action<Action>(a => Device.MainLooper.Post(a)) });
        Device.MainLooper.Prepare();
    }

    static IEnumerable<T> Find<T>(IVisualTreeElement e)
    {
        if (e is T t) { yield return t; }
        foreach (var c in e.GetVisualChildren()) { foreach (var f in Find<T>(c)) { yield return f; } }
    }
#endif

    /// <summary>The tags of the last push registration the server kept.</summary>
    string PostedTags()
    {
        string line = File.ReadAllLines(Path.Combine(server.StoreDir, "push.jsonl")).Last();
        return JsonNode.Parse(line)["fields"]["tags"].GetValue<string>();
    }
}
