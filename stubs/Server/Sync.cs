// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Http.Sync;
using Shared.Connect.Http.Sync.Model;

namespace BelroZo.Server
{
    /// <summary>Master-data sync: each table whose version the app holds is older comes whole, with the new
    /// version; the others come empty. An app older than the seed's MinApp version is told to update; while the
    /// seed says Maintenance, every app is told the server is under maintenance.</summary>
    public static class Sync
    {
        public static void Register(Api api, ServerState s)
        {
            api.On(Api.Route<SyncDataV6Controller>(), (SyncDataV6Request r) =>
            {
                var response = Fill(s, new SyncDataV6Response(), r);
                response.HighLightVersion = Version(s, "HighLight");
                response.HighLights = Newer(r.HighLightVersion, response.HighLightVersion, s.Seed.HighLights);
                return response;
            });
            api.On(Api.Route<SyncDataV5Controller>(), (SyncDataV5Request r) =>
            {
                var response = Fill(s, new SyncDataV5Response(), r);
                response.HighLightVersion = Version(s, "HighLight");
                response.HighLights = Newer(r.HighLightVersion, response.HighLightVersion, s.Seed.HighLights)
                    .Select(h => new HighlightAddressSync
                    {
                        Id = h.Id, Name = h.Name, Address = h.Address, Description = h.Description, Lat = h.Lat,
                        Lng = h.Lng, SaleOff = h.SaleOff, ImageLink = h.ImageLink
                    }).ToList();
                return response;
            });
            api.On(Api.Route<SyncErrorController>(), (SyncErrorRequest r) =>
            {
                s.SyncErrors.Add(JsonConvert.SerializeObject(r));
                Log.Write($"sync error from {r.PhoneNumber}: {r.SyncErrorType} {r.Description}");
                return new SyncErrorResponse { IsSuccess = true };
            });
        }

        private static T Fill<T>(ServerState s, T response, SyncDataV4Request r) where T : SyncDataV4Response
        {
            var seed = s.Seed;
            response.CustSyncState = seed.Maintenance ? CustSyncState.Updating
                : r.AppVersion < Version(s, "MinApp") ? CustSyncState.IsUpdate : CustSyncState.Normal;
            response.CompanyVersion = Version(s, "Company");
            response.Companies = Newer(r.CompanyVersion, response.CompanyVersion, seed.Companies);
            response.VehicleTypeVersion = Version(s, "VehicleType");
            response.VehicleTypes = Newer(r.VehicleTypeVersion, response.VehicleTypeVersion, seed.VehicleTypes);
            response.PriceVersion = Version(s, "Price");
            response.Prices = Newer(r.PriceVersion, response.PriceVersion, seed.Prices);
            response.FeedbackTypeVersion = Version(s, "FeedbackType");
            response.FeedbackTypes = Newer(r.FeedbackTypeVersion, response.FeedbackTypeVersion, seed.FeedbackTypes);
            response.LandmarkVersion = Version(s, "Landmark");
            response.Landmarks = Newer(r.LandmarkVersion, response.LandmarkVersion, seed.Landmarks);
            response.RouteVersion = Version(s, "Route");
            response.Routes = Newer(r.RouteVersion, response.RouteVersion, seed.Routes).Select(x => new RouteSync
            {
                RouteId = x.RouteId, RouteCode = x.RouteCode, RouteNameVi = x.RouteNameVi, RouteNameEn = x.RouteNameEn, LandmarkId = x.LandmarkId,
                RouteOrder = x.RouteOrder, CompanyId = x.CompanyId, RouteType = x.RouteType, RouteJson = s.Expand(x.RouteJson)
            }).ToList();
            response.RouteVehicleVersion = Version(s, "RouteVehicle");
            response.RouteVehicles = Newer(r.RouteVehicleVersion, response.RouteVehicleVersion, seed.RouteVehicles);
            response.ConfigVersion = Version(s, "Config");
            response.Configs = Newer(r.ConfigVersion, response.ConfigVersion, seed.Settings)
                .Select(c => new SettingSync { Key = c.Key, Value = s.Expand(c.Value), DataType = c.DataType }).ToList();
            response.RateNoteVersion = Version(s, "RateNote");
            return response;
        }

        private static int Version(ServerState s, string table)
        {
            return s.Seed.Versions.TryGetValue(table, out var version) ? version : 0;
        }

        private static List<T> Newer<T>(int held, int current, List<T> table)
        {
            return held < current ? table.ToList() : new List<T>();
        }
    }
}
