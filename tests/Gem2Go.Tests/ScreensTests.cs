// The screens (news, town hall, calendar ...) loading the stand-in content server's data as MainPage opens them.
using System.Reflection;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Gem2Go.StandIn;
using QuaroRix;
using QuaroRix.BelraZo;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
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
    /// <summary>
    /// The running server; its BaseUrl is what the app's connection settings are pointed at in
    /// every test's constructor, and it is disposed when the fixture ends.
    /// </summary>
    public StandInServer Server { get; }
    /// <summary>
    /// A fresh temporary directory per fixture run: it holds the SQLite file, is handed to the
    /// server, and is where the tests later look for feedback.jsonl and tracking.jsonl and where
    /// the cache file hook resolves its names.
    /// </summary>
    public string StoreDir { get; } = Directory.CreateTempSubdirectory("screens-store").FullName;

    /// <summary>
    /// xUnit builds this once for the whole ScreensTests class through IClassFixture, so every test
    /// shares one server, one database file and the process-wide app state set up here; the steps
    /// run in order: port, server, database, App's class constructor, host platform.
    /// </summary>
    public ScreensServerFixture()
    {
        // The port is chosen before the server is built, because the server binds to it in its
        // constructor or Start.
        int port = AppHeadFixture.FreePort();

        Server = new StandInServer(port, AppHeadFixture.ServerData, StoreDir, null);
        // Started before any test constructor runs, so each test's connection can reach it
        // immediately.
        Server.Start();
        // The app opens its SQLite store at start.
        SqlDatabase.openDatabase(Path.Combine(StoreDir, "sqlite.db"));

        // The app comes first (it sets the logger); the host's platform services make its looper the main thread.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(App).TypeHandle);
        // The host platform type is found by name through reflection in the assembly that holds
        // Device; if the type or its Init method could not be found, the chained calls would throw
        // and the fixture, and with it every test of the class, would fail.
        typeof(Device).Assembly.GetType("Microsoft.Maui.HostPlatform").GetMethod("Init").Invoke(null, null);
    }

    /// <summary>
    /// xUnit calls this once after the last test of the class; only the server is stopped here.
    /// </summary>
    public void Dispose() => Server.Dispose();
}

/// <summary>
/// xUnit creates a new instance for every test, while the fixture and the app's static state
/// (Tools, App hooks, the database) live on across tests; seebach, Pump and Find come from
/// ScreenSteps.
/// </summary>
public class ScreensTests : ScreenSteps, IClassFixture<ScreensServerFixture>
{
    /// <summary>
    /// Kept so tests can reach the store directory and the server's base URL.
    /// </summary>
    readonly ScreensServerFixture fixture;

    /// <summary>
    /// Runs before every test: hooks assigned with = are reset each time, so a test that replaces
    /// one (such as CheckPermission) does not leak into the next, while the ??= assignments are
    /// made only by the first test and then kept.
    /// </summary>
    public ScreensTests(ScreensServerFixture fixture)
    {
        this.fixture = fixture;
        // Static, so it stays set for code that builds its own connections rather than using
        // seebach.
        Gem2GoHttpConnection.ServerUrl = fixture.Server.BaseUrl;   // the setting that points the app at the server
        // 99001 is the same municipality number the tests use for Gnr and OnrGnr everywhere, so
        // every load through seebach asks the server for that municipality's data.
        seebach = new Gem2GoHttpConnection(99001, 0, null, false) { BaseUrl = fixture.Server.BaseUrl };
        // The start view loads the bookmarks before any list opens; there are none without a session.
        Tools.bookmarkItems ??= new List<bookmarkItem>();
        // Reassigned each test so calendar or location prompts are denied unless a test says
        // otherwise.
        App.CheckPermission = (permissions, toast, callback) => false;   // MainActivity's: location not granted
        // ??= leaves an id set earlier in the process unchanged.
        Gem2GoHttpConnection.AppUniqueDeviceId ??= "screens-test-device";   // MainActivity sets the device id at start
        // MainActivity's cache files (nothing cached yet).
        QuaroRix.Data.FileInfo.NativeFile ??= (mode, name, maxAge) => new QuaroRix.Data.FileInfo.NativeFileInfo { FileName = Path.Combine(fixture.StoreDir, name), FileExists = File.Exists(Path.Combine(fixture.StoreDir, name)) };
    }

    /// <summary>Loads a list screen as MainPage does and runs the main thread until it is shown.</summary>
    List<itemBase> Open(MasterListView view, Gem2GoFunktion funktion, itemBase sender = null)
    {
        // The flag is subscribed before the load starts, so a ContentLoaded raised synchronously
        // inside LoadListData is not missed.
        bool loaded = false;
        view.ContentLoaded += (s, e) => loaded = true;
        // The main looper is prepared before the load so any work the view posts to the main
        // thread has a queue to land in.
        Device.MainLooper.Prepare();
        view.LoadListData(seebach, new MasterListView.ListLoadingData { Funktion = funktion, SenderItem = sender });
        // Blocks until ContentLoaded fires; a view that never raises it would keep Pump from
        // finishing.
        Pump(() => loaded);
        // ToList takes a snapshot of the items at load time; later sorting or filtering on the
        // view changes view.Items but not this list.
        return view.Items.ToList();
    }

    /// <summary>Loads a detail screen as MainPage does; the texts of the labels it shows.</summary>
    List<string> Open(MasterDetailView view, Gem2GoFunktion funktion, int onr, itemBase source = null)
    {
        // Same pattern as the list overload: the flag is set before the load so an early
        // ContentLoaded still counts.
        bool loaded = false;
        view.ContentLoaded += (s, e) => loaded = true;
        Device.MainLooper.Prepare();
        // DetailOnrGnr is fixed to the test municipality; onr 0 is used by tests that open forms
        // or screens that need no single entry.
        view.LoadDetailData(seebach, new MasterDetailView.DetailLoadingData { Funktion = funktion, DetailOnr = onr, DetailOnrGnr = 99001, SourceItem = source });
        Pump(() => loaded);
        // Returns every non-empty label text and web view body found in the loaded view, in tree
        // order.
        return Texts(view).ToList();
    }

