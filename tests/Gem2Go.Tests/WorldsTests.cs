using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Gem2Go.Contracts.Models.Api.AccessControl;
using Gem2Go.StandIn;
using QuaroRix.Data;
using QuaroRix.Gem2GoCityCard;
using QuaroRix.Helpers;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.ViewModels.Detail;
using QuaroRix.Views;
using Xunit;
using Device = AndroidHost.Device;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace Gem2Go.Tests;

/// <summary>Starts the stand-in server once and points the access-control clients at it.</summary>
public sealed class AccessControlServerFixture : IDisposable
{
    public StandInServer Server { get; }

    public AccessControlServerFixture()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs", "Server", "data"))) { dir = Path.GetDirectoryName(dir); }
        Server = new StandInServer(port, Path.Combine(dir, "stubs", "Server", "data"), Path.Combine(Path.GetTempPath(), "worlds-store-" + port), null);
        Server.Start();

        TalberexAccessApi.BaseUrl = Server.BaseUrl.TrimEnd('/');
        TelsarixAccessApi.ServerUrl = Server.BaseUrl + "telsarix/{0}/api";
        GemCardAccessApi.ServerUrl = Server.BaseUrl + "gemcard/{0}/api/";
        GemCardAccessApi.ApiKey = "gemcard-seebach";

        // The app's main thread and dispatcher are the host's main looper, as on the device.
        typeof(MainThread).GetMethod("SetCustomImplementation", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
            .Invoke(null, new object[] { new Func<bool>(() => Device.MainLooper.IsCurrent), new Action<Action>(a => Device.MainLooper.Post(a)) });
        Microsoft.Maui.Dispatching.DispatcherProvider.SetCurrent((Microsoft.Maui.Dispatching.IDispatcherProvider)Activator.CreateInstance(
            typeof(Device).Assembly.GetType("Microsoft.Maui.HostPlatform+LooperDispatcherProvider"), nonPublic: true));
    }

    public void Dispose() => Server.Dispose();
}

/// <summary>
/// The access-control worlds against the stand-in server; in the data layer's collection, since
/// the stored credentials live in the app's database.
/// </summary>
[Collection(nameof(DataLayerTests))]
public class WorldsTests : IClassFixture<AccessControlServerFixture>
{
    const long Customer = 4711;
    const string Card = "100200300";
    const string DeviceId = "device-worlds";

    readonly TalberexAccessApi talberex = new TalberexAccessApi();
    readonly Gem2GoHttpConnection seebach;

    public WorldsTests(AccessControlServerFixture fixture)
    {
        seebach = new Gem2GoHttpConnection(99001, 0, null, false) { BaseUrl = fixture.Server.BaseUrl };
        SqlDatabase.openDatabase(Path.Combine(Directory.CreateTempSubdirectory("worlds-db").FullName, "sqlite.db"));
        Tools.instanceConfig = new gemeindeKonfig { Gnr = 99001 };
    }

    /// <summary>Logs in and keeps the credentials as the login screen does.</summary>
    async Task Register()
    {
        var (auth, _) = await talberex.Authenticate(Customer, Card, DeviceId, "Testgerät");
        TalberexAccessApi.SetApiCredentials(Customer, Card, DeviceId, "Testgerät", auth.Data.AccessToken, auth.Data.ExpiresIn);
    }

    async Task<string> LogIn()
    {
        var (auth, fail) = await talberex.Authenticate(Customer, Card, DeviceId, "Testgerät");
        Assert.Null(fail);
        return auth.Data.AccessToken;
    }

    [Fact]
    public async Task TalberexLogInWithCardNumberAndAWrongOneIsRefusedWithTheServersMessage()
    {
        var (auth, fail) = await talberex.Authenticate(Customer, Card, DeviceId, "Testgerät");
        Assert.Equal(200, auth.Code);
        Assert.True(auth.Data.ExpiresIn > DateTime.UtcNow.AddDays(2));
        var (valid, _) = await talberex.CheckValid(auth.Data.AccessToken, DeviceId);
        Assert.Equal(200, valid.Code);

        (auth, fail) = await talberex.Authenticate(Customer, "999999", DeviceId, "Testgerät");
        Assert.Null(auth);
        Assert.Equal(401, fail.Code);
        Assert.Equal("Kundennummer und Karte passen nicht zusammen", fail.Message);
    }

