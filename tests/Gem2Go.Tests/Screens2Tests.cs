using System.Text.Json.Nodes;
using Device = AndroidHost.Device;
using QuaroRix;
using QuaroRix.BelraZo;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Json;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.Views;
using Xunit;
using static QuaroRix.Data.Gem2GoHttpConnection;

namespace Gem2Go.Tests;

/// <summary>
/// The screens (emergency numbers, on-call services, settings ...) as MainPage opens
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

    /// <summary>The test-system switch (shown after many taps on the version) is kept and leaves the response cache as it was.</summary>
    [Fact]
    public async Task TheTestSystemSwitchLeavesTheCacheAsItWas()
    {
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
        App.SDKVersion = () => Device.SdkInt;   // filled by MainActivity on the device
        var view = new appsettingsDetailView(new busyIndicatorView());
        Open(view, Gem2GoFunktion.appsettings, 0);
        bool caching = HttpRequest.EnableCaching;

        Find<TorreviaPushSwitch>(view).Single(p => Find<Label>(p).Any(l => l.Text == "Verbindung über Testsystem")).SetToggled(!caching);

        Assert.Equal(!caching, SqlDatabase.getSetting(0, userSetting.SettingType.UseTestserverUrl, caching));
        Assert.Equal(caching, HttpRequest.EnableCaching);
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

    /// <summary>The push screen offers the municipality's tiles; switching one on asks MainPage to subscribe its function type.</summary>
    [Fact]
    public async Task SwitchingOnATileSubscribesItsPushes()
    {
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
        var view = new pushListView(new busyIndicatorView());
        var switched = new List<EventArgs>();
        view.SwitchContent += (s, e) => switched.Add(e);
        Open(view, Gem2GoFunktion.push, 0);

        Find<TorreviaPushSwitch>(view).Single(p => Find<Label>(p).Any(l => l.Text == "Nachrichten")).SetToggled(true);
        Device.MainLooper.RunUntilIdle(400, 10000);

        var subscribe = switched.OfType<ActionLoadEventArgs>().Single();
        Assert.Equal(ActionType.PushTagAdd, subscribe.TypeOfAction);
        var tag = Assert.IsType<pushTags>(subscribe.ActionValue);
        Assert.Equal((161, "Nachrichten"), (tag.FunktionTypId, tag.Bez));   // the news tile's function type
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

    /// <summary>A question in the chat is answered by the copilot service from the municipality's news; both are kept in SQLite.</summary>
    [Fact]
    public async Task ACopilotQuestionIsAnsweredFromTheMunicipalitysData()
    {
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
        SqlDatabase.setSetting(0, userSetting.SettingType.CopilotLanguage, "de");   // chosen on kiSettings before the chat opens
        SqlDatabase.deleteAllCopilotChatHistory(Gnr);
        var view = new copilotChatDetailView(new busyIndicatorView(), false);
        Open(view, Gem2GoFunktion.copilotChat, 0);
        Device.MainLooper.RunUntilIdle(200, 5000);
        LayOut(view);
        var chat = Find<TorreviaChat>(view).Single();
        var shown = (IEnumerable<itemBase>)Find<TorreviaDXCollectionView>(view).Single().ItemsSource;
        Pump(() => shown.OfType<copilotItem>().Any());

        chat.input.Text = "Ist die Talstraße gesperrt?";
        Tap(chat.imgBorder);
        Pump(() => shown.OfType<copilotItem>().Count() == 3);

        var answer = shown.OfType<copilotItem>().Last();
        Assert.Equal(CopilotRole.Assistant, answer.Role);
        Assert.Contains("Wegen Kanalarbeiten ist die Talstraße gesperrt.", answer.Content);
        Assert.Equal(new[] { CopilotRole.User, CopilotRole.Assistant }, SqlDatabase.GetCopilotChatHistory(int.MinValue, Gnr, CopilotOutputLanguage.De).Select(c => c.Role));
    }

    /// <summary>The explanation chat of a document asks the service at once; it explains the served PDF from its text.</summary>
    [Fact]
    public async Task TheExplanationChatExplainsTheServersDocument()
    {
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
        SqlDatabase.setSetting(0, userSetting.SettingType.CopilotLanguage, "de");
        SqlDatabase.deleteCopilotChatHistory(9701, Gnr);
        var view = new copilotChatDetailView(new busyIndicatorView(), true);
        Open(view, new MasterDetailView.DetailLoadingData { Funktion = Gem2GoFunktion.copilotExplanation, DetailOnr = 9701, SourceItem = new dateiItem { onr = "9701", bez = "Abfuhrplan 2027" } });
        Device.MainLooper.RunUntilIdle(200, 5000);
        LayOut(view);
        var shown = (IEnumerable<itemBase>)Find<TorreviaDXCollectionView>(view).Single().ItemsSource;
        Pump(() => shown.OfType<copilotItem>().Count() == 2);

        Assert.Contains("Der Restmüll wird jeden zweiten Dienstag abgeholt.", shown.OfType<copilotItem>().Last().Content);
        Assert.Equal(2, SqlDatabase.GetCopilotChatHistory(9701, Gnr, CopilotOutputLanguage.De).Count);
    }

    /// <summary>The document screen loads the server's PDF into the viewer; a link in it goes to the app's browser.</summary>
    [Fact]
    public async Task APdfFromTheServerIsShownAndItsLinkOpensInTheApp()
    {
        var entry = (await new Gem2GoHttpConnection(Gnr, 0).getDataList<jsonDateiListItem>("pdf")).Single();
        var datei = new dateiItem();
        datei.loadFromJson(Gnr, true, entry);
        var view = (MasterDetailView)Activator.CreateInstance(typeof(MasterDetailView).Assembly.GetType("QuaroRix.Views.PdfDetailView"), new busyIndicatorView());
        var switched = new List<EventArgs>();
        view.SwitchContent += (s, e) => switched.Add(e);
        Open(view, new MasterDetailView.DetailLoadingData { Funktion = Gem2GoFunktion.pdf, SourceItem = datei });
        Device.MainLooper.RunUntilIdle(200, 5000);
        LayOut(view);
        var pdf = Find<Syncfusion.Maui.PdfViewer.SfPdfViewer>(view).Single();
        Pump(() => Find<Label>(pdf).Any());

        Assert.Contains(Find<Label>(pdf), l => l.Text.Contains("Der Restmüll wird jeden zweiten Dienstag abgeholt."));
        Tap(Find<Label>(pdf).Single(l => l.GestureRecognizers.Any()));
        var web = Assert.IsType<ActionLoadEventArgs>(switched.Last());
        Assert.Equal((ActionType.Web, "https://seebach.example/abfall"), (web.TypeOfAction, web.ActionValue));
    }

    /// <summary>
    /// A bonus member redeems a coupon from its action: the server keeps it for the user and the app
    /// the running ticket; the user's second try is refused with the server's reason and keeps nothing.
    /// </summary>
    [Fact]
    public async Task ABonusMemberRedeemsACouponOnce()
    {
        await LogInAsBonusMember();
        SqlDatabase.ticketEingeloestDel(Gnr);

        var sheet = Redeem(9801);
        Assert.Equal("9801", SqlDatabase.ticketEingeloestGet(Gnr).onr);
        Assert.Equal(LoadBottomInfoSheetEventArgs.Status.Green, sheet.EStatus);   // the redeemed coupon's sheet

        SqlDatabase.ticketEingeloestDel(Gnr);   // the ticket's five minutes are over
        sheet = Redeem(9801);
        Assert.Equal(("DU HAST DIESEN COUPON BEREITS EINGELÖST.", LoadBottomInfoSheetEventArgs.Status.Red), (sheet.Meldung, sheet.EStatus));
        Assert.Null(SqlDatabase.ticketEingeloestGet(Gnr));
    }

    /// <summary>Without a VALID bonus status the redeem action asks to accept the terms and posts nothing.</summary>
    [Fact]
    public async Task ACouponIsNotRedeemedWithoutAValidBonusStatus()
    {
        await LogInAsBonusMember(3901);
        string asked = null;
        App.GetMessageBoxDialog = (title, text, buttons, callback) => asked = text;
        var (view, switched) = OpenBonus(new bonusweltCouponDetailView(new busyIndicatorView(), Gem2GoHttpConnection.UserAgent), Gem2GoFunktion.bonusweltcoupon, 9802);

        SelectAction(view, ActionType.CouponEinloesen);

        Assert.Equal(AppResourceTexts.txtAcceptTeilnahmeBedingung, asked);
        Assert.Empty(switched.OfType<LoadBottomInfoSheetEventArgs>());
    }

    /// <summary>Scanning the shop's QR code stamps the pass on the server: opened again, it shows the stamp.</summary>
    [Fact]
    public async Task ScanningTheShopsCodeStampsThePass()
    {
        await LogInAsBonusMember();
        SqlDatabase.ticketEingeloestDel(Gnr);
        var (view, switched) = OpenBonus(new bonusweltStempelpassDetailView(new busyIndicatorView(), Gem2GoHttpConnection.UserAgent), Gem2GoFunktion.bonusweltstempelpass, 9811);
        App.CheckPermission = (permissions, toast, callback) => permissions.All(p => p == App.AppPermission.Camera);   // MainActivity's: the camera is granted
        int before = Stamps();

        SelectAction(view, ActionType.StempelpassSammeln);
        var scanner = Find<BarcodeScanning.CameraView>(switched.OfType<LoadBottomInfoSheetEventArgs>().Last().Content).Single();
        byte[] frame = QrFrame("https://seebach.example/bonus/qr/98110", out int size);
        scanner.DeliverFrame(frame, size, size);
        Pump(() => switched.OfType<LoadBottomInfoSheetEventArgs>().Last().EStatus != LoadBottomInfoSheetEventArgs.Status.Lila);

        Assert.Equal(LoadBottomInfoSheetEventArgs.Status.Green, switched.OfType<LoadBottomInfoSheetEventArgs>().Last().EStatus);
        Assert.Equal(before + 1, Stamps());
    }

    [Fact]
    public void TheBonusWorldListsItsOffersAndPartnersOnTheirTab()
    {
        Tools.bookmarkItems ??= new List<bookmarkItem>();   // loaded by the start view before any list opens
        var view = new bonusweltPraemienListView();
        var items = Open(view, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.bonuswelt });

        // The "all" tab leaves the partner businesses to their own tab.
        Assert.Equal(new[] { "10 % auf Wanderkarten", "Gebäckpass der Dorfbäckerei", "Gratis Kaffee im Seecafé", "Neue Partner in der Bonuswelt" }, items.Select(i => i.Title).Order());
        var tabs = Find<CollectionView>(view).First(c => c.ItemsSource != null && c.ItemsSource.OfType<groupTabItem>().Any());
        tabs.SelectedItem = tabs.ItemsSource.OfType<groupTabItem>().Single(t => t.Funktion == Gem2GoFunktion.gelbeseite);
        Device.MainLooper.RunUntilIdle(200, 5000);
        Assert.Equal("Seecafé Talgrund", Assert.Single(view.Items).Title);
    }

    [Fact]
    public void TheBonusWorldHelpShowsTheServersQuestions()
    {
        var texts = Open(new bonusweltInfoDetailView(), Gem2GoFunktion.bonusweltfaqlist, 9832);

        Assert.Contains("Wie löse ich einen Coupon ein?", texts);
        Assert.Contains("Wie sammle ich Stempel?", texts);
    }

    [Fact]
    public async Task TheCopilotDisclaimerShowsTheServersText()
    {
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
        SqlDatabase.setSetting(0, userSetting.SettingType.CopilotLanguage, "de");
        Tools.copilotTexts = null;
        var view = new copitotDisclaimerDetailView();
        Open(view, Gem2GoFunktion.copilotDisclaimer, 0);

        Assert.Contains("erstellt Antworten automatisch aus den Inhalten der Gemeinde", Find<TorreviaWebView>(view).Single().HtmlBodyContent);
    }

    /// <summary>The first copilot setup keeps the chosen language, shows the assistant's texts in it, and goes on to the chat.</summary>
    [Fact]
    public async Task TheCopilotSetupKeepsTheLanguageAndOpensTheChat()
    {
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
        SqlDatabase.setSetting(0, userSetting.SettingType.CopilotLanguage, "de");
        Tools.copilotTexts = null;
        var view = new kiSettingsDetailView(new busyIndicatorView(), true);
        var switched = new List<EventArgs>();
        view.SwitchContent += (s, e) => switched.Add(e);
        Open(view, Gem2GoFunktion.copilotChat, 0);
        var language = Find<TorreviaFilterCombo>(view).Single(c => c.titel.Text == "Sprache");

        language.SetSelectedValue("it");
        Pump(() => language.titel.Text == "Lingua");
        LayOut(view);
        Pump(() => Find<TorreviaIconButton>(view).Any(b => b.buttonLabel.Text == AppResourceTexts.lblWeiter));
        Tap(Find<TorreviaIconButton>(view).Single(b => b.buttonLabel.Text == AppResourceTexts.lblWeiter));

        Assert.Equal("Lingua", language.titel.Text);
        Assert.Equal("it", SqlDatabase.getSetting(0, userSetting.SettingType.CopilotLanguage, ""));
        Assert.Equal(Gem2GoFunktion.copilotChat, switched.OfType<LoadContentEventArgs>().Last().TargetFunktion);
        SqlDatabase.setSetting(0, userSetting.SettingType.CopilotLanguage, "de");
        Tools.copilotTexts = null;
    }

    /// <summary>A menu group lists its tiles; a tap opens the tile's screen.</summary>
    [Fact]
    public async Task AMenuGroupListsItsTilesAndOpensOne()
    {
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
        var tiles = Tools.instanceMenuItems.Where(o => o.GroupId == Tools.instanceMenuGroups[0].onrAsInt).OrderBy(o => o.Position).ToList();   // as MainPage's menulist case
        var view = new menuListView("Aktuelles");
        var switched = new List<EventArgs>();
        view.SwitchContent += (s, e) => switched.Add(e);
        var items = Open(view, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.menulist, SenderItems = tiles });
        Device.MainLooper.RunUntilIdle(200, 5000);

        var list = Find<CollectionView>(view).First(c => c.ItemsSource != null && c.ItemsSource.OfType<menuItem>().Any());
        list.SelectedItem = list.ItemsSource.OfType<menuItem>().First();
        Device.MainLooper.RunUntilIdle(200, 5000);

        Assert.Equal(tiles.Select(t => t.Title), list.ItemsSource.OfType<menuItem>().Select(t => t.Title));
        Assert.Equal(tiles[0].KachelFunktion, switched.OfType<LoadContentEventArgs>().Last().TargetFunktion);
    }

    /// <summary>The fullscreen document shows the server's PDF; its close button unloads it and tells MainPage.</summary>
    [Fact]
    public async Task TheFullscreenPdfShowsTheDocumentAndCloses()
    {
        var datei = new dateiItem();
        datei.loadFromJson(Gnr, true, (await new Gem2GoHttpConnection(Gnr, 0).getDataList<jsonDateiListItem>("pdf")).Single());
        App.SetScreenOrientation = auto => { };   // MainActivity's
        var view = new PdfFullscreenView(new Gem2GoHttpConnection(Gnr, 0));
        bool loaded = false, closed = false;
        view.ContentLoaded += (s, e) => loaded = true;
        view.OnPdfClicked += (s, e) => closed = true;
        OnMainLooper();

        view.LoadDetailData(datei);
        Pump(() => Find<Syncfusion.Maui.PdfViewer.SfPdfViewer>(view).Any());
        LayOut(view);
        Pump(() => loaded);
        var pdf = Find<Syncfusion.Maui.PdfViewer.SfPdfViewer>(view).Single();
        Assert.Contains(Find<Label>(pdf), l => l.Text.Contains("Der Wertstoffhof am Mühlweg ist am Freitag von 14 bis 18 Uhr offen."));

        Tap((View)Find<Grid>(view).First(g => g.GestureRecognizers.Any()));
        Assert.True(closed);
        Assert.Empty(Find<Label>(pdf));
    }

    /// <summary>Without a login the card screen asks for one; logged in there, it shows the user's own card with its QR code.</summary>
    [Fact]
    public async Task TheGuestCardShowsTheUsersCardAfterLoggingIn()
    {
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
        SqlDatabase.userLoginDel(Gnr);
        var view = new pcardDetailView(new busyIndicatorView());
        Open(view, Gem2GoFunktion.pcard, 0);
        var fields = Find<TorreviaMaterialTextField>(view).ToList();
        fields.Single(f => f.Placeholder.StartsWith(AppResourceTexts.frmUserName)).Text = "anna.berger";
        fields.Single(f => f.Placeholder.StartsWith(AppResourceTexts.frmPassword)).Text = "seebach";

        Tap(Find<TorreviaIconButton>(view).Single(b => b.buttonLabel.Text == AppResourceTexts.frmLogin));
        Pump(() => Find<ZXing.Net.Maui.Controls.BarcodeGeneratorView>(view).Any());

        Assert.Contains("Anna Berger", Find<Label>(view).Select(l => l.Text));
        Assert.Equal("gem2go://detailview?category=pcard&gnr=99001&onr=9902", Find<ZXing.Net.Maui.Controls.BarcodeGeneratorView>(view).Single().Value);
        Assert.Equal(7001, SqlDatabase.userLoginGet(Gnr).BenutzerOnr);
    }

    /// <summary>A full pass is redeemed from its action: the server starts the user's pass anew and the app keeps the running ticket.</summary>
    [Fact]
    public async Task AFullStampPassIsRedeemedAndStartsAnew()
    {
        await LogInAsBonusMember();
        SqlDatabase.ticketEingeloestDel(Gnr);
        var connection = new Gem2GoHttpConnection(Gnr, 0);
        while (Stamps() < 5) { Assert.True((await connection.setCollectStempelpass(98110, Gnr, Gem2GoHttpConnection.UserAgent)).success); }
        var (view, switched) = OpenBonus(new bonusweltStempelpassDetailView(new busyIndicatorView(), Gem2GoHttpConnection.UserAgent), Gem2GoFunktion.bonusweltstempelpass, 9811);

        SelectAction(view, ActionType.StempelpassEinloesen);
        Tap(Find<BottomInfoSheetButton>(switched.OfType<LoadBottomInfoSheetEventArgs>().Last().Content).Single());
        Pump(() => SqlDatabase.ticketEingeloestGet(Gnr) != null);

        Assert.Equal(Gem2GoFunktion.bonusweltstempelpass, SqlDatabase.ticketEingeloestGet(Gnr).KachelFunktion);
        Assert.Equal(0, Stamps());
        SqlDatabase.ticketEingeloestDel(Gnr);
    }

    /// <summary>The stamps the server counts for the logged-in user on the bakery's pass.</summary>
    static int Stamps() => Task.Run(() => new Gem2GoHttpConnection(Gnr, 0).getDataList<jsonBonusStempelpasslist>("bonusweltstempelpass", new KeyValuePair<string, string>("detailonr", "9811"))).Result.Single().anzahlgesammelt;

    /// <summary>Logs in on the server and keeps the login as the login screen does, with the bonus status the user has.</summary>
    static async Task LogInAsBonusMember(int bonusStatus = 3902)
    {
        var connection = new Gem2GoHttpConnection(Gnr, 0, null, false);
        var answer = (await connection.setLogin("anna.berger", "seebach", new List<pushTags>(), "", "")).Single();
        SqlDatabase.userLoginDel(Gnr);
        SqlDatabase.userLoginAdd(new userLoging { Gnr = Gnr, SessionId = answer.response, BenutzerOnr = answer.onrAsInt, UserName = "anna.berger", LastLoggedIn = DateTime.Now, BonusStatusTypId = bonusStatus });
    }

    /// <summary>Opens the coupon, taps its redeem action and the sheet's button; the sheet shown after the server answered.</summary>
    static LoadBottomInfoSheetEventArgs Redeem(int onr)
    {
        var (view, switched) = OpenBonus(new bonusweltCouponDetailView(new busyIndicatorView(), Gem2GoHttpConnection.UserAgent), Gem2GoFunktion.bonusweltcoupon, onr);
        SelectAction(view, ActionType.CouponEinloesen);
        var offer = Assert.IsType<LoadBottomInfoSheetEventArgs>(switched.Last());
        int shown = switched.Count;

        Tap(Find<BottomInfoSheetButton>(offer.Content).Single());
        Pump(() => switched.Skip(shown).Any(e => e is LoadBottomInfoSheetEventArgs));
        return switched.Skip(shown).OfType<LoadBottomInfoSheetEventArgs>().First();
    }

    static (MasterDetailView, List<EventArgs>) OpenBonus(MasterDetailView view, Gem2GoFunktion funktion, int onr)
    {
        var switched = new List<EventArgs>();
        view.SwitchContent += (s, e) => switched.Add(e);
        Open(view, funktion, onr);
        return (view, switched);
    }

    /// <summary>A tap on an item of the screen's action bar (the list selects it).</summary>
    static void SelectAction(MasterDetailView view, ActionType action)
    {
        var bar = Find<CollectionView>(view).First(c => c.ItemsSource != null && c.ItemsSource.OfType<ActionBarItem>().Any(i => i.actionType == action));
        bar.SelectedItem = bar.ItemsSource.OfType<ActionBarItem>().First(i => i.actionType == action);
        Device.MainLooper.RunUntilIdle(200, 5000);
    }

    /// <summary>The messages and profile placeholders name the municipality the user is in.</summary>
    [Fact]
    public async Task TheMessagesAndProfilePlaceholdersNameTheMunicipality()
    {
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(Gnr, false));
        Tools.currentFav = new gemeindeFavorite { Gnr = Gnr, Name = "Seebach am Talgrund" };   // the start's favourite
        LayoutDimensions.Instance.appContainerHeight = Device.HeightPixels / 3.0;   // MainActivity: the screen's height in dp
        var messages = Open(new notavailableMitteilungenDetailView(new busyIndicatorView()), Gem2GoFunktion.notavailablemitteilungen, 0);
        var profile = Open(new notavailableProfilDetailView(new busyIndicatorView()), Gem2GoFunktion.notavailableprofil, 0);

        Assert.Contains("Mitteilungen sind in Seebach am Talgrund noch nicht verfügbar.", messages);
        Assert.Contains("Das Profil ist in Seebach am Talgrund noch nicht verfügbar.", profile);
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
        Pump(() => loaded);
        Assert.True(loaded);
        return view.Items.ToList();
    }

    /// <summary>Loads a detail screen as MainPage does; the texts of the labels it shows.</summary>
    static List<string> Open(MasterDetailView view, Gem2GoFunktion funktion, int onr) =>
        Open(view, new MasterDetailView.DetailLoadingData { Funktion = funktion, DetailOnr = onr, DetailOnrGnr = Gnr });

    static List<string> Open(MasterDetailView view, MasterDetailView.DetailLoadingData data)
    {
        bool loaded = false;
        view.ContentLoaded += (s, e) => loaded = true;
        OnMainLooper();
        view.LoadDetailData(new Gem2GoHttpConnection(Gnr, 0), data);
        Pump(() => loaded);
        Assert.True(loaded);
        return Find<Label>(view).Select(l => l.Text).Where(t => !string.IsNullOrEmpty(t)).ToList();
    }

    /// <summary>The window's layout pass: every element gets the screen's width (392 dp) and its requested height, or the screen's.</summary>
    static void LayOut(VisualElement view)
    {
        foreach (var v in Find<VisualElement>(view).ToList()) { v.Layout(new Rect(0, 0, 392, v.HeightRequest > 0 ? v.HeightRequest : 851)); }
    }

    /// <summary>Runs the main thread until done (at most 20 s).</summary>
    static void Pump(Func<bool> done)
    {
        for (var until = DateTime.UtcNow.AddSeconds(20); !done() && DateTime.UtcNow < until;) { Device.MainLooper.RunUntilIdle(50, 500); }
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
