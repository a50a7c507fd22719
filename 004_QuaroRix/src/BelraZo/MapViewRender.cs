/*
 * Builds the map's contents from mapViewDataPin lists. The pinData setter rebuilds the whole Pins
 * collection, and routesData rebuilds all MapElements. markerData swaps a single extra pin in
 * Pins, and the marker is re-added whenever pinData is set, so new data never drops it. A map tap
 * updates the marker, when UseMapMarker is on, before MapClick is raised.
 */
using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Maps;
using QuaroRix.Data;

namespace QuaroRix.BelraZo
{
    /// <summary>
    /// The app's map: pins and routes come in as mapViewDataPin lists and become the map's pins
    /// and polylines; with UseMapMarker a tap sets one marker (markerData). A static map shows
    /// the area only and reports a tap as MapClick. The platform renderer raises OnMapReady
    /// (through SetMapReady) once the map can be moved.
    /// </summary>
    public class MapViewRender : Microsoft.Maui.Controls.Maps.Map
    {
        public delegate void MapReady();
        public event MapReady OnMapReady;
        public event EventHandler<MapClickedEventArgs> MapClick;

        private List<mapViewDataPin> _pinData;
        private List<List<mapViewDataPin>> _routesData;
        private mapViewDataPin _markerData;
        private Pin markerPin;

        public MapViewRender(bool hasBaseMap, float maxZoomLevel)
        {
            HasBaseMap = hasBaseMap;
            MaxZoomLevel = maxZoomLevel;
            MapClicked += OnMapClicked;
        }

        public MapViewRender(bool hasBaseMap, float maxZoomLevel, MapSpan span) : base(span)
        {
            HasBaseMap = hasBaseMap;
            MaxZoomLevel = maxZoomLevel;
            MapClicked += OnMapClicked;
        }

        public bool HasBaseMap { get; set; }
        public float MaxZoomLevel { get; set; }
        public bool ShowBaseMap { get; set; }
        public bool UseMapMarker { get; set; }
        public bool ZoomControlsEnabled { get; set; }

        public bool ShowAsStaticMap
        {
            // Reads as static only when both scrolling and zooming are off; setting false turns
            // both back on.
            get => !IsScrollEnabled && !IsZoomEnabled;
            set
            {
                IsScrollEnabled = !value;
                IsZoomEnabled = !value;
            }
        }

        public List<mapViewDataPin> pinData
        {
            get => _pinData;
            set
            {
                _pinData = value;
                // Every set clears all pins, so a null value leaves only the marker pin on the
                // map.
                Pins.Clear();
                // The marker goes back in first, so replacing the data pins keeps the pin the user
                // set.
                if (markerPin != null)
                    Pins.Add(markerPin);
                foreach (var p in value ?? new List<mapViewDataPin>())
                    Pins.Add(ToPin(p));
            }
        }

        public List<List<mapViewDataPin>> routesData
        {
            get => _routesData;
            set
            {
                _routesData = value;
                // Each set replaces every polyline: each inner list becomes one line of width 4,
                // joined in list order.
                MapElements.Clear();
                foreach (var route in value ?? new List<List<mapViewDataPin>>())
                {
                    var line = new Polyline { StrokeWidth = 4 };
                    foreach (var p in route)
                        line.Geopath.Add(new Location(p.Latitude, p.Longitude));
                    MapElements.Add(line);
                }
            }
        }

        public mapViewDataPin markerData
        {
            get => _markerData;
            set
            {
                _markerData = value;
                // The old marker pin is removed before the new one is added, so at most one pin
                // comes from markerData; null just removes it.
                if (markerPin != null)
                    Pins.Remove(markerPin);
                markerPin = value == null ? null : ToPin(value);
                if (markerPin != null)
                    Pins.Add(markerPin);
            }
        }

        /// <summary>Called by the platform renderer once the map is ready.</summary>
        public void SetMapReady()
        {
            // With no subscriber, nothing happens.
            OnMapReady?.Invoke();
        }

        private void OnMapClicked(object sender, MapClickedEventArgs e)
        {
            // The new marker keeps the previous marker's title. It is set before MapClick is
            // raised, so handlers already see the new position.
            if (UseMapMarker)
                markerData = new mapViewDataPin { Latitude = e.Location.Latitude, Longitude = e.Location.Longitude, PinTitle = _markerData?.PinTitle };
            MapClick?.Invoke(this, e);
        }

        private static Pin ToPin(mapViewDataPin p)
        {
            // A null title becomes an empty label.
            return new Pin
            {
                Label = p.PinTitle ?? "",
                Address = p.PinDescription,
                Location = new Location(p.Latitude, p.Longitude)
            };
        }
    }
}
