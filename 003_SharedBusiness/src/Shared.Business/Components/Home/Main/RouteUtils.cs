using Shared.Business.Components.Dashboard;
using Shared.Business.Storage;

namespace Shared.Business.Components.Home.Main
{
    /// <summary>
    /// What kind of trip the active route books
    /// </summary>
    public static class RouteUtils
    {
        /// <summary>
        /// Route code of the delivery (goods) route
        /// </summary>
        private const string DeliveryRouteCode = "SHIP";

        /// <summary>
        /// The active route sends goods (orders) instead of people
        /// </summary>
        public static bool IsDelivery => SessionStore.ActiveBooked.Route?.RouteCode == DeliveryRouteCode;

        /// <summary>
        /// The active route books motorbikes
        /// </summary>
        public static bool IsActiveMotorBike =>
            SessionStore.ActiveBooked.Route?.RouteOption?.RouteActionType == RouteActionType.MotorBike;
    }
}
