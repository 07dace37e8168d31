/*
 * Holds one latitude/longitude pair, set only by the constructor because both setters are private.
 */
namespace draviTo
{
    public class LatLong
    {
        public LatLong(double lat, double lng)
        {
            this.Latitude = lat;
            this.Longitude = lng;
        }

        public double Latitude { get; private set; }
        public double Longitude { get; private set; }
    }
}
