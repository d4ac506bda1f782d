/*
 * Drives the trip-confirmation screen: it fills the pickup and destination address fields from the
 * shared ActiveBooked store, draws the markers and route on the map, and asks for nearby cars.
 * Start is the entry point and calls OnMapReady and the view model's directions in that order.
 * ActionLocationBtn and MoveMyLocation reset the pickup to the device position, redraw the map and
 * reverse-geocode the new point. The static helpers turn prices stored per vehicle or per booking
 * into display strings, returning an empty string whenever DistanceAb is zero or negative.
 */
using Shared.Business.Components.Home;
using Shared.Business.Components.Home.Book;
using Shared.Business.Models.Extender;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.Controller;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http;
using Shared.Connect.Model;
using Shared.Core.Constant;
using Shared.Core.Extender;
using Shared.Core.JLocation;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;
using Shared.Core.Dialog;
using Shared.Business.Resources;

namespace Shared.Business.Components.Home.Confirm
{
    public class ConfirmProcess : BookingSuperProcess
    {
        public ConfirmFragmentViewModel ViewModel { get; set; }

        public ConfirmFragmentProperty Property => ViewModel.Property;
        public ConfirmBookingFragmentProperty ConfirmBookingProperty => ViewModel.ConfirmBookingProperty;

        /// <summary>
        /// The base process is built from the booking page view model, while Property and
        /// ConfirmBookingProperty are read through the confirm fragment view model kept here.
        /// </summary>
        public ConfirmProcess(ConfirmFragmentViewModel viewModel) : base(viewModel.BookingPageViewModel)
        {
            ViewModel = viewModel;
        }

        public void Start()
        {
            UpdateViewSrcAddress(UiUtils.UpdateAddress(ActiveBooked.SrcAddress, string.Empty));
            if (ActiveBooked.IsValidDstAddress())
            {
                Property.SetDstAddressTextAndRightIcon(UiUtils.UpdateAddress(ActiveBooked.DstAddress, string.Empty));
                if (ActiveBooked.IsValidDstAddress2())
                {
                    Property.SetDstAddress2TextAndRightIcon(UiUtils.UpdateAddress(ActiveBooked.DstAddress2, string.Empty));
                }
            }
            else
            {
                // With no valid first destination, the field shows a prompt and DistanceAb is set
                // to -1, so every price formatter below returns an empty string until a distance
                // is set again.
                Property.SetDstAddressTextAndRightIcon(Strings.BookSelectedAddressToBtn);
                ActiveBooked.DistanceAb = -1;
            }

            // Markers are drawn before ShowDirections so the route appears over a map that has
            // just been cleared and re-marked.
            OnMapReady();
            ViewModel.ShowDirections();

            RequestNearCarByConfirm();
        }


        private void RequestNearCarByConfirm()
        {
            RequestNearCar();
        }

        public void OnMapReady()
        {
            // Clearing first removes the markers of any earlier call, so repeated calls do not
            // stack markers.
            MapManager.Clear();
            MapManager.DrawStartMarker(ActiveBooked.SrcAddress);
            MapManager.DrawEndMarker(ActiveBooked.DstAddress, ActiveBooked.DstAddress.Name, Property.DstAddressVm.Marker);
            MapManager.DrawEndMarker2(ActiveBooked.DstAddress2, ActiveBooked.DstAddress2.Name);
            
            MapManager.MoveCenterCamera(ActiveBooked.SrcAddress);
        }

