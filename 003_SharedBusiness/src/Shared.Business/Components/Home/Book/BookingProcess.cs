/*
 * Connects map movements and route or vehicle choices to the booking screen, on top of the
 * nearby-car polling in BookingSuperProcess. When the camera stops, the new position becomes a
 * pickup with a placeholder name, which a reverse-geocoding reply then replaces. Choosing a route
 * sets the vehicle type, then starts nearby-car polling or shows the not-supported alert. Two
 * validation chains, each ending at the first failing check with a toast, decide whether the
 * confirm screen opens. Booking state lives in the static ActiveBooked store shared with the base
 * class, and display changes go through BookingFragmentViewModel and its Property object.
 */
using System;
using System.Collections.Generic;
using Shared.Business.Components.Home.Confirm;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Log;
using Shared.Connect.Http;
using Shared.Core.Widget;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Core.Network;
using Shared.Core.Utilities;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Components.Home.Main;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Utilities;
using Shared.Business.Storage;
using Shared.Connect.Http.Core;
using Shared.Core.Extender;
using Xamarin.Essentials;
using Xamarin.Forms;
using Location = Xamarin.Essentials.Location;
using VehicleType = Shared.Business.Storage.Bo.VehicleType;

namespace Shared.Business.Components.Home.Book
{
    /// <summary>
    /// Business xử lý logic giữa Map và Component của BookingFragment
    /// </summary>
    public class BookingProcess : BookingSuperProcess
    {
        /// <summary>
        /// This is the tolerance given to MapUtils.IsBetweenLatLng to treat two coordinates as the
        /// same spot, both for camera moves and for the pickup-versus-destination checks. The f
        /// suffix makes it a float widened to double, so the stored value is not exactly 0.0002.
        /// </summary>
        private const double DistanceMax = 0.0002f;

        private BookingFragmentViewModel ViewModel { get; set; }

        private BookingPageConfig BookingConfig => ViewModel.BookingConfig;

        /// <summary>
        /// While this is true, the next OnRegionChangeCompleted call does nothing except reset it
        /// to false. So it swallows exactly one camera event.
        /// </summary>
        private bool IsLockChangeCamera { get; set; }

        private BookingFragmentProperty Property => this.ViewModel.Property;

        public BookingProcess(BookingFragmentViewModel viewModel) : base(viewModel.BookingPageViewModel)
        {
            ViewModel = viewModel;
        }

        /// <summary>
        /// Update thông tin điểm bắt đầu và load UI hiển thị thông tin lên giao diện
        /// </summary>
        /// <param name="lat"></param>
        /// <param name="lng"></param>
        public async void UpdateSrcLocationAddress(double lat, double lng)
        {
            // The coordinates are stored first and the old address text is cleared, so the store
            // holds no stale address while the view shows the loading text.
            ActiveBooked.SrcAddress.Lat = lat.Float();
            ActiveBooked.SrcAddress.Lng = lng.Float();
            ActiveBooked.SrcAddress.FormattedAddress = string.Empty;

            UpdateViewSrcAddress(Strings.AddressLoadding);

            await new GetAddressController()
                .OnSubscribe(new BaGeocodingRequest()
                {
                    Lat = ActiveBooked.SrcAddress.Lat,
                    Lng = ActiveBooked.SrcAddress.Lng
                })
                .OnError((i, serialize) =>
                {
                    // On failure the view shows NoAddress, but FormattedAddress in the store stays
                    // empty.
                    UpdateViewSrcAddress(Strings.NoAddress);
                })
                .OnComplete(response =>
                {
                    ActiveBooked.SrcAddress.FormattedAddress = UiUtils.GetAddress(response);

                    UpdateViewSrcAddress(ActiveBooked.SrcAddress.FormattedAddress);
                });
        }

        public void ShowLandmarkNotSupportView()
        {
            ViewModel.ShowAlertView(BookHomeViewType.LandmarkNotSupport);

            // The poller is paused, not destroyed, so OnAppearView or OnEnableNetState can resume
            // it later.
            NearCarRealtime?.Pause();
            MapManager.ClearMarkers();
        }

        public void ShowLandmarkSupportView(double lat, double lng)
        {
            ViewModel.ShowAlertView(BookHomeViewType.CarTypeViewOnly);
            RequestNearCarByTime(lat, lng);
        }

        private void RequestNearCarByTime(double lat, double lng)
        {
            // A time callback is passed only when estimates are enabled. Without it, the base
            // class only moves the car markers and computes no time.
            Action<int> callback = null;
            if (BookingConfig.IsEstimateTime)
            {
                callback = EstimateUpdateTime;
            }

            RequestNearCar(callback);
        }

