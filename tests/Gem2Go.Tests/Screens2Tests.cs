using System.Text.Json.Nodes;
using Device = AndroidHost.Device;
using QuaroRix;
using QuaroRix.BelraZo;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.Views;
using Xunit;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace Gem2Go.Tests;

/// <summary>
/// The screens of issue 9 (emergency numbers, on-call services, settings ...) as MainPage opens
/// them, and the rules their actions (push subscriptions, bonus world) rest on, against the
/// stand-in content server (stubs/Server).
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
    /// What MainPage does with the push screen's PushTagAdd/PushTagDel: the tag is kept in SQLite
    /// and the push sync posts the kept tags; turned off, the tag is gone from both.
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

    [Fact]
    public void AScannedAppLinkOpensItsPageOnce()
    {
        const string link = "gem2go://detailview?category=news&gnr=99001&onr=5001";
        var (scan, switched) = OpenScanner();
        byte[] frame = QrFrame(link, out int size);

        Assert.Single(scan.cameraBarcodeReaderView.DeliverFrame(frame, size, size));
        Device.MainLooper.RunUntilIdle(600, 5000);
        Assert.Empty(scan.cameraBarcodeReaderView.DeliverFrame(frame, size, size));

        Assert.Equal(link, Assert.IsType<LoadContentByUrlEventArgs>(Assert.Single(switched)).Url);
    }

    /// <summary>The app's vCards carry quoted-printable names and addresses; mobile and other numbers are told apart.</summary>
    [Fact]
    public void AScannedVCardBecomesAContact()
    {
        var (scan, switched) = OpenScanner();
        byte[] frame = QrFrame("BEGIN:VCARD\nN;CHARSET=UTF-8;ENCODING=QUOTED-PRINTABLE:Gr=C3=BCnwald;Anna;;Mag.;MSc\n" +
            "ADR;CHARSET=UTF-8;ENCODING=QUOTED-PRINTABLE:;;Stra=C3=9Fe am See 1;Seebach am Talgrund;;5999;AT\n" +
            "TEL;TYPE=CELL:+43 660 1234567\nTEL;TYPE=WORK:+43 6500 1001\nEMAIL:anna@seebach.example\nEND:VCARD", out int size);

        scan.cameraBarcodeReaderView.DeliverFrame(frame, size, size);
        Device.MainLooper.RunUntilIdle(200, 5000);

        var action = Assert.IsType<ActionLoadEventArgs>(Assert.Single(switched));
        var contact = Assert.IsType<ContactData>(action.ActionValue);
        Assert.Equal(ActionType.Contact, action.TypeOfAction);
        Assert.Equal(("Anna", "Grünwald", "Mag.", "MSc"), (contact.Vorname, contact.Nachname, contact.TitelVorangestellt, contact.TitelNachgestellt));
        Assert.Equal(("Straße am See 1", "5999", "Seebach am Talgrund"), (contact.Strasse, contact.Plz, contact.Ort));
        Assert.Equal(("+43 660 1234567", "+43 6500 1001", "anna@seebach.example"), (contact.Mobile, contact.Telefon1, contact.EMail));
    }

    /// <summary>Opens the QR scanner as MainPage does (QrScanner target); what it asks MainPage to open.</summary>
    static (qrScanView, List<EventArgs>) OpenScanner()
    {
        var scan = new qrScanView(800);
        var switched = new List<EventArgs>();
        scan.SwitchContent += (s, e) => switched.Add(e);
        OnMainLooper();
        scan.LoadDetailData(new Gem2GoHttpConnection(Gnr, 0));
        return (scan, switched);
    }

    /// <summary>A camera frame (8-bit grey) showing the text as a QR code.</summary>
    static byte[] QrFrame(string text, out int size)
    {
        var hints = new Dictionary<ZXing.EncodeHintType, object> { [ZXing.EncodeHintType.CHARACTER_SET] = "UTF-8" };
        var matrix = new ZXing.QrCode.QRCodeWriter().encode(text, ZXing.BarcodeFormat.QR_CODE, 300, 300, hints);
        size = matrix.Width;
        byte[] grey = new byte[size * size];
        for (int y = 0; y < size; y++) { for (int x = 0; x < size; x++) { grey[y * size + x] = matrix[x, y] ? (byte)0 : (byte)255; } }
        return grey;
    }

    /// <summary>
    /// The host's platform side of MAUI as the app's start installs it (dispatcher, main thread =
    /// the host's main looper), with this test's thread as the main thread; no location permission.
    /// </summary>
    static void OnMainLooper()
    {
        typeof(Device).Assembly.GetType("Microsoft.Maui.HostPlatform").GetMethod("Init").Invoke(null, null);
        Device.MainLooper.Prepare();
        App.CheckPermission = (permissions, toast, callback) => false;   // MainActivity's: location not granted
    }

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
    public void ClassifiedsJobsAndRealEstateListTheServersOffers()
    {
        var ads = Open(new inseratListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.inseratlist });
        var ad = Open(new inseratDetailView(), Gem2GoFunktion.inserat, 8602);
        var jobs = Open(new jobsListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.joblist });
        var homes = Open(new immobilienListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.immobilienlist });

        Assert.Equal(new[] { "Kinderfahrrad zu verschenken", "Suche Garage im Ortskern" }, ads.Select(i => i.Title).Order());
        Assert.Contains("Suche Garage im Ortskern", ad);
        Assert.Equal(new[] { "Gemeindearbeiter (m/w/d)", "Servicekraft im Seerestaurant" }, jobs.Select(i => i.Title).Order());
        Assert.Equal(new[] { "Einfamilienhaus mit Seeblick", "Zwei-Zimmer-Wohnung am Hauptplatz" }, homes.Select(i => i.Title).Order());
    }

    [Fact]
    public async Task TheSettingsMenuOpensTheAppSettings()
    {
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
        var view = new settingsDetailView();
        var switched = new List<EventArgs>();
        view.SwitchContent += (s, e) => switched.Add(e);
        Open(view, Gem2GoFunktion.settings, 0);

        Tap(Find<TorreviaIconListItem>(view).Single(i => i.GetTextLabel() == AppResourceTexts.lblAppEinstellung));

        Assert.Equal(Gem2GoFunktion.appsettings, Assert.IsType<LoadContentEventArgs>(Assert.Single(switched)).TargetFunktion);
    }

    [Fact]
    public async Task ChoosingTheDarkDesignIsKeptAndApplied()
    {
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
        App.SDKVersion = () => Device.SdkInt;   // filled by MainActivity on the device
        var view = new appsettingsDetailView(new busyIndicatorView());
        Open(view, Gem2GoFunktion.appsettings, 0);
        var design = Find<TorreviaFilterCombo>(view).Single(c => c.titel.Text == AppResourceTexts.lblDesign);

        design.SetSelectedValue((int)ThemeColor.ThemeMode.Dark);

        Assert.Equal((int)ThemeColor.ThemeMode.Dark, SqlDatabase.getSetting(0, userSetting.SettingType.ThemeMode, 0));
        Assert.Equal(ThemeColor.ThemeMode.Dark, ThemeColor.Instance.eThemeMode);
    }

    /// <summary>A switched-on interest asks MainPage to subscribe its tag (kept and posted there).</summary>
    [Fact]
    public async Task SwitchingOnAnInterestSubscribesItsTag()
    {
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
        var view = new pushListView(new busyIndicatorView());
        var switched = new List<EventArgs>();
        view.SwitchContent += (s, e) => switched.Add(e);
        Open(view, Gem2GoFunktion.pushinterressen, 0);

        Find<TorreviaPushSwitch>(view).Single(p => Find<Label>(p).Any(l => l.Text == "Abfall und Umwelt")).SetToggled(true);
        Device.MainLooper.RunUntilIdle(400, 10000);

        var subscribe = switched.OfType<ActionLoadEventArgs>().Single();
        Assert.Equal(ActionType.PushTagAdd, subscribe.TypeOfAction);
        Assert.Equal("31", Assert.IsType<pushTags>(subscribe.ActionValue).TypoOnr);
    }

    /// <summary>"Yes" tells the municipality once that users want the feature; a second "Yes" is refused.</summary>
    [Fact]
    public async Task AskingForAMissingFeatureIsSentOnce()
    {
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
        var dialogs = new List<string>();
        App.GetMessageBoxDialog = (title, text, buttons, callback) => dialogs.Add(text);   // MainActivity's dialogs
        App.LogEvent = (name, values) => { };
        LayoutDimensions.Instance.appContainerHeight = Device.HeightPixels / 3.0;   // MainActivity: the screen's height in dp
        var view = new notavailableDetailView(new busyIndicatorView());
        Open(view, Gem2GoFunktion.notavailable, 0);
        Preferences.Remove("notavailable_" + Gnr);
        var yes = Find<TorreviaIconButton>(view).Single(b => b.buttonLabel.Text == AppResourceTexts.btnYes);

        Tap(yes);
        Tap(yes);

        Assert.Single(File.ReadAllLines(Path.Combine(server.StoreDir, "notavailable.jsonl")));
        Assert.Equal(new[] { AppResourceTexts.dlgSucNotAvailable, AppResourceTexts.dlgSucNotPossible }, dialogs);
    }

    /// <summary>A tap as the host delivers it (the first tap recognizer in the view), then the main thread runs.</summary>
    static void Tap(View view)
    {
        var (target, tap) = Find<View>(view).Select(v => (v, v.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault())).First(t => t.Item2 != null);
        var send = typeof(TapGestureRecognizer).GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).First(m => m.Name == "SendTapped");
        send.Invoke(tap, send.GetParameters().Select((p, i) => i == 0 ? (object)target : null).ToArray());
        Device.MainLooper.RunUntilIdle(400, 10000);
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

    static IEnumerable<T> Find<T>(IVisualTreeElement e)
    {
        if (e is T t) { yield return t; }
        foreach (var c in e.GetVisualChildren()) { foreach (var f in Find<T>(c)) { yield return f; } }
    }

    /// <summary>The tags of the last push registration the server kept.</summary>
    string PostedTags()
    {
        string line = File.ReadAllLines(Path.Combine(server.StoreDir, "push.jsonl")).Last();
        return JsonNode.Parse(line)["fields"]["tags"].GetValue<string>();
    }
}
