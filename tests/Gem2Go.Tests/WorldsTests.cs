/*
 * Tests the access-control worlds (Talberex, Telsarix, GemCard, Jalravo) against a StandInServer
 * in two ways. AccessControlServerFixture starts one server, points the static API URLs at it and
 * routes MAUI's main thread and dispatcher to the host looper, so WorldsTests can call the API
 * clients, view models and list views in-process, sharing the app database with the DataLayerTests
 * collection. WorldsAppFixture instead launches the app on copies of one set-up device folder,
 * runs each world's scripted steps in parallel and keeps what the app printed.
 * WorldsFromMainPageTests only search that captured text, so the fixture must finish every run
 * before any of them asserts.
 */
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using SkiaSharp;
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
    /// <summary>
    /// Kept so that Dispose can stop the server after the last test of every class using this
    /// fixture.
    /// </summary>
    public StandInServer Server { get; }

    public AccessControlServerFixture()
    {
        // The store folder is named after the port, so each fixture instance gets its own store
        // path.
        int port = AppHeadFixture.FreePort();

        Server = new StandInServer(port, AppHeadFixture.ServerData, Path.Combine(Path.GetTempPath(), "worlds-store-" + port), null);
        Server.Start();

        // Talberex takes the base URL without its trailing slash, while Telsarix and GemCard keep
        // a {0} placeholder in their path; these are the same strings WorldsAppFixture.Run hands
        // the launched app, so both ways of testing reach the same routes.
        TalberexAccessApi.BaseUrl = Server.BaseUrl.TrimEnd('/');
        TelsarixAccessApi.ServerUrl = Server.BaseUrl + "telsarix/{0}/api";
        GemCardAccessApi.ServerUrl = Server.BaseUrl + "gemcard/{0}/api/";
        // Matches GEMCARD_API_KEY in WorldsAppFixture.Run.
        GemCardAccessApi.ApiKey = "gemcard-seebach";

        // The app's main thread and dispatcher are the host's main looper, as on the device.
        typeof(MainThread).GetMethod("SetCustomImplementation", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
            .Invoke(null, new object[] { new Func<bool>(() => Device.MainLooper.IsCurrent), new Action<Action>(a => Device.MainLooper.Post(a)) });
        // The provider type is created by reflection with nonPublic set because its constructor is
        // not public; with it and the MainThread implementation above, dispatching goes to
        // Device.MainLooper, which Open and the Jalravo loading test drive by hand.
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
    /// <summary>
    /// The customer number and card the server accepts together; the login test shows that the same
    /// customer with card 999999 is refused with 401.
    /// </summary>
    const long Customer = 4711;
    const string Card = "100200300";
    /// <summary>
    /// Also sent as deviceId with the Jalravo scan list and used as the app's device id if none is
    /// set yet.
    /// </summary>
    const string DeviceId = "device-worlds";

    /// <summary>
    /// xUnit builds a new test class instance for each test, so each test starts with a new client
    /// and connection.
    /// </summary>
    readonly TalberexAccessApi talberex = new TalberexAccessApi();
    readonly Gem2GoHttpConnection seebach;

    public WorldsTests(AccessControlServerFixture fixture)
    {
        // Used as the connection of the Telsarix and GemCard clients and for the Jalravo calls,
        // all against the fixture's server.
        seebach = new Gem2GoHttpConnection(99001, 0, null, false) { BaseUrl = fixture.Server.BaseUrl };
        // Each constructor call, so each test, opens the database in a new temporary folder;
        // settings written with setSetting are kept there.
        SqlDatabase.openDatabase(Path.Combine(Directory.CreateTempSubdirectory("worlds-db").FullName, "sqlite.db"));
        // LoadData in the Jalravo test reads its configuration from here.
        Tools.instanceConfig = new gemeindeKonfig { Gnr = 99001 };
    }

    /// <summary>Logs in and keeps the credentials as the login screen does.</summary>
    async Task Register()
    {
        // The failure half of the answer is ignored; tests that build view models on
        // Tools.TalberexApiInstance call this first so the credentials are in place.
        var (auth, _) = await talberex.Authenticate(Customer, Card, DeviceId, "Testgerät");
        TalberexAccessApi.SetApiCredentials(Customer, Card, DeviceId, "Testgerät", auth.Data.AccessToken, auth.Data.ExpiresIn);
    }

    async Task<string> LogIn()
    {
        // Asserting here makes a refused login fail at once instead of as a null dereference on
        // auth below.
        var (auth, fail) = await talberex.Authenticate(Customer, Card, DeviceId, "Testgerät");
        Assert.Null(fail);
        return auth.Data.AccessToken;
    }

    [Fact]
    public async Task TalberexLogInWithCardNumberAndAWrongOneIsRefusedWithTheServersMessage()
    {
        var (auth, fail) = await talberex.Authenticate(Customer, Card, DeviceId, "Testgerät");
        Assert.Equal(200, auth.Code);
        // The new token must have more than two days left, the limit the renewal test below works
        // around.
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
        // Now depends on the clock, so only its presence is checked.
        Assert.False(string.IsNullOrEmpty(site.Times.Now));

        var (card, _) = await talberex.GetCardData(token);
        Assert.Equal(Card, card.Data.CardNumber);
        // Only the length of the hashed card is checked, not its content.
        Assert.Equal(64, card.Data.CardHashed.Length);
    }

    [Fact]
    public async Task TalberexListsTransactionsOfADateRangePageByPage()
    {
        await Register();
        var transactions = new TalberexTransactionsViewModel(new busyIndicatorView(), Tools.TalberexApiInstance);

        // OnViewAppeared loads the first page; the three fetches that follow page on from it.
        await transactions.OnViewAppeared();
        int firstPage = transactions.Transactions.Count;
        await ((IAsyncCommand)transactions.FetchMoreCommand).ExecuteAsync();
        await ((IAsyncCommand)transactions.FetchMoreCommand).ExecuteAsync();
        await ((IAsyncCommand)transactions.FetchMoreCommand).ExecuteAsync();

        // Five a page: 5 + 5 + 1 = 11, so the third fetch goes past the end and must bring no new
        // ids.
        Assert.Equal(5, firstPage);
        Assert.Equal(11, transactions.Transactions.Select(t => t.Id).Distinct().Count());
        // Every listed transaction falls inside the view model's own date range, inclusive on
        // whole days.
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
        // Customer is cast because the constructor takes an int; with ten days left the first
        // validation must keep the token.
        var credentials = new TalberexAuthCredentials((int)Customer, Card, DeviceId, "Testgerät", token, DateTime.UtcNow.AddDays(10), false);

        ValidateUserResult kept = await talberex.ValidateUser(credentials);
        // One day and twenty hours is 44 hours, under the 48 of two days, so this validation must
        // return a new token.
        credentials.AuthTokenExpiry = DateTime.UtcNow.AddDays(1).AddHours(20);
        ValidateUserResult renewed = await talberex.ValidateUser(credentials);

        Assert.True(kept.IsValid);
        Assert.Equal(token, kept.AuthToken);
        Assert.True(renewed.IsValid);
        Assert.NotEqual(token, renewed.AuthToken);
        // The renewed token again has more than two days left.
        Assert.True(renewed.ExpiresIn > DateTime.UtcNow.AddDays(2));
    }

    /// <summary>
    /// The birth date is sent as whole seconds since the Unix epoch; it is the same day the app
    /// test types into the Geburtsdatum field.
    /// </summary>
    static TelsarixReqBodyJson TelsarixCard() =>
        new TelsarixReqBodyJson { Pin = "4711", Geb = (long)new DateTime(1985, 4, 12).Subtract(new DateTime(1970, 1, 1)).TotalSeconds };

    /// <summary>
    /// A new client per call, its base URL built from the Telsarix template over the seebach
    /// connection.
    /// </summary>
    TelsarixAccessApi TelsarixOfSeebach() => new TelsarixAccessApi { InitBaseUrl = true, connection = seebach };

    [Fact]
    public async Task TelsarixActivatesTheCardWithPinAndBirthDate()
    {
        TelsarixAccessApi telsarix = TelsarixOfSeebach();

        var card = await telsarix.getJson<jsonTelsarixActivationResponse>("getcard", TelsarixCard());
        // Same pin with Geb 0: the server answers with an error code instead of card data.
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

        // Identifier and pin travel in the query; a wrong pin gives an empty list, not an error.
        var found = await gemCard.getJson<List<GemCardResponse>>("secure/customers/search?identifier=GC500100&pin=2468");
        var wrongPin = await gemCard.getJson<List<GemCardResponse>>("secure/customers/search?identifier=GC500100&pin=1111");
        // The picture is fetched by the id of the first customer found, and must decode from
        // Base64 to at least one byte.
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

        // Page 0 with size 100 returns all three transactions in one call.
        var history = await gemCard.getJson<List<jsonGemcardHistory>>("secure/customers/c-1001/identifications/i-5001/transactions?page=0&size=100");

        Assert.Equal(3, history.Count);
        Assert.Equal("Freibad Seebach, Eingang", history[0].CheckPoint.Name);
    }

    [Fact]
    public async Task JalravoRegistersABinAndListsItsScansWithTheirAnalysis()
    {
        // The status of the first answer is passed on as regid; the loaded bin then reports RegId
        // 301.
        var registered = await seebach.registerJalravoUser("JR-SEEBACH-301");
        var bins = await seebach.getDataList<jsonJalravo>(Gem2GoFunktion.jalravoscanlist.ToString(),
            new KeyValuePair<string, string>("deviceId", DeviceId), new KeyValuePair<string, string>("regid", registered[0].status.ToString()));
        var bin = new jalravoItem();
        bin.loadFromJson(99001, true, Assert.Single(bins));

        Assert.Equal(301, bin.RegId);
        Assert.Equal(3, bin.ScanList.Count);
        // Single throws unless exactly one of the three scans has ResultTypId 7872.
        jalravoScanItem worst = bin.ScanList.Single(s => s.ResultTypId == 7872);
        Assert.Equal(38, worst.Measurement.SmartscanAnalysis.PercentageNotAllowed);
        Assert.Contains(worst.Measurement.SmartscanAnalysis.JalravoFractionPixelItems, f => f.Name == "Kunststoff" && !f.IsAllowed);
    }

    [Fact]
    public void JalravoWithStoredBinsGivesTheMainThreadBackWhileTheBinsLoad()
    {
        // Two stored ids separated by a semicolon, so LoadData has bins to request.
        SqlDatabase.setSetting(99001, userSetting.SettingType.JalravoRegids, "301;302");
        // ??= keeps an id another test set earlier.
        Gem2GoHttpConnection.AppUniqueDeviceId ??= DeviceId;
        // The listener is started but never accepts, so requests to it get no answer until it
        // stops after three seconds; had LoadData waited for them on the calling thread, the
        // stopwatch would reach that time.
        var slow = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);   // a server that drops the requests after three seconds
        slow.Start();
        _ = Task.Delay(3000).ContinueWith(_ => slow.Stop());
        var connection = new Gem2GoHttpConnection(99001, 0, null, false) { BaseUrl = $"http://127.0.0.1:{((System.Net.IPEndPoint)slow.LocalEndpoint).Port}/" };
        // Prepare is called on the test thread before LoadData, as Open does.
        Device.MainLooper.Prepare();

        var watch = Stopwatch.StartNew();
        new JalravoStartView(new busyIndicatorView()).LoadData(connection, Tools.instanceConfig);
        watch.Stop();

        Assert.True(watch.Elapsed < TimeSpan.FromSeconds(3), $"LoadData held the main thread for {watch.Elapsed}");
    }

    /// <summary>Loads a world's list screen as MainPage does and runs the main thread until it is shown.</summary>
    List<itemBase> Open(MasterListView view, Gem2GoFunktion funktion)
    {
        // ContentLoaded sets the flag; the loop runs the looper in short slices for up to 20
        // seconds and then returns whatever Items holds, so a screen that never loads fails on its
        // content rather than hanging.
        bool loaded = false;
        view.ContentLoaded += (s, e) => loaded = true;
        Device.MainLooper.Prepare();
        view.LoadListData(seebach, new MasterListView.ListLoadingData { Funktion = funktion });
        for (var until = DateTime.UtcNow.AddSeconds(20); !loaded && DateTime.UtcNow < until;) { Device.MainLooper.RunUntilIdle(50, 500); }
        return view.Items.ToList();
    }

    [Fact]
    public void TelsarixHistoryScreenMergesTheJournalsOfAllPermissions()
    {
        // As the world's case in MainPage sets it up, and as activation stored the card.
        Tools.TelsarixApiInstance.InitBaseUrl = true;
        // Set as activation would store them; Geb comes from TelsarixCard, the date the server
        // accepts.
        Tools.TelsarixApiInstance.connection = seebach;
        SqlDatabase.setSetting<long>(99001, userSetting.SettingType.TelsarixGebDatum, TelsarixCard().Geb);
        SqlDatabase.setSetting<string>(99001, userSetting.SettingType.TelsarixPin, "4711");

        // Cast throws if the list holds an item that is not a journal entry.
        var journal = Open(new telsarixHistoryListView(), Gem2GoFunktion.asuthistory).Cast<telsarixJournalItem>().ToList();

        // Entries from both permissions in one list, newest first.
        Assert.Equal(new[] { "Freibad", "Sauna", "Freibad" }, journal.Select(j => j.Bez));
        Assert.True(journal[0].TimeStamp > journal[1].TimeStamp);
    }

    [Fact]
    public void GemCardBookingScreenListsTheCardsBookingsNewestFirst()
    {
        Tools.GemCardApiInstance.InitBaseUrl = true;
        Tools.GemCardApiInstance.connection = seebach;
        // The customer and card ids used by GemCardListsTheCardsTransactions.
        SqlDatabase.setSetting<string>(99001, userSetting.SettingType.GemCardCustomerId, "c-1001");
        SqlDatabase.setSetting<string>(99001, userSetting.SettingType.GemCardIdentificationId, "i-5001");

        var bookings = Open(new gemCardBookingsListView(), Gem2GoFunktion.gemcardbookings);

        // Both bookings carry the same title, so order is checked by Datum.
        Assert.Equal(new[] { "Sommerpaket", "Sommerpaket" }, bookings.Select(b => b.Title));
        Assert.True(((gemcardBookItem)bookings[0]).Datum > ((gemcardBookItem)bookings[1]).Datum);
    }
}

