// The town-hall screens (departments, boards, notice board, fees, elections ...) as MainPage opens them.
using System.Reflection;
using Gem2Go.StandIn;
using Microsoft.Maui.Controls;
using QuaroRix;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Helpers;
using QuaroRix.BelraZo;
using QuaroRix.Sql;
using QuaroRix.Texts;
using QuaroRix.Views;
using Xunit;
using static QuaroRix.Data.Gem2GoHttpConnection;
using Device = AndroidHost.Device;

namespace Gem2Go.Tests;

public class TownHallTests : ScreenSteps, IClassFixture<ScreensServerFixture>
{
    /// <summary>
    /// Kept for the server's BaseUrl, used to build the expected file URLs, and for its StoreDir.
    /// Feedback, votes and inquiries that the screens send land in that directory as jsonl files,
    /// which the tests read back.
    /// </summary>
    readonly ScreensServerFixture fixture;

    /// <summary>
    /// xUnit builds a new instance for every test, so this resets the shared statics before each
    /// one. This matters because AnElectionWithoutResultsOpens points seebach at a server of its
    /// own.
    /// </summary>
    public TownHallTests(ScreensServerFixture fixture)
    {
        this.fixture = fixture;
        Gem2GoHttpConnection.ServerUrl = fixture.Server.BaseUrl;
        seebach = new Gem2GoHttpConnection(99001, 0) { BaseUrl = fixture.Server.BaseUrl };
        // Created only when no earlier test or fixture has set it, so a list already in use is
        // kept rather than replaced.
        Tools.bookmarkItems ??= new List<bookmarkItem>();
        // Location is denied by default. The distance and calendar tests grant a permission inside
        // try and put back this same always-false lambda in their finally blocks.
        App.CheckPermission = (permissions, toast, callback) => false;   // MainActivity's: location not granted
        Gem2GoHttpConnection.AppUniqueDeviceId ??= "seebach-test-device";   // set by the start
        // Pixels divided by density gives the device-independent width, which the layout code
        // reads from appContainerWidth.
        LayoutDimensions.Instance.appContainerWidth = Device.WidthPixels / Device.Density;
        // instanceConfig is static, so the municipality configuration is loaded once for the whole
        // run and later constructors skip it. Wait() blocks because a constructor cannot await.
        // TheTownMapShowsTheMunicipality reads the config's coordinates and title.
        if (Tools.instanceConfig == null) { new GemeindeData(App.IndependentGnr).LoadGmdConfig(99001, false).Wait(); }   // as the start has it
    }

    /// <summary>The list shows the server's entries (the first with its date, address or image); a tap opens the detail, which shows the entry.</summary>
    [Theory]
    [InlineData(typeof(abteilungListView), Gem2GoFunktion.abteilunglist, typeof(abteilungDetailView), "Bauamt", "Meldeamt", "Hauptplatz 1, 5999 Seebach am Talgrund")]
    [InlineData(typeof(gremiumListView), Gem2GoFunktion.gremiumlist, typeof(gremiumDetailView), "Bauausschuss", "Prüfungsausschuss", null)]
    [InlineData(typeof(sitzungsprotokollListView), Gem2GoFunktion.sitzungsprotokolllist, typeof(sitzungsprotokollDetailView), "Gemeinderatssitzung Mai", "Gemeinderatssitzung März", "07.05.2026")]
    [InlineData(typeof(archivListView), Gem2GoFunktion.archivlist, typeof(archivDetailView), "Gemeindezeitung Winter", "Gemeindezeitung Herbst", "14.09.2026")]
    [InlineData(typeof(verordnungListView), Gem2GoFunktion.verordnunglist, typeof(verordnungDetailView), "Hundehalteverordnung", "Parkordnung Seeufer", "08.11.2025")]
    [InlineData(typeof(ausschreibungListView), Gem2GoFunktion.ausschreibunglist, typeof(ausschreibungDetailView), "Reinigung des Gemeindeamts", "Sanierung des Gehsteigs", "09.12.2026")]
    [InlineData(typeof(gebuehrListView), Gem2GoFunktion.gebuehrlist, typeof(gebuehrDetailView), "Hundeabgabe", "Kanalanschlussgebühr", null)]
    [InlineData(typeof(foerderungListView), Gem2GoFunktion.foerderunglist, typeof(foerderungDetailView), "Förderung für Photovoltaik", "Schulstartgeld", null)]
    [InlineData(typeof(zustaendigkeitListView), Gem2GoFunktion.zustaendigkeitlist, typeof(zustaendigkeitDetailView), "Anmeldung eines Hundes", "Meldezettel", null)]
    [InlineData(typeof(gemeindebetriebListView), Gem2GoFunktion.gemeindebetrieblist, typeof(gemeindebetriebDetailView), "Recyclinghof Seebach", "Freibad am See", "Industriestraße 7, 5999 Seebach am Talgrund")]
    [InlineData(typeof(wahlListView), Gem2GoFunktion.wahllist, typeof(wahlDetailView), "Gemeinderatswahl", "Volksbefragung Seeufer", null)]
    [InlineData(typeof(amtlicherTerminListView), Gem2GoFunktion.amtlicherterminlist, typeof(amtlicherTerminDetailView), "Bauverhandlung Seeweg", "Sprechtag des Notars", null)]
    [InlineData(typeof(televotingListView), Gem2GoFunktion.televotinglist, typeof(televotingDetailView), "Öffnungszeiten Freibad", "Name für den neuen Spielplatz", "01.09.2026")]
    [InlineData(typeof(fundamtListView), Gem2GoFunktion.fundamtlist, typeof(fundamtDetailView), "Schlüsselbund mit rotem Anhänger", "Braune Geldbörse", null)]
    public void AListShowsTheServersEntriesAndATapOpensTheDetail(Type listType, Gem2GoFunktion funktion, Type detailType, string first, string second, string firstShows)
    {
        // One theory row can name any list type because Create picks that type's constructor with
        // the fewest parameters and fills them in (see Create).
        var list = Create<MasterListView>(listType);
        // The collector must be attached before the tap, or the event the tap raises is missed.
        var switched = Switched(list);
        // Returns the entries loaded from the server for this funktion in the order the list shows
        // them; the title assertions below rely on that order.
        var items = Open(list, new MasterListView.ListLoadingData { Funktion = funktion });
        TapItem(list, items[0]);
        // Assert.Single fails if the tap raised no event or more than one, and IsType then
        // requires a content load rather than an action such as a file or web page.
        var open = Assert.IsType<LoadContentEventArgs>(Assert.Single(switched));
        // The detail is opened with the event's target funktion and source item, which is what
        // MainPage receives.
        var texts = Open(Create<MasterDetailView>(detailType), open.TargetFunktion, open.SourceItemData);

        Assert.Equal(new[] { first, second }, items.Select(i => i.Title).Take(2));
        // The expected text may be the row's SubTitle or its Image. For example, the department
        // row carries an address and the minutes row a date. Rows with null have no such value to
        // check.
        if (firstShows != null) { Assert.Contains(firstShows, new[] { items[0].SubTitle, items[0].Image }); }
        Assert.Contains(first, texts);
    }