        private void EstimateUpdateTime(int time)
        {
            // The flag is checked again when the poller reports. If IsEstimateTime turns false
            // while polling goes on, the view stops getting time updates.
            if (BookingConfig.IsEstimateTime)
            {
                ViewModel.UpdateEstimateNearTime(time);
            }
        }

        private void UpdateSourceAddress(BaAddress baAddress)
        {
            // The whole SrcAddress object is replaced rather than changed in place, and the
            // displayed text follows its FormattedAddress.
            ActiveBooked.SrcAddress = baAddress;

            UpdateViewSrcAddress(baAddress.FormattedAddress);
        }

        public void UpdateViewSrcAddress(string formattedAddress)
        {
            Property.SetFromAddressText(formattedAddress);
        }

        public virtual async void OnRegionChangeCompleted(Position position, Action<bool> callback = null)
        {
            // There are three guards in order: the view model has been replaced, a swallowed
            // camera event, and a camera that has not really moved off the current pickup. Each
            // guard returns without calling callback.
            if (ViewModel.IsReplaced)
            {
                return;
            }

            if (IsLockChangeCamera)
            {
                IsLockChangeCamera = false;
                return;
            }

            if (ActiveBooked.SrcAddress.IsAvailableAddress()
                && MapUtils.IsBetweenLatLng(
                    ActiveBooked.SrcAddress.Lat,
                    ActiveBooked.SrcAddress.Lng,
                    position.Latitude,
                    position.Longitude,
                    DistanceMax)
            )
            {
                Logger.Debug("OnRegionChangeCompleted hai điểm quá gần nhau");
                return;
            }

            // The pickup becomes a PinPoint placeholder at the camera position right away. The
            // landmark lookup and later validation then use the new coordinates before geocoding
            // finishes.
            BaAddress baAddress = new BaAddress()
            {
                FormattedAddress = Strings.PinPoint,
                Name = Strings.PinPoint,
                Lat = position.Latitude.Float(),
                Lng = position.Longitude.Float()
            };

            ViewModel.UpdateLandmarkRouteVehicle(baAddress.Lat, baAddress.Lng);
            UpdateSourceAddress(baAddress);

            await new GetAddressController()
                .OnSubscribe(new BaGeocodingRequest()
                {
                    Lat = baAddress.Lat,
                    Lng = baAddress.Lng
                })
                .OnError((code, serialize) => { callback?.Invoke(false); })
                .OnComplete(response =>
                {
                    // A reply that arrives after the view model was replaced is dropped, and
                    // callback is not called.
                    if (ViewModel.IsReplaced)
                    {
                        return;
                    }

                    string address = UiUtils.GetAddress(response);
                    // The replacement address sets only FormattedAddress, Lat and Lng, so it does
                    // not carry over the Name the placeholder had. A blank geocoding result keeps
                    // the PinPoint text.
                    UpdateSourceAddress(
                        new BaAddress()
                        {
                            FormattedAddress = !string.IsNullOrWhiteSpace(address) ? address : Strings.PinPoint,
                            Lat = baAddress.Lat,
                            Lng = baAddress.Lng
                        });
                    callback?.Invoke(true);
                });
        }

        public void PressRouteTab(Route route)
        {
            // Assign active route
            ActiveBooked.SetRouteByAction(route);

            // 2. Update view vehicle available in route
            ActiveBooked.VehicleType = ActiveBooked.GetVehicleInRoute(route);

            // The vehicle types of the chosen route decide the outcome. A non-empty list restarts
            // polling, and a null or empty list gives the same alert and marker clearing as
            // ShowLandmarkNotSupportView.
            UpdateViewPageWithVehicle(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng, route.VehicleTypes);
        }

        private void UpdateViewPageWithVehicle(double lat, double lng, List<VehicleType> vehicleData)
        {
            Logger.Debug("UpdateViewPageWithVehicle =>>>>>", $"Tọa độ = ({lat},{lng})");

            if (vehicleData != null && !vehicleData.Empty())
            {
                RequestNearCarByTime(lat, lng);
            }
            else
            {
                ViewModel.ShowAlertView(BookHomeViewType.LandmarkNotSupport);

                NearCarRealtime?.Pause();
                MapManager.ClearMarkers();
            }
        }

        /// <summary>
        /// Hiển thị trang Confirm
        /// </summary>
        public void ShowConfirmFragment()
        {
            // Polling is destroyed only after validation passes. A failed check leaves it running.
            if (!IsValidateBeforeToConfirm()) return;


            NearCarRealtime?.Destroy();

            Logger.Debug("ShowConfirmFragment SrcAddress: ", ActiveBooked.SrcAddress);

            // 2. Chuyển trang
            ViewModel.NextFragment.ShowConfirmFragment(null);
        }

