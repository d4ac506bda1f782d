/*
 * A vehicle's identity, appearance and map position, with its current coordinates also exposed as
 * floats.
 */
using Xamarin.Forms.GoogleMaps;

namespace Shared.Business.Models
{
    public class Vehicle
    {
        public string VehicleNo { get; set; }
        public string VehiclePlate { get; set; }
        public Position CurrentLocation { get; set; }
        public float CurrentLat => (float)CurrentLocation.Latitude;
        public float CurrentLng => (float)CurrentLocation.Longitude;
        public Position PreLocation { get; set; }
        public int Status { get; set; }
        public int CarType { get; set; }
        public string VehicleImage { get; set; }
        public string VehicleColor { get; set; }
        public string VehicleName { get; set; }
        public string VehicleTypeName { get; set; }
        public int SeatNumber { get; set; }
        public bool IsOriginLocation()
        {
            // Checks the float projections, so a zero in either coordinate marks the vehicle as at
            // origin, the same either-coordinate rule as PositionExtender.IsOrigin.
            if (CurrentLat != 0.0f && CurrentLng != 0.0f)
            {
                return false;
            }
            return true;
        }
    }
}
