/*
 * Turns one HistoryModel into display strings and commands for a past-trip detail screen, and
 * rebuilds a ScheduleOrder from it so the same trip can be booked again in either direction.
 * UpdateParam must run before OnCreateView: it stores the page parameter and the model, then picks
 * a support helper. The order variant is used when the model carries an order trip, the plain
 * booking variant otherwise. That helper supplies the total fee, the contract or receipt link and
 * the order trip used for rebooking. OnCreateView then fills the bound properties and decides
 * whether rating and route viewing are offered.
 */
using Shared.Business.Components.Home.Main;
using Shared.Business.Form;
using Shared.Business.Models.Extender;
using Shared.Business.Resources;
using Shared.Business.Utilities;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Interface;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms.GoogleMaps;
using OrderTrip = Shared.Business.Storage.Bo.OrderTrip;
using Route = Shared.Business.Storage.Bo.Route;
using VehicleType = Shared.Business.Storage.Bo.VehicleType;
using ScheduleOrder = Shared.Business.Storage.Bo.ScheduleOrder;
using Shared.Business.Models;
using Shared.Business.Components.History.HistoryOrders;
using Shared.Business.Config;
using Shared.Business.Storage;
using Shared.Connect.Controller.ApiHistory;
using Xamarin.CommunityToolkit.Effects;
using Rg.Plugins.Popup.Pages;

namespace Shared.Business.Components.History
{
    /// <summary>
    /// Receives its page parameter and model through IUpdateParam; _bookingSupport stays null until
    /// UpdateParam runs, so OnCreateView and the rebooking commands depend on that call.
    /// </summary>
    public class HistoryDetailViewModel : ViewModel, IUpdateParam<HistoryPageParam, HistoryModel>
    {
        /// <summary>
        /// Session-wide booking state; NextHomeBookingPage may refresh it by location, so rebooking
        /// from history changes what the rest of the app sees as the active route, company and
        /// vehicle.
        /// </summary>
        protected ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

        public DelegateCommand CallCompanyCommand { set; get; }

        public DelegateCommand BookAgainCommand { set; get; }

        public DelegateCommand RateDriverCommand { set; get; }

        public DelegateCommand BookAgainAbCommand { set; get; }

        public DelegateCommand BookAgainBaCommand { set; get; }

        public DelegateCommand SearchBillCommand { set; get; }

        /// <summary>
        /// Its text, combining distance and total fee, is filled in GetHistoryDetail, and tapping
        /// it runs ShowFeeDetail.
        /// </summary>
        public LabelLabelViewModel FeeDetail { set; get; }

        private string _bookTimeStr;

        private string _fromAddressStr;

        private string _toAddressStr;

        private string _carTypeStr;

        private HistoryModel _history;

        private string _nameDriver;

        private string _carNoPlate;

        private string _phoneNumber;

        private string _imageDriver;

        private string _iconVehicle;

        private string _totalSecond;

        private bool _isBookAgain = false;

        private bool _isSuccess;

        private bool _isVisibleRating = false;

        private LabelViewModel _vatBill;

        private ViewViewModel _viewRoute;

        private LabelViewModel _orderTripViewModel;

        private HistoryDetailBookingSupport _bookingSupport;

        private LabelViewModel _contractFile;

        private string _imageVehicleType;

        public Action Rated { set; get; }

        public LabelViewModel VatBill
        {
            get => _vatBill;
            set
            {
                SetProperty(ref _vatBill, value, nameof(VatBill));
            }
        }

        public bool IsVisibleRating
        {
            get => _isVisibleRating;
            set => SetProperty(ref _isVisibleRating, value, nameof(IsVisibleRating));
        }

        public string CarTypeStr
        {
            get => _carTypeStr;
            set => SetProperty(ref _carTypeStr, value, nameof(CarTypeStr));
        }

