namespace Shared.Core.Interface
{
    /// <summary>
    /// A truck of the fixed-truck list with where it stands.
    /// </summary>
    public class FixedTruckParser
    {
        public string VehiclePlate { get; set; }

        public string Phone { get; set; }

        public string District { get; set; }

        public string Commune { get; set; }
    }
}
