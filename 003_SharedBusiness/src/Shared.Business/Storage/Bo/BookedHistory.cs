/*
 * Plain data for one booking: company, vehicle type, route, pickup and up to two destinations, and
 * price range. It also holds the promotion, progress (State and TripStep), flags for scheduled,
 * shared and return trips, and driver, vehicle, completion and delivery-order details. The three
 * addresses start as empty BaAddress objects, so their fields can be set without a null check.
 * Every other reference member starts null.
 */
using System;
using Shared.Business.Models;
using Shared.Business.Storage.Constant;
using Shared.Connect.Tcp.Reader;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Bo
{
    /// <summary>
    /// Cuốc xe đã đặt (BookedHistoryDao maps it from BookedHistoryRealm); ActiveBookedStore is the one in progress
    /// </summary>
    public class BookedHistory : IRealmEntity
    {
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public Company Company { get; set; }
        public VehicleType VehicleType { get; set; }
        public Route Route { get; set; }
        public BaAddress SrcAddress { get; set; } = new BaAddress();
        public BaAddress DstAddress { get; set; } = new BaAddress();
        public BaAddress DstAddress2 { get; set; } = new BaAddress();
        public DateTimeOffset CaughtTime { get; set; }
        public int CountCar { get; set; }
        public string Comment { get; set; }
        public PromotionStore PromotionStore { get; set; }
        public int PriceMin { get; set; }
        public int PriceMax { get; set; }
        /// <summary>
        /// Progress kept as BookedStep, from Initbook through Invite, CarsInfo and CaughtCar to
        /// Done, or to one of the cancel or driver-missed values.
        /// </summary>
        public BookedStep State { get; set; }
        public TripStep TripStep { get; set; }
        public string BookCode { get; set; }
        public string OldBookId { get; set; }
        public string BillCode { get; set; }
        public bool IsSchedule { get; set; }
        public bool IsReceiveCall { get; set; }
        public bool IsCatcherCar { get; set; }
        public bool IsShareBooking { get; set; }
        public bool IsVehicleReturn { get; set; }
        /// <summary>
        /// A non-nullable update time, kept next to the nullable UpdateDate declared above.
        /// </summary>
        public DateTimeOffset UpdatedDate { get; set; }
        public string Estimates { get; set; }
        public VehicleInfo VehicleInfo { get; set; }
        public DriverInfo DriverInfo { get; set; }
        public DoneInfo DoneInfo { get; set; }
        public OrderTrip OrderTrip { get; set; }
    }
}