        public string BookTimeStr
        {
            get => _bookTimeStr;
            set => SetProperty(ref _bookTimeStr, value, nameof(BookTimeStr));
        }

        public string FromAddressStr
        {
            get => _fromAddressStr;
            set => SetProperty(ref _fromAddressStr, value, nameof(FromAddressStr));
        }

        public string ToAddressStr
        {
            get => _toAddressStr;
            set => SetProperty(ref _toAddressStr, value, nameof(ToAddressStr));
        }

        public string NameDriver
        {
            get => _nameDriver;
            set => SetProperty(ref _nameDriver, value, nameof(NameDriver));
        }

        public string CarNoPlate
        {
            get => _carNoPlate;
            set => SetProperty(ref _carNoPlate, value, nameof(CarNoPlate));
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value, nameof(PhoneNumber));
        }

        public string ImageDriver
        {
            get => _imageDriver;
            set => SetProperty(ref _imageDriver, value, nameof(ImageDriver));
        }

        public string IconVehicle
        {
            get => _iconVehicle;
            set => SetProperty(ref _iconVehicle, value, nameof(IconVehicle));
        }

        public string TotalSecond
        {
            get => _totalSecond;
            set => SetProperty(ref _totalSecond, value, nameof(TotalSecond));
        }

        public HistoryModel History
        {
            get => _history; set => SetProperty(ref _history, value, nameof(History));
        }

        public bool IsBookAgain { get => _isBookAgain; set => SetProperty(ref _isBookAgain, value, nameof(IsBookAgain)); }

        public bool IsSuccess { get => _isSuccess; set => SetProperty(ref _isSuccess, value, nameof(IsSuccess)); }
        public ViewViewModel ViewRoute
        {
            get => _viewRoute;
            set
            {
                SetProperty(ref _viewRoute, value, nameof(ViewRoute));
            }
        }

        public string ImageVehicleType
        {
            get => _imageVehicleType;
            set => SetProperty(ref _imageVehicleType, value, nameof(ImageVehicleType));
        }

        public LabelViewModel OrderTripViewModel { get => _orderTripViewModel; set => SetProperty(ref _orderTripViewModel, value, nameof(OrderTripViewModel)); }
        public LabelViewModel ContractFile { get => _contractFile; set => SetProperty(ref _contractFile, value, nameof(ContractFile)); }
        /// <summary>
        /// May be null; NextHomeBookingPage only uses its BookAgain callback when both the
        /// parameter and the callback are set.
        /// </summary>
        public HistoryPageParam Param { set; get; }

        /// <summary>
        /// Read once here and also used by the nested support classes for contract-link visibility.
        /// </summary>
        private HistoryConfig _historyConfig;

        public HistoryDetailViewModel()
        {
            CallCompanyCommand = new DelegateCommand(CallCompany);
            RateDriverCommand = new DelegateCommand(RateDriver);
            BookAgainCommand = new DelegateCommand(BookAgain);
            BookAgainAbCommand = new DelegateCommand(BookAgainAb);
            BookAgainBaCommand = new DelegateCommand(BookAgainBa);
            SearchBillCommand = new DelegateCommand(SearchBill);
            // Starts hidden; only HistoryDetailOrderSupport makes it visible and gives it a
            // command, so plain bookings never show it.
            OrderTripViewModel = new LabelViewModel { IsVisible = false };
            _historyConfig = ConfigParam.GetHistoryConfig();

            // Shown only when the bill-VAT config flag is on; tapping it copies the invoice code.
            VatBill = new LabelViewModel(CopyBillCode)
            {
                IsVisible = ConfigParam.GetBoolean("ENABLE_BILL_VAT")
            };

            // Visibility here reflects only the config flag; OnCreateView later also requires a
            // non-empty tracking log.
            ViewRoute = new ViewViewModel(OnViewRoute)
            {
                IsVisible = ConfigParam.GetBoolean("MODULE_REVIEW_TRACKING_LOG")
            };

            FeeDetail = new LabelLabelViewModel(ShowFeeDetail);
        }