/// <summary>
/// The launcher (stubs/AndroidLauncher) starts the app on a device that chose Seebach; each world is
/// opened from its tile on the Erkunden tab (MainPage's world case) and runs its jobs on the stand-in
/// server. The worlds run side by side, each on its own copy of the device.
/// </summary>
public sealed class WorldsAppFixture : IDisposable
{
    /// <summary>
    /// The four strings hold the printed output of each world's runs, joined in the order they ran.
    /// </summary>
    readonly StandInServer server;
    public string Talberex { get; }
    public string Telsarix { get; }
    public string GemCard { get; }
    public string Jalravo { get; }
    /// <summary>
    /// Token and expiry as stored on the later device, read before and after its run.
    /// </summary>
    public (string Token, string Expiry) BeforeRenewal { get; }
    public (string Token, string Expiry) AfterRenewal { get; }

    public WorldsAppFixture()
    {
        int port = AppHeadFixture.FreePort();
        server = new StandInServer(port, AppHeadFixture.ServerData, Directory.CreateTempSubdirectory("worlds-app-store").FullName, null);
        server.Start();

        string device = Directory.CreateTempSubdirectory("worlds-device").FullName;
        // First start: permission, Seebach chosen, the intro passed; every copy below starts from
        // this state.
        Run(device, "grant", "tap Weiter", "type Seebach", "tap Seebach am Talgrund", "tap Weiter", "tap Weiter", "wait Quicklinks");
        // The QR image sits beside the device folder, named after it, and reaches the Jalravo run
        // through its camera step.
        string binCode = Path.Combine(device, "..", Path.GetFileName(device) + "-bin.png");
        File.WriteAllBytes(binCode, QrCode("gem2go://jalravowelt_JR-SEEBACH-301"));

        // The worlds run side by side, each on its own copy of the device. After the Talberex login
        // the app starts again for the world's jobs (an open message sheet would take the first
        // back), and, twelve days later, with a day and a half left on the token.
        string talberexDevice = AppHeadFixture.CopyDevice(device), gemCardDevice = AppHeadFixture.CopyDevice(device);
        // The wrong card 999999 is entered first; after the refusal, tapping the field that shows
        // 999999 selects it for the right number.
        Task<string> talberexLogin = Task.Run(() => Run(talberexDevice, "wait Quicklinks", "tap Erkunden", "wait Recyclinghof", "tap Recyclinghof", "wait Manuelle Eingabe", "tap Manuelle Eingabe",
            "tap Kundennummer", "type 4711", "tap RFID", "type 999999", "tap Registrieren", "wait passen nicht zusammen", "tap 999999", "type 100200300", "tap Registrieren", "wait Recyclinghof Auslastung"));
        Task<string> telsarix = Task.Run(() => Run(AppHeadFixture.CopyDevice(device), "wait Quicklinks", "tap Erkunden", "wait Zutritt", "tap Zutritt", "wait Geburtsdatum", "tap Geburtsdatum *", "type 12.04.1985", "tap Pin", "type 4711",
            "tap Neu registrieren", "wait PIN: 4711", "tap Berechtigungen", "wait Saisonkarte", "back", "wait Verlauf", "tap Verlauf", "wait Menge"));
        // Two runs on the same device: the second opens the world again with the login the first
        // one stored.
        Task<string> gemCard = Task.Run(() => Run(gemCardDevice, "wait Quicklinks", "tap Erkunden", "wait Freizeitkarte", "tap Freizeitkarte", "wait Kartennummer *", "tap Kartennummer *", "type GC500100", "tap Pin *", "type 1111",
                "tap Neu registrieren", "wait Anmeldung fehlgeschlagen", "tap 1111", "type 2468", "tap Neu registrieren", "wait Kartennummer: 500100")
            + Run(gemCardDevice, "wait Quicklinks", "tap Erkunden", "wait Freizeitkarte", "tap Freizeitkarte", "wait Buchungen", "tap Buchungen", "wait Sommerpaket", "back", "wait Eintritte", "tap Eintritte", "wait Talstation"));
        Task<string> jalravo = Task.Run(() => Run(AppHeadFixture.CopyDevice(device), "grant", "wait Quicklinks", "tap Erkunden", "wait Biotonne", "tap Biotonne", "wait QR-Code scannen", "tap QR-Code scannen", "grant", "camera " + binCode,
            "wait Biotonne Hauptplatz 3", "tap Biotonne Hauptplatz 3", "wait Schlecht", "tap Schlecht", "wait Sammlungsdetails"));

        // The Talberex copies must be made after the login has stored its credentials.
        talberexLogin.Wait();
        string profileDevice = AppHeadFixture.CopyDevice(talberexDevice), later = AppHeadFixture.CopyDevice(talberexDevice);
        // 36 hours left, under two days, so the run on later should renew the token; the text is
        // written in the de-DE format it is parsed with in the test.
        SetStored(later, userSetting.SettingType.TalberexApiAuthTokenExpiration, DateTime.UtcNow.AddHours(36).ToString(new CultureInfo("de-DE")));
        // Read after the edit, so BeforeRenewal holds the 36-hour expiry.
        BeforeRenewal = Stored(later);
        string[] open = { "wait Quicklinks", "tap Erkunden", "wait Recyclinghof", "tap Recyclinghof" };
        // The three Talberex jobs run side by side, each on its own device folder.
        Task<string>[] talberexJobs =
        {
            Task.Run(() => Run(talberexDevice, open.Concat(new[] { "wait Tarife", "tap Tarife", "wait Firmenpreis", "back", "wait Buchungen", "tap Buchungen", "wait 1011" }).ToArray())),
            Task.Run(() => Run(profileDevice, open.Concat(new[] { "wait Kundenprofil", "tap Kundenprofil", "wait Anzeigen", "tap Anzeigen", "wait 250 kg" }).ToArray())),
            Task.Run(() => Run(later, open.Concat(new[] { "wait Recyclinghof Auslastung" }).ToArray())),
        };
        // Login output first, then the jobs in array order; AppHeadFixture.After searches this
        // joined text.
        Talberex = talberexLogin.Result + string.Concat(Task.WhenAll(talberexJobs).Result);
        // Read only once all jobs have finished, so the renewal run has written its token.
        AfterRenewal = Stored(later);
        (Telsarix, GemCard, Jalravo) = (telsarix.Result, gemCard.Result, jalravo.Result);
    }