        private bool IsValidateBeforeToConfirm()
        {
            // The checks run in order and stop at the first failure: valid pickup, a chosen
            // vehicle type, a destination if the vehicle type needs one, a destination apart from
            // the pickup, and a supported area.
            Logger.Debug("IsValidateBeforeToConfirm SrcAddress: ", ActiveBooked.SrcAddress);

            // 1. Kiểm tra validate dữ liệu
            if (!ActiveBooked.IsValidSrcAddress())
            {
                Toast.Show(Strings.AddressConfirmEmpty, ToastDuration.Short);
                return false;
            }

            if (ActiveBooked.VehicleType == null)
            {
                Toast.Show(Strings.SelectCarType, ToastDuration.Short);
                return false;
            }

            // 1.1 Chọn loại xe dạng book yêu cầu đầy đủ điểm đi, đến
            if (ActiveBooked.VehicleType.IsRequireDestAddress() && !ActiveBooked.IsValidDstAddress())
            {
                Toast.Show(Strings.BookAddressToEmpty, ToastDuration.Short);
                return false;
            }

            //Nếu điểm đến quá gần điểm đón
            // thì không cho đặt đi
            if (ActiveBooked.IsValidDstAddress()
                && MapUtils.IsBetweenLatLng(
                    ActiveBooked.SrcAddress.Lat,
                    ActiveBooked.SrcAddress.Lng,
                    ActiveBooked.DstAddress.Lat,
                    ActiveBooked.DstAddress.Lng,
                    DistanceMax
                )
            )
            {
                // The toast depends on the second destination. It says the first destination
                // equals the start only when DstAddress2 exists and is empty. A null or filled
                // DstAddress2 gives ErrorSameRoute.
                if (ActiveBooked.DstAddress2?.IsEmpty() == true)
                {
                    Toast.Show(Strings.FirstDestinationIsTheSameAsStartPoint, ToastDuration.Short);
                    return false;
                }

                Toast.Show(Strings.ErrorSameRoute, ToastDuration.Short);
                return false;
            }

            if (!Property.IsSupport)
            {
                Toast.Show(Strings.BookNotSupportAre, ToastDuration.Short);
                return false;
            }

            return true;
        }

        public void ShowConfirmOrderFragment()
        {
            // Unlike ShowConfirmFragment, this path keeps the poller alive. It passes a BookNow
            // callback that goes to the booking page by its Id and then shows the view-car
            // fragment.
            if (!IsValidateOrderBeforeToConfirm()) return;

            ViewModel.NextFragment.ShowConfirmFragment(new ConfirmFragmentParam()
            {
                BookNow = item =>
                {
                    // 2.2 Hiển thị mục tìm kiếm tài xế
                    PageUtils.GoToPage(ViewModel.BookingPageViewModel.Id);
                    Logger.Debug("ShowConfirmOrderFragment ActiveBooked.OrderTrip: ", ActiveBooked.OrderTrip);
                    ViewModel.NextFragment.ShowViewCarFragment(ViewModel.BookingPageViewModel);
                }
            });
        }

        public bool IsValidateOrderBeforeToConfirm()
        {
            // This order variant always needs a valid destination and does not check the vehicle
            // type. Otherwise it runs the same same-spot and area checks as
            // IsValidateBeforeToConfirm.
            Logger.Debug("IsValidateBeforeToConfirm SrcAddress: ", ActiveBooked.SrcAddress);

            // 1. Kiểm tra validate dữ liệu
            if (!ActiveBooked.IsValidSrcAddress())
            {
                Toast.Show(Strings.AddressConfirmEmpty, ToastDuration.Short);
                return false;
            }

            if (!ActiveBooked.IsValidDstAddress())
            {
                Toast.Show(Strings.BookAddressToEmpty, ToastDuration.Short);
                return false;
            }

            if (MapUtils.IsBetweenLatLng(
                ActiveBooked.SrcAddress.Lat,
                ActiveBooked.SrcAddress.Lng,
                ActiveBooked.DstAddress.Lat,
                ActiveBooked.DstAddress.Lng,
                DistanceMax)
            )
            {
                if (ActiveBooked.DstAddress2?.IsEmpty() == true)
                {
                    Toast.Show(Strings.FirstDestinationIsTheSameAsStartPoint, ToastDuration.Short);
                    return false;
                }

                Toast.Show(Strings.ErrorSameRoute, ToastDuration.Short);
                return false;
            }

            if (!Property.IsSupport)
            {
                Toast.Show(Strings.BookNotSupportAre, ToastDuration.Short);
                return false;
            }

            return true;
        }
    }
}
