using System.Globalization;

namespace QuaroRix.Sql
{
    /// <summary>
    /// One point of a route line, read from "latitude,longitude" (dot as decimal separator).
    /// </summary>
    public class gpsLocation
    {
        public string Title { get; set; }
        public double Latitude { get; set; } = double.NaN;
        public double Longitude { get; set; } = double.NaN;

        /// <summary>
        /// Returns false, leaving the point unset, when the text is no coordinate pair.
        /// </summary>
        public bool readFromString(string gpsstring)
        {
            string[] parts = (gpsstring ?? "").Split(',');
            if (parts.Length != 2
                || !double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double lat)
                || !double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double lng))
            {
                return false;
            }

            Latitude = lat;
            Longitude = lng;
            return true;
        }
    }
}