    /// <summary>Starts the app with the launcher on the device folder, its access-control hosts pointed at the server, and returns what it printed.</summary>
    string Run(string device, params string[] steps) => AppHeadFixture.Launch(device, new Dictionary<string, string>
    {
        ["GEM2GO_SERVER_URL"] = server.BaseUrl,
        ["TALBEREX_SERVER_URL"] = server.BaseUrl.TrimEnd('/'),
        ["TELSARIX_SERVER_URL"] = server.BaseUrl + "telsarix/{0}/api",
        ["GEMCARD_SERVER_URL"] = server.BaseUrl + "gemcard/{0}/api/",
        ["GEMCARD_API_KEY"] = "gemcard-seebach",
    }, steps);

    /// <summary>
    /// Reads the Talberex token and expiry straight from the device's database for Gnr 99001, the
    /// setting stored as its enum number.
    /// </summary>
    static (string, string) Stored(string device)
    {
        using var db = new SQLite.SQLiteConnection(Path.Combine(device, "sqlite.db"));
        string Get(userSetting.SettingType type) => db.ExecuteScalar<string>("select Value from userSetting where Gnr = ? and Setting = ?", 99001, (int)type);
        return (Get(userSetting.SettingType.TalberexApiAuthToken), Get(userSetting.SettingType.TalberexApiAuthTokenExpiration));
    }

