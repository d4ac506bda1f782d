namespace Shared.Core.Interface
{
    /// <summary>
    /// A car of the fixed-contract list.
    /// </summary>
    public class FixedCarMsg
    {
        public string VehiclePlate { get; set; }

        public string PhoneNumber { get; set; }
    }
}
