/*
 * Defines the emergency-alert call on the byte protocol. AlertEmergencyController sends an
 * AlertEmergencyRequest under MethodName.AlertEmergency and reads back a bool status. The request
 * bundles the user's phone, the trip id, a position and the vehicle and driver details, numbered 0
 * to 13.
 */
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Báo khẩn cấp trong chuyến đi
    /// </summary>
    public class AlertEmergencyController : HttpAction<AlertEmergencyRequest, AlertEmergencyResponse>
    {
        public override string GetMethodName()
        {
            return MethodName.AlertEmergency;
        }
    }

    /// <summary>
    /// Thông tin chuyến, vị trí và xe khi báo khẩn cấp; EmergencyType là AlertEmergencyType
    /// </summary>
    public class AlertEmergencyRequest
    {
        [PropertyIndex(Index = 0)]
        public string UserPhone { get; set; }

        [PropertyIndex(Index = 1)]
        public string BookId { get; set; }

        /// <summary>
        /// Lat and Lng are floats, not doubles, so a position keeps only about seven significant
        /// digits.
        /// </summary>
        [PropertyIndex(Index = 2)]
        public float Lat { get; set; }

        [PropertyIndex(Index = 3)]
        public float Lng { get; set; }

        [PropertyIndex(Index = 4)]
        public string VehiclePlate { get; set; }

        [PropertyIndex(Index = 5)]
        public string DriverCode { get; set; }

        [PropertyIndex(Index = 6)]
        public string VehiclePrivateCode { get; set; }

        [PropertyIndex(Index = 7)]
        public string DisplayName { get; set; }

        [PropertyIndex(Index = 8)]
        public string DriverPhone { get; set; }

        [PropertyIndex(Index = 9)]
        public string VehicleImage { get; set; }

        [PropertyIndex(Index = 10)]
        public string VehicleColor { get; set; }

        [PropertyIndex(Index = 11)]
        public string VehicleName { get; set; }

        [PropertyIndex(Index = 12)]
        public string LinkViewCar { get; set; }

        /// <summary>
        /// EmergencyType is a plain int, so an AlertEmergencyType value must be cast to int when
        /// filling it.
        /// </summary>
        [PropertyIndex(Index = 13)]
        public int EmergencyType { get; set; }
    }

    /// <summary>
    /// Kết quả báo khẩn cấp
    /// </summary>
    public class AlertEmergencyResponse
    {
        [PropertyIndex(Index = 0)]
        public bool Status { get; set; }
    }
}
