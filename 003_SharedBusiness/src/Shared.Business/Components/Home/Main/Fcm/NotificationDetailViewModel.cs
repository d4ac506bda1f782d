/*
 * Shows the detail of a finished ride and turns incoming push notifications into page navigation
 * or local booking-schedule updates. NotificationDetailViewModel is driven by Reload. It fetches
 * the user's bookings from the last three days and keeps the one whose code matches in History. It
 * then derives every display string and visibility flag from History. Every command except
 * CallCompany reads History, so those commands expect Reload to have found a booking first.
 * NotificationRecvUtils listens to the notification manager and reads a numeric type and a JSON
 * payload from the message data. On the UI thread it either updates the stored book schedule (app
 * in foreground) or opens a detail page (notification tapped), and a DoneTrip notification opens
 * NotificationDetailPage with the booking id.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Models.Extender;
using Shared.Business.Utilities;
using ToastDuration = Shared.Core.Constant.ToastDuration;

namespace Shared.Business.Components.Home.Main.Fcm
{
    using System;
    using System.Threading.Tasks;
    using Xamarin.Forms.Xaml;
    using Core.Widget;
 using Core.MVVM;
 using Core.Utilities;
 using Connect.Http;
 using Connect.Http.ApiHistory;
 using Core.Extender;
 using Core.Log;
 using Core.Dialog;
 using Form;
 using History;
 using Branch;
 using Config;
 using Promotion;
 using Resources;
 using Storage;
 using Storage.Bo;
 using Storage.Constant;
 using Storage.Dao;
 using Branch.Delivery;
 using Xamarin.Essentials;
 using Xamarin.Forms;
 using Xamarin.Forms.GoogleMaps;

    public partial class NotificationDetailPage : LfContentPage
    {
        /// <summary>
        /// Builds the page's visual tree by loading the XAML resource registered for the
        /// NotificationDetailPage type.
        /// </summary>
        private void __InitComponentRuntime()
        {
            this.LoadFromXaml(typeof(NotificationDetailPage));
        }
    }

    /// <summary>
    /// Backs the ride-detail page. It holds one HistoryModel and exposes bindable strings, flags
    /// and commands derived from it. Every bindable property goes through SetProperty.
    /// </summary>
    public class NotificationDetailViewModel : WaitViewViewModel
    {  
        public DelegateCommand CallCompanyCommand { get; set; }
        
        public DelegateCommand RateDriverCommand { get; set; }
        
        public DelegateCommand ShowFeeDetailCommand { get; set; }
        
        public DelegateCommand ElectContractCommand { get; set; }
        
        public DelegateCommand CopyBillCodeCommand { get; set; }
        
        public DelegateCommand SearchBillCommand { get; set; }
        
        public DelegateCommand ViewRouteCommand { get; set; }

        private string _fromAddressStr;
        private string _toAddressStr;
        private string _carTypeStr;
        private string _discountStr;
        private string _vatBill;

        /// <summary>
        /// Invoice line built in GetHistoryDetail by inserting History.EInvoiceInfo into the
        /// PassengerBillVat format string.
        /// </summary>
        public string VatBill
        {
            get => _vatBill;
            set => SetProperty(ref _vatBill, value);
        }

        private bool _isVisibleRating;


        /// <summary>
        /// Shows the rate-driver entry. Only CheckValidRating sets it to true, and the rating
        /// popup's callback sets it back to false.
        /// </summary>
        public bool IsVisibleRating
        {
            get => _isVisibleRating;
            set => SetProperty(ref _isVisibleRating, value);
        }

        /// <summary>
        /// Holds the formatted amount payable after the discount, clamped at zero; see
        /// GetHistoryDetail for the arithmetic.
        /// </summary>
        public string DiscountStr
        {
            get => _discountStr;
            set => SetProperty(ref _discountStr, value);
        }

        /// <summary>
        /// Vehicle type text in the session language: CartypeEn when SessionStore.IsEn, otherwise
        /// CartypeVi.
        /// </summary>
        public string CarTypeStr
        {
            get => _carTypeStr;
            set => SetProperty(ref _carTypeStr, value);
        }

        public string FromAddressStr
        {
            get => _fromAddressStr;
            set => SetProperty(ref _fromAddressStr, value);
        }

        public string ToAddressStr
        {
            get => _toAddressStr;
            set => SetProperty(ref _toAddressStr, value);
        }
        
        private HistoryModel _history;
        private string _nameDriver;
        private string _carNoPlate;
        private string _phoneNumber;
        private string _imageDriver;
        private string _iconVehicle;
        private string _totalSecond;
        private bool _isSuccess;

        public string NameDriver
        {
            get => _nameDriver;
            set => SetProperty(ref _nameDriver, value);
        }

        public string CarNoPlate
        {
            get => _carNoPlate;
            set => SetProperty(ref _carNoPlate, value);
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        public string ImageDriver
        {
            get => _imageDriver;
            set => SetProperty(ref _imageDriver, value);
        }
        
        public string IconVehicle
        {
            get => _iconVehicle;
            set => SetProperty(ref _iconVehicle, value);
        }
        
        /// <summary>
        /// Formatted duration text rather than a raw number; GetHistoryDetail picks the unit.
        /// </summary>
        public string TotalSecond
        {
            get => _totalSecond;
            set => SetProperty(ref _totalSecond, value);
        }
        
        public bool IsSuccess
        {
            get => _isSuccess;
            set => SetProperty(ref _isSuccess, value);
        }
        
        public Action Rated { get; set; }
        
        /// <summary>
        /// The booking being shown. It is set only after a matching record is found in
        /// GetListBookHistories, and UpdateView and the commands read it from then on.
        /// </summary>
        public HistoryModel History
        {
            get => _history;
            set => SetProperty(ref _history, value);
        }

        /// <summary>
        /// The route button stays hidden unless the MODULE_REVIEW_TRACKING_LOG flag is on and the
        /// booking has a tracking log.
        /// </summary>
        private bool _isVisibleRoute = false;
        /// <summary>
        /// Starts visible, and UpdateView overwrites it with the history config's IsContract.
        /// </summary>
        private bool _isVisibleContract = true;
        /// <summary>
        /// Only ever set to true, when ENABLE_BILL_VAT is on; nothing in this class sets it back to
        /// false.
        /// </summary>
        private bool _isVisibleBillVat;
        
        public bool IsVisibleRoute
        {
            get => _isVisibleRoute;
            set => SetProperty(ref _isVisibleRoute, value);
        }
        
        public bool IsVisibleContract
        {
            get => _isVisibleContract;
            set => SetProperty(ref _isVisibleContract, value);
        }

        public bool IsVisibleBillVat
        {
            get => _isVisibleBillVat;
            set => SetProperty(ref _isVisibleBillVat, value);
        }

        /// <summary>
        /// Wires each bindable command to its private handler. No data is loaded here, so Reload
        /// must run before the History-based commands are used.
        /// </summary>
        public NotificationDetailViewModel()
        {
            CallCompanyCommand = new DelegateCommand(CallCompany, 500);
            RateDriverCommand = new DelegateCommand(RateDriver, 500);
            ShowFeeDetailCommand = new DelegateCommand(ShowFeeDetail, 500);
            ElectContractCommand = new DelegateCommand(ShowElectContract, 500);
            CopyBillCodeCommand = new DelegateCommand(CopyBillCode, 500);
            SearchBillCommand = new DelegateCommand(SearchBill, 500);
            ViewRouteCommand = new DelegateCommand(OnViewRoute, 500);
        }

        /// <summary>
        /// Public entry for loading a booking by its code. The loader is async void, so Reload
        /// returns before any data arrives and the caller cannot observe failures.
        /// </summary>
        public void Reload(string bookCode)
        {
            GetListBookHistories(bookCode);
        }

        private async void GetListBookHistories(string bookCode)
        {
            // Without a network connection no request is sent, and the bound properties keep their
            // previous values.
            if (!IsNetConnected())
            {
                new WaitViewViewModel().SetNotNetwork();
                return;
            }

            // Requests the bookings made within the last three days using the stored user
            // credentials. An empty history list counts as an error, so the not-booking message is
            // set and the completion handler does not run.
            await new OnlineHistoryV2Controller().OnSubscribe(new HistoryRequest
                {
                    PhoneNumber = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    RecentBookTime = UiUtils.GetLongFromDateTime(DateTime.Now.AddDays(-3)),
                    UpdateIDs = new List<string>(),
                    DeleteIDs = new List<string>()
                })
                .IsError(response => response.Histories.Count == 0)
                .OnError((i, response) => { SetError(Strings.NotificationDetailNotBooking); })
                .OnComplete(async response =>
                {
                    // The match ignores case under the current culture. A blank bookCode skips
                    // matching and goes straight to the old-booking path.
                    if (!string.IsNullOrWhiteSpace(bookCode))
                    {
                        var value = response.Histories.FirstOrDefault(model =>
                            model.BookCode.Equals(bookCode, StringComparison.CurrentCultureIgnoreCase));
                        if (value != null)
                        {
                            // History must be assigned before UpdateView, because UpdateView reads
                            // it throughout.
                            SetSuccess();
                            History = new HistoryModel(value);
                            UpdateView();
                            return;
                        }
                    }

                    // When nothing in the three-day window matches, the app leaves this page and
                    // then shows a dialog whose accept button opens the history list.
                    PageMap.Back();

                    await PairDialog.Get().SetMessage(Strings.NotificationDetailOldBooking)
                        .SetAcceptLabel(Strings.HistoryTitle)
                        .SetAcceptAction((popup) => { PageMap.ShowHistoryPage(null); })
                        .Show();
                });
        }

        /// <summary>
        /// Fills the display fields from History, then applies the config-driven visibility flags.
        /// Any exception is written to the console and swallowed, so a failure part-way leaves the
        /// later fields at their previous values.
        /// </summary>
        private void UpdateView()
        {
            try
            {
                GetHistoryDetail();
                CheckValidRating();

                // When this flag is off, IsVisibleRoute keeps its earlier value, which is false on
                // a fresh view model.
                if (ConfigParam.GetBoolean("MODULE_REVIEW_TRACKING_LOG"))
                {
                    IsVisibleRoute = !string.IsNullOrEmpty(History.TrackingLog);
                }

                IsVisibleContract = ConfigParam.GetHistoryConfig().IsContract;

                if (ConfigParam.GetBoolean("ENABLE_BILL_VAT"))
                {
                    IsVisibleBillVat = true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        private void GetHistoryDetail()
        {
            FromAddressStr = History.FromAddress;
            ToAddressStr = History.ToAddress;
            CarTypeStr = SessionStore.IsEn ? History.CartypeEn : History.CartypeVi;
            // Amount payable. For example, transport 50000 + waiting 5000 + addition 0 - discount
            // 70000 = -15000, which is clamped to 0 before VND formatting.
            var discount = History.AdditionFee + History.TransportFee + History.WaitingFee - History.Discount;
            if (discount < 0)
            {
                discount = 0;
            }

            DiscountStr = Utils.FormatVndMoney(discount);
            NameDriver = History.NameDriver;
            // Shown as "CarNo - Plate".
            CarNoPlate = $"{History.CarNo} - {History.Plate}";
            PhoneNumber = History.PhoneNumber;
            ImageDriver = History.ImageLink;

            // Looks up the booking's CartypeId in the active booking route's vehicle list. If the
            // route or the list is null, or no VehicleId matches, the generic IcTypeAll icon is
            // used.
            var vehicleType = SessionStore.ActiveBooked.Route?.VehicleTypes?.FirstOrDefault(c => c.VehicleId == History.CartypeId);
            if (vehicleType != null)
            {
                IconVehicle = BookingUtils.GetIconSource(vehicleType, Images.IcTypeAll);
            }
            else
            {
                IconVehicle = Images.IcTypeAll;
            }
            
            // The divisors treat TotalSecond as minutes: 1440 per day and 60 per hour. The first
            // non-zero quotient chooses the unit. With an integer value of 90 that is hourTotal 1
            // with the hour label, 3000 gives 2 days, and 45 stays as 45 minutes.
            var dayTotal = History.TotalSecond / (24 * 60);
            var hourTotal = History.TotalSecond / 60;
            var minuteTotal = History.TotalSecond;

            if (dayTotal > 0)
            {
                TotalSecond = string.Format(Strings.HistoryBookTotalTime, dayTotal, Strings.HistoryAddressDate);
            }
            else if (hourTotal > 0)
            {
                TotalSecond = string.Format(Strings.HistoryBookTotalTime, hourTotal, Strings.BookScheduleHour);
            }
            else
            {
                TotalSecond = string.Format(Strings.HistoryBookTotalTime, minuteTotal, Strings.BookScheduleMinute);
            }

            // True only when Status equals RideStatus.Success.
            IsSuccess = History.Status == (int) RideStatus.Success;

            VatBill = string.Format(Strings.PassengerBillVat, History.EInvoiceInfo);
        }

        private void CallCompany()
        {
            PageMap.ShowCallPopup();
        }

        /// <summary>
        /// Opens the rating popup for this booking; its callback hides the rating entry afterwards.
        /// </summary>
        private async void RateDriver()
        {
            await RateDriverPopup.Show(History, () => { IsVisibleRating = false; });
        }

        /// <summary>
        /// Shows the rating entry only when all three checks pass: ENABLE_FEED_BACK_LATER is on,
        /// the ride succeeded, and the booking allows rating. A failing check returns without
        /// touching IsVisibleRating, so it is never set false here.
        /// </summary>
        private void CheckValidRating()
        {
            if (!ConfigParam.GetBoolean("ENABLE_FEED_BACK_LATER"))
            {
                return;
            }

            if (History.Status != (int) RideStatus.Success)
            {
                return;
            }

            if (!History.IsEnableRate)
            {
                return;
            }

            IsVisibleRating = true;
        }

        /// <summary>
        /// Formats each fee separately and computes the total with the same clamp-at-zero rule used
        /// for DiscountStr, then passes all five strings to the fee popup.
        /// </summary>
        private async void ShowFeeDetail()
        {
            var transportFee = Utils.FormatVndMoney(History.TransportFee);
            var waitFee = Utils.FormatVndMoney(History.WaitingFee);
            var additionalFee = Utils.FormatVndMoney(History.AdditionFee);
            var promotionFee = Utils.FormatVndMoney(History.Discount);
            var finalFee = History.TransportFee + History.WaitingFee + History.AdditionFee - History.Discount;
            if (finalFee < 0)
            {
                finalFee = 0;
            }
            var totalMoney = Utils.FormatVndMoney(finalFee);

            await FeePopup.Show(transportFee, waitFee, additionalFee, promotionFee, totalMoney);
        }

        private void ShowElectContract()
        {
            // Fills the ElectronicContactLink format with the admin value, the current time in
            // milliseconds, the book code and the user note, in that order.
            var param = new WebViewPageParams
            {
                Title = Strings.PassengerElectronicContact,
                Header = Strings.PassengerElectronicContact,
                WebUrl = string.Format(PageMap.NavigationNextPage.ElectronicContactLink, SessionStore.Net.Admin, DateTime.Now.CurrentMillis(),
                    History.BookCode, History.UserNote)
            };
            PageMap.Next(new WebViewPage(param));
        }

        private void SearchBill()
        {
            // Does nothing when the invoice info is null, empty or equal to Strings.Empty.
            if (string.IsNullOrEmpty(History.EInvoiceInfo) || History.EInvoiceInfo.Equals(Strings.Empty))
            {
                return;
            }

            // Opens the configured tax-bill search link as it stands; the invoice code is not
            // added to the URL.
            var config = ConfigParam.GetTaxBillConfig();
            var webUrl = config.SearchLink;
            var param = new WebViewPageParams
            {
                Title = Strings.BillVatTitle,
                Header = Strings.BillVatTitle,
                WebUrl = webUrl
            };
            PageMap.Next(new WebViewPage(param));
        }

        private void OnViewRoute()
        {
            var departZone = new Position(History.FromLatCoordinate, History.FromLongCoordinate);
            var destinationZone = new Position(History.ToLatCoordinate, History.ToLongCoordinate);
            // The route page needs a tracking log and both endpoints away from the origin
            // position. Otherwise the RouteTripDetailInfo toast is shown instead.
            if (!string.IsNullOrEmpty(History.TrackingLog) &&
                !departZone.IsOrigin() && !destinationZone.IsOrigin())
            {
                var param = new TrackingLogModel(departZone, destinationZone, History.TrackingLog);
                PageMap.Next(new RouteTripDetail(param));
                return;
            }

            Core.Dialog.Toast.Show(Strings.RouteTripDetailInfo, ToastDuration.Long);
        }

        private async void CopyBillCode()
        {
            // Same guard as SearchBill: empty invoice info or Strings.Empty means there is nothing
            // to copy.
            if (string.IsNullOrEmpty(History.EInvoiceInfo) || History.EInvoiceInfo.Equals(Strings.Empty))
            {
                return;
            }
            // The toast appears only after the clipboard write completes.
            await Clipboard.SetTextAsync(History.EInvoiceInfo);
            Core.Dialog.Toast.Show(Strings.CopyToClipboard, ToastDuration.Long);
        }
    }

    /// <summary>
    /// Receives push notifications and turns their data into actions. The event handler calls Load,
    /// and other callers can call Load directly with isLoad and a callback to take over sender-fee
    /// handling instead of the default navigation.
    /// </summary>
    public static class NotificationRecvUtils
    {
        public static void Start()
        {
            Logger.Debug("NotificationRecvUtils Start >>>>>");
            // Removing the handler before adding it keeps exactly one subscription even when Start
            // is called repeatedly.
            Core.FcmApns.NotificationManager.Current.NotificationReceived -= NotificationReceived;
            Core.FcmApns.NotificationManager.Current.NotificationReceived += NotificationReceived;
        }

        private static void NotificationReceived(object sender, EventArgs eventArgs)
        {
            // Direct cast: an EventArgs of any other type throws InvalidCastException.
            var args = (Core.FcmApns.NotificationEventArgs)eventArgs;
            Load(args);
        }

        /// <summary>
        /// Deserializes the "datas" entry into a DataOptionModel. Returns null when the data
        /// dictionary is null or empty or the entry is blank. Malformed JSON is not caught here, so
        /// the deserializer's exception reaches the caller.
        /// </summary>
        private static DataOptionModel GetDataOptionModel(Core.FcmApns.NotificationEventArgs args)
        {
            if (args?.Data == null || args.Data.Count == 0)
            {
                return null;
            }

            var moreInfo = args.Data.TryGet("datas");
            if (!string.IsNullOrWhiteSpace(moreInfo))
            {
                return Newtonsoft.Json.JsonConvert.DeserializeObject<DataOptionModel>(moreInfo);
            }

            return null;
        }

        /// <summary>
        /// Reads the "type" entry as an integer and casts it to NotificationType. A value outside
        /// the handled cases passes the cast but then matches nothing in the dispatch methods.
        /// </summary>
        private static NotificationType GetNotificationType(Core.FcmApns.NotificationEventArgs args)
        {
            if (args?.Data == null || args.Data.Count == 0)
            {
                return NotificationType.None;
            }

            var moreInfo = args.Data.TryGet("type");
            if (!string.IsNullOrWhiteSpace(moreInfo))
            {
                return (NotificationType)moreInfo.ParseInt();
            }

            return NotificationType.None;
        }

        /// <summary>
        /// Both a type and a payload are required; otherwise the notification is dropped without
        /// any action.
        /// </summary>
        public static void Load(Core.FcmApns.NotificationEventArgs args, bool isLoad = false, Action<NotificationType, object> action = null)
        {
            var type = GetNotificationType(args);
            if (type == NotificationType.None)
            {
                return;
            }

            var model = GetDataOptionModel(args);
            if (model == null)
            {
                return;
            }

            // Queued on the UI thread because the handlers navigate and show dialogs. IsForeground
            // chooses between the silent schedule updates and the tap handling.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (args.IsForeground)
                {
                    ProcessNotificationWhenForeground(type, model, action, isLoad);
                    return;
                }

                ShowNotificationTappedNotificationBar(type, model, action, isLoad);
            });
            // Runs right after queuing, before the queued work executes. The lambda holds its own
            // reference to args, so clearing the stored args does not affect it.
            Core.CoreStore.Current.NotificationEventArgs = null;
        }

        /// <summary>
        /// In the foreground only book-schedule types are handled, and only locally. Driver info
        /// updates the stored schedule, while cancel and success both remove it; other types are
        /// ignored.
        /// </summary>
        private static void ProcessNotificationWhenForeground(NotificationType type, DataOptionModel model, Action<NotificationType, object> action = null, bool isLoad = false)
        {
            if (type == NotificationType.DriverInfoBookSchedule)
            {
                UpdateDataBookScheduler(model);
                return;
            }

            if (type == NotificationType.BookScheduleCancel)
            {
                BookSchedulerCancel();
                return;
            }

            if (type == NotificationType.BookScheduleSuccess)
            {
                BookSchedulerCancel();
            }
        }

        /// <summary>
        /// Handles a tapped notification by opening the page for its type; types not listed do
        /// nothing. It is async void, so Load does not wait for the dialog.
        /// </summary>
        private static async void ShowNotificationTappedNotificationBar(NotificationType type, DataOptionModel model, Action<NotificationType, object> action = null, bool isLoad = false)
        {
            switch (type)
            {
                case NotificationType.DoneTrip:
                    NotifyDoneTrip(model);
                    break;
                case NotificationType.Notification:
                    ShowNotificationDetail(model);
                    break;
                case NotificationType.Promotion:
                    ShowPromotionDetail(model);
                    break;
                case NotificationType.News:
                    ShowNewsDetail(model);
                    break;
                case NotificationType.UpdateSenderFee:
                    // The message combines the sender payment formatted as money with the shipping
                    // mark.
                    var message = string.Format(Strings.SenderPaymentAlertSuccess,
                        Utils.FormatMoney(model.SenderPayment), model.ShippingMark);
                    await UnitDialog.Get().SetMessage(message)
                        .SetAcceptLabel(Strings.HistoryOrderSeeMore)
                        .SetAcceptAction(popup =>
                        {
                            // With isLoad, the booking id is stored in ParameterStore under
                            // UpdateSenderFee and the caller's action decides what to do.
                            // Otherwise the order driver detail opens, told whether the active
                            // booking is at the CaughtCar step.
                            if (isLoad)
                            {
                                ParameterStore.Set(ParameterStoreKey.UpdateSenderFee, model.BookId);
                                action?.Invoke(type, model);
                                return;
                            }
                            OrderUtils.ShowOrderDriverInfoDetail(SessionStore.ActiveBooked.State == BookedStep.CaughtCar);
                        })
                        .Show();
                    break;
            }
        }

        /// <summary>
        /// A blank booking id is ignored; otherwise the ride detail page opens for that id.
        /// </summary>
        private static void NotifyDoneTrip(DataOptionModel model)
        {
            var bookId = model.BookId;
            if (string.IsNullOrWhiteSpace(bookId))
            {
                return;
            }

            PageMap.Next(new NotificationDetailPage(bookId));
        }

        /// <summary>
        /// Both the title and the link are required. The link opens in a web view under the
        /// notification dashboard header.
        /// </summary>
        private static void ShowNotificationDetail(DataOptionModel model)
        {
            var notifyTitle = model.Title;
            var notifyUrl = model.LinkNotify;
            if (string.IsNullOrWhiteSpace(notifyUrl) || string.IsNullOrWhiteSpace(notifyTitle))
            {
                return;
            }

            var param = new WebViewPageParams
            {
                Title = notifyTitle,
                Header = Strings.NotifyDashboard,
                IsVisibleTitle = true,
                TextIcon = "\uF0F3",
                VisibleIcon = true,
                WebUrl = notifyUrl
            };
            PageMap.Next(new WebViewPage(param));
        }

        /// <summary>
        /// Same as ShowNotificationDetail but with the news header and an image. The image link is
        /// not checked, so a blank one is passed through.
        /// </summary>
        private static void ShowNewsDetail(DataOptionModel model)
        {
            var notifyTitle = model.Title;
            var notifyUrl = model.LinkNotify;
            var notifyImageUrl = model.LinkImage;
            if (string.IsNullOrWhiteSpace(notifyUrl) || string.IsNullOrWhiteSpace(notifyTitle))
            {
                return;
            }

            var param = new WebViewPageParams
            {
                Title = notifyTitle,
                Header = Strings.NewsPromotionTitle,
                IsVisibleTitle = true,
                ImageSource = notifyImageUrl,
                VisibleImage = true,
                TintColor = Color.Transparent,
                VisibleIcon = false,
                WebUrl = notifyUrl
            };

            PageMap.Next(new WebViewPage(param));
        }

        /// <summary>
        /// Needs both a code and a title. It fetches the promotion list and opens the detail only
        /// when the result has a non-empty Name, which also filters out the default object returned
        /// on a request error.
        /// </summary>
        private static async void ShowPromotionDetail(DataOptionModel model)
        {
            var notifyTitle = model.Title;
            var promotionCode = model.PromotionCode;
            if (string.IsNullOrWhiteSpace(promotionCode) || string.IsNullOrWhiteSpace(notifyTitle))
            {
                return;
            }

            var promotionDetail = await GetListPromotionCodes(promotionCode);

            if (!string.IsNullOrEmpty(promotionDetail.Name))
            {
                PageMap.Next(new PromotionDetail(new PromotionDetailParam(promotionDetail)));
            }
        }

        /// <summary>
        /// Copies the driver details from the payload onto the active stored schedule and saves it
        /// with Insert. It then replaces the session copy and sends "UpdateBookSchedule" with the
        /// schedule as sender. With no active schedule nothing changes.
        /// </summary>
        private static void UpdateDataBookScheduler(DataOptionModel model)
        {
            var bookSchedule = BookScheduleDao.GetActive();
            if (bookSchedule == null)
            {
                return;
            }

            bookSchedule.VehiclePlate = model.VehiclePlate;
            bookSchedule.PrivateCode = model.PrivateCode;
            bookSchedule.DriverName = model.DriverName;
            bookSchedule.DriverMobile = model.DriverMobile;

            BookScheduleDao.Insert(bookSchedule);
            SessionStore.Current.BookSchedule = bookSchedule;
            MessagingCenter.Send(bookSchedule, "UpdateBookSchedule");
        }

        /// <summary>
        /// Clears the session schedule in every case, but deletes from storage and sends
        /// "UpdateBookSchedule" only when an active schedule existed.
        /// </summary>
        private static void BookSchedulerCancel()
        {
            var bookSchedule = BookScheduleDao.GetActive();
            if (bookSchedule == null)
            {
                SessionStore.Current.BookSchedule = null;
                return;
            }

            BookScheduleDao.Delete();
            SessionStore.Current.BookSchedule = null;
            MessagingCenter.Send(bookSchedule, "UpdateBookSchedule");
        }

        /// <summary>
        /// Queries promotions for the active booking's source and destination coordinates. An
        /// error, including an empty list, leaves the default PromotionItemViewModel in place. On
        /// completion it is replaced by one built from the first entry whose decoded Code equals
        /// promotionCode exactly.
        /// </summary>
        private static async Task<PromotionItemViewModel> GetListPromotionCodes(string promotionCode)
        {
            var promotionDetail = new PromotionItemViewModel();
            var request = new PromotionRequest
            {
                PhoneNumber = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                CoordinateLat = SessionStore.ActiveBooked.SrcAddress.Lat,
                CoordinateLong = SessionStore.ActiveBooked.SrcAddress.Lng,
                ToCoordinateLat = SessionStore.ActiveBooked.DstAddress.Lat,
                ToCoordinateLong = SessionStore.ActiveBooked.DstAddress.Lng
            };

            await new GetSaleOffCodeV4Controller().OnSubscribe(request)
                .IsError(response => response.PromotionList.Count == 0)
                .OnError((i, response) => { })
                .OnComplete(response =>
                {
                    var data = response.PromotionList.FirstOrDefault(x => x.ConvertJsonCode().Code == promotionCode);
                    promotionDetail = new PromotionItemViewModel(data);
                });
            return promotionDetail;
        }

        /// <summary>
        /// Returns the payload's BookId, or an empty string when there is no payload or no id, so
        /// callers never receive null.
        /// </summary>
        public static string GetBookId(Core.FcmApns.NotificationEventArgs args)
        {
            var data = GetDataOptionModel(args);
            if (data != null)
            {
                return data.BookId ?? string.Empty;
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// Plain data holder for a sender payment amount, its id and the shipping mark.
    /// </summary>
    public class NotificationSenderFeeModel
    {
        public int SenderPaymentMoney { get; set; }
        
        public int SenderPaymentId { get; set; }
        
        public string ShippingMark { get; set; }
    }
}
