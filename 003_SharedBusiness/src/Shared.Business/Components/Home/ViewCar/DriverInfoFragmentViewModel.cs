/*
 * Drives the screen shown while a booked trip is under way, filling driver, vehicle, address and
 * price display properties from ActiveBooked and exposing commands for cancelling, meeting the
 * car, finishing, calling the driver, SOS and a second destination. SetContent fills everything
 * once and centres the map on the pickup point. Outside code pushes later changes through
 * UpdateChangeData. The second-destination flow searches an address, redraws markers and rechecks
 * price and promotion, then a confirmation page either sends the change to the server or rolls it
 * back locally. UpdatePrice picks exactly one alert view for AlertView from the vehicle's money
 * fields and the route notice.
 */
using System;
using System.Threading.Tasks;
using Shared.Business.Components.Home.Main;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Resources;
using Images = Shared.Business.Resources.Images;
using Strings = Shared.Business.Resources.Strings;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http;
using Shared.Connect.Http.Core;
using Shared.Connect.Model;
using Shared.Core.AddressSearch;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Address = Shared.Core.AddressSearch.Address;
using BookingUtils = Shared.Business.Components.Home.Main.BookingUtils;

namespace Shared.Business.Components.Home.ViewCar
{
    using Components.Home.ViewCar.DriverInfoView;

    /// <summary>
    /// Holds the driver-info panel state on top of the shared view-car base, whose ActiveBooked,
    /// MapManager and ViewCarTcpProcess it relies on throughout.
    /// </summary>
    public class DriverInfoFragmentViewModel : ViewCarFragmentViewModel
    {
        private string _driverName;
        private string _vehiclePlate;
        private bool _isVisibleFinishButton;
        /// <summary>
        /// Starts true so the driver panel is shown and, through the setter logic, the finish
        /// button starts hidden.
        /// </summary>
        private bool _isVisibleDriverInfo = true;
        private bool _isVisibleDetailDriverInfo;
        private string _linkAvatar;
        private string _ratingNumber;
        private bool _isVisibleSecurity;
        #region Private Config Mapping


        private View _alertView;
        #endregion

        public DelegateCommand CancelBookCommand { get; set; }
        public DelegateCommand NextViewCommand { get; set; }
        public DelegateCommand FinishViewCommand { get; set; }
        public DelegateCommand CallDriverCommand { get; set; }
        public DelegateCommand DetailDriverInfoCommand { get; set; }
        public string DriverName
        {
            get => _driverName;
            set => SetProperty(ref _driverName, value);
        }

        public string VehiclePlate
        {
            get => _vehiclePlate;
            set => SetProperty(ref _vehiclePlate, value);
        }

        private string _vehicleKind;

        public string VehicleKind
        {
            get => _vehicleKind;
            set => SetProperty(ref _vehicleKind, value);
        }

        public bool IsVisibleFinish
        {
            get => _isVisibleFinishButton;
            set => SetProperty(ref _isVisibleFinishButton, value);
        }

        /// <summary>
        /// The finish button is the inverse of the driver panel unless WAIT_FINISH_BOOKING is on,
        /// which keeps it hidden. For example, setting false with the flag off shows the finish
        /// button, but with the flag on it stays hidden.
        /// </summary>
        public bool IsVisibleDriverInfo
        {
            get => _isVisibleDriverInfo;
            set
            {
                SetProperty(ref _isVisibleDriverInfo, value);
                IsVisibleFinish = !value;
                if (_waitFinishBooking)
                {
                    IsVisibleFinish = false;
                }
            }
        }

        public bool IsVisibleDetailDriverInfo
        {
            get => _isVisibleDetailDriverInfo;
            set => SetProperty(ref _isVisibleDetailDriverInfo, value);
        }

        public string LinkAvatar
        {
            get => _linkAvatar;
            set => SetProperty(ref _linkAvatar, value);
        }