    [Fact]
    public async Task TalberexShowsCapacityAndTheCard()
    {
        string token = await LogIn();

        var (capacity, _) = await talberex.GetCapacityData(token);
        var site = Assert.Single(capacity.Data.Capacity, c => c.Location == "Recyclinghof Seebach");
        Assert.Equal(new[] { "07:00-12:00", "13:00-18:00" }, site.Times.Montag);
        Assert.False(string.IsNullOrEmpty(site.Times.Now));

        var (card, _) = await talberex.GetCardData(token);
        Assert.Equal(Card, card.Data.CardNumber);
        Assert.Equal(64, card.Data.CardHashed.Length);
    }

    [Fact]
    public async Task TalberexListsTransactionsOfADateRangePageByPage()
    {
        await Register();
        var transactions = new TalberexTransactionsViewModel(new busyIndicatorView(), Tools.TalberexApiInstance);

        await transactions.OnViewAppeared();
        int firstPage = transactions.Transactions.Count;
        await ((IAsyncCommand)transactions.FetchMoreCommand).ExecuteAsync();
        await ((IAsyncCommand)transactions.FetchMoreCommand).ExecuteAsync();
        await ((IAsyncCommand)transactions.FetchMoreCommand).ExecuteAsync();

        Assert.Equal(5, firstPage);
        Assert.Equal(11, transactions.Transactions.Select(t => t.Id).Distinct().Count());
        Assert.All(transactions.Transactions, t => Assert.InRange(t.DateTime.Date, transactions.DateFrom.Date, transactions.DateUntil.Date));
    }

    [Fact]
    public async Task TalberexShowsTheProfileWithTheCredits()
    {
        await Register();
        var profile = new TalberexProfileViewModel(new busyIndicatorView(), Tools.TalberexApiInstance);

        await profile.OnViewAppeared();

        Assert.Equal("Hauptplatz 3", profile.CustomerData.AddressWithNumber);
        Assert.Equal(new[] { "Sperrmüll", "Altholz" }, profile.Credits[0].ProductTokens.Select(t => t.Token));
    }

    [Fact]
    public async Task TalberexTokenIsRenewedOnlyWithLessThanTwoDaysLeft()
    {
        string token = await LogIn();
        var credentials = new TalberexAuthCredentials((int)Customer, Card, DeviceId, "Testgerät", token, DateTime.UtcNow.AddDays(10), false);

        ValidateUserResult kept = await talberex.ValidateUser(credentials);
        credentials.AuthTokenExpiry = DateTime.UtcNow.AddDays(1).AddHours(20);
        ValidateUserResult renewed = await talberex.ValidateUser(credentials);

        Assert.True(kept.IsValid);
        Assert.Equal(token, kept.AuthToken);
        Assert.True(renewed.IsValid);
        Assert.NotEqual(token, renewed.AuthToken);
        Assert.True(renewed.ExpiresIn > DateTime.UtcNow.AddDays(2));
    }

    static TelsarixReqBodyJson TelsarixCard() =>
        new TelsarixReqBodyJson { Pin = "4711", Geb = (long)new DateTime(1985, 4, 12).Subtract(new DateTime(1970, 1, 1)).TotalSeconds };

    TelsarixAccessApi TelsarixOfSeebach() => new TelsarixAccessApi { InitBaseUrl = true, connection = seebach };

    [Fact]
    public async Task TelsarixActivatesTheCardWithPinAndBirthDate()
    {
        TelsarixAccessApi telsarix = TelsarixOfSeebach();

        var card = await telsarix.getJson<jsonTelsarixActivationResponse>("getcard", TelsarixCard());
        var wrongDay = await telsarix.getJson<jsonTelsarixActivationResponse>("getcard", new TelsarixReqBodyJson { Pin = "4711", Geb = 0 });

        Assert.False(card.Error);
        Assert.Equal("4711", card.Pin);
        Assert.StartsWith("TX:4711:", card.Data);
        Assert.Equal("6", wrongDay.ErrorCode);
    }

    GemCardAccessApi GemCardOfSeebach() => new GemCardAccessApi { InitBaseUrl = true, connection = seebach };

    [Fact]
    public async Task GemCardFindsTheCustomerOnlyWithTheRightPin()
    {
        GemCardAccessApi gemCard = GemCardOfSeebach();

        var found = await gemCard.getJson<List<GemCardResponse>>("secure/customers/search?identifier=GC500100&pin=2468");
        var wrongPin = await gemCard.getJson<List<GemCardResponse>>("secure/customers/search?identifier=GC500100&pin=1111");
        var picture = await gemCard.getJson<GemCardImage>($"secure/customers/{found[0].id}/picture");

        Assert.Equal("Berger", Assert.Single(found).lastName);
        Assert.Equal("Jahreskarte", found[0].identifications[0].type.name);
        Assert.Empty(wrongPin);
        Assert.NotEmpty(Convert.FromBase64String(picture.image));
    }

