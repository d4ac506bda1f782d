/*
 * Stores a Realm record that links a route, a vehicle and a route-vehicle type, with optional
 * timestamps, an active flag and a text field.
 */
using Realms;
using Shared.Data.Interface;
using System;

namespace Shared.Data.RealmEntity
{
    public class RouteVehicleRealm : RealmObject, IRealmEntity
    {
        /// <summary>
        /// Realm keys objects by Id, so two stored objects cannot share an Id.
        /// </summary>
        [PrimaryKey]
        public int Id { get; set; }
        public DateTimeOffset? CreateDate { get; set; }
        public DateTimeOffset? UpdateDate { get; set; }
        public int RouteVehicleTypeId { get; set; }
        public int RouteId { get; set; }
        public int VehicleId { get; set; }
        public int VehicleStt { get; set; }
        public bool IsVehicleActive { get; set; }
        public string RouteVehicleJson { get; set; }
    }
}
