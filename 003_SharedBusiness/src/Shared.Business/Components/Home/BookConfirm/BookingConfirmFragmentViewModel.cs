/*
 * The confirm step of the booking screen. It builds its address rows and booking button, picks a
 * reload process from the navigation flags, and requests price and promotion again whenever
 * pickup, destination or the user's location changes. ConfirmBookingProcess is created only in
 * SetContent, so price requests and promotion taps depend on SetContent having run. Booking goes
 * through IsValidateBookingTrip and then ConfirmBookingProcess.ActionBookCar. ProcessBeforeWaitCar
 * requests a new price when the result is NoPrice. The back button either returns to destination
 * selection or clears the booking extras and leaves.
 */
using System.Threading.Tasks;
using Shared.Business.Components.Home.Book;
using Shared.Business.Components.Home.Book.HowSrcAddress;
using Shared.Business.Components.Home.BookConfirm.HowRoute;
using Shared.Business.Components.Home.BookConfirm.Reload;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Components.Home.Main;
using Shared.Business.Form;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage.Constant;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Model;
using Shared.Core.Binary;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Home.BookConfirm
{
    public partial class BookingConfirmFragment : MainGrid
    {
    }

    public class BookingConfirmFragmentViewModel : BookingFragmentViewModel, IConfirmBookingProcess
    {
        public ConfirmBookingFragmentProperty ConfirmBookingProperty { get; set; }

        public ConfirmBookingProcess ConfirmBookingProcess { get; private set; }

        /// <summary>
        /// InitConfirmBookingProperty is virtual and called here, so an override runs before any
        /// derived constructor body.
        /// </summary>
        public BookingConfirmFragmentViewModel()
        {
            ConfirmBookingProperty = InitConfirmBookingProperty()
                .UpdatePromotion()
                .UpdateNote(ActiveBooked.Comment)
                .UpdateRouteNotification();
        }

        protected override void SetContent()
        {
            // Created before base.SetContent, so the process already exists when base content
            // setup runs.
            ConfirmBookingProcess = new ConfirmBookingProcess(BookingPageViewModel, this);
            base.SetContent();
        }

        protected virtual ConfirmBookingFragmentProperty InitConfirmBookingProperty()
        {
            // The lambdas read ConfirmBookingProperty and ConfirmBookingProcess only when tapped,
            // which is why they use ?. here. At build time the property is not yet assigned, and
            // the process is null until SetContent.
            return new ConfirmBookingFragmentProperty
            {
                PromotionViewModel = new PromotionViewModel(() => { ConfirmBookingProperty?.TappedPromotion(ConfirmBookingProcess); }),
                CallButton = new LabelViewModel(() => { ConfirmBookingProperty?.CallCompany(NextFragment); }, 500)
            };
        }

        public override void InitCenterMarker(bool isMoveMap)
        {
            // The public override always passes false for isNotRegionChange.
            InitCenterMarker(isMoveMap, false);
        }

        private void InitCenterMarker(bool isMoveMap, bool isNotRegionChange)
        {
            // Moving-map mode uses a centre image. Otherwise a pin is used, and its
            // LockCameraIdled is set from isNotRegionChange.
            CenterMarkerViewModel = isMoveMap
                ? new CenterImageViewModel(this)
                : new PinModelViewModel(this) {LockCameraIdled = isNotRegionChange};
        }

        protected override void InitBookingFragmentProperty()
        {
            Property = new BookingFragmentProperty
            {
                SrcAddressVm = new AddressLayoutViewModel(ShowViewSFromAddress),
                DstAddressVm = InitToAddressVm(),
                DstAddressVm2 = InitToAddressVm2(),
                RouteNotification = new LabelViewModel
                {
                    IsVisible = false
                },
                MyLocationViewModel = new ViewViewModel(async () => await TapMyLocationExecute())
            };
        }

        protected override AddressLayoutViewModel InitToAddressVm()
        {
            // On this screen the destination row's right button clears the destination through
            // RightToAddressExecute. It starts hidden until SetToAddressText finds a valid
            // destination.
            return new AddressLayoutViewModel(ShowViewSToAddress)
            {
                RightCommand = new DelegateCommand(RightToAddressExecute),
                IsVisibleRight = false
            };
        }

        protected override void InitBookingByRoute()
        {
            BookingByRoute = new BookingConfirmFragmentByRoute(this);
            Property.BookingButton = BookingByRoute.BookingButton;
        }

        protected override void InitBookingFragmentNavigate(BookingFragmentParam param)
        {
            // The flags are tested in order, so BackFromViewCar wins when both flags are set. With
            // neither flag, the start-loaded process is used.
            if (param.State.IsFlag(Storage.Constant.BookingFragmentByTrip.BackFromViewCar))
            {
                BookingFragmentProcessNone = new BookingConfirmProcessBackFromViewCar(this);
            }
            else if (param.State.IsFlag(Storage.Constant.BookingFragmentByTrip.BookAgainFromHistory))
            {
                BookingFragmentProcessNone = new BookingConfirmProcessBookAgainFromHistory(this);
            }
            else
            {
                BookingFragmentProcessNone = new BookingConfirmProcessStartLoaded(this);
            }
        }

        protected override void InitRightToLeftView()
        {
            // nothing
        }

        protected override void RenderFooterView()
        {
            // nothing
        }

        protected override void ShowViewSFromAddress()
        {
            BookingUtils.SearchFromAddress(async address =>
            {
                UpdateFromAddress(address);
                // A price is requested only when a valid destination already exists. A new pickup
                // alone does not trigger one.
                if (!ActiveBooked.IsValidDstAddress()) return;
                await CheckPriceAndSaleOffCode(PromotionActionType.CallFromApp, true);
            });
        }

        /// <summary>
        /// async void, so callers cannot await the price request. The order is text, then marker,
        /// then promotion reset, then a new price with isChangeAddress true.
        /// </summary>
        public override async void UpdateToAddress(BaAddress address)
        {
            Property.SetToAddressText(UiUtils.UpdateAddress(address));

            MapManager.DrawEndMarker((Address) address, address.Name, Property.DstAddressVm.Marker);
            ResetPromotionByUpdateToAddress();
            await CheckPriceAndSaleOffCode(PromotionActionType.CallFromApp, true);
        }

        /// <summary>
        /// A virtual hook, so a derived screen can keep the promotion when the destination changes.
        /// </summary>
        protected virtual void ResetPromotionByUpdateToAddress()
        {
            ActiveBooked.ResetPromotion();
        }

        public async Task CheckPriceAndSaleOffCode(PromotionActionType type = PromotionActionType.CallFromApp, bool isChangeAddress = false)
        {
            // When the centre marker still follows the map, it is replaced by a pin with
            // camera-idle locked and redrawn at the pickup before the request.
            if (CenterMarkerViewModel.IsMoveMap)
            {
                InitCenterMarker(false, true);
                CenterMarkerViewModel.DrawStartMarker(ActiveBooked.SrcAddress.Position);
            }

            await RequestPriceAndSaleOffCode(type, isChangeAddress);
        }

        public async Task RequestPriceAndSaleOffCode(PromotionActionType type, bool isChangeAddress = false)
        {
            // Sends the current promotion code, or null when there is no promotion store.
            var request = GetCheckPriceAndSaleOffCodeRequestV5(type, ActiveBooked.PromotionStore?.Code);
            var param = new PriceAndSaleOffCodeParam
            {
                IsWaitingDialog = true,
                IsChangeAddress = isChangeAddress,
                PromotionActionType = type,
                CallSuccess = b =>
                {
                    // A false result shows the "no polyline" toast and leaves the header as it is.
                    // A true result switches to the close header, which OnBackButtonPressed
                    // checks.
                    if (!b)
                    {
                        Toast.Show(Strings.BookPolylineNull);
                        return;
                    }

                    BookingPageViewModel.Header.SetCloseHeader();
                }
            };
            await ConfirmBookingProcess.CheckPriceAndSaleOffCode(param, request);
        }

        protected virtual CheckPriceAndSaleOffCodeRequestV5 GetCheckPriceAndSaleOffCodeRequestV5(PromotionActionType type = PromotionActionType.CallFromApp, string code = null)
        {
            return BookingUtils.GetCheckPriceAndSaleOffCodeRequestV5(type, code);
        }

        protected override void RightToAddressExecute()
        {
            // Returns the screen to destination selection. It clears the map and the destination,
            // shows the placeholder, reloads the vehicle type, and re-creates the centre marker
            // from config. It then restarts the start-loaded process and redraws the pickup.
            MapManager.Clear();
            ActiveBooked.ResetDstAddress();
            Property.SetToAddressText(Strings.BookSelectedAddressToBtn);
            ConfirmBookingProperty.ReLoadActiveVehicleTypeModel();
            InitCenterMarker(BookingConfig.IsMoveMap);
            InitBookingFragmentProcessStartLoaded();
            CenterMarkerViewModel.DrawStartMarker(ActiveBooked.SrcAddress.Position);
            CenterMarkerViewModel.MoveCenterCameraNotLoadSrcAddress(ActiveBooked.SrcAddress.Position); // not response of region change
        }

        public override bool OnBackButtonPressed()
        {
            // With the close header, back stays on this screen, goes back to destination
            // selection, and returns true to consume the press. Otherwise comment, promotion and
            // other-user data are cleared before the base handles back.
            if (BookingPageViewModel.Header.NavigationType == NavigationType.Close)
            {
                BookingByTheme.SetHeaderView();
                RightToAddressExecute();
            }
            else
            {
                ActiveBooked.ResetComment();
                ActiveBooked.ResetPromotion();
                ActiveBooked.ResetOtherUser();
                return base.OnBackButtonPressed();
            }

            return true;
        }

        public virtual async void ProcessBeforeWaitCar(ActionBookCarEnum carEnum)
        {
            // Only NoPrice triggers a new price request; every other value does nothing here.
            if (carEnum == ActionBookCarEnum.NoPrice)
                await CheckPriceAndSaleOffCode(PromotionActionType.CallFromApp, true);
        }

        public virtual bool IsValidateBookingTrip(Storage.Bo.ScheduleOrder t = null)
        {
            // Booking is refused, with the same toasts as AddDstAddress2, when a valid destination
            // and pickup pass MapUtils.IsBetweenLatLng. Without a valid destination, the check
            // passes.
            if (ActiveBooked.IsValidDstAddress() && MapUtils.IsBetweenLatLng(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng, ActiveBooked.DstAddress.Lat, ActiveBooked.DstAddress.Lng))
            {
                if (ActiveBooked.DstAddress2?.IsEmpty() == true)
                {
                    Toast.Show(Strings.FirstDestinationIsTheSameAsStartPoint);
                }
                else
                {
                    Toast.Show(Strings.ErrorSameRoute);
                }
                return false;
            }

            return true;
        }

        public void BookingTrip(Storage.Bo.ScheduleOrder t = null)
        {
            if(!IsValidateBookingTrip(t)) return;
            
            // Nearby-car realtime updates stop before the booking action starts.
            BookingProcess.StopNearCarRealtime();
            ConfirmBookingProcess.ActionBookCar(ProcessBeforeWaitCar);
        }

        protected override async Task<Xamarin.Forms.GoogleMaps.Position> TapMyLocationExecute()
        {
            var position = await base.TapMyLocationExecute();
            // After recentring, a new price is requested only if a destination is set. The base
            // result is returned unchanged.
            if (ActiveBooked.IsValidDstAddress()) await CheckPriceAndSaleOffCode(PromotionActionType.CallFromApp, true);

            return position;
        }
    }
}