    [Fact]
    public async Task GemCardListsTheCardsTransactions()
    {
        GemCardAccessApi gemCard = GemCardOfSeebach();

        var history = await gemCard.getJson<List<jsonGemcardHistory>>("secure/customers/c-1001/identifications/i-5001/transactions?page=0&size=100");

        Assert.Equal(3, history.Count);
        Assert.Equal("Freibad Seebach, Eingang", history[0].CheckPoint.Name);
    }

    [Fact]
    public async Task JalravoRegistersABinAndListsItsScansWithTheirAnalysis()
    {
        var registered = await seebach.registerJalravoUser("JR-SEEBACH-301");
        var bins = await seebach.getDataList<jsonJalravo>(Gem2GoFunktion.jalravoscanlist.ToString(),
            new KeyValuePair<string, string>("deviceId", DeviceId), new KeyValuePair<string, string>("regid", registered[0].status.ToString()));
        var bin = new jalravoItem();
        bin.loadFromJson(99001, true, Assert.Single(bins));

        Assert.Equal(301, bin.RegId);
        Assert.Equal(3, bin.ScanList.Count);
        jalravoScanItem worst = bin.ScanList.Single(s => s.ResultTypId == 7872);
        Assert.Equal(38, worst.Measurement.SmartscanAnalysis.PercentageNotAllowed);
        Assert.Contains(worst.Measurement.SmartscanAnalysis.JalravoFractionPixelItems, f => f.Name == "Kunststoff" && !f.IsAllowed);
    }

    /// <summary>Loads a world's list screen as MainPage does and runs the main thread until it is shown.</summary>
    List<itemBase> Open(MasterListView view, Gem2GoFunktion funktion)
    {
        bool loaded = false;
        view.ContentLoaded += (s, e) => loaded = true;
        Device.MainLooper.Prepare();
        view.LoadListData(seebach, new MasterListView.ListLoadingData { Funktion = funktion });
        for (var until = DateTime.UtcNow.AddSeconds(20); !loaded && DateTime.UtcNow < until;) { Device.MainLooper.RunUntilIdle(50, 500); }
        return view.Items.ToList();
    }

    [Fact]
    public async Task TalberexProductScreenListsTheProducts()
    {
        await Register();

        var products = Open(new talberexProductListView(), Gem2GoFunktion.talberexwelttarife);

        Assert.Equal(new[] { "Altholz", "Bauschutt", "Grünschnitt", "Sperrmüll" }, products.Select(p => p.Title).OrderBy(t => t));
    }

    [Fact]
    public void TelsarixHistoryScreenMergesTheJournalsOfAllPermissions()
    {
        // As the world's case in MainPage sets it up, and as activation stored the card.
        Tools.TelsarixApiInstance.InitBaseUrl = true;
        Tools.TelsarixApiInstance.connection = seebach;
        SqlDatabase.setSetting<long>(99001, userSetting.SettingType.TelsarixGebDatum, TelsarixCard().Geb);
        SqlDatabase.setSetting<string>(99001, userSetting.SettingType.TelsarixPin, "4711");

        var journal = Open(new telsarixHistoryListView(), Gem2GoFunktion.asuthistory).Cast<telsarixJournalItem>().ToList();

        Assert.Equal(new[] { "Freibad", "Sauna", "Freibad" }, journal.Select(j => j.Bez));
        Assert.True(journal[0].TimeStamp > journal[1].TimeStamp);
    }

    [Fact]
    public void GemCardBookingScreenListsTheCardsBookingsNewestFirst()
    {
        Tools.GemCardApiInstance.InitBaseUrl = true;
        Tools.GemCardApiInstance.connection = seebach;
        SqlDatabase.setSetting<string>(99001, userSetting.SettingType.GemCardCustomerId, "c-1001");
        SqlDatabase.setSetting<string>(99001, userSetting.SettingType.GemCardIdentificationId, "i-5001");

        var bookings = Open(new gemCardBookingsListView(), Gem2GoFunktion.gemcardbookings);

        Assert.Equal(new[] { "Sommerpaket", "Sommerpaket" }, bookings.Select(b => b.Title));
        Assert.True(((gemcardBookItem)bookings[0]).Datum > ((gemcardBookItem)bookings[1]).Datum);
    }
}
