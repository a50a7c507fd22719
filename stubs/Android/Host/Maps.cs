// Part of the stand-in of the Android host: the native map view of Google Play services (no tiles are drawn; it reports when it is ready).
using Android.Content;
using AndroidHost;

namespace Android.Gms.Maps
{
	public partial interface IOnMapReadyCallback
	{
		void OnMapReady (GoogleMap googleMap);
	}

	public sealed partial class GoogleMap : Java.Lang.Object
	{
	}

	public partial class MapView : Android.Widget.FrameLayout
	{
		public MapView (Context context) : base (context) { }

		/// <summary>The map is ready on the main thread right after the call, as when its tiles have loaded.</summary>
		public void GetMapAsync (IOnMapReadyCallback callback) => Device.MainLooper.Post (() => callback.OnMapReady (new GoogleMap ()));
	}
}
