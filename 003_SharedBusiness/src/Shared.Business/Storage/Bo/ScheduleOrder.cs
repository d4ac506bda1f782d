/*
 * Splits a scheduled order into a storable part and a fuller runtime part.
 * ScheduleOrderRealmEntity carries the IRealmEntity id and dates plus the trip fields, such as
 * addresses, vehicle, prices, route and polylines. ScheduleOrder inherits all of these and adds
 * vehicle, driver, completion and price details, so any ScheduleOrder can be passed where the
 * stored entity type is expected.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Models;
using Shared.Business.Storage.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Tcp.Reader;
using Shared.Data.Interface;

namespace Shared.Business.Storage.Bo
{
    public class ScheduleOrderRealmEntity : IRealmEntity
    {
        /// <summary>
        /// Id, CreateDate and UpdateDate satisfy IRealmEntity; the nullable UpdateDate is a
        /// separate property from the non-null UpdatedDate further down.
        /// </summary>
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public BaAddress SrcAddress { get; set; }
        public BaAddress DstAddress { get; set; }
        public BaAddress DstAddress2 { get; set; }
        public int VehicleId { get; set; }
        public int CountCar { get; set; }
        public DateTimeOffset CaughtTime { get; set; }
        public string Comment { get; set; }
        public PromotionStore PromotionStore { get; set; }
        public int PriceMin { get; set; }
        public int PriceMax { get; set; }
        public bool IsVehicleReturn { get; set; }
        public string BookId { get; set; }
        public BookedStep State { get; set; }
        public TripStep TripStep { get; set; }
        public int Distance { get; set; }
        public DateTimeOffset UpdatedDate { get; set; }
        public string Estimates { get; set; }
        public bool IsCatcherCar { get; set; }
        public int RouteId { get; set; }
        public int LandmarkId { get; set; }
        public int CompanyId { get; set; }
        public string Polyline { get; set; }
        public string Polyline2 { get; set; }
        public string UserId { get; set; }
    }

    public class ScheduleOrder : ScheduleOrderRealmEntity
    {
        public VehicleInfo VehicleInfo { get; set; }
        public DriverInfo DriverInfo { get; set; }
        public DoneInfo DoneInfo { get; set; }
        /// <summary>
        /// No initializer is given, so ChildPrices is null until a caller assigns a list.
        /// </summary>
        public List<VehicleWithPriceV3> ChildPrices { get; set; }
        public OrderTrip OrderTrip { get; set; }
    }
}