        public async void ActionLocationBtn()
        {
            // When MapUtils.IsBetweenLatLng holds for the pickup coordinates and the session's
            // current location, only the camera moves to the pickup point; the stored address is
            // left as it is.
            if (MapUtils.IsBetweenLatLng(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng, SessionStore.CurrentLocation))
            {
                MapManager.MoveCameraToMyLocation(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
                return;
            }

            // If GPS cannot be enabled, the user gets a toast and the system location settings,
            // and the pickup is not changed.
            if (!await FuseLocationService.EnableGps())
            {
                Toast.Show(Strings.GpsNetworkNotGetLocation, ToastDuration.Short);
                FuseLocationService.OpenLocationSettings();
                return;
            }

            MoveMyLocation();
        }

        private async void MoveMyLocation()
        {
            var currentLocation = SessionStore.CurrentLocation;    
            // The session location is used first; the fused provider is only asked when that value
            // reports IsOrigin, and the method stops silently if the fused result does too.
            if (currentLocation.IsOrigin())
            {
                var locationByFused = await FuseLocationService.GetLocationAsync();
                if (locationByFused.IsOrigin())
                    return;
                currentLocation = new Position(locationByFused.Latitude, locationByFused.Longitude);
            }

            await MapManager.MoveCameraAsync(currentLocation);
            // Directions are removed before the pickup coordinates change and shown again
            // afterwards, so the route is redrawn from the new start point.
            ViewModel.RemoveDirections();

            // Coordinates are narrowed to float because the pickup address stores Lat and Lng that
            // way; the same values are then sent in the geocoding request.
            ActiveBooked.SrcAddress.Lat = currentLocation.Latitude.Float();
            ActiveBooked.SrcAddress.Lng = currentLocation.Longitude.Float();
           

            MapManager.RemoveStartMarker();
            MapManager.DrawStartMarker(ActiveBooked.SrcAddress);


            ViewModel.ShowDirections();

            if (Utils.IsNetConnected())
            {
                // The old formatted address is cleared before the request, so a failed lookup
                // never leaves the text of the previous pickup on the booking.
                ActiveBooked.SrcAddress.FormattedAddress = string.Empty;
                var address = await new GetAddressController().Post(new BaGeocodingRequest()
                {
                    Lat = ActiveBooked.SrcAddress.Lat,
                    Lng = ActiveBooked.SrcAddress.Lng
                });

                if (address != null)
                {
                    ActiveBooked.SrcAddress.FormattedAddress = UiUtils.GetAddress(address);
                    UpdateViewSrcAddress(ActiveBooked.SrcAddress.FormattedAddress);
                }
                else
                {
                    // A null geocoding reply shows the no-address text, but FormattedAddress stays
                    // empty, as it does in the offline branch.
                    UpdateViewSrcAddress(Strings.NoAddress);
                }

               
            }
            else
            {
                ActiveBooked.SrcAddress.FormattedAddress = string.Empty;

                UpdateViewSrcAddress(Strings.NoAddress);
            }
        }

        public void UpdateViewSrcAddress(string formatAddress)
        {
            // Null, empty or whitespace-only text falls back to the no-address label, so the field
            // is never blank.
            if (string.IsNullOrWhiteSpace(formatAddress))
            {
                Property.SrcAddressVm.Text = Strings.NoAddress;
                return;
            }

            Property.SrcAddressVm.Text = formatAddress;
        }

        /// <summary>
        /// Returns the promotion price text, the driver price text and whether a promotion applies.
        /// It returns two empty strings and false when vehicleId is 0, the store has no child
        /// prices, or no item has a matching CarType; only the first match is used.
        /// </summary>
        public static Tuple<string, string, bool> GetVehiclePrice(int vehicleId, ActiveBookedStore activeBooked)
        {
            var priceCarTypeItems = activeBooked.ChildPrices;
            if (vehicleId == 0 || priceCarTypeItems == null || priceCarTypeItems.Count == 0)
                return new Tuple<string, string, bool>(string.Empty, string.Empty, false);


            var activeVehicle = priceCarTypeItems.Find(item => item.CarType == vehicleId);
            if (activeVehicle == null)
                return new Tuple<string, string, bool>(string.Empty, string.Empty, false);

            var priceByPromotion = FormatPriceByPromotionOfAllVehicle(activeBooked.DistanceAb, activeVehicle);
            var priceDriver = FormatPriceOfAllVehicle(activeBooked.DistanceAb, activeVehicle);
            // Uses the same test that makes the promotion formatter print a range. For example,
            // Price 50000 and MaxPrice 70000 give true, while Price equal to MaxPrice gives false.
            var hasPromotion = activeVehicle.Price >= 0
                && activeVehicle.MaxPrice > 0
                && activeVehicle.Price != activeVehicle.MaxPrice;

            return new Tuple<string, string, bool>(priceByPromotion, priceDriver, hasPromotion);
        }

        public static string FormatPriceByPromotionOfVehicle(ActiveBookedStore activeBooked, VehicleWithPriceV3 activeVehicle)
        {
            // Uses a single value with no range; the distance check hides prices before a route
            // length is known.
            if (activeVehicle == null || activeBooked.DistanceAb <= 0)
                return string.Empty;

            return Utils.FormatMoney(activeVehicle.Price);
        }

        public static string FormatPriceOfVehicle(ActiveBookedStore activeBooked, VehicleWithPriceV3 activeVehicle)
        {
            if (activeVehicle == null || activeBooked.DistanceAb <= 0)
                return string.Empty;

            return Utils.FormatMoney(activeVehicle.DriverPrice);
        }

        public static string FormatPriceByPromotionOfAllVehicle(ActiveBookedStore activeBooked)
        {
            if (activeBooked.DistanceAb <= 0)
                return string.Empty;

            // A range is printed whenever PriceMin is non-negative and PriceMax positive, even if
            // both are equal; otherwise PriceMax alone is formatted with FormatMoney.
            if (activeBooked.PriceMin >= 0 && activeBooked.PriceMax > 0)
            {
                return $"{Utils.FormatMoneyByThousand(activeBooked.PriceMin)} - {Utils.FormatMoneyByThousand(activeBooked.PriceMax)}";
            }

            return Utils.FormatMoney(activeBooked.PriceMax);
        }

        public static string FormatPriceByPromotionOfAllVehicle(int distanceAb, VehicleWithPriceV3 activeVehicle)
        {
            if (distanceAb <= 0 || activeVehicle == null)
                return string.Empty;

            // A range appears only when Price and MaxPrice differ; otherwise Price alone is
            // formatted, including a zero or negative value.
            if (activeVehicle.Price >= 0 && activeVehicle.MaxPrice > 0 && activeVehicle.Price != activeVehicle.MaxPrice)
            {
                return $"{Utils.FormatMoneyByThousand(activeVehicle.Price)} - {Utils.FormatMoneyByThousand(activeVehicle.MaxPrice)}";
            }

            return Utils.FormatMoney(activeVehicle.Price);
        }

        public static string FormatPriceOfAllVehicle(ActiveBookedStore activeBooked)
        {
            if (activeBooked.DistanceAb <= 0)
                return string.Empty;

            var prices = activeBooked.ChildPrices;
            if (prices == null || prices.Count == 0)
                return string.Empty;

            // The range spans the lowest and highest DriverPrice over all child prices. A single
            // non-positive price makes minPrice fail the test, so prices 30000, 0 and 45000 yield
            // an empty string.
            var minPrice = prices.Min(price => price.DriverPrice);
            var maxPrice = prices.Max(price => price.DriverPrice);

            if (maxPrice > 0 && minPrice > 0)
            {
                return $"{Utils.FormatMoneyByThousand(minPrice)} - {Utils.FormatMoneyByThousand(maxPrice)}";
            }

            if (minPrice > 0)
            {
                return Utils.FormatMoney(minPrice);
            }

            return string.Empty;
        
        } public static string FormatPriceOfAllVehicle(int distanceAb, VehicleWithPriceV3 activeVehicle)
        {
            // Unlike the promotion version, a non-range DriverPrice of zero or less gives an empty
            // string instead of a formatted amount. For example, DriverPrice 40000 with
            // DriverMaxPrice 0 prints just 40000.
            if (distanceAb <= 0 || activeVehicle == null)
                return string.Empty;

            if (activeVehicle.DriverMaxPrice > 0 && activeVehicle.DriverPrice >= 0 && activeVehicle.DriverMaxPrice != activeVehicle.DriverPrice)
            {
                return $"{Utils.FormatMoneyByThousand(activeVehicle.DriverPrice)} - {Utils.FormatMoneyByThousand(activeVehicle.DriverMaxPrice)}";
            }

            if (activeVehicle.DriverPrice <= 0)
                return string.Empty;

            return Utils.FormatMoney(activeVehicle.DriverPrice);
        }

        public static string FormatGoPriceOfAllVehicle(int distanceAb, PriceCarTypeItem activeVehicle)
        {
            // Follows the same rules as the driver formatter above, but reads Price and MaxPrice
            // from a PriceCarTypeItem.
            if (distanceAb <= 0 || activeVehicle == null)
                return string.Empty;

            if (activeVehicle.MaxPrice > 0 && activeVehicle.Price >= 0 && activeVehicle.MaxPrice != activeVehicle.Price)
            {
                return $"{Utils.FormatMoneyByThousand(activeVehicle.Price)} - {Utils.FormatMoneyByThousand(activeVehicle.MaxPrice)}";
            }
            if (activeVehicle.Price <= 0)
                return string.Empty;

            return Utils.FormatMoney(activeVehicle.Price);
        }
    }
}