    /// <summary>
    /// An update only: if the setting has no row yet, nothing is written.
    /// </summary>
    static void SetStored(string device, userSetting.SettingType type, string value)
    {
        using var db = new SQLite.SQLiteConnection(Path.Combine(device, "sqlite.db"));
        db.Execute("update userSetting set Value = ? where Gnr = ? and Setting = ?", value, 99001, (int)type);
    }

    /// <summary>The bin's sticker: a QR code as PNG.</summary>
    static byte[] QrCode(string text)
    {
        // A 300 by 300 QR code with a margin of 2; its pixel bytes are copied into a bitmap of the
        // same size and colour layout, then encoded as PNG.
        var pixels = new ZXing.BarcodeWriterPixelData { Format = ZXing.BarcodeFormat.QR_CODE, Options = new ZXing.Common.EncodingOptions { Width = 300, Height = 300, Margin = 2 } }.Write(text);
        using var bitmap = new SKBitmap(pixels.Width, pixels.Height, SKColorType.Bgra8888, SKAlphaType.Premul);
        Marshal.Copy(pixels.Pixels, 0, bitmap.GetPixels(), pixels.Pixels.Length);
        return bitmap.Encode(SKEncodedImageFormat.Png, 100).ToArray();
    }

    public void Dispose() => server.Dispose();
}

