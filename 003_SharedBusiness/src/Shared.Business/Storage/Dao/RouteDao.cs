/*
 * Keeps a local copy of route data received from sync and converts it into Route models. Sync
 * clears the RouteRealm table and then adds one converted row per response. All converts every
 * stored row. Reading parses the stored route JSON into a RouteOption, falls back to a default
 * option when parsing fails, and works out the route's IsActive flag from that option.
 */
using System;
using Newtonsoft.Json;
using Shared.Connect.Http.Sync.Model;
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Storage.Bo;
using Shared.Data;
using Shared.Data.RealmEntity;

namespace Shared.Business.Storage.Dao
{
    public class RouteDao
    {
        public static void Sync(List<RouteSync> responses)
        {
            // A null responses list makes Select throw after the table has been cleared.
            BaseRepository.Instance.DeleteAll<RouteRealm>();
            BaseRepository.Instance.AddRange(responses.Select(ModelToData));
        }

        public static IEnumerable<Route> All()
        {
            var result = BaseRepository.Instance.All<RouteRealm>();
            // The result is not materialised, so rows are converted and the JSON parsed again each
            // time a caller enumerates it. It is null when the repository returns null.
            return result?.Select(DataToModel);
        }

        private static RouteRealm ModelToData(RouteSync model)
        {
            return new RouteRealm()
            {
                RouteId = model.RouteId,
                RouteCode = model.RouteCode,
                RouteNameVi = model.RouteNameVi,
                RouteNameEn = model.RouteNameEn,
                LandmarkId = model.LandmarkId,
                RouteOrder = model.RouteOrder,
                CompanyId = model.CompanyId,
                RouteType = (int)model.RouteType,
                RouteJson = model.RouteJson
            };
        }

        private static Route DataToModel(RouteRealm data)
        {
            RouteOption routeOption;
            try
            {
                // Valid JSON of the literal null gives a null routeOption without throwing, which
                // the IsActive check below allows for.
                routeOption = JsonConvert.DeserializeObject<RouteOption>(data.RouteJson);
            }
            catch (Exception e)
            {
                // Malformed or null JSON falls back to IsActive Normal with DistanceInviteUser
                // 200.
                routeOption = new RouteOption()
                {
                    IsActive = RouteActive.Normal,
                    DistanceInviteUser = 200
                };
            }

            return new Route()
            {
                RouteId = data.RouteId,
                RouteCode = data.RouteCode,
                RouteNameVi = data.RouteNameVi,
                RouteNameEn = data.RouteNameEn,
                LandmarkId = data.LandmarkId,
                RouteOrder = data.RouteOrder,
                CompanyId = data.CompanyId,
                RouteType = (RouteType)data.RouteType,
                RouteOption = routeOption,
                IsActive = routeOption != null && routeOption.IsActive == RouteActive.RouteActive
            };
        }
    }
}