    /// <summary>A notice with a file opens the file; one without opens the notice's detail.</summary>
    [Fact]
    public void ANoticeOpensItsFileOrItsDetail()
    {
        // Built by hand, with the Standard image type, because this test needs the list's own
        // items to tap.
        var list = new amtstafelListView(MasterListView.eListImageTyp.Standard);
        var switched = Switched(list);
        var items = Open(list, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.amtstafellist });
        // The notice with a file is tapped first and the one without second, so switched[0] and
        // switched[1] follow that order.
        TapItem(list, items.Single(i => i.Title == "Kundmachung Flächenwidmungsplan"));
        TapItem(list, items.Single(i => i.Title == "Ausschreibung Schneeräumung"));
        var open = Assert.IsType<LoadContentEventArgs>(switched[1]);

        var file = Assert.IsType<ActionLoadEventArgs>(switched[0]);
        // Kind and URL are compared as one tuple, so a failure shows both. The URL is the server's
        // base plus the file path under the municipality's number.
        Assert.Equal((ActionType.File, fixture.Server.BaseUrl + "files/99001/widmung.pdf"), (file.TypeOfAction, Assert.IsType<FileData>(file.ActionValue).FileUrl));
        Assert.Contains("Ausschreibung Schneeräumung", Open(new amtstafelDetailView(), open.TargetFunktion, open.SourceItemData));
    }

    /// <summary>The notice board leaves out notices past their end; a category shows only its notices.</summary>
    [Fact]
    public void TheNoticeBoardShowsCurrentNoticesByCategory()
    {
        var list = new amtstafelListView(MasterListView.eListImageTyp.Standard);
        var items = Open(list, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.amtstafellist });
        // The category filter is applied after loading. items keeps the list as loaded, and
        // list.Items holds what the filter leaves.
        ChooseFilter(list, AppResourceTexts.lblKategorie, "Ausschreibungen");

        // Only two titles, not three, because the notice past its end is already left out of the
        // loaded list, before any filter.
        Assert.Equal(new[] { "Kundmachung Flächenwidmungsplan", "Ausschreibung Schneeräumung" }, items.Select(i => i.Title));
        Assert.Equal(new[] { "Ausschreibung Schneeräumung" }, list.Items.Select(i => i.Title));
    }

    /// <summary>The notice board by type: a type lists its notices, a notice opens its detail (by its document id).</summary>
    [Fact]
    public void TheNoticeBoardByTypeListsATypesNotices()
    {
        // The same list type serves both levels: this instance lists the notice types, and a
        // second, fresh instance lists one type's notices.
        var types = new amtstafelSolnorenListView(null);
        var switched = Switched(types);
        var kinds = Open(types, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.amtstafelsgvlist });
        TapItem(types, kinds.Single(i => i.Title == "Kundmachungen"));
        var byType = Assert.IsType<LoadContentEventArgs>(Assert.Single(switched));
        var notices = new amtstafelSolnorenListView(null);
        var opened = Switched(notices);
        // The tapped type travels as ListItems, as MainPage passes it, so the second list loads
        // only that type's notices.
        var items = Open(notices, new MasterListView.ListLoadingData { Funktion = byType.TargetFunktion, ListItems = byType.SourceItemData });
        TapItem(notices, items[0]);
        var open = Assert.IsType<LoadContentEventArgs>(Assert.Single(opened));

        // Two notices of the chosen type, in the server's order.
        Assert.Equal(new[] { "Kundmachung Wasserleitungsbau", "Kundmachung Straßensperre" }, items.Select(i => i.Title));
        Assert.Contains("Kundmachung Wasserleitungsbau", Open(new amtstafelSolnorenDetailView(null), open.TargetFunktion, open.SourceItemData));
    }

    /// <summary>
    /// Council resolutions start at the top 25 of the first year; the year and the department
    /// filter the list, and a resolution opens its detail (by its document id).
    /// </summary>
    [Fact]
    public void ResolutionsAreFilteredByYearAndDepartment()
    {
        var list = new beschluesseSolnorenListView();
        var switched = Switched(list);
        // The first load holds only one resolution, from the default year.
        var first = Open(list, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.beschluessesgvlist });
        // "Alle Jahre" lifts the year limit. The all.Count of 3 below is the count with no year
        // filter.
        ChooseFilter(list, AppResourceTexts.lblYear, "Alle Jahre");
        var all = list.Items.ToList();
        // The department filter's combo is found by the lblImmobilienArt title this screen gives
        // it.
        ChooseFilter(list, AppResourceTexts.lblImmobilienArt, "Finanzen");
        var finanzen = list.Items.ToList();
        // Earlier events are dropped, so Single below sees only the tap's event.
        switched.Clear();
        TapItem(list, finanzen[0]);
        var open = Assert.IsType<LoadContentEventArgs>(Assert.Single(switched));

        // Compares the first year's titles against one expected title.
        Assert.Equal(new[] { "Beschluss Gehsteigsanierung" }, first.Select(i => i.Title));
        Assert.Equal(3, all.Count);
        Assert.Equal(new[] { "Beschluss Voranschlag" }, finanzen.Select(i => i.Title));
        Assert.Contains("Beschluss Voranschlag", Open(new beschluesseSolnorenDetailView(), open.TargetFunktion, open.SourceItemData));
    }

    /// <summary>A department's tabs list its staff, forms and fees; a board's its members.</summary>
    [Fact]
    public void ADepartmentAndABoardListTheirPeopleAndServices()
    {
        // The department is opened straight from the list's item, with no tap in between, because
        // only its tabs are checked.
        var departments = Open(new abteilungListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.abteilunglist });
        var department = new abteilungDetailView();
        Open(department, Gem2GoFunktion.abteilung, departments.Single(d => d.Title == "Bauamt"));
        var boards = Open(new gremiumListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.gremiumlist });
        var board = new gremiumDetailView();
        Open(board, Gem2GoFunktion.gremium, boards.Single(b => b.Title == "Bauausschuss"));

        // Tabs renders each tab as "name: titles". This expects exactly three tabs (people, forms,
        // fees), each with one entry.
        Assert.Equal(new[] { $"{AppResourceTexts.lblPersonen}: Georg Lehner, BSc", $"{AppResourceTexts.lblFormulare}: Antrag auf Baubewilligung", $"{AppResourceTexts.lblGebuehren}: Kanalanschlussgebühr" }, Tabs(department));
        // The board's members tab is matched by its ending, since only the member names are fixed
        // here.
        Assert.Contains(Tabs(board), t => t.EndsWith(": Mag. Helga Wimmer, Georg Lehner"));
    }

    /// <summary>A fee that is only a responsibility's opens that responsibility, not a fee detail.</summary>
    [Fact]
    public void AResponsibilityOnlyFeeOpensItsResponsibility()
    {
        var list = new gebuehrListView();
        var switched = Switched(list);
        var fees = Open(list, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.gebuehrlist });
        // This fee is linked only to a responsibility, so the tap opens the responsibility.
        TapItem(list, fees.Single(f => f.Title == "Hundemarke"));
        var open = Assert.IsType<LoadContentEventArgs>(Assert.Single(switched));

        // The target is zustaendigkeit rather than a fee detail, and the responsibility's title
        // below confirms the entry.
        Assert.Equal(Gem2GoFunktion.zustaendigkeit, open.TargetFunktion);
        Assert.Contains("Anmeldung eines Hundes", Open(new zustaendigkeitDetailView(), open.TargetFunktion, open.SourceItemData));
    }

    /// <summary>Found items show the first category's; a subcategory shows only its own.</summary>
    [Fact]
    public void FoundItemsAreFilteredBySubcategory()
    {
        var list = new fundamtListView(new busyIndicatorView());
        // The unfiltered load shows the first category's two found items.
        var all = Open(list, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.fundamtlist });
        // Picking a subcategory narrows list.Items to that subcategory's entries.
        ChooseFilter(list, AppResourceTexts.lblUnterkategorie, "Geldbörsen");

        Assert.Equal(2, all.Count);
        Assert.Equal(new[] { "Braune Geldbörse" }, list.Items.Select(i => i.Title));
    }

    /// <summary>Forms: a served document opens as a file, an online form as a web page; the kind filters.</summary>
    [Fact]
    public void FormsOpenAsFileOrWebPageAndAreFilteredByKind()
    {
        var list = new formularListView();
        var switched = Switched(list);
        var items = Open(list, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.formularlist });
        // The first form is a served document and the second an online form, so the two taps raise
        // a file action and a web action, in that order.
        TapItem(list, items[0]);
        TapItem(list, items[1]);
        var file = Assert.IsType<ActionLoadEventArgs>(switched[0]);
        var web = Assert.IsType<ActionLoadEventArgs>(switched[1]);
        // The filter is found by the title of the screen's first filter combo, or lblKategorie if
        // there is none, and the kind "Tiere" is chosen.
        ChooseFilter(list, Find<TorreviaFilterCombo>(list).Select(c => c.titel.Text).FirstOrDefault() ?? AppResourceTexts.lblKategorie, "Tiere");

        Assert.Equal((ActionType.File, fixture.Server.BaseUrl + "files/99001/baubewilligung.pdf"), (file.TypeOfAction, Assert.IsType<FileData>(file.ActionValue).FileUrl));
        // The expected URL is cast to object so that the tuple's types match ActionValue, which is
        // typed as object.
        Assert.Equal((ActionType.Web, (object)"https://127.0.0.1/formulare/hund"), (web.TypeOfAction, web.ActionValue));
        Assert.Equal(new[] { "Hundeanmeldung online" }, list.Items.Select(i => i.Title));
    }

    /// <summary>A procedure and a file ask MainPage to open them; procedures are filtered by kind.</summary>
    [Fact]
    public void ProceduresAndFilesAreOpenedByMainPage()
    {
        var procedures = new amtswegeListView();
        var switched = Switched(procedures);
        var items = Open(procedures, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.amtswegelist });
        // The first procedure is tapped before filtering, so its open event is already in
        // switched.
        TapItem(procedures, items[0]);
        // As for forms, the filter title comes from the first combo if there is one. Choosing
        // "Dokumente" leaves one procedure.
        ChooseFilter(procedures, Find<TorreviaFilterCombo>(procedures).Select(c => c.titel.Text).FirstOrDefault() ?? AppResourceTexts.lblKategorie, "Dokumente");
        var files = new dateiListView();
        var fileSwitched = Switched(files);
        var fileItems = Open(files, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.dateilist });
        TapItem(files, fileItems[0]);

        Assert.Equal(new[] { "Hauptwohnsitzbestätigung", "Reisepass beantragen", "Wohnsitz anmelden" }, items.Select(i => i.Title));
        // OfType keeps only content loads, so other event kinds the filter may raise don't break
        // Single.
        Assert.Equal(Gem2GoFunktion.amtswege, Assert.IsType<LoadContentEventArgs>(Assert.Single(switched.OfType<LoadContentEventArgs>())).TargetFunktion);
        Assert.Equal(new[] { "Reisepass beantragen" }, procedures.Items.Select(i => i.Title));
        // The two files, in the order the list shows them.
        Assert.Equal(new[] { "Abfuhrplan", "Ortsplan" }, fileItems.Select(i => i.Title));
        Assert.Equal(Gem2GoFunktion.datei, Assert.IsType<LoadContentEventArgs>(Assert.Single(fileSwitched)).TargetFunktion);
    }

    /// <summary>The town leaders: groups without a person are left out; a leader opens as a person (MainPage's case).</summary>
    [Fact]
    public void LeadersOpenTheirPersonsDetail()
    {
        var list = new fuehrungspersonListView();
        var switched = Switched(list);
        var items = Open(list, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.fuehrungspersonlist });
        TapItem(list, items[0]);
        var open = Assert.IsType<LoadContentEventArgs>(Assert.Single(switched));
        // The tapped leader arrives as a fuehrungspersonItem, which carries its persons and its
        // own onrGnr.
        var leader = Assert.IsType<fuehrungspersonItem>(open.SourceItemData);
        // The person detail is opened by the first person's onr together with the leader item's
        // onrGnr, not from the item itself.
        var texts = Open(new personDetailView(), new MasterDetailView.DetailLoadingData { Funktion = open.TargetFunktion, DetailOnr = leader.Person.First().onrAsInt, DetailOnrGnr = leader.onrGnrAsInt });

        // Exactly two leaders remain, since groups without a person are not listed.
        Assert.Equal(new[] { "Mag. Helga Wimmer", "Georg Lehner" }, items.Select(i => i.Title));
        Assert.Contains(texts, t => t.Contains("Helga Wimmer"));
    }

    /// <summary>
    /// A life situation shows its tip; a guide link in it opens the guide page (MainPage's load of
    /// lebenslagepage with the link's lk), a web link the browser.
    /// </summary>
    [Fact]
    public void ALifeSituationFollowsItsGuideAndWebLinks()
    {
        var list = new lebenslageListView();
        var switched = Switched(list);
        var items = Open(list, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.lebenslagelist });
        TapItem(list, items[0]);
        var tapped = Assert.IsType<LoadContentEventArgs>(Assert.Single(switched));
        var tip = new lebenslageDetailView();
        // The tip detail's events are collected too, because its web view's links raise them.
        var links = Switched(tip);
        Open(tip, tapped.TargetFunktion, tapped.SourceItemData);
        // Single also checks that the tip has exactly one web view.
        var text = Find<TorreviaWebView>(tip).Single();
        // This link uses the app's own scheme, carrying category, typ and lk, so following it
        // raises a content load for the guide page.
        text.CheckNavigation(new Uri("gem2go:///#category=lebenslage&typ=1&lk=99001-01-010"));
        // An https link raises a web action instead, which becomes links[1].
        text.CheckNavigation(new Uri("https://127.0.0.1/geburt"));
        var guide = Assert.IsType<LoadContentEventArgs>(links[0]);
        var page = new lebenslageDetailView();
        // The lebenslage fields are copied one by one from the event into the loading data, as
        // MainPage's load of the guide page does.
        Open(page, new MasterDetailView.DetailLoadingData { Funktion = guide.TargetFunktion, LebenslageTypId = guide.LebenslageTypId, LebenslagePageLk = guide.LebenslagePageLk, LebenslagePageContentId = guide.LebenslagePageContentId, SourceItem = guide.SourceItemData });

        Assert.Equal(new[] { "Geburt", "Umzug" }, items.Select(i => i.Title));
        Assert.Contains("Was nach der Geburt zu erledigen ist", text.HtmlBodyContent);
        // typ=1 and the lk from the link URL come back as LebenslageTypId and LebenslagePageLk.
        Assert.Equal((Gem2GoFunktion.lebenslagepage, 1, "99001-01-010"), (guide.TargetFunktion, guide.LebenslageTypId, guide.LebenslagePageLk));
        Assert.Contains("Standesamt des Geburtsortes", Find<TorreviaWebView>(page).Single().HtmlBodyContent);
        // The web link's action value is the URL as given, cast to object so that the tuple types
        // match.
        Assert.Equal((ActionType.Web, (object)"https://127.0.0.1/geburt"), (((ActionLoadEventArgs)links[1]).TypeOfAction, ((ActionLoadEventArgs)links[1]).ActionValue));
    }

    /// <summary>An election's result lists its wards; a ward opens its own result.</summary>
    [Fact]
    public void AnElectionsWardShowsItsResult()
    {
        var elections = Open(new wahlListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.wahllist });
        var detail = new wahlDetailView();
        var switched = Switched(detail);
        // The first election is opened from its list item.
        Open(detail, Gem2GoFunktion.wahl, elections[0]);
        // The ward tab's row, as the device builds it from the tab's template and taps it.
        var wards = Find<CollectionView>(detail).First(c => c.ItemsSource is System.Collections.IEnumerable e && e.OfType<sprengelItem>().Any());
        // The row is built from the tab's own template, so the tap reaches the same gesture
        // handler that a device row would.
        var row = (View)((DataTemplate)wards.ItemTemplate).CreateContent();
        // The binding context is the single ward, so the tap opens that ward.
        row.BindingContext = ((System.Collections.IEnumerable)wards.ItemsSource).OfType<sprengelItem>().Single();
        Tap(row);
        var open = Assert.IsType<LoadContentEventArgs>(Assert.Single(switched));

        // The ward opens as sprengel, with the ward item as its source.
        Assert.Equal(Gem2GoFunktion.sprengel, open.TargetFunktion);
        Assert.Contains("Sprengel 1 Ortsmitte", Open(new sprengelDetailView(), open.TargetFunktion, open.SourceItemData));
    }

    /// <summary>An election not counted yet (no results) opens with its turnout.</summary>
    [Fact]
    public void AnElectionWithoutResultsOpens()
    {
        // A data directory of its own, under the municipality's number, holds one election whose
        // ergebniss list is empty.
        string data = Directory.CreateTempSubdirectory("wahl-data").FullName;
        Directory.CreateDirectory(Path.Combine(data, "99001"));
        File.WriteAllText(Path.Combine(data, "99001", "wahl.json"), """[{"onr": "9003", "onrgnr": "99001", "bez": "Bürgermeisterwahl", "datum": "@today+30", "berechtigt": 1780, "ergebniss": []}]""");
        using var server = new StandInServer(AppHeadFixture.FreePort(), data, Directory.CreateTempSubdirectory("wahl-store").FullName, null);
        server.Start();
        // Only seebach is switched to the new server. The next test's constructor points it back
        // at the fixture's server.
        seebach = new Gem2GoHttpConnection(99001, 0) { BaseUrl = server.BaseUrl };

        // Opened by onr 9003, the only entry in the written wahl.json.
        var texts = Open(new wahlDetailView(), Gem2GoFunktion.wahl, 9003);

        Assert.Contains("Bürgermeisterwahl", texts);
        Assert.Contains("Wahlbeteiligung", texts);
    }

    /// <summary>My inquiries: the list shows the device's inquiries, one opens with its category (MainPage's anfrage case).</summary>
    [Fact]
    public void AnInquiryOpensWithItsCategory()
    {
        // The device id is saved so it can be put back after the list and detail have loaded.
        string device = Gem2GoHttpConnection.AppUniqueDeviceId;
        // The server returns only the inquiries of the requesting device, so the id must be the
        // one the stored inquiries carry.
        Gem2GoHttpConnection.AppUniqueDeviceId = "5f2c9e7a1b3d4c60";   // the device anfrage.json's requests came from
        var list = new anfrageListView();
        var switched = Switched(list);
        var items = Open(list, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.anfragelist });
        // The second inquiry is tapped. Its category text is checked below.
        TapItem(list, items[1]);
        var open = Assert.IsType<LoadContentEventArgs>(Assert.Single(switched));
        var inquiry = Assert.IsType<anfrageItem>(open.SourceItemData);
        // The detail takes its own loading-data type, filled from the inquiry's onr, onrGnr and
        // the item.
        var texts = Open(new anfrageDetailView(new busyIndicatorView(), null), new anfrageDetailView.AnfrageDetailLoadingData { Funktion = open.TargetFunktion, DetailOnr = inquiry.onrAsInt, DetailOnrGnr = inquiry.onrGnrAsInt, SourceItem = inquiry });
        Gem2GoHttpConnection.AppUniqueDeviceId = device;

        Assert.Equal(new[] { "Schlagloch Talstraße", "Straßenlaterne defekt" }, items.Select(i => i.Title));
        Assert.Contains("Straßenbeleuchtung", texts);
    }

    /// <summary>A photo chosen for the feedback goes to the server with it.</summary>
    [Fact]
    public void FeedbackIsSentWithItsPhoto()
    {
        // A small byte array, compared byte for byte with the file the server stores.
        byte[] photo = { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3, 0xFF, 0xD9 };
        // The launcher hook at once hands back one photo as a memory stream, as if it were picked
        // from the gallery.
        App.GetFotoLauncher = (multiple, chosen) => chosen(new[] { new App.FotoData { FileName = "schlagloch.jpg", msFileData = new MemoryStream(photo) } });   // the gallery's choice
        // A do-nothing dialog, set only if none is set yet, so a message box needs no host.
        App.GetMessageBoxDialog ??= (title, text, buttons, callback) => { };
        var view = new feedbackDetailView(new busyIndicatorView());
        Open(view, new MasterDetailView.DetailLoadingData { Funktion = Gem2GoFunktion.feedback });
        var fields = Find<TorreviaMaterialTextField>(view).ToList();
        // Fields are matched by how their placeholder begins, so a placeholder with extra text
        // after the label still matches.
        fields.First(f => f.Placeholder.StartsWith(AppResourceTexts.frmName)).Text = "Karl Huber";
        fields.First(f => f.Placeholder.StartsWith(AppResourceTexts.frmEMail)).Text = "karl@example.org";
        fields.First(f => f.Placeholder.StartsWith(AppResourceTexts.frmBetreff)).Text = "Schlagloch mit Foto";
        Find<TorreviaMaterialEditor>(view).First().Text = "Siehe Foto.";
        // Buttons are found by the text of a label inside them. The photo button is tapped before
        // send so the photo is attached.
        Tap(Find<TorreviaIconButton>(view).First(b => Find<Label>(b).Any(l => l.Text == AppResourceTexts.btnFotoFile)));
        Tap(Find<TorreviaIconButton>(view).First(b => Find<Label>(b).Any(l => l.Text == AppResourceTexts.frmSend)));
        string store = Path.Combine(fixture.StoreDir, "feedback.jsonl");
        // Sending is asynchronous, so this keeps pumping until the store file exists and holds
        // this subject.
        Pump(() => File.Exists(store) && File.ReadAllText(store).Contains("Schlagloch mit Foto"));

        // The last line with this subject is used, so earlier lines in the shared store don't
        // affect the check.
        var sent = System.Text.Json.Nodes.JsonNode.Parse(File.ReadLines(store).Last(l => l.Contains("Schlagloch mit Foto")))["fields"];
        // file0 holds a file name relative to the store directory. The stored bytes must equal the
        // chosen photo's.
        Assert.Equal(photo, File.ReadAllBytes(Path.Combine(fixture.StoreDir, (string)sent["file0"])));
        Assert.EndsWith("schlagloch.jpg", (string)sent["file0"]);
    }

    /// <summary>
    /// A vote: the chosen answer is sent with the voting, thanked for and counted; a second vote
    /// from the device is not counted and shows the already-voted text; an ended voting offers no vote.
    /// </summary>
    [Fact]
    public void AVoteIsCountedOnce()
    {
        // A no-op dialog, set only if none is set, because the thank-you and already-voted answers
        // may open one.
        App.GetMessageBoxDialog ??= (title, text, buttons, callback) => { };
        var votings = Open(new televotingListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.televotinglist });
        // Each Vote call opens a fresh detail, so the second attempt starts as a new visit from
        // the same device.
        var voted = Vote(votings.Single(v => v.Title == "Name für den neuen Spielplatz"), "Talgarten", "Danke für Ihre Stimme!");
        var again = Vote(votings.Single(v => v.Title == "Name für den neuen Spielplatz"), "Seepark", "Sie haben bereits abgestimmt.");
        // The list is loaded anew after voting, so its Werte show the server's counts as they are
        // now.
        var counted = (televotingItem)Open(new televotingListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.televotinglist }).Single(v => v.Title == "Name für den neuen Spielplatz");
        var ended = new televotingDetailView(new busyIndicatorView());
        // The ended voting is only opened. Its missing vote button is checked below.
        Open(ended, Gem2GoFunktion.televoting, votings.Single(v => v.Title == "Öffnungszeiten Freibad"));

        // Single requires the store to hold exactly one vote, so the second attempt added nothing.
        var sent = System.Text.Json.Nodes.JsonNode.Parse(File.ReadLines(Path.Combine(fixture.StoreDir, "televoting.jsonl")).Single())["fields"];
        // The sent voting onr and the chosen answer's key, both read as strings from the form
        // fields.
        Assert.Equal(("8701", "2"), ((string)sent["onr"], (string)sent["keys"]));
        Assert.Contains(Pages(voted), t => t.Contains("Danke für Ihre Stimme!"));
        Assert.DoesNotContain(Pages(again), t => t.Contains("Danke für Ihre Stimme!"));
        Assert.Contains(Pages(again), t => t.Contains("Sie haben bereits abgestimmt."));
        // Only the second answer's count rises by one, from 8 to 9, so exactly one vote was
        // counted.
        Assert.Equal(new[] { 12, 9 }, counted.Werte.Select(w => w.Anzahl));   // 12 and 8 before
        Assert.DoesNotContain(Find<TorreviaIconButton>(ended), b => Find<Label>(b).Any(l => l.Text == AppResourceTexts.lblTvVote));
    }

    /// <summary>Opens the voting, chooses the answer and votes; the page once it shows the expected text.</summary>
    View Vote(itemBase voting, string answer, string expected)
    {
        var detail = new televotingDetailView(new busyIndicatorView());
        // Opened from the voting's list item, as a tap on the list would open it.
        Open(detail, Gem2GoFunktion.televoting, voting);
        // The answer's row is a Grid with a gesture recognizer that contains a label with the
        // answer text. Tapping it selects that answer.
        Tap(Find<Grid>(detail).First(g => g.GestureRecognizers.Any() && Find<Label>(g).Any(l => l.Text == answer)));
        Tap(Find<TorreviaIconButton>(detail).First(b => Find<Label>(b).Any(l => l.Text == AppResourceTexts.lblTvVote)));
        // Voting is asynchronous. This waits until one of the detail's web views shows the
        // expected reply.
        Pump(() => Pages(detail).Any(t => t.Contains(expected)));
        return detail;
    }

    /// <summary>The html the view's web views show.</summary>
    static IEnumerable<string> Pages(View view) => Find<TorreviaWebView>(view).Select(w => w.HtmlBodyContent ?? "");

    /// <summary>A new inquiry: a wrong e-mail address is refused in the sheet; a valid form is sent to the server, confirmed and listed among the device's inquiries.</summary>
    [Fact]
    public void AnInquiryIsSentOnlyWithAValidEMail()
    {
        // Stays null until the confirmation dialog is shown. The wait below ends on that.
        string confirmed = null;
        // A do-nothing analytics hook, set only if none is set, so sending does not depend on a
        // host.
        App.LogEvent ??= (name, parameters) => { };   // MainActivity's analytics
        // The current dialog hook is saved and put back in finally, whatever the send does.
        var dialog = App.GetMessageBoxDialog;
        var form = new anfrageDetailView(new busyIndicatorView(), null);
        var sheets = Switched(form);
        Open(form, new anfrageDetailView.AnfrageDetailLoadingData { Funktion = Gem2GoFunktion.anfrage });
        // Shown in the window: its views get the window's handlers (the form scrolls up to its errors).
        AndroidHost.WindowHandlers.GiveAll(form, AndroidHost.WindowHandlers.CreateContext(new Microsoft.Extensions.DependencyInjection.ServiceCollection().BuildServiceProvider()));
        var fields = Find<TorreviaMaterialTextField>(form).ToList();
        fields.First(f => f.Placeholder.StartsWith(AppResourceTexts.frmName)).Text = "Eva Moser";
        // This address has no @, so the first send must be refused with a bottom sheet and nothing
        // should be sent.
        fields.First(f => f.Placeholder.StartsWith(AppResourceTexts.frmEMail)).Text = "eva.moser";
        fields.First(f => f.Placeholder.StartsWith(AppResourceTexts.frmTelefon)).Text = "0123 45699";
        fields.First(f => f.Placeholder.StartsWith(AppResourceTexts.frmBetreff)).Text = "Bank am Seeufer beschädigt";
        Find<TorreviaMaterialEditor>(form).First().Text = "Die Lehne der Bank ist gebrochen.";
        var send = Find<TorreviaIconButton>(form).First(b => Find<Label>(b).Any(l => l.Text == AppResourceTexts.frmSend));
        Tap(send);
        // ToList copies the sheets raised so far, so the check below covers only the refused send.
        var refused = sheets.OfType<LoadBottomInfoSheetEventArgs>().ToList();
        fields.First(f => f.Placeholder.StartsWith(AppResourceTexts.frmEMail)).Text = "eva.moser@example.org";
        try
        {
            // The dialog hook records the text it is given. A successful send shows the sent
            // confirmation.
            App.GetMessageBoxDialog = (title, text, buttons, callback) => confirmed = text;
            Tap(send);
            // Sending is asynchronous, so the main loop is pumped until the dialog has appeared.
            Pump(() => confirmed != null);
        }
        finally { App.GetMessageBoxDialog = dialog; }

        Assert.NotEmpty(refused);
        Assert.Equal(AppResourceTexts.dlgSucAnfrageSent, confirmed);
        // Single requires exactly one inquiry in the store, which shows the refused attempt was
        // never sent.
        var sent = System.Text.Json.Nodes.JsonNode.Parse(File.ReadLines(Path.Combine(fixture.StoreDir, "anfrage.jsonl")).Single())["fields"];
        Assert.Equal(("Bank am Seeufer beschädigt", "eva.moser@example.org"), ((string)sent["betreff"], (string)sent["email"]));
        // A new list load must include the inquiry just sent, among those of the device.
        Assert.Contains("Bank am Seeufer beschädigt", Open(new anfrageListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.anfragelist }).Select(i => i.Title));
    }

    /// <summary>
    /// A department's address asks MainPage for its place (addresslocation); the place shows it on
    /// the map, and its phone and mail rows ask MainPage to dial and to write.
    /// </summary>
    [Fact]
    public void ADepartmentIsFoundOnTheMapAndCalledOrWritten()
    {
        var departments = Open(new abteilungListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.abteilunglist });
        var detail = new abteilungDetailView();
        var switched = Switched(detail);
        Open(detail, Gem2GoFunktion.abteilung, departments.Single(d => d.Title == "Bauamt"));
        // Tapping the address row raises addresslocation, with the address item as its source.
        Tap(Find<TorreviaIconDetailtem>(detail).Single(r => Find<Label>(r).Any(l => l.Text == "Hauptplatz 1")));
        var place = Assert.IsType<LoadContentEventArgs>(Assert.Single(switched));
        var address = new adresseDetailView(new busyIndicatorView());
        var actions = Switched(address);
        // The place detail is opened from that event, as MainPage does.
        Open(address, place.TargetFunktion, place.SourceItemData);
        Tap(Find<TorreviaIconDetailtem>(address).Single(r => Find<Label>(r).Any(l => l.Text == "0123 45611")));
        Tap(Find<TorreviaIconDetailtem>(address).Single(r => Find<Label>(r).Any(l => l.Text == "bauamt@seebach.example")));

        Assert.Equal(Gem2GoFunktion.addresslocation, place.TargetFunktion);
        // The map must hold exactly one pin, at the department's coordinates.
        var pin = Assert.Single(Find<MapViewRender>(address).Single().Pins);
        Assert.Equal((47.2311, 13.1104), (pin.Location.Latitude, pin.Location.Longitude));
        // For Mail the address is read from EMail, and for Telefon the number from Telefon1. The
        // expected order is the tap order: phone first, then mail.
        Assert.Equal(new[] { (ActionType.Telefon, "0123 45611"), (ActionType.Mail, "bauamt@seebach.example") },
            actions.Cast<ActionLoadEventArgs>().Select(a => (a.TypeOfAction, a.TypeOfAction == ActionType.Mail ? ((ContactData)a.ActionValue).EMail : ((ContactData)a.ActionValue).Telefon1)));
    }

    /// <summary>The town map (ortsplan, a tile without an address) shows the municipality itself.</summary>
    [Fact]
    public void TheTownMapShowsTheMunicipality()
    {
        var map = new adresseDetailView(new busyIndicatorView());
        // No DetailOnr is given, so the map falls back to the municipality from instanceConfig,
        // which the constructor loaded.
        Open(map, new MasterDetailView.DetailLoadingData { Funktion = Gem2GoFunktion.ortsplan });

        var pin = Assert.Single(Find<MapViewRender>(map).Single().Pins);
        Assert.Equal((Tools.instanceConfig.Latitude, Tools.instanceConfig.Longitude, Tools.instanceConfig.Title), (pin.Location.Latitude, pin.Location.Longitude, pin.Label));
    }

    /// <summary>Office hours (a tile's entry) and a found item's office: their phone rows ask MainPage to dial.</summary>
    [Fact]
    public void OfficeHoursAndTheLostPropertyOfficeAreCalled()
    {
        var hours = new sprechzeitenDetailView();
        var calls = Switched(hours);
        // The office hours entry is opened by onr and municipality number, as a tile's entry is.
        var texts = Open(hours, new MasterDetailView.DetailLoadingData { Funktion = Gem2GoFunktion.sprechzeiten, DetailOnr = 9201, DetailOnrGnr = 99001 });
        Tap(Find<TorreviaIconDetailtem>(hours).First(r => Find<Label>(r).Any(l => l.Text == "0123 45601")));
        var finds = Open(new fundamtListView(new busyIndicatorView()), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.fundamtlist });
        var office = new fundamtDetailView(null);
        // The found item's office detail is wired by hand into the same calls list, so both phone
        // taps land in one list in order.
        office.SwitchContent += (s, e) => calls.Add(e);
        // The first found item's detail shows the lost property office's phone row.
        Open(office, Gem2GoFunktion.fundamt, finds[0]);
        Tap(Find<TorreviaIconDetailtem>(office).First(r => Find<Label>(r).Any(l => l.Text == "0123 45600")));

        Assert.Contains("Sprechstunden", texts);
        Assert.Equal(new[] { (ActionType.Telefon, "0123 45601"), (ActionType.Telefon, "0123 45600") },
            calls.Cast<ActionLoadEventArgs>().Select(c => (c.TypeOfAction, ((ContactData)c.ActionValue).Telefon1)));
    }

    /// <summary>An official date's calendar action offers a save sheet; saving hands title, place and time to MainPage.</summary>
    [Fact]
    public void AnOfficialDateGoesIntoTheCalendar()
    {
        var items = Open(new amtlicherTerminListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.amtlicherterminlist });
        var detail = new amtlicherTerminDetailView();
        var switched = Switched(detail);
        // The second official date is used. Its title, place and time are checked below.
        Open(detail, Gem2GoFunktion.amtlichertermin, items[1]);
        // The device calendar list offers one calendar, so the save sheet has a choice to show.
        App.GetUserCalender = () => new Dictionary<string, string> { ["1"] = "Privat" };
        try
        {
            // Only the calendar read permission is granted. Any other permission the action asks
            // for stays denied.
            App.CheckPermission = (permissions, toast, callback) => permissions.Contains(App.AppPermission.CalendarRead);   // MainActivity's, calendar granted
            // The calendar action on the action bar is tapped while the permission is granted.
            TapAction(detail, ActionType.Calender);
        }
        finally { App.CheckPermission = (permissions, toast, callback) => false; }
        // The save sheet arrives as a bottom filter sheet. Its single button is tapped.
        Tap(Find<TorreviaIconButton>(switched.OfType<LoadBottomFilterSheetEventArgs>().Single().BottomContent).Single());   // the sheet's save

        var calendar = Assert.IsType<CalendarData>(switched.OfType<ActionLoadEventArgs>().Single(a => a.TypeOfAction == ActionType.Calender).ActionValue);
        // The expected start is today plus 7 days at 14:00, for example today+7 at 14:00 for a
        // date the server sets a week ahead.
        Assert.Equal(("Sprechtag des Notars", "Gemeindeamt, Sitzungssaal", DateTime.Today.AddDays(7).AddHours(14)), (calendar.Titel, calendar.Ort, calendar.Daten[0].datumvon));
    }

    /// <summary>With the location known, departments show their distance; without it, none.</summary>
    [Fact]
    public void DepartmentsShowTheirDistanceOnlyWithALocation()
    {
        // Loaded with location denied, as the constructor leaves it, so no row gets a distance.
        var without = Open(new abteilungListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.abteilunglist });
        // The GPS hook is saved and put back in finally along with the permission.
        var getGps = App.GetGpsLocation;
        // These are the same coordinates as the department's pin on the map, so the first
        // department's distance comes out as 0.0 km.
        App.GetGpsLocation = useGps => new App.GpsLocation { lat = 47.2311, lng = 13.1104 };
        var list = new abteilungListView();
        List<itemBase> with;
        try
        {
            App.CheckPermission = (permissions, toast, callback) => true;
            with = Open(list, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.abteilunglist });
        }
        finally { App.CheckPermission = (permissions, toast, callback) => false; App.GetGpsLocation = getGps; }

        Assert.All(without, i => Assert.Null(i.Distance));
        // The expected text is formatted the same way, with F1 in the current culture, so the
        // decimal separator matches.
        Assert.Equal($"{0.0:F1} km", with[0].Distance);
        Assert.Null(with[1].Distance);   // the registry office has no coordinates
    }

    /// <summary>The tabs a detail shows, each as "name: its entries' titles".</summary>
    static IEnumerable<string> Tabs(View view) =>
        Find<CollectionView>(view).Select(c => c.ItemsSource).OfType<System.Collections.IEnumerable>().SelectMany(e => e.OfType<groupTabItem>()).Select(t => t.Name + ": " + string.Join(", ", t.Select(i => i.Title)));

    /// <summary>A tap on the action bar's entry of the given kind.</summary>
    static void TapAction(View view, ActionType kind)
    {
        // The action bar is the collection view holding an ActionBarItem of this kind.
        var bar = Find<CollectionView>(view).First(c => c.ItemsSource is System.Collections.IEnumerable e && e.OfType<ActionBarItem>().Any(a => a.actionType == kind));
        // Setting SelectedItem stands in for the user's tap, since the bar reacts to selection.
        bar.SelectedItem = ((System.Collections.IEnumerable)bar.ItemsSource).OfType<ActionBarItem>().First(a => a.actionType == kind);
        // The device's main looper is run until it is idle, so that work queued by the selection
        // finishes before the caller checks events.
        Device.MainLooper.RunUntilIdle(100, 5000);
    }

    static T Create<T>(Type type) where T : ViewContainer
    {
        // The constructor with the fewest parameters is used, so each view type can be built
        // without knowing its parameter list.
        var ctor = type.GetConstructors().OrderBy(c => c.GetParameters().Length).First();
        // A busyIndicatorView parameter gets a new indicator, a value-type parameter its default,
        // and any other parameter null. For example, a constructor taking one busy indicator gets
        // a fresh one.
        return (T)ctor.Invoke(ctor.GetParameters().Select(p => p.ParameterType == typeof(busyIndicatorView) ? new busyIndicatorView() : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray());
    }
}