/// <summary>
/// The fixture runs every world once for the class; these tests only read the captured output.
/// </summary>
public class WorldsFromMainPageTests : IClassFixture<WorldsAppFixture>
{
    readonly WorldsAppFixture app;

    public WorldsFromMainPageTests(WorldsAppFixture app) { this.app = app; }

    [Fact]
    public void TalberexLogsInWithTheCardNumberAfterAWrongOneWasRefusedWithTheServersMessage()
    {
        // After returns what the app printed after the given step.
        Assert.Contains("Button: Manuelle Eingabe", AppHeadFixture.After(app.Talberex, "wait Manuelle Eingabe"));
        Assert.Contains("TextLabel: Kundennummer und Karte passen nicht zusammen", AppHeadFixture.After(app.Talberex, "wait passen nicht zusammen"));
        string dashboard = AppHeadFixture.After(app.Talberex, "wait Recyclinghof Auslastung");
        Assert.Contains("TextLabel: Bürgerkarte Seebach", dashboard);
        Assert.Contains("TextLabel: 100200300", dashboard);
        // 40 places, 14 of them used while the site is open; the stand-in server counts none used when closed.
        Assert.Matches(@"TextLabel: \((26|40) Plätze frei\)", dashboard);
        // Searched in the whole Talberex output, login and all three jobs.
        Assert.DoesNotContain("error on the main thread", app.Talberex);
    }

