/*
 * Replaces the locally stored route–vehicle records with a freshly synced list and reads them back
 * as RouteVehicleType models. Through BaseRepository.Instance, it copies the same six fields
 * between the sync model, the Realm row and the business model.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Connect.Http.Sync.Model;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public class RouteVehicleDao
    {
        /// <summary>
        /// This is a full replacement, not a merge: every existing RouteVehicleRealm is deleted
        /// before the new list is added, so syncing an empty list leaves the table empty.
        /// </summary>
        public static void Sync(List<RouteVehicleSync> responses)
        {
            BaseRepository.Instance.DeleteAll<RouteVehicleRealm>();
            BaseRepository.Instance.AddRange(responses.Select(ModelToData));
        }

        public static List<RouteVehicleType> All()
        {
            // When the repository yields no collection, the result is null rather than an empty
            // list.
            var realms = BaseRepository.Instance.All<RouteVehicleRealm>()?.ToList();
            return realms?.Select(DataToModel).ToList();
        }

        private static RouteVehicleRealm ModelToData(RouteVehicleSync model)
        {
            return new RouteVehicleRealm
            {
                RouteVehicleTypeId = model.RouteVehicleTypeId,
                RouteId = model.RouteId,
                VehicleId = model.VehicleId,
                VehicleStt = model.VehicleStt,
                IsVehicleActive = model.IsVehicleActive,
                RouteVehicleJson = model.RouteVehicleJson
            };
        }

        private static RouteVehicleType DataToModel(RouteVehicleRealm model)
        {
            return new RouteVehicleType
            {
                RouteVehicleTypeId = model.RouteVehicleTypeId,
                RouteId = model.RouteId,
                VehicleId = model.VehicleId,
                VehicleStt = model.VehicleStt,
                IsVehicleActive = model.IsVehicleActive,
                RouteVehicleJson = model.RouteVehicleJson
            };
        }
    }
}
