// Stand-in of Microsoft.Maui.Controls.Maps: a map view with pins, lines and a visible region; a tap (from the host) raises MapClicked.
using System.Collections.ObjectModel;
using Microsoft.Maui.Maps;

namespace Microsoft.Maui.Controls.Maps
{
    public class Pin : Element
    {
        public string Label { get; set; }
        public string Address { get; set; }
        public Location Location { get; set; }
    }

    public class MapClickedEventArgs : EventArgs
    {
        public MapClickedEventArgs(Location location) => Location = location;
        public Location Location { get; }
    }

    public abstract class MapElement : Element
    {
        public float StrokeWidth { get; set; } = 1;
    }

    public class Polyline : MapElement
    {
        public IList<Location> Geopath { get; } = new ObservableCollection<Location>();
    }

    /// <summary>The map: what it shows (region, type, pins, lines) is kept here; drawing tiles is the platform's.</summary>
    public class Map : View
    {
        public static readonly BindableProperty MapTypeProperty =
            BindableProperty.Create(nameof(MapType), typeof(MapType), typeof(Map), MapType.Street);
        public static readonly BindableProperty IsScrollEnabledProperty =
            BindableProperty.Create(nameof(IsScrollEnabled), typeof(bool), typeof(Map), true);
        public static readonly BindableProperty IsZoomEnabledProperty =
            BindableProperty.Create(nameof(IsZoomEnabled), typeof(bool), typeof(Map), true);

        public Map() { }

        public Map(MapSpan region) => MoveToRegion(region);

        public event EventHandler<MapClickedEventArgs> MapClicked;

        public MapType MapType { get => (MapType)GetValue(MapTypeProperty); set => SetValue(MapTypeProperty, value); }
        public bool IsScrollEnabled { get => (bool)GetValue(IsScrollEnabledProperty); set => SetValue(IsScrollEnabledProperty, value); }
        public bool IsZoomEnabled { get => (bool)GetValue(IsZoomEnabledProperty); set => SetValue(IsZoomEnabledProperty, value); }

        public IList<Pin> Pins { get; } = new ObservableCollection<Pin>();
        public IList<MapElement> MapElements { get; } = new ObservableCollection<MapElement>();

        /// <summary>The region last moved to.</summary>
        public MapSpan VisibleRegion { get; private set; }

        public void MoveToRegion(MapSpan mapSpan)
        {
            VisibleRegion = mapSpan ?? throw new ArgumentNullException(nameof(mapSpan));
            OnPropertyChanged(nameof(VisibleRegion));
        }

        /// <summary>A tap on the map at location (as the touch screen delivers it).</summary>
        public void SendMapClicked(Location location) => MapClicked?.Invoke(this, new MapClickedEventArgs(location));
    }
}

namespace Microsoft.Maui.Controls.Hosting
{
    public static class MapsHostBuilderExtensions
    {
        /// <summary>Registers the maps; the map view needs no handler here.</summary>
        public static MauiAppBuilder UseMauiMaps(this MauiAppBuilder builder) => builder;
    }
}