    [Fact]
    public void TalberexListsTheProductsAndAllPagesOfTheTransactions()
    {
        string products = AppHeadFixture.After(app.Talberex, "wait Firmenpreis");
        // The line break after each name requires the label to be exactly the product, not a
        // longer label starting with it.
        Assert.All(new[] { "Altholz", "Bauschutt", "Grünschnitt", "Sperrmüll" }, p => Assert.Contains("TextLabel: " + p + "\n", products));
        // The screen's range is the last two months: 11 of the card's 13, five a page, the older two left out.
        string transactions = AppHeadFixture.After(app.Talberex, "wait 1011");
        // Splitting on the label prefix gives one piece more than there are labels: 11 labels, 12
        // pieces.
        Assert.Equal(11, transactions.Split("TextLabel: Buchungsnummer: ").Length - 1);
        // 1011 is waited for, 1012 must not appear.
        Assert.DoesNotContain("TextLabel: 1012", transactions);
    }

    [Fact]
    public void TalberexShowsTheProfileWithTheCredits()
    {
        string profile = AppHeadFixture.After(app.Talberex, "wait 250 kg");
        Assert.Contains("TextLabel: Hauptplatz 3", profile);
        Assert.Contains("TextLabel: 250 kg", profile);
        Assert.Contains("TextLabel: 6 m³", profile);
    }