    /// <summary>A tap on the view, as the device sends it to its tap recognizer.</summary>
    static void Tap(View v, TapGestureRecognizer tap)
    {
        // SendTapped is looked up by name among public and non-public instance methods; First
        // throws if no such method exists.
        var send = typeof(TapGestureRecognizer).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).First(m => m.Name == "SendTapped");
        // Whatever the parameter list, the view is passed as the first argument and every further
        // argument is null.
        send.Invoke(tap, send.GetParameters().Select((p, i) => i == 0 ? (object)v : null).ToArray());
    }

    /// <summary>
    /// Depth-first walk: an element's own text comes before its children's, labels with null or
    /// empty text are skipped, and the lazy yield means each enumeration re-reads the current tree.
    /// </summary>
    static IEnumerable<string> Texts(IVisualTreeElement e)
    {
        if (e is Label l && !string.IsNullOrEmpty(l.Text)) { yield return l.Text; }
        if (e is TorreviaWebView w && !string.IsNullOrEmpty(w.HtmlBodyContent)) { yield return w.HtmlBodyContent; }
        foreach (var c in e.GetVisualChildren()) { foreach (var t in Texts(c)) { yield return t; } }
    }

    [Fact]
    public void NewsListShowsTheServersNewsNewestFirst()
    {
        // The news list loaded for the test municipality through seebach.
        var items = Open(new newsListView(), Gem2GoFunktion.newslist);

        // The exact order is checked, so any change in the server data or in the view's default
        // sort breaks this assertion.
        Assert.Equal(new[] { "Sperre der Talstraße", "Neuer Spielplatz am Seeufer eröffnet", "Gemeinderatssitzung im Frühjahr" }, items.Select(i => i.Title));
        // Only the second entry's image is checked; the address is the one the server data gives
        // for it.
        Assert.Equal("https://127.0.0.1/img/spielplatz.jpg", items[1].Image);
    }

    [Fact]
    public void NewsDetailShowsTitleAndText()
    {
        // 5001 is the id of the entry whose title is asserted.
        var texts = Open(new newsDetailView(), Gem2GoFunktion.news, 5001);

        Assert.Contains("Neuer Spielplatz am Seeufer eröffnet", texts);
    }

    [Fact]
    public void PersonListShowsTheServersPersons()
    {
        // Only the first person's title is checked, so both the list's order and the server data
        // matter here.
        var items = Open(new personListView(), Gem2GoFunktion.personlist);

        Assert.Equal("Mag. Helga Wimmer", items[0].Title);
    }

    [Fact]
    public void TownHallInfoShowsTheMunicipalityOffice()
    {
        // The town hall screen is asked for the municipality number itself as its entry id.
        var texts = Open(new gemeindeinfoDetailView(), Gem2GoFunktion.gemeindeinfo, 99001);

        // The header is the office name after its kind (amtsbez and bez).
        Assert.Contains(texts, t => t.EndsWith("Gemeindeamt Seebach am Talgrund"));
    }

    [Fact]
    public void FeedbackIsSentToTheServerAndConfirmed()
    {
        // Stays null until the message box hook is called, which is what Pump waits on below.
        string shown = null;
        // Replaces the app's dialog with a capture of the text it would show; the other arguments
        // are ignored.
        App.GetMessageBoxDialog = (title, text, buttons, callback) => shown = text;
        var view = new feedbackDetailView(new busyIndicatorView());
        // onr 0 loads the empty form; the fields are filled in after the load.
        Open(view, Gem2GoFunktion.feedback, 0);
        // Fields are told apart by placeholders that start with the resource texts, not by
        // position.
        var fields = Find<TorreviaMaterialTextField>(view).ToList();
        fields.First(f => f.Placeholder.StartsWith(AppResourceTexts.frmName)).Text = "Anna Berger";
        fields.First(f => f.Placeholder.StartsWith(AppResourceTexts.frmEMail)).Text = "anna@example.org";
        fields.First(f => f.Placeholder.StartsWith(AppResourceTexts.frmBetreff)).Text = "Laterne defekt";
        // The first material editor on the form is the message body.
        Find<TorreviaMaterialEditor>(view).First().Text = "Die Laterne am Hauptplatz ist aus.";

        // Among the form's icon buttons, the one whose texts include the send label.
        var send = Find<TorreviaIconButton>(view).First(b => Texts(b).Contains(AppResourceTexts.frmSend));
        Tap(send, send.tgr);
        // Sending completes asynchronously, so the main thread is pumped until the dialog hook has
        // been called.
        Pump(() => shown != null);

        Assert.Equal(AppResourceTexts.lblFeedbackSuccess, shown);
        // Only the last line of the server's feedback file is read, the most recently stored
        // record.
        Assert.Contains("Laterne defekt", File.ReadAllLines(Path.Combine(fixture.StoreDir, "feedback.jsonl")).Last());
    }

    /// <summary>A tap on a list entry (the list selects it); what the screen asks MainPage to open.</summary>
    static EventArgs TapEntry(MasterListView view, itemBase item)
    {
        // Stays null if the screen raises nothing while the selection is being set.
        EventArgs opened = null;
        // Subscribed before the selection, so an event raised synchronously by the selection
        // handler is captured.
        view.SwitchContent += (s, e) => opened = e;
        // Setting SelectedItem drives the list's own selection handler, as a tap on the entry
        // would.
        view.collectionViewList.SelectedItem = item;
        // Only what was raised before this point is returned; an event raised later would not be
        // seen.
        return opened;
    }

    [Fact]
    public void EventListShowsComingEventsAndATapOpensTheEvent()
    {
        // The list view is kept so the tap can be raised on it after loading.
        var view = new veranstaltungListView();
        var items = Open(view, Gem2GoFunktion.veranstaltunglist);

        // Events that are over are not shown.
        Assert.Contains("Bauernmarkt", items.Select(i => i.Title));
        // Past events are left out by the list even though the server sends them.
        Assert.DoesNotContain("Frühjahrsputz", items.Select(i => i.Title));
        // The cast requires the tap to raise a content switch, not an action.
        var open = (LoadContentEventArgs)TapEntry(view, items.First(i => i.Title == "Bauernmarkt"));
        Assert.Equal(Gem2GoFunktion.veranstaltung, open.TargetFunktion);
        // 6002 is the id of the tapped entry, read back from the item handed on to the next
        // screen.
        Assert.Equal(6002, open.SourceItemData.onrAsInt);
    }

    [Fact]
    public void LinkListOpensTheLinksAddress()
    {
        var view = new linkListView();
        var items = Open(view, Gem2GoFunktion.linklist);

        // Links raise an action rather than a content switch, so the args are cast to
        // ActionLoadEventArgs.
        var open = (ActionLoadEventArgs)TapEntry(view, items[0]);
        Assert.Equal(ActionType.Web, open.TypeOfAction);
        Assert.Equal("https://127.0.0.1/wanderkarte", open.ActionValue);
    }

    [Theory]
    [InlineData(typeof(presseinfoListView), Gem2GoFunktion.presseinfolist, "Neue Öffnungszeiten im Gemeindeamt", Gem2GoFunktion.presseinfo)]
    [InlineData(typeof(zeitungListView), Gem2GoFunktion.zeitunglist, "Gemeindezeitung Frühling", Gem2GoFunktion.zeitung)]
    [InlineData(typeof(faqListView), Gem2GoFunktion.faqlist, "Wie melde ich meinen Hund an?", Gem2GoFunktion.faq)]
    [InlineData(typeof(videoListView), Gem2GoFunktion.videolist, "Eröffnung des Spielplatzes", Gem2GoFunktion.video)]
    [InlineData(typeof(fotogalerieListView), Gem2GoFunktion.fotogalerielist, "Neuer Spielplatz", Gem2GoFunktion.fotogalerie)]
    [InlineData(typeof(eventmarktListView), Gem2GoFunktion.eventmarktlist, "Adventmarkt am Seeufer", Gem2GoFunktion.eventmarkt)]
    [InlineData(typeof(zusatzseiteListView), Gem2GoFunktion.zusatzseitelist, "Geschichte von Seebach", Gem2GoFunktion.zusatzseite)]
    [InlineData(typeof(glossarListView), Gem2GoFunktion.abbreviationslist, "BH", Gem2GoFunktion.abbreviations)]
    [InlineData(typeof(beaconListView), Gem2GoFunktion.beaconlist, "Infopunkt Seepromenade", Gem2GoFunktion.beacon)]
    [InlineData(typeof(kalenderTypListView), Gem2GoFunktion.kalendertyplist, "Termine im Gemeindeamt", Gem2GoFunktion.kalenderlist)]
    public void ContentListShowsTheServersEntriesAndATapOpensOne(Type view, Gem2GoFunktion funktion, string first, Gem2GoFunktion opens)
    {
        // Each list type in the data is built through its parameterless constructor.
        var list = (MasterListView)Activator.CreateInstance(view);
        var items = Open(list, funktion);

        // FirstOrDefault turns an empty list into a plain mismatch against null instead of an
        // exception.
        Assert.Equal(first, items.Select(i => i.Title).FirstOrDefault());
        // Taps the first entry, the one whose title was just checked.
        var open = (LoadContentEventArgs)TapEntry(list, items[0]);
        Assert.Equal(opens, open.TargetFunktion);
        // Assert.Same requires the very item instance from the list to be passed on, not a copy.
        Assert.Same(items[0], open.SourceItemData);
    }

    /// <summary>A detail screen as MainPage's switch creates it (some take the busy indicator, the extra page flag false).</summary>
    static MasterDetailView Create(Type view)
    {
        // The constructor with the fewest parameters is used; for example, a view with only a
        // busyIndicatorView constructor gets one argument, and a view with a parameterless one
        // gets none.
        var ctor = view.GetConstructors().OrderBy(c => c.GetParameters().Length).First();
        // Each parameter is filled by type: a new busy indicator, false for a bool, and null for
        // anything else.
        return (MasterDetailView)ctor.Invoke(ctor.GetParameters().Select(p => p.ParameterType == typeof(busyIndicatorView) ? new busyIndicatorView() : p.ParameterType == typeof(bool) ? (object)false : null).ToArray());
    }

    [Theory]
    [InlineData(typeof(presseinfoDetailView), Gem2GoFunktion.presseinfo, 7101, "Neue Öffnungszeiten im Gemeindeamt", "Das Bürgerservice ist ab Montag bis 18 Uhr erreichbar.")]
    [InlineData(typeof(faqDetailView), Gem2GoFunktion.faq, 7401, "Wie melde ich meinen Hund an?", "Die Anmeldung erfolgt im Bürgerservice mit dem Impfpass.")]
    [InlineData(typeof(videoDetailView), Gem2GoFunktion.video, 7501, "Seebach von oben", "Datum: 02.12.2026")]
    [InlineData(typeof(fotogalerieDetailView), Gem2GoFunktion.fotogalerie, 7601, "Seefest", "Bilder vom Seefest.")]
    [InlineData(typeof(eventmarktDetailView), Gem2GoFunktion.eventmarkt, 7701, "Adventmarkt am Seeufer", "Kunsthandwerk, Punsch und Musik.")]
    [InlineData(typeof(kalenderDetailView), Gem2GoFunktion.kalender, 7801, "Sprechtag des Bürgermeisters", "Ohne Anmeldung im Gemeindeamt.")]
    [InlineData(typeof(glossarDetailView), Gem2GoFunktion.abbreviations, 8002, "GR", "Gemeinderat: das gewählte Gremium der Gemeinde.")]
    [InlineData(typeof(beaconDetailView), Gem2GoFunktion.beacon, 8101, "Infopunkt Seepromenade", null)]
    [InlineData(typeof(zusatzseiteDetailView), Gem2GoFunktion.zusatzseite, 8201, "Geschichte von Seebach", "Seebach wurde im 12. Jahrhundert erstmals erwähnt.")]
    [InlineData(typeof(gewinnspielDetailView), Gem2GoFunktion.gewinnspielfeed, 8301, "Gewinnspiel zum Seefest", "Beantworten Sie die Frage und gewinnen Sie zwei Karten.")]
    [InlineData(typeof(mitteilungenDetailView), Gem2GoFunktion.notification, 8401, "Wasserleitung: Unterbrechung", "Am Vormittag ist die Wasserversorgung in der Talstraße unterbrochen.")]
    [InlineData(typeof(textDetailView), Gem2GoFunktion.getText, 8601, null, "Die Inhalte dieser App werden von der Gemeinde gepflegt.")]
    [InlineData(typeof(veranstaltungDetailView), Gem2GoFunktion.veranstaltung, 6001, "Seefest", "Seepromenade")]
    public void ContentDetailShowsTheServersEntry(Type view, Gem2GoFunktion funktion, int onr, string title, string text)
    {
        // Builds the detail view through Create and loads the given entry id.
        var texts = Open(Create(view), funktion, onr);

        // A null title skips the title check, for entries whose screen shows no separate title
        // label.
        if (title != null) { Assert.Contains(title, texts); }
        // Text is matched as a substring of any shown text, since one label or web view body can
        // hold it with more around it.
        if (text != null) { Assert.Contains(texts, t => t.Contains(text)); }
    }

    [Fact]
    public void DateListShowsOneMonthAtATime()
    {
        // The busy indicator is the one constructor argument this calendar list takes.
        var view = new kalenderListView(new busyIndicatorView());
        var titles = Open(view, Gem2GoFunktion.kalenderlist).Select(i => i.Title).ToList();
        Assert.Contains("Sprechtag des Bürgermeisters", titles);
        // The dated entry 40 days ahead falls in a later month, so the first month's page must not
        // show it.
        Assert.DoesNotContain("Sperrmüll", titles);   // in 40 days: a later month

        // Single requires exactly one month picker in the view.
        var months = Find<TorreviaMonthPicker>(view).Single();
        // The first day of the month 40 days from today; for a today of 25 March this is 1 May.
        var later = new DateTime(DateTime.Today.AddDays(40).Year, DateTime.Today.AddDays(40).Month, 1);
        // Taps the right chevron until the picker's month reaches that first day; the loop relies
        // on each tap moving currentDate forward.
        while (months.currentDate < later) { TapOn(Find<Label>(months).First(l => l.Text == FontAwesome.FAChevronRight)); }
        // Checked without pumping, so the month change must update the items before the tap
        // returns.
        Assert.Equal(new[] { "Sperrmüll" }, view.Items.Select(i => i.Title));
    }

    /// <summary>Picks a street and a house number as the user does, then taps the form's button.</summary>
    static LoadContentEventArgs ChooseAddress(MasterDetailView form, int street, int hnr)
    {
        // The first combo in the tree is the street, the second the house number.
        var combos = Find<TorreviaFilterCombo>(form).ToList();
        // Street and house number are chosen by their ids, not by their shown names.
        combos[0].SetSelectedValue(street);
        combos[1].SetSelectedValue(hnr);
        LoadContentEventArgs open = null;
        // The as-cast leaves open null if the form raises something other than a content switch.
        form.SwitchContent += (s, e) => open = e as LoadContentEventArgs;
        // The form's first icon button is the one that confirms the address.
        var button = Find<TorreviaIconButton>(form).First();
        Tap(button, button.tgr);
        // Null if the button raised no content switch synchronously.
        return open;
    }

    [Fact]
    public void WasteCalendarIntroKeepsTheAddressAndTheCalendarShowsItsCollections()
    {
        var intro = new muellkalenderIntroDetailView(new busyIndicatorView());
        Open(intro, Gem2GoFunktion.muellkalenderintro, 0);
        // 7901 and 79012 are the street and house number ids the server data gives for that
        // address.
        var open = ChooseAddress(intro, 7901, 79012);   // Talstraße 2

        Assert.Equal(Gem2GoFunktion.muellkalenderstrassenlist, open.TargetFunktion);
        var calendar = new kalenderListView(new busyIndicatorView());
        // Cast throws on enumeration if the list holds anything other than calendar items.
        var waste = Open(calendar, open.TargetFunktion).Cast<kalenderItem>();
        Assert.Contains(waste, k => k.Title == "Restmüll" && k.Strasse == "Talstraße" && k.Hnr == "2");
        // The exact text must be one of the shown texts, not only part of one.
        Assert.Contains("Talstraße 2", Texts(calendar));   // the address chooser above the dates
    }

    [Fact]
    public void WasteReminderRegistersTheChosenCollectionsOnly()
    {
        // The municipality's configuration is loaded only if no earlier step has set it; Wait
        // blocks until it is done.
        if (Tools.instanceConfig == null) { new GemeindeData(App.IndependentGnr).LoadGmdConfig(99001, false).Wait(); }   // as the start has it
        var intro = new muellkalenderIntroDetailView(new busyIndicatorView());
        Open(intro, Gem2GoFunktion.muellkalenderintro, 0);
        var calendar = new kalenderListView(new busyIndicatorView());
        // The address chooser's content switch gives the function the calendar is loaded with.
        Open(calendar, ChooseAddress(intro, 7901, 79011).TargetFunktion);   // Talstraße 1
        var asked = new List<EventArgs>();
        // Subscribed after loading, so only what the bell and the sheet raise is collected.
        calendar.SwitchContent += (s, e) => asked.Add(e);

        // Tapping the bell asks for the reminder sheet.
        TapOn(Find<Label>(calendar).First(l => l.Text == FontAwesome.FABell));
        // The last event raised so far is the sheet itself.
        var sheet = (LoadBottomFilterSheetEventArgs)asked.Last();
        // The user turns the notifications on and picks the residual waste alone.
        var switches = Find<TorreviaPushSwitch>(sheet.Content).ToList();
        // Notifications are turned on before any waste type is picked.
        Find<Switch>(switches.First(p => Texts(p).Contains(AppResourceTexts.lblAppBenachrichtigung))).First().IsToggled = true;
        Find<Switch>(switches.First(p => Texts(p).Contains("Restmüll"))).First().IsToggled = true;
        // The sheet's first bottom button saves the choice.
        var save = Find<TorreviaIconButton>(sheet.BottomContent).First();
        Tap(save, save.tgr);

        // Only actions are kept; the earlier sheet request is dropped.
        var pushes = asked.OfType<ActionLoadEventArgs>().ToList();
        // Sequence equality means exactly one tag is added, 7811, the residual waste collection.
        Assert.Equal(new[] { 7811 }, pushes.Where(a => a.TypeOfAction == ActionType.PushTagAdd).Select(a => ((pushTags)a.ActionValue).Onr));
        // The collection that was not picked, 7812, is removed.
        Assert.Contains(pushes, a => a.TypeOfAction == ActionType.PushTagDel && ((pushTags)a.ActionValue).Onr == 7812);
    }

    [Fact]
    public void WasteRemindersTurnedOffDropTheDatedRemindersToo()
    {
        if (Tools.instanceConfig == null) { new GemeindeData(App.IndependentGnr).LoadGmdConfig(99001, false).Wait(); }   // as the start has it
        // A dated residual waste reminder three days ahead, stored before the screen opens.
        var dated = new pushTags { Gnr = 99001, Onr = 7811, OnrGnr = 99001, Bez = "Restmüll", ObjektAktionsDatum = DateTime.Today.AddDays(3) };
        // Stored in the database the whole test class shares.
        SqlDatabase.gemeindePushTagAdd(dated);
        // The finally block removes the reminder again so later tests in the shared database do
        // not see it.
        try
        {
            var intro = new muellkalenderIntroDetailView(new busyIndicatorView());
            Open(intro, Gem2GoFunktion.muellkalenderintro, 0);
            var calendar = new kalenderListView(new busyIndicatorView());
            Open(calendar, ChooseAddress(intro, 7901, 79011).TargetFunktion);   // Talstraße 1
            var asked = new List<EventArgs>();
            calendar.SwitchContent += (s, e) => asked.Add(e);

            TapOn(Find<Label>(calendar).First(l => l.Text == FontAwesome.FABell));
            var sheet = (LoadBottomFilterSheetEventArgs)asked.Last();
            // The residual waste stays picked, but the notifications are turned off.
            var switches = Find<TorreviaPushSwitch>(sheet.Content).ToList();
            // The waste type is switched on first and notifications are turned off after it.
            Find<Switch>(switches.First(p => Texts(p).Contains("Restmüll"))).First().IsToggled = true;
            Find<Switch>(switches.First(p => Texts(p).Contains(AppResourceTexts.lblAppBenachrichtigung))).First().IsToggled = false;
            var save = Find<TorreviaIconButton>(sheet.BottomContent).First();
            Tap(save, save.tgr);

            var pushes = asked.OfType<ActionLoadEventArgs>().ToList();
            // With notifications off, nothing is added even though a waste type is picked.
            Assert.DoesNotContain(pushes, a => a.TypeOfAction == ActionType.PushTagAdd);
            // The delete for 7811 carries a real date, so the stored dated reminder is removed
            // too, not only the undated tag.
            Assert.Contains(pushes, a => a.TypeOfAction == ActionType.PushTagDel && ((pushTags)a.ActionValue).Onr == 7811 && ((pushTags)a.ActionValue).ObjektAktionsDatum != DateTime.MinValue);
        }
        finally
        {
            SqlDatabase.gemeindePushTagDel(dated);
        }
    }

    [Fact]
    public void StreetPushChoiceIsKeptAndOpensTheStreetsPushSettings()
    {
        // The street search screen, opened empty with onr 0.
        var view = new strassenPushDetailView(new busyIndicatorView());
        Open(view, Gem2GoFunktion.pushstrassesearch, 0);
        // 7902 and 79021 are the street and house number ids for the address in the comment.
        var open = ChooseAddress(view, 7902, 79021);   // Mühlgasse 5

        Assert.Equal(Gem2GoFunktion.pushstrasse, open.TargetFunktion);
        // The handed-on item is a street push item carrying the street's name.
        Assert.Equal("Mühlgasse", ((pushStrassenSaveItem)open.SourceItemData).StrBezeichnung);
        // Single requires exactly one stored street for the municipality, and its house number is
        // kept by its label, not its id.
        Assert.Equal("5", SqlDatabase.gemeindeStrassenItemGet(99001).Single().HnrBezeichnung);
    }

    [Fact]
    public void CalendarEntryWithSeveralDatesListsThemAll()
    {
        // The calendar detail view is built with no busy indicator.
        var detail = new kalenderDetailView();
        Open(detail, Gem2GoFunktion.kalender, 7802);
        // The row whose texts include "1 " followed by the further dates label, meaning one more
        // date beyond the one shown.
        var dates = Find<TorreviaIconDetailtem>(detail).First(d => Texts(d).Contains("1 " + AppResourceTexts.lblFurtherTermin));
        LoadContentEventArgs open = null;
        detail.SwitchContent += (s, e) => open = (LoadContentEventArgs)e;
        // Tapping the row asks for the list of all dates.
        TapOn(dates);

        Assert.Equal(Gem2GoFunktion.kalenderTermine, open.TargetFunktion);
        // The args' SenderItem is passed as the sender of the dates list.
        var termine = Open(new kalenderTermineView(new busyIndicatorView()), open.TargetFunktion, open.SenderItem).Cast<kalenderItem>();
        // Ordered before comparing, so only the hours 9 and 14 matter, not the list's order.
        Assert.Equal(new[] { 9, 14 }, termine.Select(t => t.BeginnDate.Hour).Order());
    }

    /// <summary>An event's dates, listed with the club interest it came with, each carry their own date in that interest.</summary>
    [Fact]
    public void EventDatesListedWithAClubInterestKeepTheirOwnDates()
    {
        // A fixed local start time, so the expected dates do not depend on today.
        var start = new DateTime(2026, 5, 4, 18, 0, 0, DateTimeKind.Local);
        // Two dates one week apart, both linked to the same club interest object.
        var evt = new veranstaltungItem { onr = "6001", onrgnr = "99001", vereinsInteresseItem = new vereinsInteresseItem { onr = "31", onrgnr = "99001" },
            Dates = [new() { datumvon = start, datumbis = start.AddHours(4) }, new() { datumvon = start.AddDays(7), datumbis = start.AddDays(7).AddHours(4) }] };

        // The built item is passed as the sender instead of tapping a screen entry.
        var termine = Open(new kalenderTermineView(new busyIndicatorView()), Gem2GoFunktion.kalenderTermine, evt).Cast<veranstaltungItem>().ToList();

        // One entry per date.
        Assert.Equal(2, termine.Count);
        // Both sides use DateTime.ToString in the current culture; if both entries shared one
        // interest object its Datum could match only one of two different begin dates, so each
        // needs its own.
        Assert.All(termine, t => Assert.Equal(t.BeginnDate.ToString(), t.vereinsInteresseItem.Datum));
    }

    [Fact]
    public void OfficeHoursListShowsEachUnderItsHeader()
    {
        var items = Open(new sprechzeitenListView(), Gem2GoFunktion.sprechzeiten);

        // Exactly one item: the header is not counted among the list's items.
        Assert.Equal(new[] { "Parteienverkehr" }, items.Select(i => i.Title));
    }

    /// <summary>A tap on the view's own (or its first child's) tap recognizer.</summary>
    static void TapOn(View v)
    {
        // The view's own recognizers are tried before its descendants'; First throws if none is a
        // tap recognizer.
        Tap(v, v.GestureRecognizers.Concat(Find<View>(v).SelectMany(c => c.GestureRecognizers)).OfType<TapGestureRecognizer>().First());
    }

    [Fact]
    public void ListSortsInTheChosenOrderAndSearchesTitles()
    {
        // The news list is reused so its default order can be compared with the sorted one.
        var view = new newsListView();
        Open(view, Gem2GoFunktion.newslist);
        EventArgs sheet = null;
        // Holds the last args raised, replaced by each new sheet the view asks for.
        view.SwitchContent += (s, e) => sheet = e;

        // The sort sheet: "A - Z" is only staged until Apply.
        TapOn(Find<TorreviaFilterButton>(view).First(b => Texts(b).Contains(AppResourceTexts.lblSortieren)));
        // The sort sheet opens as a full-screen bottom sheet.
        var sort = (LoadBottomFullscreenSheetEventArgs)sheet;
        // Picks the alphabetical option.
        TapOn(Find<TorreviaSortFilterGrid>(sort.Content).First(g => g.TypeOfAction == FilterSortType.Alphabeth));
        // The list still shows its original first entry, because the pick is only staged.
        Assert.Equal("Sperre der Talstraße", view.Items[0].Title);
        var apply = Find<TorreviaIconButton>(sort.BottomContent).First();
        // Apply commits the staged sort.
        Tap(apply, apply.tgr);
        // Now A to Z by title.
        Assert.Equal(new[] { "Gemeinderatssitzung im Frühjahr", "Neuer Spielplatz am Seeufer eröffnet", "Sperre der Talstraße" }, view.Items.Select(i => i.Title));

        // The search keeps the titles that hold the text, in any case.
        TapOn(Find<Label>(view).First(l => l.Text == FontAwesome.FASearch));
        // Typing in upper case still matches, so the search ignores case.
        Find<TorreviaSearch>(((LoadBottomFullscreenSheetEventArgs)sheet).Content).First().input.Text = "SPIEL";
        // Only the one title containing the text remains.
        Assert.Equal(new[] { "Neuer Spielplatz am Seeufer eröffnet" }, view.Items.Select(i => i.Title));
    }

    /// <summary>What a bottom sheet that the screen asked for shows.</summary>
    static View SheetContent(EventArgs sheet) => (View)sheet.GetType().GetProperty("Content").GetValue(sheet);

    /// <summary>Opens the filter sheet, then the combo titled so, and picks the option as the user taps it.</summary>
    static void PickFilter(MasterListView view, Func<EventArgs> lastSheet, string combo, string option)
    {
        // Opens the filter sheet; lastSheet is a function so the newest sheet is read after each
        // tap.
        TapOn(Find<TorreviaFilterButton>(view).First(b => Texts(b).Contains(AppResourceTexts.lblFiltern)));
        // The combo whose texts include the given title.
        var filter = Find<TorreviaFilterCombo>(SheetContent(lastSheet())).First(c => Texts(c).Contains(combo));
        // Tapping the combo raises a second sheet with its options.
        TapOn(filter);
        // The options list is the first collection view in that newer sheet.
        var options = Find<CollectionView>(SheetContent(lastSheet())).First();
        // Selecting the option whose text matches, as a tap would; First throws if no option has
        // that text.
        options.SelectedItem = options.ItemsSource.Cast<TorreviaFilterObj>().First(o => o.Text == option);
    }

    [Fact]
    public void MarketFiltersByCategoryAndPlaceTogether()
    {
        // The market list is reused for both picks, so its filters accumulate.
        var view = new eventmarktListView();
        Open(view, Gem2GoFunktion.eventmarktlist);
        EventArgs sheet = null;
        view.SwitchContent += (s, e) => sheet = e;

        // After the category pick only one entry is left.
        PickFilter(view, () => sheet, AppResourceTexts.lblKategorie, "Kunsthandwerk");
        Assert.Equal(new[] { "Adventmarkt am Seeufer" }, view.Items.Select(i => i.Title));
        // Adding the place leaves nothing, so the second filter narrows the first rather than
        // replacing it.
        PickFilter(view, () => sheet, AppResourceTexts.lblOrt, "Talheim");
        Assert.Empty(view.Items);
    }

    /// <summary>Taps the detail's action-bar entry of that type; what the screen then asks for.</summary>
    static List<EventArgs> TapAction(MasterDetailView view, ActionType type)
    {
        // The returned list keeps collecting events after this method returns, since the handler
        // stays subscribed.
        var asked = new List<EventArgs>();
        view.SwitchContent += (s, e) => asked.Add(e);
        // The action bar is the collection view whose items include an action bar entry of the
        // given type.
        var bar = Find<CollectionView>(view).First(c => c.ItemsSource is IEnumerable<itemBase> i && i.OfType<ActionBarItem>().Any(a => a.actionType == type));
        // Selecting the entry raises what that action asks for.
        bar.SelectedItem = ((IEnumerable<itemBase>)bar.ItemsSource).OfType<ActionBarItem>().First(a => a.actionType == type);
        return asked;
    }

    [Fact]
    public void EventDetailSavesTheEventToTheChosenCalendar()
    {
        // Grants only when the calendar read permission is among those asked for; the constructor
        // resets it for the next test.
        App.CheckPermission = (permissions, toast, callback) => permissions.Contains(App.AppPermission.CalendarRead);   // the user allowed the calendar
        // The device offers one calendar.
        App.GetUserCalender = () => new Dictionary<string, string> { ["1"] = "Privat" };   // MainActivity: the device's calendars
        var view = new veranstaltungDetailView(new busyIndicatorView());
        Open(view, Gem2GoFunktion.veranstaltung, 6001);

        // The calendar action first asks for a sheet to pick the calendar.
        var asked = TapAction(view, ActionType.Calender);
        // The sheet's first bottom button saves.
        var save = Find<TorreviaIconButton>(((LoadBottomFilterSheetEventArgs)asked.Last()).BottomContent).First();
        Tap(save, save.tgr);
        // After saving, the last raised args carry the calendar data.
        var calendar = (CalendarData)((ActionLoadEventArgs)asked.Last()).ActionValue;
        Assert.Equal("Seefest", calendar.Titel);
        // The server's event starts five days from today at 18:00, and Single requires exactly one
        // date.
        Assert.Equal(DateTime.Today.AddDays(5).AddHours(18), calendar.Daten.Single().dtVon);
    }

    [Theory]
    [InlineData(typeof(presseinfoDetailView), Gem2GoFunktion.presseinfo, 7101, ActionType.File, "@server/files/99001/oeffnungszeiten.pdf")]
    [InlineData(typeof(glossarDetailView), Gem2GoFunktion.abbreviations, 8002, ActionType.Web, "https://127.0.0.1/glossar/gemeinderat")]
    [InlineData(typeof(beaconDetailView), Gem2GoFunktion.beacon, 8101, ActionType.Web, "https://127.0.0.1/seepromenade")]
    [InlineData(typeof(gewinnspielDetailView), Gem2GoFunktion.gewinnspielfeed, 8301, ActionType.Web, "https://127.0.0.1/teilnahme")]
    public void DetailActionOpensWhatItNames(Type view, Gem2GoFunktion funktion, int onr, ActionType action, string target)
    {
        // The detail view is built as Create does for the other detail tests.
        var detail = Create(view);
        Open(detail, funktion, onr);

        // Single requires that the action raises exactly one event.
        var open = (ActionLoadEventArgs)TapAction(detail, action).Single();
        Assert.Equal(action, open.TypeOfAction);
        // The "@server/" prefix becomes the server's base URL; for files the FileData's URL is
        // compared, otherwise the action value itself.
        Assert.Equal(target.Replace("@server/", fixture.Server.BaseUrl), open.ActionValue is FileData file ? file.FileUrl : open.ActionValue);
    }

    [Fact]
    public void GalleryPhotoOpensFullScreenAndSwipesToTheNext()
    {
        var gallery = new fotogalerieDetailView();
        // The gallery detail is loaded for entry 7601.
        Open(gallery, Gem2GoFunktion.fotogalerie, 7601);
        LoadContentFotogalerieEventArgs open = null;
        gallery.SwitchContent += (s, e) => open = e as LoadContentFotogalerieEventArgs;
        // The view whose tap recognizer carries a gallery item as its command parameter is a
        // photo.
        var photo = Find<View>(gallery).First(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any(g => g.CommandParameter is fotogalerieItem));
        var tap = photo.GestureRecognizers.OfType<TapGestureRecognizer>().First(g => g.CommandParameter is fotogalerieItem);
        // Tapping the photo should ask for the full-screen view.
        Tap(photo, tap);

        Assert.Equal(LoadContentEventArgs.SwitchTarget.FullscreenFotoView, open.Target);
        // MainPage lays the full-screen view over the page with the gallery's photos; it may turn with the device.
        bool? turns = null;
        // Records whether the view allows rotation.
        App.SetScreenOrientation = allow => turns = allow;   // MainActivity's
        // Built with the gallery's photos and caption setting taken from the args.
        var full = new fotoView(seebach, true) { GalerieItems = open.GalerieItems, ShowFotoBez = open.ShowFotoBez };
        // Attached to a window context so the view's handlers exist before it loads.
        AndroidHost.WindowHandlers.Attach(full, AndroidHost.WindowHandlers.CreateContext(new Microsoft.Extensions.DependencyInjection.ServiceCollection().BuildServiceProvider()));   // the window it is shown in
        full.LoadDetailData((fotogalerieItem)open.SourceItemData);
        // The first image shows the first photo.
        Assert.Contains("seefest-1.jpg", Find<CachedImageFF>(full).First().UrlSource);
        // Switches to the next photo; the assertion below checks which one is shown.
        full.switchFoto(true, true, true);
        Assert.Contains("seefest-2.jpg", Find<CachedImageFF>(full).First().UrlSource);
        // Opening the full-screen view allowed turning with the device.
        Assert.True(turns);
    }

    [Fact]
    public void PrivacyAndPictureCreditsCoverTheFavouriteMunicipalities()
    {
        // What the start kept: the municipality list, Seebach among the favourites.
        Tools.gemeinden = new List<gemeindeListItem> { new gemeindeListItem { Gnr = 99001, Name = "Seebach am Talgrund", HasApp = true } };
        // Stored in the shared database, so later tests see this favourite too.
        SqlDatabase.gemeindeFavoriteAddFavorite(new gemeindeFavorite { Gnr = 99001, LastUsed = DateTime.Now });

        var privacy = new datenschutzListView();
        var entries = Open(privacy, Gem2GoFunktion.datenschutzlist);
        // One privacy entry for the one favourite municipality.
        Assert.Equal("Seebach am Talgrund", entries.Single().Title);
        var open = (LoadContentEventArgs)TapEntry(privacy, entries[0]);
        // Tapping the entry opens a text screen.
        Assert.Equal(Gem2GoFunktion.getText, open.TargetFunktion);
        // onr 0, with the tapped entry as the source item.
        var text = Open(new textDetailView(), open.TargetFunktion, 0, open.SourceItemData);
        // The privacy text from the server is shown.
        Assert.Contains(text, t => t.Contains("verarbeitet Ihre Daten nur zur Erfüllung ihrer Aufgaben"));

        // Cast throws on enumeration if the list holds other item types.
        var credits = Open(new bildnachweisListView(), Gem2GoFunktion.bildnachweislist).Cast<fotoinfoItem>();
        // Both credits are checked in list order.
        Assert.Equal(new[] { "Gemeinde Seebach", "Foto Talgrund" }, credits.Select(c => c.copyright));
    }

    [Fact]
    public void NewsPortalListShowsTheFeedsArticlesAndOpensTheirPage()
    {
        if (Tools.instanceConfig == null) { new GemeindeData(App.IndependentGnr).LoadGmdConfig(99001, false).Wait(); }   // as the start has it
        // The start's feed holds an article of the news portal.
        var article = new feedItem(seebach);
        // A feed entry of the portal's object type, built from JSON as the start would load it.
        article.loadFromJson(99001, true, new QuaroRix.Json.jsonFeed { onr = "9101", onrgnr = "99001", ot = "NEWSADOO", name = "Radweg am See wird verlängert", el = "https://127.0.0.1/newsadoo/radweg" });
        // The current statics are saved so the finally block can restore them.
        var (feed, tracker) = (Tools.feedItems, Tools.newsadooTracker);
        // The list then has exactly this one article.
        Tools.feedItems = new List<feedItem> { article };
        // A fresh tracker for the clicks this test makes.
        Tools.newsadooTracker = new NewsadooTracking();   // MainPage starts it
        // The finally block puts the saved statics back even if an assertion fails.
        try
        {
            var view = new newsadooListView();
            var items = Open(view, Gem2GoFunktion.newsadoolist);
            // Single requires exactly one article in the list.
            var open = (LoadContentEventArgs)TapEntry(view, items.Single());

            // The article opens as an HTML page screen.
            Assert.Equal(Gem2GoFunktion.htmlView, open.TargetFunktion);
            // The portal counts the click.
            string tracking = Path.Combine(fixture.StoreDir, "tracking.jsonl");
            // The click is recorded asynchronously, so the main thread is pumped until the
            // tracking file holds this article's id.
            Pump(() => File.Exists(tracking) && File.ReadAllText(tracking).Contains("\"objId\":9101"));
            // A click record for this article, not only any record that mentions it.
            Assert.Contains(File.ReadLines(tracking), l => l.Contains("\"objId\":9101") && l.Contains("\"action\":\"click\""));
            var page = new htmlDetailView();
            Open(page, open.TargetFunktion, 0, open.SourceItemData);
            // The web view is added after the load, so pumping continues until it exists.
            Pump(() => Find<TorreviaWebView>(page).Any());
            // The page shows the article's link as a URL source.
            Assert.Equal("https://127.0.0.1/newsadoo/radweg", ((UrlWebViewSource)Find<TorreviaWebView>(page).Single().Source).Url);
        }
        finally { (Tools.feedItems, Tools.newsadooTracker) = (feed, tracker); }
    }

    [Fact]
    public void ImprintHandsMailLinksOnAndOpensThePrivacyListInside()
    {
        var view = new impressumDetailView();
        Open(view, Gem2GoFunktion.impressum, 0);
        // Single requires exactly one web view in the imprint.
        var page = Find<TorreviaWebView>(view).Single();
        var asked = new List<EventArgs>();
        // Subscribed before the navigations so both hand-ons are collected.
        view.SwitchContent += (s, e) => asked.Add(e);

        // A tapped link: the page itself never leaves its text.
        Assert.True(page.CheckNavigation(new Uri("mailto:gemeinde@seebach.example")));
        // The app's own scheme opens the privacy list as a content switch.
        Assert.True(page.CheckNavigation(new Uri("gem2go://detailview?category=datenschutzlist")));
        // about:blank returns false and raises nothing.
        Assert.False(page.CheckNavigation(new Uri("about:blank")));
        Assert.Equal("mailto:gemeinde@seebach.example", ((ActionLoadEventArgs)asked[0]).ActionValue);
        Assert.Equal(Gem2GoFunktion.datenschutzlist, ((LoadContentEventArgs)asked[1]).TargetFunktion);
        // Exactly two events, so about:blank added none.
        Assert.Equal(2, asked.Count);
    }

    [Fact]
    public void MarketDetailCallsAndMailsTheOrganiser()
    {
        var view = new eventmarktDetailView(new busyIndicatorView());
        // The market detail is loaded for entry 7701.
        Open(view, Gem2GoFunktion.eventmarkt, 7701);
        var asked = new List<EventArgs>();
        view.SwitchContent += (s, e) => asked.Add(e);

        // Only detail rows that hold a tap whose command parameter is an action.
        foreach (var row in Find<TorreviaIconDetailtem>(view).Where(r => Find<View>(r).Any(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any(g => g.CommandParameter is ActionLoadEventArgs))))
        {
            // The first such tap within the row.
            var tap = Find<View>(row).SelectMany(v => v.GestureRecognizers.OfType<TapGestureRecognizer>()).First(g => g.CommandParameter is ActionLoadEventArgs);
            // Tapped with the row as the sender.
            Tap(row, tap);
        }
        // A phone action carries Telefon1; a mail action has none, so ?? falls back to its EMail.
        var actions = asked.Cast<ActionLoadEventArgs>().Select(a => (a.TypeOfAction, ((ContactData)a.ActionValue).Telefon1 ?? ((ContactData)a.ActionValue).EMail));
        // Phone first, then mail, in the order the rows appear in the tree.
        Assert.Equal(new[] { (ActionType.Telefon, "0123 45678 20"), (ActionType.Mail, "markt@seebach.example") }, actions);
    }

    [Fact]
    public void VideoDetailPlaysTheServersVideo()
    {
        var view = new videoDetailView();
        Open(view, Gem2GoFunktion.video, 7501);

        // Single requires exactly one media element.
        var player = Find<CommunityToolkit.Maui.Views.MediaElement>(view).Single();
        // The player's source is a URI source with the server's video address.
        Assert.Equal("https://127.0.0.1/video/seebach.mp4", ((CommunityToolkit.Maui.Views.UriMediaSource)player.Source).Uri.ToString());
    }

    [Fact]
    public void DetailWithoutItsEntryReportsTheLoadAsFailed()
    {
        var view = new newsDetailView();
        // Stays null until ContentLoaded fires, and Assert.False fails on null, so the event must
        // fire and report false.
        bool? success = null;
        view.ContentLoaded += (s, e) => success = ((ViewContainer.ContentLoadedEventArgs)e).loadSuccess;
        // 5999 has no entry; Open still returns because ContentLoaded is raised on failure too,
        // which Pump waits for.
        Open(view, Gem2GoFunktion.news, 5999);

        Assert.False(success);
        // Nothing of another entry is shown.
        Assert.DoesNotContain("Neuer Spielplatz am Seeufer eröffnet", Texts(view));
    }
}
