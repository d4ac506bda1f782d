namespace Shared.Core.Model
{
    /// <summary>
    /// A coordinate sent to the server.
    /// </summary>
    public class LatLng
    {
        public LatLng()
        {
        }

        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