    [Fact]
    public void TalberexRenewsTheTokenWhenOpenedWithLessThanTwoDaysLeft()
    {
        Assert.NotEqual(app.BeforeRenewal.Token, app.AfterRenewal.Token);
        // Parsed in de-DE, the culture SetStored wrote it in.
        Assert.True(DateTime.Parse(app.AfterRenewal.Expiry, new CultureInfo("de-DE")) > DateTime.UtcNow.AddDays(2));
    }

    [Fact]
    public void TelsarixActivatesTheCardThenShowsItsPermissionsAndJournal()
    {
        Assert.Contains("TextLabel: PIN: 4711", AppHeadFixture.After(app.Telsarix, "wait PIN: 4711"));
        string permissions = AppHeadFixture.After(app.Telsarix, "wait Saisonkarte");
        Assert.Contains("TextLabel: Freibad Seebach, Saison", permissions);
        Assert.Contains("TextLabel: Sauna im Gemeindebad", permissions);
        // Counts every label that begins with Eintritt: three journal entries.
        Assert.Equal(3, AppHeadFixture.After(app.Telsarix, "wait Menge").Split("TextLabel: Eintritt").Length - 1);
    }

    [Fact]
    public void GemCardFindsTheCustomerWithThePinThenShowsBookingsAndTransactions()
    {
        Assert.Contains("TextLabel: Anmeldung fehlgeschlagen", AppHeadFixture.After(app.GemCard, "wait Anmeldung fehlgeschlagen"));
        Assert.Contains("TextLabel: Kartennummer: 500100", AppHeadFixture.After(app.GemCard, "wait Kartennummer: 500100"));
        // Two labels reading Sommerpaket, one per booking.
        Assert.Equal(2, AppHeadFixture.After(app.GemCard, "wait Sommerpaket").Split("TextLabel: Sommerpaket").Length - 1);
        Assert.Contains("TextLabel: Talstation Bergbahn", AppHeadFixture.After(app.GemCard, "wait Talstation"));
    }

    [Fact]
    public void JalravoRegistersTheScannedBinThenListsItsScansAndShowsOne()
    {
        Assert.Contains("TextLabel: Biotonne Hauptplatz 3", AppHeadFixture.After(app.Jalravo, "wait Biotonne Hauptplatz 3"));
        string scans = AppHeadFixture.After(app.Jalravo, "wait Schlecht");
        // Each scan shows one date-and-time label, so three matches mean three scans.
        Assert.Equal(3, System.Text.RegularExpressions.Regex.Matches(scans, @"TextLabel: \d\d\.\d\d\.\d{4}, \d\d:\d\d").Count);
        string detail = AppHeadFixture.After(app.Jalravo, "wait Sammlungsdetails");
        // The opened scan's detail screen shows 62%.
        Assert.Contains("TextLabel: 62%", detail);
    }
}
