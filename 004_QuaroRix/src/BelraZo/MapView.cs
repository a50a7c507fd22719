using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Maps;
using QuaroRix.Data;
using QuaroRix.Events;
using QuaroRix.Views;

namespace QuaroRix.BelraZo
{
    /// <summary>
    /// The map screen and the map inside a detail or route card: it shows the pins and the route
    /// of a mapViewData and fits the region to them. A tap on a pin is first offered to the pin
    /// callback, then to the click callback; when neither handles it, the pin's ClickActionData is
    /// raised as SwitchContent. A static map opens the full map view when tapped.
    /// </summary>
    public class MapView : ViewContainer
    {
        private readonly Gem2GoHttpConnection connection;
        private readonly busyIndicatorView busyIndicator;
        private readonly bool hasWikitude;
        private readonly bool hasBaseMap;
        private readonly bool isStaticMap;
        private readonly bool showZoomControls;
        private readonly int mapHeight;

        private MapViewRender map;
        private mapViewData data;
        private Func<object, EventArgs, bool> pinClicked;
        private Func<object, EventArgs, bool> clickAction;
        private bool drawRoute = true;

        /// <summary>The item the map belongs to (a route, or a detail entry).</summary>
        public object Item { get; set; }

        public bool IsInitialized => map != null;

        public MapView(Gem2GoHttpConnection connection, busyIndicatorView busyIndicator, bool hasWikitude, bool hasBaseMap, bool isStaticMap = false, bool showZoomControls = false, int mapHeight = 0)
        {
            this.connection = connection;
            this.busyIndicator = busyIndicator;
            this.hasWikitude = hasWikitude;
            this.hasBaseMap = hasBaseMap;
            this.isStaticMap = isStaticMap;
            this.showZoomControls = showZoomControls;
            this.mapHeight = mapHeight;
            Content = new Grid();
        }

        /// <summary>Creates the map control; the map is made once per view.</summary>
        public void InitMapPage()
        {
            if (map != null)
                return;
            float maxZoom = HttpRequest.EnableOfflineMode ? 16f : 19f;
            map = Gem2GoHttpConnection.IsHuaweiMobileServicesAvailable
                ? new HuaweiMapViewRender(hasBaseMap, maxZoom)
                : new TorreviaMapViewRender(hasBaseMap, maxZoom);
            map.HasBaseMap = hasBaseMap;
            map.ShowAsStaticMap = isStaticMap;
            map.ZoomControlsEnabled = showZoomControls;
            if (mapHeight > 0)
                map.HeightRequest = mapHeight;
            map.VerticalOptions = LayoutOptions.FillAndExpand;
            map.MapClick += (s, e) =>
            {
                var pin = NearestPin(e.Location);
                if (pin != null)
                    OnPinTapped(pin);
                else if (isStaticMap && data != null)
                    OnSwitchContent(this, new LoadContentEventArgs { Target = LoadContentEventArgs.SwitchTarget.MapView, MapData = data });
            };
            Content = map;
        }

        /// <summary>
        /// Shows the data; drawRoute false shows the route's points as pins instead of a line.
        /// ContentLoaded is raised when the map holds the data.
        /// </summary>
        public void LoadDetailData(mapViewData data, Func<object, EventArgs, bool> pinClicked, Func<object, EventArgs, bool> clickAction, bool drawRoute = true)
        {
            this.pinClicked = pinClicked;
            this.clickAction = clickAction;
            this.drawRoute = drawRoute;
            InitMapPage();
            Process(data);
            busyIndicator?.setLoading(false);
            OnContentLoaded();
        }

        /// <summary>Puts the pins and route of the data on the map and moves it to cover them.</summary>
        public void Process(mapViewData data)
        {
            this.data = data ?? new mapViewData();
            InitMapPage();

            var pins = new List<mapViewDataPin>(this.data.Pins ?? new List<mapViewDataPin>());
            var routes = new List<List<mapViewDataPin>>();
            if (this.data.Route != null && this.data.Route.Any())
            {
                if (drawRoute)
                    routes.Add(this.data.Route);
                else
                    pins.AddRange(this.data.Route);
            }
            map.pinData = pins;
            map.routesData = routes;

            var all = pins.Concat(routes.SelectMany(r => r)).Where(p => !double.IsNaN(p.Latitude) && !double.IsNaN(p.Longitude)).ToList();
            if (all.Any())
            {
                double lat = all.Average(p => p.Latitude);
                double lng = all.Average(p => p.Longitude);
                double dist = all.Count == 1 ? 0 : all.Max(p => gpsTools.Distance2Postition(lat, lng, p.Latitude, p.Longitude));
                map.MoveToRegion(MapSpan.FromCenterAndRadius(new Location(lat, lng), new Distance((dist * 1200f) + 250f)));
            }
        }

        /// <summary>The pin within 50 metres of a tap, the closest one first.</summary>
        private mapViewDataPin NearestPin(Location location)
        {
            return map.pinData?
                .Select(p => (pin: p, km: gpsTools.Distance2Postition(location.Latitude, location.Longitude, p.Latitude, p.Longitude)))
                .Where(p => p.km <= 0.05)
                .OrderBy(p => p.km)
                .Select(p => p.pin)
                .FirstOrDefault();
        }

        private void OnPinTapped(mapViewDataPin pin)
        {
            if (pinClicked != null && !pinClicked(this, pin.ClickActionData))
                return;
            bool handled = clickAction != null && clickAction(this, pin.ClickActionData);
            if (!handled && pin.ClickActionData != null)
                OnSwitchContent(this, pin.ClickActionData);
        }

        /// <summary>Lets the list lay the map out again after it was shown.</summary>
        public new void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            map?.InvalidateMeasureNonVirtual(Microsoft.Maui.Controls.Internals.InvalidationTrigger.MeasureChanged);
        }
    }
}