        public string RatingNumber
        {
            get => _ratingNumber;
            set => SetProperty(ref _ratingNumber, value);
        }

        public bool IsVisibleSecurity
        {
            get => _isVisibleSecurity;
            set => SetProperty(ref _isVisibleSecurity, value);
        }

        public DelegateCommand TapMyLocationCommand { get; set; }
        public DelegateCommand TapSosCommand { get; set; }

        public DelegateCommand SelectDstAddress2Command { get; set; }
        public DelegateCommand RemoveDstAddress2Command { get; set; }
        public DelegateCommand AddDstAddressCommand { get; set; }

        /// <summary>
        /// Both flags are read from config once in the constructor and never change for this
        /// instance.
        /// </summary>
        private readonly bool _waitFinishBooking;
        private readonly bool _showNotifyByRoute;
        /// <summary>
        /// Recomputed at the start of UpdatePrice; the three Show methods read it, so they give
        /// current results only when called from there.
        /// </summary>
        private bool _isVisibleAlertRoute;

        public View AlertView
        {
            get => _alertView;
            set => SetProperty(ref _alertView, value);
        }

        private EstimateTimeAlertView _topView;

        public EstimateTimeAlertView TopView
        {
            get => _topView;
            set => SetProperty(ref _topView, value);
        }

        protected readonly CarInfoConfig _carInfoConfig;

        /// <summary>
        /// Config values are read here before any command can run, so the commands and price logic
        /// see them from the start.
        /// </summary>
        public DriverInfoFragmentViewModel()
        {
            _waitFinishBooking = ConfigParam.GetBoolean("WAIT_FINISH_BOOKING");
            _showNotifyByRoute = ConfigParam.GetBoolean("SHOW_NOTIFY_BY_ROUTE");
            _carInfoConfig = ConfigParam.GetCarInfoConfig();

            TapMyLocationCommand = new DelegateCommand(TapMyLocation);
            TapSosCommand = new DelegateCommand(TapSosExecute);
            CancelBookCommand = new DelegateCommand(CancelBookExecute);
            NextViewCommand = new DelegateCommand(NextViewExecute);
            FinishViewCommand = new DelegateCommand(FinishViewExecute);
            CallDriverCommand = new DelegateCommand(CallDriverExecute);
            DetailDriverInfoCommand = new DelegateCommand(DetailDriverInfoExecute);

            AddDstAddressCommand = new DelegateCommand(AddDstAddress);
            SelectDstAddress2Command = new DelegateCommand(SelectDstAddress2);
            RemoveDstAddress2Command = new DelegateCommand(RemoveDstAddress2);
        }

