using Android.Content;
using Android.Gms.Maps;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using QuaroRix.BelraZo;
using MapView = Android.Gms.Maps.MapView;

namespace Gem2Go.Shared
{
    /// <summary>
    /// Shows the app's map (MapViewRender) in a native map view and tells the element through
    /// SetMapReady once the map can be moved.
    /// </summary>
    public class MapViewRenderer : ViewRenderer<MapViewRender, MapView>, IOnMapReadyCallback
    {
        public MapViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(Microsoft.Maui.Controls.Platform.ElementChangedEventArgs<MapViewRender> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null && Control == null)
            {
                SetNativeControl(new MapView(Context));
                Control.GetMapAsync(this);
            }
        }

        public void OnMapReady(GoogleMap googleMap)
        {
            Element?.SetMapReady();
        }
    }
}