        public void UpdateParam(HistoryPageParam t, HistoryModel value)
        {
            Param = t;
            History = value;
            // The order variant is chosen only when HistoryOrderTrip is present, which lets that
            // variant dereference HistoryParserOrder without null checks.
            _bookingSupport = (_history.HistoryParserOrder?.HistoryOrderTrip != null) ? new HistoryDetailOrderSupport(this) : new HistoryDetailBookingSupport(this);
            // Runs after History is assigned because the contract link's tap action reads
            // History.BookCode and History.UserNote.
            _bookingSupport.InitElectContract();
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            // Any exception is only written to the console, and steps after the failing one are
            // skipped, so a throw in GetHistoryDetail leaves rating and route visibility at their
            // constructor values.
            try
            {
                GetHistoryDetail();
                CheckValidRating();
                // The route button needs both the config flag and a tracking log.
                ViewRoute.IsVisible = ViewRoute.IsVisible && !string.IsNullOrEmpty(History.TrackingLog);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private void GetHistoryDetail()
        {
            FromAddressStr = History.FromAddress;
            ToAddressStr = History.ToAddress;
            CarTypeStr = Shared.Core.Resources.Strings.GetDefaultString(History.CartypeVi, History.CartypeEn);
            ImageVehicleType = History.CartypeId.GetIconBySeatNumber();

            // Fee is shown when config allows prices or when the trip has a positive transport
            // fee.
            FeeDetail.IsVisible = _historyConfig.IsPrice || History.TransportFee > 0;
            if (FeeDetail.IsVisible)
            {
                // With Distance greater than 0 the text is the formatted distance, a dash, then
                // the money; otherwise only the money. The total comes from the support helper, so
                // orders and bookings are summed differently.
                FeeDetail.Text = History.Distance > 0 ? History.Distance.FormatDistance() + " - " + Utils.FormatVndMoney(_bookingSupport.GetTotalFee()) : Utils.FormatVndMoney(_bookingSupport.GetTotalFee());
            }
            BookTimeStr = UiUtils.ConvertLongToDate(History.BookTime, "dd/MM/yyyy - HH:mm");
            // The company name is appended only when it is not blank.
            NameDriver = !string.IsNullOrWhiteSpace(History.CompanyName) ?
                History.NameDriver + " - " + History.CompanyName : History.NameDriver;

            CarNoPlate = History.CarNo + " - " + History.Plate;
            PhoneNumber = History.PhoneNumber;
            ImageDriver = History.ImageLink;

            // Looks up the history's car type in the active route's vehicle types; when no route,
            // no list or no match is found, the generic icon is used.
            VehicleType vehicleType = SessionStore.ActiveBooked.Route?.VehicleTypes?.FirstOrDefault(c => c.VehicleId == History.CartypeId);
            IconVehicle = vehicleType == null ? Images.IcTypeAll : vehicleType.GetIconSource(Images.IcTypeAll);
            // Only the largest non-zero unit is shown: 3000 gives 3000/1440 = 2 with the day
            // label; 90 gives 0 days, 90/60 = 1 with the hour label; 45 falls through to 45 with
            // the minute label.
            int time1day = History.TotalSecond / 1440;
            int timeHour = History.TotalSecond / 60;
            int timeMinute = History.TotalSecond;
            if (time1day > 0)
            {
                TotalSecond = string.Format(Strings.HistoryBookTotalTime, time1day , Strings.HistoryAddressDate);
            }
            else if (timeHour > 0)
            {
                TotalSecond = string.Format(Strings.HistoryBookTotalTime, timeHour , Strings.BookScheduleHour);
            }
            else
            {
                TotalSecond = string.Format(Strings.HistoryBookTotalTime, timeMinute , Strings.BookScheduleMinute);
            }
            // Status 1 is the only value treated as success here and in CheckValidRating.
            IsSuccess = History.Status == 1;

            // Formatted even when EInvoiceInfo is empty; the copy and search actions check for
            // that case themselves.
            VatBill.Text = string.Format(Strings.PassengerBillVat, History.EInvoiceInfo);

        }

        private void CallCompany()
        {
            PageMap.ShowCallPopup(null);
        }

        private async void RateDriver()
        {
            // The callback hides the rating button once the popup calls it, so the same trip is
            // not offered for rating again on this screen.
            await RateDriverPopup.Show(History, () =>
            {
                IsVisibleRating = false;
            });
        }

        /// <summary>
        /// The rating button appears only when all three checks pass: the feedback-later flag is
        /// on, the trip succeeded and the model allows rating.
        /// </summary>
        private void CheckValidRating()
        {
            if (!ConfigParam.GetBoolean("ENABLE_FEED_BACK_LATER"))
            {
                return;
            }

            if (History.Status != 1)
            {
                return;
            }

            if (!History.IsEnableRate)
            {
                return;
            }

            IsVisibleRating = true;
        }

        private void BookAgain()
        {
            // When IsOrigin reports the destination coordinates as origin, there is no usable
            // return leg, so it books forward directly instead of raising IsBookAgain.
            if (_history.ToLatCoordinate.IsOrigin(_history.ToLongCoordinate))
            {
                BookAgainAb();
                return;
            }

            IsBookAgain = true;
        }

        /// <summary>
        /// Keeps the original direction: history's from-point becomes the source and to-point the
        /// destination.
        /// </summary>
        private void BookAgainAb()
        {
            ScheduleOrder scheduleOrder = new ScheduleOrder()
            {
                SrcAddress = new BaAddress()
                {
                    Lat = _history.FromLatCoordinate,
                    Lng = _history.FromLongCoordinate,
                    Name = _history.FromName,
                    FormattedAddress = _history.FromAddress
                },
                DstAddress = new BaAddress()
                {
                    Lat = _history.ToLatCoordinate,
                    Lng = _history.ToLongCoordinate,
                    Name = _history.ToName,
                    FormattedAddress = _history.ToAddress
                },
            };

            NextHomeBookingPage(scheduleOrder);
        }

        /// <summary>
        /// Same as BookAgainAb with source and destination swapped, giving the return trip.
        /// </summary>
        private void BookAgainBa()
        {
            ScheduleOrder scheduleOrder = new ScheduleOrder()
            {
                SrcAddress = new BaAddress()
                {
                    Lat = _history.ToLatCoordinate,
                    Lng = _history.ToLongCoordinate,
                    Name = _history.ToName,
                    FormattedAddress = _history.ToAddress
                },
                DstAddress = new BaAddress()
                {
                    Lat = _history.FromLatCoordinate,
                    Lng = _history.FromLongCoordinate,
                    Name = _history.FromName,
                    FormattedAddress = _history.FromAddress
                },
            };

            NextHomeBookingPage(scheduleOrder);
        }

        private async void NextHomeBookingPage(ScheduleOrder scheduleOrder)
        {
            // If any of vehicle type, company or route is missing, the shared store is refilled
            // from the new source coordinates before the ids are read.
            if (ActiveBooked.VehicleType == null || ActiveBooked.Company == null || ActiveBooked.Route == null)
            {
                ActiveBooked.UpdateFullByLocation(scheduleOrder.SrcAddress.Lat, scheduleOrder.SrcAddress.Lng);
            }

            // Ids that are still missing after the refresh fall back to 0 instead of throwing.
            scheduleOrder.VehicleId = ActiveBooked.VehicleType?.VehicleId ?? 0;
            scheduleOrder.CompanyId = ActiveBooked.Company?.CompanyKey ?? 0;
            scheduleOrder.RouteId = ActiveBooked.Route?.RouteId ?? 0;
            scheduleOrder.LandmarkId = ActiveBooked.ActiveRegion?.LandmarkId ?? 0;
            // Null for plain bookings; for order history it is the order converted back by
            // HistoryUtils.
            scheduleOrder.OrderTrip = _bookingSupport.GetOrderTrip();

            // A caller-supplied BookAgain callback takes priority; otherwise the dashboard booking
            // flow is used.
            if (Param != null && Param.BookAgain != null)
            {
                Param.BookAgain(scheduleOrder);
            }
            else
            {
                BookingUtils.BookAgainFromHistoryOfDashboard(scheduleOrder);
            }
        }

        private void ShowFeeDetail()
        {
            PageMap.ShowPaymentPriceModalByHistory(History);
        }

        private void SearchBill()
        {
            // Nothing happens when there is no invoice code, whether it is null, empty or equal to
            // Strings.Empty.
            if (string.IsNullOrEmpty(History.EInvoiceInfo) || History.EInvoiceInfo.Equals(Strings.Empty))
            {
                return;
            }
            PageMap.Next(new WebViewPage(new WebViewPageParams
            {
                Title = Strings.BillVatTitle,
                Header = Strings.BillVatTitle,
                WebUrl = ConfigParam.GetTaxBillConfig().SearchLink
            }));
        }

        #region HistoryDetailBookingSupport

        /// <summary>
        /// Holds the behavior that differs between plain bookings and delivery orders, reading the
        /// model through the owning view model, so it always sees the current History.
        /// </summary>
        private class HistoryDetailBookingSupport
        {
            protected HistoryDetailViewModel ViewModel { set; get; }

            protected HistoryModel History => ViewModel.History;

            public HistoryDetailBookingSupport(HistoryDetailViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public virtual async void ShowFeeDetail()
            {
                HistoryUtils.ShowFeeDetail(History);
            }

            public virtual int GetTotalFee()
            {
                // Discount reduces only transport and waiting fees and cannot go below zero:
                // 100000 + 20000 - 150000 = -30000 becomes 0, then an AdditionFee of 10000 gives
                // 10000.
                int totalMoney = History.TransportFee + History.WaitingFee - History.Discount;
                if (totalMoney < 0)
                {
                    totalMoney = 0;
                }
                // The addition fee is added after clamping, so it is never reduced by the
                // discount.
                totalMoney += History.AdditionFee;
                return totalMoney;
            }

            public virtual void InitElectContract()
            {
                ViewModel.ContractFile = new LabelViewModel(() => {
                    var webPageParams = new WebViewPageParams();
                    webPageParams.Title = Strings.PassengerElectronicContact;
                    webPageParams.Header = Strings.PassengerElectronicContact;
                    // The URL is built from a format string filled with the admin value, the
                    // current time in milliseconds, the book code and the user note, so each tap
                    // produces a fresh timestamp.
                    webPageParams.WebUrl = string.Format(PageMap.NavigationNextPage.ElectronicContactLink,
                        SessionStore.Net.Admin, DateTime.Now.CurrentMillis(), History.BookCode, History.UserNote);
                    PageMap.ShowWebView(webPageParams);
                })
                {
                    // The nested class can read the outer private field; the link shows only when
                    // the history config enables contracts.
                    IsVisible = ViewModel._historyConfig.IsContract,
                    Text = Strings.PassengerElectronicContact,
                };
            }

            public virtual OrderTrip GetOrderTrip()
            {
                // Plain bookings carry no order trip into the rebooked ScheduleOrder.
                return null;
            }
        }

        #endregion HistoryDetailBookingSupport

        #region HistoryDetailOrderSupport

        /// <summary>
        /// Used only when the history holds an order trip, and it overrides the fee total, the
        /// receipt link and the order conversion.
        /// </summary>
        private class HistoryDetailOrderSupport : HistoryDetailBookingSupport
        {
            /// <summary>
            /// Neither property checks for null; both rely on UpdateParam having chosen this class
            /// only when HistoryOrderTrip exists.
            /// </summary>
            protected HistoryParserOrder HistoryParserOrder => ViewModel.History.HistoryParserOrder;

            protected HistoryOrderTrip HistoryOrderTrip => HistoryParserOrder.HistoryOrderTrip;

            public HistoryDetailOrderSupport(HistoryDetailViewModel viewModel) : base(viewModel)
            {
                // The base constructor has already stored the view model, so these lines can reach
                // OrderTripViewModel, which the view model's constructor created.
                ViewModel.OrderTripViewModel.IsVisible = true;
                ViewModel.OrderTripViewModel.CommandExecute = () =>
                {
                    LfPopupPage.Show(new HistoryOrderDetailPopup(new OrderDetailParam
                    {
                        HistoryParserOrder = History.HistoryParserOrder
                    }));
                };
            }

            public override void ShowFeeDetail()
            {
                HistoryUtils.ShowPriceDetailHistory(HistoryOrderTrip, ViewModel.History.Discount);
            }

            /// <summary>
            /// Fee total comes from the order trip and the history discount instead of the base
            /// transport, waiting and addition fields.
            /// </summary>
            public override int GetTotalFee()
            {
                return HistoryUtils.GetOrderHistoryTotalMoney(HistoryOrderTrip, ViewModel.History.Discount);
            }

            public override void InitElectContract()
            {
                ViewModel.ContractFile = new LabelViewModel(() => {
                    var webPageParams = new WebViewPageParams();
                    webPageParams.Title = Strings.DeliveryPaymentReceipt;
                    webPageParams.Header = Strings.DeliveryPaymentReceipt;
                    // Same URL arguments as the base contract link, but the format comes from
                    // ConfigSystem's delivery receipt link.
                    webPageParams.WebUrl = string.Format(ConfigSystem.DeliveryPaymentReceiptLink,
                        SessionStore.Net.Admin, DateTime.Now.CurrentMillis(), History.BookCode, History.UserNote);
                    PageMap.ShowWebView(webPageParams);
                })
                {
                    IsVisible = ViewModel._historyConfig.IsContract,
                    Text = Strings.DeliveryPaymentReceipt
                };
            }

            public override OrderTrip GetOrderTrip()
            {
                // Converts the stored order back into an OrderTrip, so rebooking repeats the
                // delivery details.
                return HistoryUtils.ConvertHistoryToOrder(HistoryParserOrder);
            }
        }

        #endregion HistoryDetailOrderSupport 

        private void OnViewRoute()
        {
            Position srcPos = new Position(History.FromLatCoordinate, History.FromLongCoordinate);
            Position dstPos = new Position(History.ToLatCoordinate, History.ToLongCoordinate);
            // The route page opens only with a tracking log and with neither endpoint at origin;
            // otherwise a multi-line toast explains instead.
            if (!string.IsNullOrEmpty(History.TrackingLog) && !srcPos.IsOrigin() && !dstPos.IsOrigin())
            {
                TrackingLogModel trackingLogModel = new TrackingLogModel(srcPos, dstPos, History.TrackingLog);
                PageMap.Next(new RouteTripDetail(trackingLogModel));
            }
            else
                Toast.Show(Strings.RouteTripDetailInfo, ToastDuration.MultipleLine);
        }

        private async void CopyBillCode()
        {
            // Same empty-invoice check as SearchBill, but here the user gets a toast instead of
            // silence.
            if (string.IsNullOrEmpty(History.EInvoiceInfo) || History.EInvoiceInfo.Equals(Strings.Empty))
            {
                Toast.Show(Strings.BillVatNotExit);
                return;
            }
            // The success toast appears only after the clipboard write completes; as an async void
            // method, an exception from the write is not returned to any caller.
            await Clipboard.SetTextAsync(History.EInvoiceInfo);
            Toast.Show(Strings.CopyToClipboard);
        }
    }
}
