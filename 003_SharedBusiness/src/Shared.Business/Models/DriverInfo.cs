/*
 * Driver details for display: code, name, phone, rating, avatar link, vehicle color and name, and
 * company id, with no behavior.
 */
namespace Shared.Business.Models
{
    public class DriverInfo
    {
        public string DriverCode { get; set; }

        public string Name { get; set; }

        public string Phone { get; set; }
        public float Rating { get; set; }
        public string AvatarLink { get; set; }
        public string VehicleColor { get; set; }
        public string VehicleName { get; set; }
        public int CompanyId { get; set; }
    }
}
