// Stand-in of Microsoft.Maui.Maps: map regions, distances and map types, computed on the WGS84 sphere.
namespace Microsoft.Maui.Maps
{
    public enum MapType { Street, Satellite, Hybrid }

    /// <summary>A length in meters.</summary>
    public readonly struct Distance
    {
        public Distance(double meters) => Meters = meters;
        public double Meters { get; }
    }

    /// <summary>The area a map shows: its center and its extent in degrees.</summary>
    public class MapSpan
    {
        const double EarthRadiusMeters = 6371000;

        public MapSpan(Location center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = Math.Min(Math.Max(latitudeDegrees, 8.993216059693413E-06), 90.0);
            LongitudeDegrees = Math.Min(Math.Max(longitudeDegrees, 8.993216059693413E-06), 180.0);
        }

        public Location Center { get; }
        public double LatitudeDegrees { get; }
        public double LongitudeDegrees { get; }

        /// <summary>The span around center whose half extent is radius (east-west widened by latitude).</summary>
        public static MapSpan FromCenterAndRadius(Location center, Distance radius)
        {
            double latDegrees = 2 * radius.Meters / EarthRadiusMeters * 180 / Math.PI;
            double cos = Math.Cos(center.Latitude * Math.PI / 180);
            double lonDegrees = cos <= 0 ? 360 : latDegrees / cos;
            return new MapSpan(center, latDegrees, lonDegrees);
        }
    }
}
