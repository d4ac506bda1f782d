/*
 * Holds a route record with its vehicle types and an option block mapped from JSON, and picks the
 * image used to show the route. The option block is created on first read, and GetIconSource uses
 * that object to choose between ImageLink, IconName and a default image.
 */
namespace Shared.Business.Storage.Bo
{
    using System.Collections.Generic;
    using Components.Dashboard;
    using Newtonsoft.Json;
    using Shared.Core.Utilities;
    using Resources;

    public class Route
    {
        private RouteOption _routeOption;
        public int RouteId { get; set; }
        public string RouteCode { get; set; }
        public string RouteNameVi { get; set; }
        public string RouteNameEn { get; set; }
        public int LandmarkId { get; set; }

        public int RouteOrder { get; set; }
        public int CompanyId { get; set; }
        public RouteType RouteType { get; set; }
        public bool IsActive { get; set; }
        public int DistanceInviteUser { get; set; }

        public List<VehicleType> VehicleTypes { get; set; }

        [JsonProperty("routeOption")]
        public RouteOption RouteOption
        {
            // Creates an empty RouteOption on first read and stores it in the field, so later
            // reads return that same instance; setting null through the setter lasts only until
            // the next read.
            get => _routeOption ?? (_routeOption = new RouteOption());
            set => _routeOption = value;
        }

        /// <summary>
        /// Tries ImageLink first, then IconName, and uses each only if Utils.IsValidImagePath
        /// accepts it; if neither passes, it returns Images.IcRouteDefault, and defaultSource is
        /// returned only when RouteOption is null.
        /// </summary>
        public string GetIconSource(string defaultSource = "")
        {
            if (RouteOption == null) return defaultSource;
            if (Utils.IsValidImagePath(RouteOption.ImageLink))
                return RouteOption.ImageLink;
            return Utils.IsValidImagePath(RouteOption.IconName) ? RouteOption.IconName : Images.IcRouteDefault;
        }
    }

    public class RouteOption
    {
        [JsonProperty("isActive")]
        public RouteActive IsActive { get; set; }

        [JsonProperty("distanceInviteUser")]
        public int DistanceInviteUser { get; set; }
        
        [JsonProperty("PhoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("IconName")]
        public string IconName { get; set; }

        [JsonProperty("ImageLink")]
        public string ImageLink { get; set; }
        
        [JsonProperty("ActionType")]
        public RouteActionType RouteActionType { get; set; }
        
        [JsonProperty("ImageBanner")]
        public string ImageBanner { get; set; }
        
        [JsonProperty("Content")]
        public string Content { get; set; }
        
        [JsonProperty("LinkWeb")]
        public string LinkWeb { get; set; }

        [JsonProperty("NotifyContent")]
        public string NotifyContent { get; set; }
    }
}
