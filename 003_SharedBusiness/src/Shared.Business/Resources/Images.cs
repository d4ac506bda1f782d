/*
 * Maps image roles to resource name strings for the business layer, extending the core Images
 * class. Most members are expression-bodied properties that return fixed literals.
 * IcCallCompanyLogo returns whatever LogoAbout returns, and BgSignin calls ResValue.Get with the
 * key BgSignin and the name bg_menu. Two static readonly lists group the vehicle-type and route
 * icon names.
 */
using System.Collections.Generic;
using Shared.Core.Resources;

namespace Shared.Business.Resources
{
    public sealed class Images : Shared.Core.Resources.Images
    {
        #region First Load

        public static string SplashScreen => "splashscreen";

        #endregion

        #region IC Launcher

        public static string IcMenu => "ic_menu";

        #endregion

        #region Marker

        public static string IcMarkerEnd => "ic_marker_end";

        public static string IcMarkerEnd1 => "ic_marker_end_1";
        public static string IcMarkerEnd2 => "ic_marker_end_2";

        public static string IcMarkerStart => "ic_marker_start";

        #endregion

        #region Service

        public static string IcTypeAll => "ic_type_tatca";

        /// <summary>
        /// The list reference is readonly, but the List&lt;string&gt; itself can still be added to
        /// or changed at run time; IcTypeAll sits at index 0, ahead of three names written inline.
        /// </summary>
        public static readonly List<string> MapVehicleIcon = new List<string>
        {
            IcTypeAll,
            "ic_type_4_cho",
            "ic_type_4_cho_nho",
            "ic_type_7_cho"
        };

        #endregion

        #region Vehicle

        public static string IcBikeNear => "ic_bike_near";

        public static string IcCarSevenSeat => "ic_car_seven_seat";

        public static string IcCarTracking => "ic_car_traking";

        public static string IcContractCar => "ic_contract_car";

        public static string IcSmartCar => "ic_smart_car";

        public static string IcTramCar => "ic_tram_car";

        public static string IcTruckCar => "ic_truck_car";

        public static string IcVipCar => "ic_vip_car";

        #endregion

        #region Route

        /// <summary>
        /// This field is declared above the properties it reads, and that works because those are
        /// getters returning literals, not fields awaiting initialization, so the list starts with
        /// the four route names in this order.
        /// </summary>
        public static readonly List<string> MapRouteIcon = new List<string>
        {
            IcRouteTaxi,
            IcRouteCar,
            IcRouteTram,
            IcRouteTruck
        };

        public static string IcRouteTaxi => "ic_route_taxi";

        public static string IcRouteCar => "ic_route_car";

        public static string IcRouteTram => "ic_route_tram";

        public static string IcRouteTruck => "ic_route_truck";

        #endregion

        #region Logo

        public static string DashBoardLogo => "dashboard_logo";

        #endregion

        #region Logo About
        
        public static string LogoAbout => "logo_about";

        #endregion
        #region Logo Call Company

        /// <summary>
        /// An alias, so changing LogoAbout also changes the company-call logo.
        /// </summary>
        public static string IcCallCompanyLogo => LogoAbout;

        #endregion

        #region Icons

        public static string IcRouteDefault => "ic_route_default";

        #endregion

        #region UpdateMobApp

        public static string RoutePopupImage => "route_popup_image";

        #endregion

        #region news

        public static string ThankPopup => "popup_thanks";
        
        #endregion

        public static string BgSignin => ResValue.Get("BgSignin", "bg_menu");
    }
}
