/*
 * Holds the state of the trip being booked, on top of the BookedHistory fields, and keeps the
 * region, route, company and vehicle choices consistent with the pickup location. Location updates
 * go through GetSupportRegionByLocation, which picks the region whose polygon contains the point
 * from SessionStore.Current.Regions. The route, company and vehicle are then chosen from that
 * region in that order: the company needs a route, and the vehicles come from the route. The reset
 * methods clear the booking in layers. Changing a destination drops prices, ResetBookingTaxi
 * clears the order status, and ResetWhenFinishBooking calls the others to return to an empty
 * booking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FFImageLoading;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Shared.Business.Components.Home.Main;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http;
using Shared.Connect.Model;
using Shared.Core.Constant;
using Shared.Core.Extender;
using Shared.Core.Log;
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;
using Color = System.Drawing.Color;

namespace Shared.Business.Storage
{
    public class ActiveBookedStore : BookedHistory
    {
        /// <summary>
        /// Price quotes per vehicle. ResetVehiclePrice replaces this with a new empty list rather
        /// than clearing it.
        /// </summary>
        public List<VehicleWithPriceV3> ChildPrices { get; set; } = new List<VehicleWithPriceV3>(1);
        public RegionArea ActiveRegion { get; set; }
        public Priority Priority { get; set; }
        public bool IsFirstTime { get; set; } = true;
        /// <summary>
        /// Trip distance. IsValidDistance treats only values above zero as known, and
        /// ResetVehiclePrice sets it back to 0.
        /// </summary>
        public int DistanceAb { get; set; }
        public List<int> CompanyIdsPromotion { get; set; }
        /// <summary>
        /// ResetBookingTaxi sets this back to false, together with IsRetryOtherCompany.
        /// </summary>
        public bool IsBooking { get; set; }
        public bool IsRetryOtherCompany { get; set; }
        public TripResource Resource { get; set; }
        public List<string> RequiredPlates { get; set; }
        public BookingFragmentByTrip BookingFragmentByTrip { get; set; } = BookingFragmentByTrip.Start;
        public List<UtilitiesService> UtilitiesServices { get; set; }
        public List<PriceCarTypeItem> CarTypeIncreasePrices { get; set; }
        public User OtherUser { get; set; }

        /// <summary>
        /// A booking counts as placed while BookCode holds non-blank text. ResetBookingTaxi empties
        /// BookCode, so this turns false after that call.
        /// </summary>
        public bool HasBook()
        {
            return !string.IsNullOrWhiteSpace(BookCode);
        }

        #region SET & RESET VALUE

        /// <summary>
        /// Copies every public BookedHistory property of the given object onto this instance by
        /// reflection. Properties are matched by name on the base type, and read-only ones are
        /// skipped. ActiveBookedStore's own properties, such as ChildPrices or ActiveRegion, are
        /// left untouched.
        /// </summary>
        public void Set(BookedHistory newTripMessage)
        {
            PropertyInfo[] oldProps = typeof(BookedHistory).GetProperties();
            foreach (PropertyInfo propertyInfo in oldProps)
                try
                {
                    var type = GetType().BaseType;
                    if (type == null) continue;
                    PropertyInfo pro = type.GetProperty(propertyInfo.Name);
                    if (pro != null && pro.GetSetMethod() != null)
                        pro.SetValue(this, propertyInfo.GetValue(newTripMessage));
                }
                catch (System.Exception)
                {
                    // ignored
                }
        }


        public bool IsValidSrcAddress()
        {
            return SrcAddress.IsAvailable();
        }

        public bool IsValidDstAddress()
        {
            return DstAddress.IsAvailable();
        }

        public bool IsValidDstAddress2()
        {
            return DstAddress2.IsAvailable();
        }

        /// <summary>
        /// True when any one of a promotion code, the first or second destination, or a utility
        /// service is present. All four must be absent for false.
        /// </summary>
        public bool IsValidWhenBackFromViewCar()
        {
            return IsValidPromotion()
                   || IsValidDstAddress()
                   || IsValidDstAddress2()
                   || !UtilitiesServices.Empty();
        }

        public bool IsValidPromotion()
        {
            return (PromotionStore != null) && !string.IsNullOrWhiteSpace(PromotionStore.Code);
        }

        public bool IsValidComment()
        {
            return !string.IsNullOrWhiteSpace(Comment);
        }

        public bool IsValidDistance()
        {
            return DistanceAb > 0;
        }

        /// <summary>
        /// ResetVehiclePrice runs twice through the two destination resets. It only assigns fixed
        /// values, so the repeat has no further effect.
        /// </summary>
        public void ResetAddress()
        {
            SrcAddress = new BaAddress();
            ResetDstAddress();
            ResetDstAddress2();
        }

        /// <summary>
        /// Changing the destination also drops the distance and prices through ResetVehiclePrice,
        /// so nothing computed for the old destination remains.
        /// </summary>
        public void ResetDstAddress()
        {
            DstAddress = new BaAddress();
            ResetVehiclePrice();
        }

        public void ResetDstAddress2()
        {
            DstAddress2 = new BaAddress();
            ResetVehiclePrice();
        }

        public bool IsStart()
        {
            return State == BookedStep.Start;
        }

        /// <summary>
        /// A region counts as outside service when it is null, has no route list or has an empty
        /// one. A polygon match on such a region is treated like no match.
        /// </summary>
        static bool IsOutRegion(RegionArea region)
        {
            return region?.Routes == null || !(region.Routes.Count > 0);
        }

        public void ResetActiveRegion()
        {
            ActiveRegion = null;
            Route = null;
        }

        public Landmark GetLandmark()
        {
            return ActiveRegion;
        }

        /// <summary>
        /// Without an active region the source is ByLocation. Otherwise the region's AddressSource
        /// number is cast to AddressRequestType.
        /// </summary>
        public AddressRequestType GetAddressSourceType()
        {
            return ActiveRegion == null ? AddressRequestType.ByLocation : (AddressRequestType) ActiveRegion.AddressSource;
        }

        /// <summary>
        /// Requires more than one route, so a region with exactly one route returns false.
        /// </summary>
        public bool IsRoutes()
        {
            return ActiveRegion != null && ActiveRegion.Routes != null && ActiveRegion.Routes.Count > 1;
        }

        public List<VehicleType> GetVehiclesInRoute()
        {
            return Route?.VehicleTypes;
        }

        /// <summary>
        /// Prefers the first vehicle flagged DefaultActive, then the first in the list. Returns
        /// null when there is no route or no vehicle list.
        /// </summary>
        public VehicleType GetActiveVehicleInRoute()
        {
            VehicleType vehicle = Route?.VehicleTypes?.FirstOrDefault(type => type.DefaultActive);
            if (vehicle == null)
            {
                vehicle = Route?.VehicleTypes?.FirstOrDefault();
            }

            return vehicle;
        }

        /// <summary>
        /// Clears the status of a placed order: state goes back to Start, codes are emptied and
        /// driver and vehicle info are dropped. Addresses, prices, company and promotion are kept.
        /// </summary>
        public void ResetBookingTaxi()
        {
            IsCatcherCar = false;
            DoneInfo = null;
            VehicleInfo = null;
            DriverInfo = null;
            OldBookId = string.Empty;
            State = BookedStep.Start;
            IsBooking = false;
            BookCode = string.Empty;
            CompanyIdsPromotion = null;
            IsRetryOtherCompany = false;
            BillCode = string.Empty;

            OrderTrip = null;
        }

        public void ResetWhenFinishBooking()
        {
            // Company is cleared only when the company option module is switched on in
            // ConfigParam. Otherwise the chosen company carries over to the next booking.
            if (ConfigParam.GetBoolean(ConfigParam.MODULE_COMPANY_OPTION))
            {
                Company = null;
            }

            ResetBookingTaxi();
            ResetVehiclePrice();
            ResetAddress();
            // Set to empty here but to null by ResetComment. IsValidComment treats both as no
            // comment.
            Comment = string.Empty;
            ResetPromotion();
            UtilitiesServices?.Clear();
            ResetOtherUser();
        }

        public void ResetOtherUser()
        {
            OtherUser = null;
        }

        /// <summary>
        /// ChildPrices gets a fresh list, so a reference to the old list held elsewhere is not
        /// emptied.
        /// </summary>
        public void ResetVehiclePrice()
        {
            DistanceAb = 0;
            PriceMin = 0;
            PriceMax = 0;
            ChildPrices = new List<VehicleWithPriceV3>();
        }

        public void ResetPromotion()
        {
            PromotionStore = new Constant.PromotionStore();
        }

        public void ResetComment()
        {
            Comment = null;
        }

        #endregion

        #region Action Router

        /// <summary>
        /// Returns the first region, in dictionary enumeration order, whose CoordinatePolys contain
        /// the point. Only that first match is checked for routes. If it has none, or no polygon
        /// matches, ActiveRegion and Route are cleared as a side effect and null is returned.
        /// </summary>
        public RegionArea GetSupportRegionByLocation(double lat, double lng)
        {
            IDictionary<int, RegionArea> regions = SessionStore.Current.Regions;
            if (regions == null || regions.Count <= 0)
            {
                return null;
            }

            RegionArea supportedRegionByLocation = null;
            foreach (KeyValuePair<int, RegionArea> region in regions)
            {
                if (MapUtils.IsPointExistsPolygon(lat, lng, region.Value.CoordinatePolys))
                {
                    supportedRegionByLocation = region.Value;
                    break;
                }
            }

            if (IsOutRegion(supportedRegionByLocation))
            {
                Logger.Debug("getSupportRegion Không có vùng");
                ResetActiveRegion();
                return null;
            }

            return supportedRegionByLocation;
        }

        /// <summary>
        /// Ignores location and returns the first region with a non-empty route list. If no region
        /// has one, ActiveRegion and Route are cleared.
        /// </summary>
        public RegionArea GetSupportRegionByHasRoute()
        {
            IDictionary<int, RegionArea> regions = SessionStore.Current.Regions;
            if (regions == null || regions.Count <= 0)
            {
                return null;
            }

            foreach (KeyValuePair<int, RegionArea> region in regions)
            {
                if (!region.Value.Routes.Empty())
                {
                    return region.Value;
                }
            }

            Logger.Debug("GetSupportRegionByHasRoute Không có vùng");
            ResetActiveRegion();

            return null;
        }

        /// <summary>
        /// Unlike GetSupportRegionByLocation, this keeps looking past a matching region without
        /// routes and changes no state.
        /// </summary>
        public static bool CheckSupportRegion(double lat, double lng)
        {
            IDictionary<int, RegionArea> regions = SessionStore.Current.Regions;
            if (regions == null || regions.Count <= 0)
            {
                return false;
            }

            foreach (KeyValuePair<int, RegionArea> region in regions)
            {
                if (MapUtils.IsPointExistsPolygon(lat, lng, region.Value.CoordinatePolys)
                    && !IsOutRegion(region.Value))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Re-derives region, route, company and active vehicle from a location and returns the
        /// route's vehicle list, or null when any step finds nothing. The old ids are read first,
        /// with -1 for none, so a change can be detected. For example, with ActiveRegion 5 and a
        /// point in region 7, changeRegion is true, the route is replaced by region 7's active
        /// route and the company is chosen again.
        /// </summary>
        public List<VehicleType> UpdateFullByLocation(double lat, double lng, Action updateRoute = null)
        {
            int routeId = Route?.RouteId ?? -1;
            int regionId = ActiveRegion?.LandmarkId ?? -1;

            ActiveRegion = GetSupportRegionByLocation(lat, lng);
            if (ActiveRegion == null)
            {
                return null;
            }

            var changeRegion = ActiveRegion.LandmarkId != regionId;
            if (Route == null || changeRegion) //ko có tuyến hoặc đổi vùng
            {
                // updateRoute runs right after Route is assigned, even when the new route is null.
                SetRouteByAction(GetActiveRouteInRegion(ActiveRegion), updateRoute);
                if (Route == null)
                {
                    return null;
                }
            }

            // A company whose CompanyKey is 0 is treated like no company.
            if (Company == null || Company.CompanyKey == 0 || changeRegion) //ko có hãng hoặc đổi vùng
            {
                SetActiveCompanyByRegion();
                if (Company == null)
                {
                    return null;
                }
            }

            List<VehicleType> vehicleTypes = GetVehiclesInRoute();
            if (vehicleTypes == null || vehicleTypes.Empty())
            {
                return null;
            }


            VehicleType vehicle = GetVehicleInRoute(Route);

            // When the route is unchanged and a vehicle was already chosen, the IsActive flags are
            // set to match that vehicle's VehicleId. That vehicle replaces the default one if it
            // is still in the list.
            if (Route.RouteId == routeId && VehicleType != null)
            {
                foreach (VehicleType vehicleType in vehicleTypes)
                {
                    vehicleType.IsActive = vehicleType.VehicleId == VehicleType?.VehicleId;
                    if (vehicleType.IsActive)
                    {
                        vehicle = vehicleType;
                    }
                }
            }

            VehicleType = vehicle;

            return vehicleTypes;
        }

        //cho mode vùng và tuyến, 1 điểm trong vùng
        public void UpdateRouteBySourceAdd(double lat, double lng, Action callback = null)
        {
            //check có trong tuyến không
            var routId = Route?.RouteId ?? -1;
            // Runs the same region and route steps as UpdateFullByLocation without choosing a
            // vehicle. The callback runs only when a new non-null route was set. The company is
            // chosen again only when it is null or the region changed, so a CompanyKey of 0 is
            // kept here.
            Logger.Debug("UpdateRouteBySourceAdd oldRoutId = " + routId);

            int regionId = ActiveRegion?.LandmarkId ?? -1;
            ActiveRegion = GetSupportRegionByLocation(lat, lng);
            if (ActiveRegion == null)
            {
                return;
            }

            var changeRegion = ActiveRegion.LandmarkId != regionId;
            if (Route == null || changeRegion) //ko có tuyến hoặc đổi vùng
            {
                SetRouteByAction(GetActiveRouteInRegion(ActiveRegion));
                if (Route == null)
                {
                    return;
                }

                callback?.Invoke();
            }

            if (Company == null || changeRegion) //ko có hãng hoặc đổi vùng
            {
                SetActiveCompanyByRegion();
            }
        }

        /// <summary>
        /// Marks the first DefaultActive vehicle as active and returns it, and vehicles before it
        /// get IsActive false. With no default, the first vehicle is activated and returned.
        /// Returns null for a null route or an empty vehicle list.
        /// </summary>
        public VehicleType GetVehicleInRoute(Route route)
        {
            if (route == null)
            {
                return null;
            }

            List<VehicleType> vehicleTypes = route.VehicleTypes;
            if (vehicleTypes.Empty())
            {
                return null;
            }

            VehicleType vehicleDefaultActive = null;
            foreach (VehicleType vehicle in vehicleTypes)
            {
                vehicle.IsActive = vehicle.DefaultActive;
                if (vehicle.DefaultActive)
                {
                    vehicleDefaultActive = vehicle;
                    break;
                }
            }

            if (vehicleDefaultActive == null)
            {
                vehicleDefaultActive = vehicleTypes[0];
            }

            if (vehicleDefaultActive != null)
            {
                vehicleDefaultActive.IsActive = true;
            }

            return vehicleDefaultActive;
        }

        public void SetActiveCompanyByRegion()
        {
            // Company is cleared first, so it stays null when there is no region or route.
            // Otherwise it becomes the region's company, which may itself be null.
            Company = null;
            if (ActiveRegion == null || Route == null)
            {
                return;
            }

            if (ActiveRegion.Company == null)
            {
                Logger.Debug("updateCompany Không có hãng trong tuyến");
            }

            Company = ActiveRegion.Company;
        }

        /// <summary>
        /// Picks the first route flagged IsActive, falling back to the first route. Returns null
        /// when the region or its route list is missing or empty.
        /// </summary>
        public Route GetActiveRouteInRegion(RegionArea region)
        {
            if (region?.Routes == null || region.Routes.Count == 0)
            {
                return null;
            }

            var route = region.Routes.Find(r => r.IsActive) ?? region.Routes[0];
            if (route != null)
            {
                return route;
            }

            Logger.Debug("updateRoute không có tuyến trong vùng");

            return null;
        }

        public Route GetActiveRoute()
        {
            // Falls back to computing the route from ActiveRegion without storing the result in
            // Route.
            return Route != null ? Route : GetActiveRouteInRegion(ActiveRegion);
        }

        /// <summary>
        /// Reads the vehicle list for a location without setting the route, company or vehicle.
        /// GetSupportRegionByLocation still clears ActiveRegion and Route when the point is outside
        /// service. Returns null when the region has no company, no route or no vehicles.
        /// </summary>
        public List<VehicleType> CheckVehicleTypesInRegion(double lat, double lng)
        {
            Logger.Debug("CheckVehicleTypesInRegion oldRoutId = ");
            IDictionary<int, RegionArea> regions = SessionStore.Current.Regions;

            if (regions == null || regions.Count <= 0)
            {
                return null;
            }

            RegionArea activeRegion = GetSupportRegionByLocation(lat, lng);
            if (activeRegion?.Company == null)
            {
                return null;
            }

            Route route = GetActiveRouteInRegion(activeRegion);
            if (route == null)
            {
                return null;
            }

            List<VehicleType> vehicleTypes = route.VehicleTypes;
            return !vehicleTypes.Empty() ? vehicleTypes : null;
        }

        /// <summary>
        /// Only the region is recomputed. Route and Company are left as they were unless the source
        /// point falls outside service.
        /// </summary>
        public void UpdateActiveRegion()
        {
            Logger.Debug("UpdateActiveRegion =>>>>>>>>>>>>>>");
            ActiveRegion = GetSupportRegionByLocation(SrcAddress.Lat, SrcAddress.Lng);
        }

        /// <summary>
        /// The action runs after Route is assigned, so it sees the new route.
        /// </summary>
        public void SetRouteByAction(Route route, Action action = null)
        {
            Route = route;
            action?.Invoke();
        }

        public bool IsPayWithCardOtherUser()
        {
            return OtherUser?.IsPayWithCard ?? false;
        }

        #endregion
    }
}
