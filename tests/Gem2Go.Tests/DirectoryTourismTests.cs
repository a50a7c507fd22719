// The directory and tourism screens (business directory, POIs, routes, sights, weather, map) as MainPage opens them.
using System.Reflection;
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

/// <summary>
/// App's permission check and GPS getter are captured here and restored in Dispose, so the
/// delegates a test swaps in (the distance test grants the location) do not leak into later tests.
/// ScreenSteps supplies the helpers that open views, tap rows and record what a view raises toward
/// MainPage.
/// </summary>
public class DirectoryTourismTests : ScreenSteps, IClassFixture<ScreensServerFixture>, IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so this pair holds App's delegates as
    /// they were before the constructor replaced CheckPermission.
    /// </summary>
    readonly (App.PermissionCheck, App.GpsLocationGetter) host = (App.CheckPermission, App.GetGpsLocation);

    public DirectoryTourismTests(ScreensServerFixture fixture)
    {
        // ServerUrl is static, so every connection made afterwards, including the ones the views
        // open themselves, goes to the fixture's server.
        Gem2GoHttpConnection.ServerUrl = fixture.Server.BaseUrl;
        // The same number is later passed to LoadGmdConfig, so the connection and the loaded
        // config refer to the same municipality.
        seebach = new Gem2GoHttpConnection(99001, 0);
        // The list is created only when still null, so bookmarks a previous test left in this
        // static list are kept.
        Tools.bookmarkItems ??= new List<bookmarkItem>();
        // Denying by default makes every list load without a device position; only the distance
        // test grants it.
        App.CheckPermission = (permissions, toast, callback) => false;   // MainActivity's: location not granted
        LayoutDimensions.Instance.appContainerWidth = Device.WidthPixels / Device.Density;   // MainActivity: the screen's width in dp
    }

    /// <summary>
    /// The tuple assignment puts both statics back at once; xUnit creates a new instance for each
    /// test and disposes it afterwards, so each test starts from the host's delegates.
    /// </summary>
    public void Dispose() => (App.CheckPermission, App.GetGpsLocation) = host;

    /// <summary>
    /// The list overload of Open returns the loaded items and the detail overload the texts the
    /// view shows; the detail is opened with the item taken from the list, as MainPage passes it.
    /// </summary>
    [Fact]
    public void DirectoryListsTheServersBusinessesAndOneShowsItsDetail()
    {
        var items = Open(new gelbeseiteListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.gslist });
        var texts = Open(new gelbeseiteDetailView(new busyIndicatorView()), Gem2GoFunktion.gelbeseite, items.Single(i => i.Title == "Gasthof Seeblick"));

        // Order() sorts the titles, so the check does not depend on the order the server sends.
        Assert.Equal(new[] { "Dorfbäckerei Seebach", "Gasthof Seeblick", "Seecafé Talgrund", "Tischlerei Talgrund", "Wasserwerk Seebach" }, items.Select(i => i.Title).Order());
        Assert.Contains("Gasthof Seeblick", texts);
    }

    /// <summary>A business opens the directory's detail, a municipal business and a bonus-world partner their own.</summary>
    [Fact]
    public void ATappedEntryOpensTheDetailOfItsKind()
    {
        var list = new gelbeseiteListView();
        // Switched records each event the list raises toward MainPage; each tap below should add
        // exactly one.
        var switched = Switched(list);
        var items = Open(list, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.gslist });

        // The three taps come in the order the final assertion expects: directory business,
        // municipal business, bonus-world partner.
        TapItem(list, items.Single(i => i.Title == "Gasthof Seeblick"));
        TapItem(list, items.Single(i => i.Title == "Wasserwerk Seebach"));
        TapItem(list, items.Single(i => i.Title == "Seecafé Talgrund"));

        // Cast throws if any recorded event is not a LoadContentEventArgs, so a tap that raised
        // some other request fails here.
        Assert.Equal(new[] { Gem2GoFunktion.gelbeseite, Gem2GoFunktion.gemeindebetrieb, Gem2GoFunktion.bonusweltunternehmen }, switched.Cast<LoadContentEventArgs>().Select(e => e.TargetFunktion));
    }

    /// <summary>
    /// The detail's address asks MainPage for its place (addresslocation); that page shows the
    /// business on the map and its phone row asks MainPage to dial the number.
    /// </summary>
    [Fact]
    public async Task ABusinessIsFoundOnTheMapAndCalledFromThere()
    {
        // LoadGmdConfig reports success as a bool; the test stops here when the config cannot be
        // loaded.
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(99001, false));   // as the start has it
        var business = Open(new gelbeseiteListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.gslist }).Single(i => i.Title == "Gasthof Seeblick");
        var detail = new gelbeseiteDetailView(new busyIndicatorView());
        var switched = Switched(detail);
        Open(detail, Gem2GoFunktion.gelbeseite, business);
        // The address row is picked by its label text, not its position; Single fails when no row
        // or more than one row shows it.
        Tap(Find<TorreviaIconDetailtem>(detail).Single(r => Find<Label>(r).Any(l => l.Text == "Uferweg 1")));
        // Exactly one event must follow the tap; its target and item are what MainPage would open
        // next.
        var place = Assert.IsType<LoadContentEventArgs>(Assert.Single(switched));

        var address = new adresseDetailView(new busyIndicatorView());
        var actions = Switched(address);
        // The address page is opened with the funktion and item from the recorded event instead of
        // new ones, so it shows what the detail asked for.
        Open(address, place.TargetFunktion, place.SourceItemData);
        Tap(Find<TorreviaIconDetailtem>(address).Single(r => Find<Label>(r).Any(l => l.Text == "0123 45603")));

        Assert.Equal(Gem2GoFunktion.addresslocation, place.TargetFunktion);
        // The map carries a single pin, at the business's coordinates.
        var pin = Assert.Single(Find<MapViewRender>(address).Single().Pins);
        Assert.Equal((47.2295, 13.116), (pin.Location.Latitude, pin.Location.Longitude));
        var call = Assert.IsType<ActionLoadEventArgs>(Assert.Single(actions));
        // The action's value is the ContactData whose first phone number is the one tapped.
        Assert.Equal((ActionType.Telefon, "0123 45603"), (call.TypeOfAction, Assert.IsType<ContactData>(call.ActionValue).Telefon1));
    }

    /// <summary>The emergency number's phone row asks MainPage to dial it.</summary>
    [Fact]
    public void AnEmergencyNumberIsCalledFromItsPage()
    {
        var view = new notrufDetailView();
        var actions = Switched(view);
        // The detail is opened by a number rather than a list item.
        Open(view, Gem2GoFunktion.notruf, 8101);

        Tap(Find<TorreviaIconDetailtem>(view).Single(r => Find<Label>(r).Any(l => l.Text == "122")));

        var call = Assert.IsType<ActionLoadEventArgs>(Assert.Single(actions));
        Assert.Equal((ActionType.Telefon, "122"), (call.TypeOfAction, Assert.IsType<ContactData>(call.ActionValue).Telefon1));
    }

    /// <summary>An industry opens the directory list of its businesses only (branchenfilter).</summary>
    [Fact]
    public void AnIndustryListsOnlyItsBusinesses()
    {
        var list = new branchenListView();
        var switched = Switched(list);
        var industries = Open(list, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.branchenlist });
        TapItem(list, industries.Single(i => i.Title == "Handwerk"));
        var open = Assert.IsType<LoadContentEventArgs>(Assert.Single(switched));
        var industry = Assert.IsType<gelbeseiteItem>(open.SourceItemData);
        // TryParse leaves typId at 0 when TypId is null or not a number, and the list load then
        // receives 0.
        int.TryParse(industry.TypId, out int typId);

        // MainPage's load of a list opened from a directory entry.
        var businesses = Open(new gelbeseiteListView(), new MasterListView.ListLoadingData { Funktion = open.TargetFunktion, GelbeSeiteTypId = industry.IMenuAsInt, GelbeSeiteBranchenId = industry.BranchenId, TypId = typId });

        // The industries are not sorted, so the server's order is expected as it comes.
        Assert.Equal(new[] { "Lebensmittel", "Handwerk" }, industries.Select(i => i.Title));
        Assert.Equal(Gem2GoFunktion.gslist, open.TargetFunktion);
        // Handwerk has a single business, the same one that joins the filtered directory below.
        Assert.Equal("Tischlerei Talgrund", Assert.Single(businesses).Title);
    }

    /// <summary>The directory's industry filter keeps the businesses listed under any chosen industry.</summary>
    [Fact]
    public void TheIndustryFilterNarrowsTheDirectory()
    {
        var view = new gelbeseiteListView();
        Open(view, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.gslist });

        // ChooseFilter picks an option by the filter's label and the option's text.
        ChooseFilter(view, AppResourceTexts.lblBranche, "Gastronomie");
        Assert.Equal("Gasthof Seeblick", Assert.Single(view.Items).Title);
        // The second choice adds to the first: Gastronomie's one business plus Handwerk's one give
        // two, so choices within one filter combine as a union.
        ChooseFilter(view, AppResourceTexts.lblBranche, "Handwerk");
        Assert.Equal(new[] { "Gasthof Seeblick", "Tischlerei Talgrund" }, view.Items.Select(i => i.Title).Order());
    }

    [Fact]
    public void PoisListAndOneShowsItsDetail()
    {
        var pois = Open(new poiListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.poilist });
        var texts = Open(new poiDetailView(), Gem2GoFunktion.poi, pois.Single(p => p.Title == "Badeplatz Seeufer"));

        Assert.Equal(3, pois.Count);
        Assert.Contains("Badeplatz Seeufer", texts);
    }

    /// <summary>With the additional filters on, a category keeps its POIs; the theme filter narrows further.</summary>
    [Fact]
    public void PoiCategoryAndThemeFiltersCombine()
    {
        var view = new poiListView();
        // ShowAdditionalFilter is switched on here, unlike the plain POI list load.
        Open(view, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.poilist, ShowAdditionalFilter = true });

        ChooseFilter(view, AppResourceTexts.lblThema, "Natur");
        Assert.Equal(new[] { "Aussichtswarte Talblick", "Pfarrkirche St. Anna" }, view.Items.Select(i => i.Title).Order());
        // Across filters the result narrows: the theme's two POIs and the category leave one.
        ChooseFilter(view, AppResourceTexts.lblKategorie, "Aussicht");
        Assert.Equal("Aussichtswarte Talblick", Assert.Single(view.Items).Title);
    }

    /// <summary>With the location granted, each POI shows its distance from the device.</summary>
    [Fact]
    public void PoisShowTheirDistanceWhenTheLocationIsKnown()
    {
        App.CheckPermission = (permissions, toast, callback) => true;
        // A fixed position makes the distances predictable; Dispose restores the real getter.
        App.GetGpsLocation = gps => new App.GpsLocation { lat = 47.2312, lng = 13.1106 };   // at the main square
        var pois = Open(new poiListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.poilist }).Cast<poiItem>();

        // string.Format uses the current culture, as the view does, so the expected text matches
        // under either decimal separator ("1,2 km" or "1.2 km").
        Assert.Equal(string.Format("{0:F1} km", 1.2), pois.Single(p => p.Title == "Aussichtswarte Talblick").Distance);
        Assert.Equal(string.Format("{0:F1} km", 0.1), pois.Single(p => p.Title == "Pfarrkirche St. Anna").Distance);
    }

    /// <summary>
    /// The list's map as MainPage shows it (ListMap): a pin for each POI shown; a tap near a pin
    /// offers that POI to MainPage's click action, a tap far from all pins offers nothing.
    /// </summary>
    [Fact]
    public void TheMapShowsThePoisAndATapNearAPinPicksIt()
    {
        var list = new poiListView();
        Open(list, new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.poilist });
        var map = new MapView(seebach, new busyIndicatorView(), false, false);
        list.AddMap(map);
        var clicked = new List<EventArgs>();
        // The lambda stands in for MainPage's click action: it records each event offered and
        // returns true.
        map.LoadDetailData(list.getOnMapClickData(), null, (s, e) => { clicked.Add(e); return true; });
        // After LoadDetailData the map's content is the render that holds the pins and takes the
        // clicks.
        var render = Assert.IsAssignableFrom<MapViewRender>(map.Content);

        // This point lies close enough to the Badeplatz Seeufer pin to pick it.
        render.SendMapClicked(new Microsoft.Maui.Devices.Sensors.Location(47.2286, 13.1176));
        // This point is far from every pin, so it offers nothing and only one event is recorded.
        render.SendMapClicked(new Microsoft.Maui.Devices.Sensors.Location(47.2100, 13.0900));

        Assert.Equal(3, render.Pins.Count);
        var poi = Assert.IsType<LoadContentEventArgs>(Assert.Single(clicked));
        Assert.Equal((Gem2GoFunktion.poi, "Badeplatz Seeufer"), (poi.TargetFunktion, poi.SourceItemData.Title));
    }

    [Fact]
    public async Task RoutesListAndOneShowsItsDetail()
    {
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(99001, false));   // as the start has it
        var routes = Open(new routeListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.routeslist });
        var texts = Open(new routeDetailView(), Gem2GoFunktion.routes, routes.Single(r => r.Title == "Seerundweg"));

        Assert.Equal(new[] { "Seerundweg", "Talblick-Steig" }, routes.Select(i => i.Title).Order());
        Assert.Contains("Seerundweg", texts);
        // The route length is expected with a decimal comma.
        Assert.Contains("6,2 km", texts);
    }

    /// <summary>The route's map draws its line with a pin for its start and its stop; a tap asks MainPage for the full map.</summary>
    [Fact]
    public async Task ARouteShowsItsLineOnTheMap()
    {
        Assert.True(await new GemeindeData(App.IndependentGnr).LoadGmdConfig(99001, false));   // as the start has it
        var route = Open(new routeListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.routeslist }).Single(r => r.Title == "Seerundweg");
        var detail = new routeDetailView();
        var switched = Switched(detail);
        Open(detail, Gem2GoFunktion.routes, route);
        var map = Find<MapViewRender>(detail).Single();

        // A tap anywhere on the route's map is enough to ask for the full map.
        map.SendMapClicked(new Microsoft.Maui.Devices.Sensors.Location(47.2300, 13.1130));

        var line = Assert.IsType<Microsoft.Maui.Controls.Maps.Polyline>(Assert.Single(map.MapElements));
        // The drawn line must consist of exactly four points.
        Assert.Equal(4, line.Geopath.Count);
        // One pin is labelled with the POI and one with the route's name; the labels are sorted,
        // so pin order does not matter.
        Assert.Equal(new[] { "Badeplatz Seeufer", "Seerundweg" }, map.Pins.Select(p => p.Label).Order());
        Assert.Equal(Gem2GoFunktion.addresslocation, Assert.IsType<LoadContentEventArgs>(Assert.Single(switched)).TargetFunktion);
    }

    [Fact]
    public void SightsListAndOneShowsItsDetail()
    {
        var sights = Open(new sehenswuerdigkeitListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.sehenswuerdigkeitlist });
        var texts = Open(new sehenswuerdigkeitDetailView(), Gem2GoFunktion.sehenswuerdigkeit, sights.Single(s => s.Title == "Alte Mühle"));

        Assert.Equal(new[] { "Alte Mühle", "Heimatmuseum" }, sights.Select(i => i.Title).Order());
        Assert.Contains("Alte Mühle", texts);
    }

    /// <summary>Opened from the start page's weather badge (no entry): the server's first forecast day heads the forecast.</summary>
    [Fact]
    public void WeatherShowsTheForecastFromTheServer()
    {
        // A zero entry opens the forecast as the start page's badge does.
        var texts = Open(new wetterDetailView(), Gem2GoFunktion.wetter, 0);

        // The expected heading is today's date formatted in German, so it matches only when the
        // server's first forecast day is today.
        Assert.Contains(DateTime.Today.ToString("dddd, dd MMMM", new System.Globalization.CultureInfo("de-DE")), texts);
    }

    [Fact]
    public void OnCallJobAndRealEstateDetailsOpenFromTheirLists()
    {
        // NotDienstTyp chooses which on-call list the server returns.
        var onCall = Open(new notdienstListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.notdienstlist, NotDienstTyp = 2 });
        var jobs = Open(new jobsListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.joblist });
        var homes = Open(new immobilienListView(), new MasterListView.ListLoadingData { Funktion = Gem2GoFunktion.immobilienlist });

        // Each detail is opened with its list's first entry; the job and real-estate checks use
        // that entry's own title, the on-call check a fixed text.
        Assert.Contains("Ärztenotdienst", Open(new notdienstDetailView(null), Gem2GoFunktion.notdienst, onCall[0]));
        Assert.Contains(jobs[0].Title, Open(new jobsDetailView(null), Gem2GoFunktion.job, jobs[0]));
        Assert.Contains(homes[0].Title, Open(new immobilienDetailView(null), Gem2GoFunktion.immobilie, homes[0]));
    }
}
