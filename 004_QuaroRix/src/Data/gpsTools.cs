using System;

namespace QuaroRix.Data
{
    /// <summary>
    /// Distances between two positions in kilometres, for the lists that show, sort or filter their
    /// entries by the distance from the user's position.
    /// </summary>
    public static class gpsTools
    {
        private const double EarthRadiusKm = 6371.0;

        /// <summary>
        /// Great-circle distance in kilometres between two positions given in degrees.
        /// </summary>
        public static double Distance2Postition(double lat1, double lng1, double lat2, double lng2)
        {
            double dLat = ToRadians(lat2 - lat1);
            double dLng = ToRadians(lng2 - lng1);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(ToRadians(lat1)) * Math.Cos(ToRadians(lat2)) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return EarthRadiusKm * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        /// <summary>
        /// Whether the second position lies within umkreis kilometres of the first; a radius of
        /// zero or less sets no limit.
        /// </summary>
        public static bool InRange(double lat1, double lng1, double lat2, double lng2, int umkreis)
        {
            return umkreis <= 0 || Distance2Postition(lat1, lng1, lat2, lng2) <= umkreis;
        }

        private static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }
    }
}
