/*
 * Plain data for one scheduled booking: company, vehicle type, scheduled time, pickup and up to
 * two destinations, and price range. It also holds the promotion code with its type, money and
 * percent, a note, booking codes and driver and vehicle details.
 */
using System;
using Shared.Connect.Model;

namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Cuốc hẹn giờ đang chờ (BookScheduleDao maps it from ScheduleRealm)
    /// </summary>
    public class BookSchedule
    {
        public int CompanyId { get; set; }
        public string PromotionCode { get; set; }
        public int PromotionType { get; set; }
        public int PromotionMoney { get; set; }
        public int PromotionPercent { get; set; }
        public string Note { get; set; }
        public DateTimeOffset ScheduleDate { get; set; }
        public int VehicleTypeId { get; set; }
        /// <summary>
        /// PriceMin and PriceMax sit beside a second pair, PriceMinInit and PriceMaxInit, so a
        /// range and its initial values are kept apart.
        /// </summary>
        public int PriceMin { get; set; }
        public int PriceMax { get; set; }
        public int PriceMinInit { get; set; }
        public int PriceMaxInit { get; set; }
        public Address FromAddress { get; set; }
        public Address ToAddress { get; set; }
        /// <summary>
        /// A second destination, next to ToAddress.
        /// </summary>
        public Address ToAddress2 { get; set; }
        public string BookId { get; set; }
        public string VehiclePlate { get; set; }
        public string PrivateCode { get; set; }
        public string DriverName { get; set; }
        public string DriverMobile { get; set; }
    }
}
