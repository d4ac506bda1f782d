// Stand-in for the taxi company's back end (not to be had): answers the app's calls, written from the project's
// callers and its own DTOs (Shared.Connect), so both ends speak one format.
using Shared.Connect.Http;

namespace BelroZo.Server
{
    /// <summary>The drawer's fixed lists: fixed-price routes, trucks for hire and contract cars, each whole from the
    /// seed (the app searches them itself).</summary>
    public static class FixedLists
    {
        public static void Register(Api api, ServerState s)
        {
            api.On(Api.Route<GetFixedRouteController>(), (GetFixedRouteRequest r) => new GetFixedRouteResponse { List = s.Seed.FixedRoutes });
            api.On(Api.Route<GetFixedTruckController>(), (GetFixedTruckRequest r) => new GetFixedTruckResponse { List = s.Seed.FixedTrucks });
            api.On(Api.Route<GetFixedContractController>(), (GetFixedContractRequest r) => new FixedContractResponse { List = s.Seed.FixedCars });
        }
    }
}