        /// <summary>
        /// Addresses are set before UpdateContent and UpdatePrice, and IsVisibleRight2 is true only
        /// while no second destination exists, which is what enables SelectDstAddress2. The camera
        /// move is posted to the main thread because map calls touch the UI.
        /// </summary>
        protected override void SetContent()
        {
            FromAddress =
                string.Format(Strings.SrcAddressDisplay, UiUtils.UpdateAddress(ActiveBooked.SrcAddress, string.Empty));
            ToAddress = UiUtils.UpdateAddress(ActiveBooked.DstAddress, string.Empty);
            ToAddress2 = UiUtils.UpdateAddress(ActiveBooked.DstAddress2, string.Empty);
            IsVisibleRight2 = string.IsNullOrEmpty(ToAddress2);
            var securityInfo = ConfigParam.GetMapJsonObj<AlertEmergencyConfig>("ALERT_EMERGENCY");
            IsVisibleSecurity = securityInfo.Emergency;
            UpdateContent();
            UpdatePrice();
            MainThread.BeginInvokeOnMainThread(() =>
            {
                MapManager.MoveCenterCamera(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
            }); 
        }

        /// <summary>
        /// Unlike SelectDstAddress2, this runs without checking IsVisibleRight2 and also redraws
        /// the first end marker, so both destinations appear after the search.
        /// </summary>
        private void AddDstAddress()
        {
            SearchToAddress2(async address =>
            {
                ToAddress2 = UiUtils.UpdateAddress(address);
                MapManager.DrawEndMarker2(ActiveBooked.DstAddress2, address.Name);
                MapManager.DrawEndMarker(ActiveBooked.DstAddress, ActiveBooked.DstAddress.Name, marker1);
                // The price and promotion recheck is awaited before the confirmation page opens,
                // and its callback refreshes the price alert.
                await CheckPriceAndSaleOffCode(PromotionActionType.Booking,
                    value =>
                    {
                        UpdatePrice();
                    });
                // Confirming sends the change to the server; declining undoes the local second
                // destination.
                PageMap.Next(new ConfirmExtraToAddressPage(async value =>
                {
                    if (value)
                    {
                        await CustAddAddress2();
                    }
                    else
                    {
                        RemoveDstAddress2();
                    }
                }));
            });
        }

        /// <summary>
        /// Undoes a second destination locally by clearing it on the booking, the label and the
        /// map, recentring on pickup, redrawing the single end marker and rechecking the price. It
        /// is reached both when the user declines and when the server rejects the change.
        /// </summary>
        private async void RemoveDstAddress2()
        {
            ActiveBooked.ResetDstAddress2();
            ToAddress2 = string.Empty;
            MapManager.ResetDstAddress2();
            MapManager.MoveCenterCamera(ActiveBooked.SrcAddress);
            MapManager.DrawEndMarker(ActiveBooked.DstAddress, ActiveBooked.DstAddress.Name, marker1);
            await CheckPriceAndSaleOffCode(PromotionActionType.Booking,
                value =>
                {
                    UpdatePrice();
                });
        }

        private void SelectDstAddress2()
        {
            // Ignores taps once a second destination exists, because IsVisibleRight2 is then
            // false.
            if (IsVisibleRight2 == false) return; 
            SearchToAddress2(async address =>
            {
                ToAddress2 = UiUtils.UpdateAddress(address);
                MapManager.DrawEndMarker2(ActiveBooked.DstAddress2, address.Name);
                await CheckPriceAndSaleOffCode(PromotionActionType.Booking,
                    value =>
                    {
                        UpdatePrice();
                    });
                PageMap.Next(new ConfirmExtraToAddressPage(async value =>
                {
                    if (value)
                    {
                        await CustAddAddress2();
                    }
                    else
                    {
                        RemoveDstAddress2();
                    }
                }));
            });
        }

        /// <summary>
        /// Sends the second destination to the server. With no network it shows a toast and leaves
        /// the local change in place.
        /// </summary>
        private async Task CustAddAddress2()
        {
            if (IsNetConnected() == false)
            {
                Toast.Show(Strings.NotNetwork);
                return;
            }

            // Uses the child price whose car type matches the booked vehicle. If ChildPrices is
            // null or has no match, it returns without sending and without resetting the second
            // destination.
            var vehicle = ActiveBooked.ChildPrices?.Find(item => item.CarType == ActiveBooked.VehicleType.VehicleId);
            if (vehicle == null)
            {
                return;
            }

            // The request bundles the current addresses, the matched driver price, the stored
            // promotion and the distance and note from the booking.
            var request = new CustChangeAddressRequest()
            {
                BookId = ActiveBooked.BookCode,
                FromAddress = ActiveBooked.SrcAddress,
                ToAddress = ActiveBooked.DstAddress,
                OtherAddress = ActiveBooked.DstAddress2,
                TripPrice = vehicle.DriverPrice,
                SaleOffCode = ActiveBooked.PromotionStore.Code,
                MoneySale = ActiveBooked.PromotionStore.MoneySale,
                ValueSaleOffCode = ActiveBooked.PromotionStore.PercentSale,
                Distance = ActiveBooked.DistanceAb,
                Note = ActiveBooked.Comment
            };
            // A rejected response rolls back through RemoveDstAddress2, while an accepted one
            // hides the add option. The server message is shown in both cases.
            await new CustChangeAddressController()
                .OnSubscribe(request)
                .OnComplete(response =>
                {
                    if (response.Status == false)
                    {
                        RemoveDstAddress2();
                    }
                    else
                    {
                        IsVisibleRight2 = false;
                    }
                    Toast.Show(response.Message);
                });
        }

        /// <summary>
        /// Bottom padding equal to HeightView keeps the pickup point from sitting under the panel
        /// when the camera recentres on it.
        /// </summary>
        protected override async void SizeChanged(double width, double height)
        {
            MapManager.SetPaddingMap(new Thickness(0, 0, 0, HeightView));
            await MapManager.MoveCameraAsync(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);
        }

        /// <summary>
        /// In debug builds the same tap also opens the developer page.
        /// </summary>
        private void TapMyLocation()
        {
            MapManager.MoveCenterCamera(SessionStore.CurrentLocation);
            if (Utils.IsDebug())
            {
                PageMap.ToDeveloper();
            }
        }

        /// <summary>
        /// SOS raises a Warning-level emergency report carrying the booking converted to a schedule
        /// order.
        /// </summary>
        private void TapSosExecute()
        {
            DriverInfoPopupViewModel.ReportEmergency(AlertEmergencyType.Warning,
                BookingUtils.ConvertBookedHistory2ScheduleOrder(ActiveBooked));
        }

        public override bool OnBackButtonPressed()
        {
            // Disable back
            return true;
        }

        /// <summary>
        /// Only three indices are handled and any other is ignored. DriverInfoToFinish hides the
        /// panel, which through the IsVisibleDriverInfo setter shows the finish button unless
        /// WAIT_FINISH_BOOKING is on.
        /// </summary>
        public override void UpdateChangeData(UpdateChangeIndex index, object o = null)
        {
            switch (index)
            {
                case UpdateChangeIndex.DriverInfoToFinish:
                    IsVisibleDriverInfo = false;
                    return;
                case UpdateChangeIndex.DriverInfoUpdateVehicleInfo:
                    UpdatePrice();
                    return;
                case UpdateChangeIndex.DriverInfoUpdateEstimateTime:
                    UpdateUpdateEstimateTime(o);
                    break;
            }
        }

        /// <summary>
        /// The estimate-time banner is cleared when config disables it or no value is passed.
        /// Otherwise one view is created on first use, reused after that, and updated with the
        /// value's string form.
        /// </summary>
        protected virtual void UpdateUpdateEstimateTime(object o = null)
        {

            if (!_carInfoConfig.IsEstimateTime)
            {
                TopView = null;
                return;
            }

            if (o == null)
            {
                TopView = null;
                return;
            }

            TopView ??= new EstimateTimeAlertView();
            TopView.UpdateEstimateTime(o?.ToString());
        }

        /// <summary>
        /// Passes the config flag that decides whether the cancel prompt asks for a reason.
        /// </summary>
        private void CancelBookExecute()
        {
            ViewCarTcpProcess.AskUserForCancel(_carInfoConfig.IsReasonCancel);
        }

        protected virtual void NextViewExecute()
        {
            ViewCarTcpProcess.ConfirmMeetCar();
        }

        /// <summary>
        /// Finishing needs network. A booking without driver info is treated as done and goes
        /// straight home; otherwise the driver feedback flow starts.
        /// </summary>
        protected void FinishViewExecute()
        {
            if (!Utils.IsNetConnected())
            {
                Toast.Show(Strings.NoNetwork);
                return;
            }

            Logger.Debug("FinishViewExecute =>>>", ActiveBooked.DriverInfo);
            if (ActiveBooked.DriverInfo == null)
            {
                Toast.Show(ActiveBooked.Resource.BookDoneSuccessful);
                ViewCarTcpProcess.FinishSuccessBookingToHome();
                return;
            }

            ViewCarTcpProcess.DriverFeedBack();
        }

        /// <summary>
        /// Does nothing without driver info, since there is no phone number to call.
        /// </summary>
        protected virtual void CallDriverExecute()
        {
            if (ActiveBooked.DriverInfo == null) return;
            Utils.CallPhone(ActiveBooked.DriverInfo.Phone);
        }

        /// <summary>
        /// Opens the popup only when UpdateContent has marked detail as available.
        /// </summary>
        protected virtual async void DetailDriverInfoExecute()
        {
            if (IsVisibleDetailDriverInfo == false) return;
            var orderInfo = BookingUtils.ConvertBookedHistory2ScheduleOrder(ActiveBooked);
            await DriverInfoPopup.Show(orderInfo);
        }

        /// <summary>
        /// Detail is available only when both vehicle and driver info exist and at least one of
        /// these is present: a vehicle name, a vehicle colour, or an emergency, warning or share
        /// option. For example, with empty name and colour but Emergency on, it is still true. The
        /// session option IsBelvoTro chooses which text layout fills the labels.
        /// </summary>
        private void UpdateContent()
        {
            var securityInfo = ConfigParam.GetMapJsonObj<AlertEmergencyConfig>("ALERT_EMERGENCY");
            IsVisibleDetailDriverInfo = ActiveBooked.VehicleInfo != null && ActiveBooked.DriverInfo != null &&
                                        (!string.IsNullOrWhiteSpace(ActiveBooked.VehicleInfo.VehicleName) ||
                                         !string.IsNullOrWhiteSpace(ActiveBooked.VehicleInfo.VehicleColor) ||
                                         securityInfo.Emergency || securityInfo.Warning || securityInfo.Share);
            if (SessionStore.Option.IsBelvoTro)
            {
                UpdateDriverDetailV2();
            }
            else
            {
                UpdateDriverDetail();
            }

            UpdateAvatarLink();
            RatingNumber = BookingUtils.FormatRating(ActiveBooked.DriverInfo?.Rating);
        }

        /// <summary>
        /// Falls back in order: a valid driver avatar, then a valid vehicle image, then the default
        /// image.
        /// </summary>
        private void UpdateAvatarLink()
        {
            if (Utils.IsValidImagePath(ActiveBooked.DriverInfo?.AvatarLink))
            {
                LinkAvatar = ActiveBooked.DriverInfo.AvatarLink;
                return;
            }

            if (Utils.IsValidImagePath(ActiveBooked.VehicleInfo?.VehicleImage))
            {
                LinkAvatar = ActiveBooked.VehicleInfo.VehicleImage;
                return;
            }

            UpdateDefaultAvatarLink();
        }

        protected virtual void UpdateDefaultAvatarLink()
        {
            LinkAvatar = Images.IcAboutLogo;
        }

        /// <summary>
        /// Leaves the labels unchanged when driver or vehicle info is missing. With plate P,
        /// DriverName is "P - vehicle name" when a vehicle name exists and "P - driver name"
        /// otherwise. VehicleKind shows the colour and seat count, or the car-type label with seat
        /// count when there is no colour.
        /// </summary>
        protected virtual void UpdateDriverDetail()
        {
            var vehicle = ActiveBooked.VehicleInfo;
            var driver = ActiveBooked.DriverInfo;
            if (driver == null || vehicle == null)
            {
                return;
            }

            DriverName = !string.IsNullOrWhiteSpace(vehicle.VehicleName)
                ? vehicle.VehiclePlate + " - " + vehicle.VehicleName
                : vehicle.VehiclePlate + " - " + driver.Name;
            VehicleKind = !string.IsNullOrWhiteSpace(vehicle.VehicleColor)
                ? $"{vehicle.VehicleColor} - {vehicle.SeatNumber} {Strings.SeatsNumber}"
                : $"{Strings.CarType}: {vehicle.SeatNumber} {Strings.SeatsNumber}";
        }

        /// <summary>
        /// This layout puts the driver name before the trimmed VehicleNo, uses the vehicle type
        /// name in VehicleKind, and is the only one of the two detail layouts that sets
        /// VehiclePlate, which gets a trailing " - ".
        /// </summary>
        private void UpdateDriverDetailV2()
        {
            var vehicle = ActiveBooked.VehicleInfo;
            var driver = ActiveBooked.DriverInfo;
            if (driver == null || vehicle == null)
            {
                return;
            }

            DriverName = driver.Name + " - " + vehicle.VehicleNo.Trim();
            VehicleKind = !string.IsNullOrWhiteSpace(vehicle.VehicleColor)
                ? vehicle.VehicleTypeName + " - " + vehicle.VehicleColor
                : $"{vehicle.VehicleTypeName} - {vehicle.SeatNumber} {Strings.SeatsNumber}";

            VehiclePlate = vehicle.VehiclePlate + " - ";
        }

        /// <summary>
        /// When the route notice is off, this returns without touching AlertView, so any previous
        /// alert stays.
        /// </summary>
        private void ShowRoutAlert()
        {
            if(_isVisibleAlertRoute == false) return;
            var alert = new RouteAlertView();
            alert.Update(ActiveBooked.Route.RouteOption.NotifyContent);
            AlertView = alert;
        }

        /// <summary>
        /// The view receives the route-notice flag along with showing that only a promotion
        /// applies.
        /// </summary>
        private void ShowOnlyPromotion()
        {
            var alert = new OnlyPromotionAlert();
            alert.Update(_isVisibleAlertRoute);
            AlertView = alert;
        }

        /// <summary>
        /// Whether the price breakdown offers detail comes from the car-info config, and the view
        /// also receives the route-notice flag.
        /// </summary>
        private void ShowPrice()
        {
            var priceAlert = new PriceAlertView(isVisibleDetail: _carInfoConfig.IsVisibleDetail);
            priceAlert.Update(_isVisibleAlertRoute);
            AlertView = priceAlert;
        }

        /// <summary>
        /// The route notice counts only when the route has notice text and SHOW_NOTIFY_BY_ROUTE is
        /// on. Without vehicle info, only the route alert can show. With MoneySale 10 and
        /// TotalMoney 0, the promotion-only alert shows. With all three values at 0, the route
        /// alert path runs. With TotalMoney 100, the price alert shows.
        /// </summary>
        public virtual void UpdatePrice()
        {
            _isVisibleAlertRoute = !string.IsNullOrWhiteSpace(ActiveBooked.Route?.RouteOption?.NotifyContent) && _showNotifyByRoute;
            if (ActiveBooked.VehicleInfo == null)
            {
                ShowRoutAlert();
                return;
            }

            var checkOnlyPromotion = (ActiveBooked.VehicleInfo.MoneySale > 0 ||
                                      ActiveBooked.VehicleInfo.PercentSale > 0) &&
                                     !(ActiveBooked.VehicleInfo.TotalMoney > 0);
            if (checkOnlyPromotion)
            {
                ShowOnlyPromotion();
                return;
            }

            if (ActiveBooked.VehicleInfo.TotalMoney <= 0)
            {
                ShowRoutAlert();
                return;
            }

            ShowPrice();
        }
    }

    /// <summary>
    /// Plain string holder for distance and price labels; nothing in this file sets or reads it.
    /// </summary>
    public class ViewCarPriceViewModel
    {
        public string Distance { get; set; }
        public string TotalPrice { get; set; }
        public string PromotionPrice { get; set; }

        public string Price { get; set; }
        public string TitlePrice { get; set; }
        public string TitlePromotion { get; set; }
    }
}
