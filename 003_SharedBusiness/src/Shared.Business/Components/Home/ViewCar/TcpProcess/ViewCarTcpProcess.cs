/*
 * Runs one booking session over TCP: it connects, logs in, sends the initial booking, waits for a
 * car, shows the car moving on the map, and finishes when the trip is done or cancelled. Incoming
 * messages pass through SendMessageToMainThread and ProcessReceivedMessage and are routed to Do*
 * handlers. Each handler records which message types have arrived in MMessageStatus, and later
 * handlers check those flags to decide what to do. Timed helper processes (login, init, wait for
 * car info, client cancel, driver missed) are created per step and cancelled together by
 * CancelProcess. A relogin after a TCP error replays the server's view of the trip through the
 * same handlers. Behaviour that differs between passenger and goods trips is delegated to a
 * ViewCarTcpProcessByPeople instance chosen in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading.Tasks;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.General;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.Main.Maps;
using Shared.Business.Components.Home.ViewCar.TcpProcess;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Models.Extender;
using Shared.Business.Popups;
using Shared.Business.Resources;
using Images = Shared.Business.Resources.Images;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Constant;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.Common;
using Shared.Connect.Model;
using Shared.Connect.Tcp;
using Shared.Connect.Tcp.Reader;
using Shared.Connect.Tcp.Writer;
using Shared.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.FcmApns;
using Shared.Core.Log;
using Shared.Core.Network;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.GoogleMaps;
using Constant = Shared.Connect.Constant;
using Strings = Shared.Business.Resources.Strings;

namespace Shared.Business.Components.Home.ViewCar.TcpProcess
{
    public partial class ViewCarTcpProcess : ViewCarRecvMessage
    {
        /// <summary>
        /// Default trip-type behaviour for passenger trips; each virtual member is a hook that
        /// ViewCarTcpProcessByGoods overrides for goods orders.
        /// </summary>
        public class ViewCarTcpProcessByPeople
        {
            protected ViewCarTcpProcess TcpProcess { get; set; }

            protected ActiveBookedStore ActiveBooked => SessionStore.ActiveBooked;

            protected ViewCarTcpDialog ViewCarDialog => TcpProcess.ViewCarDialog;

            protected CarInfoConfig CarInfoConfig => TcpProcess.CarInfoConfig;

            public ViewCarTcpProcessByPeople(ViewCarTcpProcess tcpProcess)
            {
                TcpProcess = tcpProcess;
            }

            public virtual bool IsOrderTrip()
            {
                return false;
            }

            /// <summary>
            /// Opens the no-car popup through the navigation helper and hands over the owning
            /// process so the popup can act on it.
            /// </summary>
            public virtual async void ShowCancelBookingWhenNoCar(string str)
            {
                await PageMap.NavigationNextPage.ShowNoCarPopup(TcpProcess, str);
            }

            public virtual void DoOrderTripInfoMessage(OrderTripMessage2118 message)
            {

            }

            public virtual void AppendShippingMark(string shippingMark)
            {

            }

            public virtual async void ShowDialogBookInvite()
            {
                await ViewCarDialog.ShowBookInviteDescription();
            }
        }

        /// <summary>
        /// Goods-order variant: it reads and writes the OrderTrip of the active booking, so it is
        /// only chosen when that order is present.
        /// </summary>
        public class ViewCarTcpProcessByGoods : ViewCarTcpProcessByPeople
        {
            private OrderTrip OrderTrip => ActiveBooked.OrderTrip;

            public ViewCarTcpProcessByGoods(ViewCarTcpProcess tcpProcess) : base(tcpProcess)
            {
            }

            public override bool IsOrderTrip()
            {
                return true;
            }

            /// <summary>
            /// Closes all popups, then offers three choices. Dismiss returns to the dashboard. Back
            /// saves the old order, converted to a schedule order, and the confirm-order fragment
            /// in ParameterStore before it navigates, so the booking screen can reopen with them.
            /// New booking retries.
            /// </summary>
            public override async void ShowCancelBookingWhenNoCar(string str)
            {
                await LfPopupPage.DismissAll();
                await TripleDialog.Get().SetCloseWhenBackgroundIsClicked(false)
                    .SetMessage(str)
                    .SetAskLabel(Strings.BtnDismiss).SetAskAction(popup =>
                    {
                        TcpProcess.ShowBookTaxiFragmentByNoCar(
                            BookingFragmentByTrip.BackToDashboardViewCarWhenNoCar);
                    })
                    .SetCancelLabel(Strings.BtnBack).SetCancelAction(popup =>
                    {
                        ParameterStore.Set(ParameterStoreKey.OldOrder,
                            BookingUtils.ConvertBookedHistory2ScheduleOrder(ActiveBooked));
                        ParameterStore.Set(ParameterStoreKey.FragmentBookingView,
                            FragmentMap.ConfirmOrder);

                        TcpProcess.ShowBookTaxiFragmentByNoCar(BookingFragmentByTrip.BackFromViewCarWhenNoCar);
                    })
                    .SetAcceptLabel(Strings.BookButtonNew)
                    .SetAcceptAction(popup =>
                    {
                        TcpProcess.RetryBooking();
                    })
                    .Show();
            }

            /// <summary>
            /// Stores the payment the sender reported and saves the order trip before the success
            /// dialog is shown. The dialog's button opens driver details and passes whether the car
            /// has already caught the user.
            /// </summary>
            public override async void DoOrderTripInfoMessage(OrderTripMessage2118 message)
            {
                TcpProcess.Log("DoOrderTripInfoMessage >>>>>>>>>>>>>>>>>>>>>>>> = ");

                OrderTrip.SenderPayment = message.SenderPayment;
                OrderTripDao.Update(OrderTrip);

                await UnitDialog.Get().SetMessage(
                        string.Format(Strings.SenderPaymentAlertSuccess,
                            Utils.FormatMoney((double) message.SenderPayment), OrderTrip.ShippingMark))
                    .SetAcceptLabel(Strings.BookScheduleShowBtn)
                    .SetAcceptAction(popup =>
                    {
                        OrderUtils.ShowOrderDriverInfoDetail(TcpProcess.IsMessage(BaMessageType.BOOK_CATCHED_CAR));
                    })
                    .Show();
            }

            /// <summary>
            /// Keeps the shipping mark from the init-book acknowledgement on the in-memory order
            /// trip; DoAckInitBookMessageSuccess calls this before the booking is inserted into
            /// history.
            /// </summary>
            public override void AppendShippingMark(string shippingMark)
            {
                OrderTrip.ShippingMark = shippingMark;
            }

            /// <summary>
            /// When the config does not allow booking the order again, the call-driver variant is
            /// shown instead of the retry variant.
            /// </summary>
            public override async void ShowDialogBookInvite()
            {
                if (!CarInfoConfig.IsAgainOrder)
                {
                    await ViewCarDialog.ShowBookInviteDescriptionOrderNotBookAgain();
                    return;
                }

                base.ShowDialogBookInvite();
            }
        }

        /// <summary>
        /// Milliseconds, compared with the time since ActiveBooked.UpdatedDate in the failed-trip
        /// relogin case; 900000 ms is 15 minutes.
        /// </summary>
        private const int TimeOutReLogin = 900000;
        /// <summary>
        /// Default wait in milliseconds for car info after an accepted init-book (3 minutes); the
        /// server's TimeOutSeconds overrides it when it is not zero.
        /// </summary>
        private const int TimeOutWaitingCarInfo = 180000;
        private readonly bool _isCancelBookOnDispatching;
        /// <summary>
        /// Distance in metres, read from config, within which the car counts as close enough to
        /// invite the user.
        /// </summary>
        private readonly int _maxDistanceForInvite;
        /// <summary>
        /// Counts unsuccessful relogin acknowledgements. Once it reaches 3, the next failure ends
        /// the booking. A successful relogin and DisconnectAll reset it to 0.
        /// </summary>
        private int _numberOfFailReLogin;
        /// <summary>
        /// True once the car has caught the user. It makes DoInviteMessage return at once, and
        /// DrawVehicles recomputes it from the message flags.
        /// </summary>
        private bool _isViewCustomer;
        private MarkerAnimation _markerAnimation;

        private ProcessLogin ProcessLogin { get; set; }
       
        private ProcessReLogin ProcessReLogin { get; }
       
        private ProcessInitBook ProcessInitBook { get; set; }
      
        private ProcessConnection ProcessConnection { get; set; }
      
        private ProcessWaitCarInfo ProcessWaitCarInfo { get; set; }
        public CountDownTimer ProcessClientCancel { get; set; }
       
        private ProcessWaitDriverMissed ProcessWaitDriverMissed { get; set; }

        private ProcessCommandInfo ProcessCommandInfo { get; set; }

        private bool IsRestartAppReLogin { get; set; }
        /// <summary>
        /// Work held back until car info arrives. The key is the message type, so a later entry of
        /// the same type replaces an earlier one. DoCarsInfoMessage runs the entries and then
        /// clears them.
        /// </summary>
        private IDictionary<BaMessageType, Action> ActionQueues { get; set; }
        /// <summary>
        /// Records which message types have been handled in this session. A missing key reads as
        /// false in IsMessage, and Reset replaces the dictionary with an empty one.
        /// </summary>
        private IDictionary<BaMessageType, bool> MMessageStatus { get; set; }
        public BookingPageViewModel BookingPageViewModel { get; set; }

        private bool IsReLoginSuccess { get; set; }
        private MapManager MapManager => BookingPageViewModel.MapManager;
        private readonly bool _moduleBookingCar;

        /// <summary>
        /// Finds map pins whose label equals the booked vehicle plate, ignoring case. It returns
        /// null when the map has no marker list, and none match when VehicleInfo is null.
        /// </summary>
        private List<Pin> GetVehicleMarker()
        {
            return MapManager.Markers?.FindAll(pin =>
                ActiveBooked.VehicleInfo != null && !string.IsNullOrWhiteSpace(pin.Label) &&
                pin.Label.Equals(ActiveBooked.VehicleInfo.VehiclePlate, StringComparison.InvariantCultureIgnoreCase));
            
        }

        private TripResource NextRouteConfig => SessionStore.ActiveBooked.Resource;

        public readonly CarInfoConfig CarInfoConfig;
        private readonly ViewCarTcpProcessByPeople _viewCarTcpProcessByTripType;

        public ViewCarTcpDialog ViewCarDialog { get; set; }

        /// <summary>
        /// Picks the goods variant when the active booking carries an order trip, and the passenger
        /// variant otherwise. It puts the booking at its starting step and drops any earlier
        /// connection and helper processes before Start is called.
        /// </summary>
        public ViewCarTcpProcess(BookingPageViewModel viewModel)
        {
            BookingPageViewModel = viewModel;
            MMessageStatus = new Dictionary<BaMessageType, bool>();
            ViewCarDialog = new ViewCarTcpDialog(this);
            ActionQueues = new Dictionary<BaMessageType, Action>(1);
            ProcessReLogin = new ProcessReLogin(this);

            _maxDistanceForInvite = ConfigParam.GetInt("MAX_DISTANCE_FOR_INVITE");
            _viewCarTcpProcessByTripType = ActiveBooked.OrderTrip != null
                ? GetViewCarTcpProcessByGoods()
                : GetViewCarTcpProcessByPeople();
            _moduleBookingCar = ConfigParam.GetBoolean("MODULE_BOOKING_CAR");
            CarInfoConfig = ConfigParam.GetCarInfoConfig();

            ActiveBooked.TripStep = TripStep.None;
            ActiveBooked.BookingFragmentByTrip = BookingFragmentByTrip.Start;
            ActiveBooked.IsBooking = true;

            DisconnectAll();
        }

        /// <summary>
        /// New dictionaries instead of Clear: both the message flags and any queued actions are
        /// dropped. RetryBooking calls this before a fresh attempt.
        /// </summary>
        public void Reset()
        {
            MMessageStatus = new Dictionary<BaMessageType, bool>();
            ActionQueues = new Dictionary<BaMessageType, Action>(1);
            IsRestartAppReLogin = false;
        }

        private ViewCarTcpProcessByPeople GetViewCarTcpProcessByPeople()
        {
            return new ViewCarTcpProcessByPeople(this);
        }

        public ViewCarTcpProcessByGoods GetViewCarTcpProcessByGoods()
        {
            return new ViewCarTcpProcessByGoods(this);
        }

        /// <summary>
        /// Clears the map and draws only the pickup marker.
        /// </summary>
        public void OnMapReady()
        {
            MapManager.Clear();
            MapManager.DrawStartMarker(ActiveBooked.SrcAddress);
        }

        /// <summary>
        /// Order matters here. The map is reset, and the caught time is stamped only for a fresh
        /// booking. IsRestartAppReLogin is set when the booking was already in progress, as after
        /// an app restart. The old-book check then runs and uses that caught time. AppBookId must
        /// be set after DisconnectAll (run by the constructor) has zeroed it, before the connection
        /// process starts.
        /// </summary>
        public void Start()
        {
            Log("Start bắt đầu khởi tạo kết nối tcp");
           
            // Khoi tạo lại
            OnMapReady();

            if (ActiveBooked.IsStart())
            {
                ActiveBooked.CaughtTime = DateTimeOffset.Now;
            }

            // xử lý trang thái hienj tại
            IsRestartAppReLogin = !ActiveBooked.IsStart();

            UpdateOldBook();

            StartAnimation();

            // Khởi tạo appbookid
            AppBookId = DateTime.Now.CurrentMillis();

            ProcessConnection = new ProcessConnection(this);
            ProcessConnection.StartImmediate();
            
        }
        
        /// <summary>
        /// Looks only at the first history entry. If that trip is unfinished, was caught within
        /// TIME_OLD_BOOK_AND_NEW_BOOK ms of this one, and its pickup is closer than
        /// MAX_DISTANCE_FOR_OLD_DRIVER metres, its book code becomes OldBookId. Otherwise OldBookId
        /// is emptied. For example, pickups 0.25 km apart give 250 m, which passes a limit of 300;
        /// if no history exists, OldBookId is left as it was.
        /// </summary>
        private void UpdateOldBook()
        {
            var intervalTime = ConfigParam.GetInt("TIME_OLD_BOOK_AND_NEW_BOOK");
            var intervalDistance = ConfigParam.GetInt("MAX_DISTANCE_FOR_OLD_DRIVER");
            var histories = BookedHistoryDao.All();
            if (histories.Empty())
            {
                return;
            }
            var bookedHistory = histories[0];
            if (bookedHistory.State != BookedStep.Done && bookedHistory.TripStep != TripStep.Done &&
                bookedHistory.State != BookedStep.DriverMissed)
            {
                var checkTimeBookOld = ActiveBooked.CaughtTime.CurrentMillis() -
                                       bookedHistory.CaughtTime.CurrentMillis() <= intervalTime;

                // CalculateDistance returns kilometres, so it is multiplied by 1000 to compare
                // with the limit in metres.
                var distanceFromSrcBook = Location.CalculateDistance(
                                              (double) ActiveBooked.SrcAddress.Lat,
                                              (double) ActiveBooked.SrcAddress.Lng,
                                              (double) bookedHistory.SrcAddress.Lat,
                                              (double) bookedHistory.SrcAddress.Lng, DistanceUnits.Kilometers) *
                                          1000;
                var checkDistanceBookOld = checkTimeBookOld && distanceFromSrcBook < intervalDistance;
                ActiveBooked.OldBookId = checkDistanceBookOld ? bookedHistory.BookCode : string.Empty;
            }
            else
            {
                ActiveBooked.OldBookId = string.Empty;
            }
        }

        /// <summary>
        /// Every received message is logged first. While a relogin is running, only the relogin
        /// acknowledgement gets through; anything else is dropped, not queued. Accepted messages
        /// reset the status-update timer and are passed to SendToTarget on the main thread, so
        /// handlers touch UI and shared state from one thread.
        /// </summary>
        protected override void SendMessageToMainThread(BaMessage message)
        {
            LogMessage.Recv(message);

            if (ProcessReLogin.IsReLogin && !message.Type.Equals(BaMessageType.BOOK_LOGIN_SESSION_ACK))
            {
                Logger.WriteFile($"Đang relogin nên không xử lý message này: {message.Type}");
                return;
            }

            ResetUpdateStatusTime();

            MainThread.BeginInvokeOnMainThread(() =>
            {
                SendToTarget(0, message, Constant.CallbackType.Success);
            });
        }

        /// <summary>
        /// Any message proves the link works, so the connected state and the server clock offset
        /// are refreshed before the type is routed.
        /// </summary>
        protected override void ProcessReceivedMessage(BaMessage message)
        {
            UpdateStateMessageSuccess(message);

            switch (message.Type)
            {
                case BaMessageType.BOOK_UPDATE_VEHICLE_CARINFO:
                    DoServerViewCarInfoMessage(message);
                    break;
                case BaMessageType.BOOK_LOGIN_ACK:
                    Connect.Tcp.ConnectionManager.Instance.IsSentNoSessionKey = false;
                    DoAckLoginMessage(message);
                    break;
                case BaMessageType.BOOK_ACK_INIT_BOOK:
                    DoAckInitBookMessage(message);
                    break;
                case BaMessageType.BOOK_CARS_INFO:
                    DoCarsInfoMessage(message.GetContentData<CarsInfoMessage2105>());
                    break;
                // An invite that arrives before car info is parked in ActionQueues, because
                // DoInviteMessage needs the vehicle number from car info; DoCarsInfoMessage
                // replays it.
                case BaMessageType.BOOK_CATCH_USER:
                    if (!IsMessage(BaMessageType.BOOK_CARS_INFO))
                    {
                        Log("MessageType.INVITE.getId not carinfo===========================");
                        ActionQueues.Set(BaMessageType.BOOK_CATCH_USER, () =>
                        {
                            DoInviteMessage(message);
                        });
                    }
                    else
                    {
                        DoInviteMessage(message);
                    }

                    break;
                case BaMessageType.CATCH_CAR_MESSAGE:
                    DoCatcherUserMessage(message);
                    break;
                case BaMessageType.COMMAND_CLIENT_CANCEL_MESSAGE:
                    DoClientCancelMessage();
                    break;
                case BaMessageType.BOOK_DRIVER_MISSED:
                    DoDriverMissedMessage(message);
                    break;
                case BaMessageType.OPERATOR_CANCEL:
                    DoOperatorCancelMessage(message.GetContentData<OperatorCancelMessage2151>());
                    break;
                case BaMessageType.BOOK_LOGIN_SESSION_ACK:
                    Connect.Tcp.ConnectionManager.Instance.IsSentNoSessionKey = false;
                    DoAckReLoginMessage(message);
                    break;
                case BaMessageType.BOOK_DONE_INFO:
                    DoDoneInfoMessage(message);
                    break;
                case BaMessageType.BOOK_CHANGE_DRIVER:
                    DoChangeDriverMessage();
                    break;
                case BaMessageType.OPERATOR_DISPATCHING_MESSAGE:
                    DoOperatorDispatchingMessage(message);
                    break;
                case BaMessageType.BOOK_ACK_COMMAND:
                    DoCommandInfoMessage(message);
                    break;
                // The order-trip info is acknowledged to the server before the trip-type hook
                // handles it.
                case BaMessageType.ORDER_TRIP_MESSAGE:
                    SendMessage(new AckOrderTripInfo1218());
                    _viewCarTcpProcessByTripType.DoOrderTripInfoMessage(
                        message.GetContentData<OrderTripMessage2118>());
                    break;
            }
        }

        /// <summary>
        /// The disconnect alert is shown only on the change from another state to disconnected, so
        /// repeated errors do not show it again. A relogin starts on every error.
        /// </summary>
        public override void OnTcpError(BaMessage message)
        {
            Log("ViewCarTcpProcess OnConnectionState =>", NetworkStatus.Disconnected);
            if (ConnectState != NetworkStatus.Disconnected)
            {
                BookingPageViewModel.HomeTopAlert.Show(
                    new AlertModel(MainAlertPriority.DisconnectServer, Strings.NotConnectedServer), true);
            }

            ConnectState = NetworkStatus.Disconnected;
            DoReLogin();
        }

        /// <summary>
        /// DeltaTime is the server time minus local seconds. For example, a message stamped 1000
        /// received when local time is 990 gives 10.
        /// </summary>
        private void UpdateStateMessageSuccess(BaMessage message)
        {
            CoreStore.Current.DeltaTime = message.Time - DateTime.Now.CurrentSeconds();
            ConnectState = NetworkStatus.Connected;

            BookingPageViewModel.HomeTopAlert.Hide(MainAlertPriority.DisconnectServer);
        }

        /// <summary>
        /// The car-info wait is cancelled first, so its timeout cannot end the booking while the
        /// relogin is running.
        /// </summary>
        private void DoReLogin()
        {
            Log("DoReLogin =>>>>>>>>>>>>");

            ProcessWaitCarInfo?.Cancel();
            ProcessWaitCarInfo = null;

            ProcessReLogin.Start();
        }

        /// <summary>
        /// Handles the relogin acknowledgement. The relogin and login processes stop first. A
        /// pending driver-missed wait is restarted and ends the handling before the ack is read.
        /// Failures are sorted into a wrong password, too many failures, or one more counted
        /// failure. On success the session key is stored if one is present, a missing book id
        /// counts as failure, and the server's trip step is replayed through the normal handlers so
        /// the screen matches the server.
        /// </summary>
        private void DoAckReLoginMessage(BaMessage baMessage)
        {
            IsReLoginSuccess = true;
            ProcessReLogin?.KillProcessRelogin();

            Log("DoAckReloginMessage processLogin.cancel()");
            ProcessLogin?.Cancel();

            if (ProcessWaitDriverMissed != null)
            {
                ProcessWaitDriverMissed.Cancel();
                SentDriverMissedMessage();
                return;
            }

            var ack = baMessage.GetContentData<AckReloginMessage2108>();

            if (!ack.Success)
            {
                // The failure reason arrives in the session-key bytes. They are decoded as UTF-8
                // and compared to "WrongPass", ignoring case.
                if ("WrongPass".Equals(Encoding.UTF8.GetString(ack.SessionKey), StringComparison.CurrentCultureIgnoreCase))
                {
                    ReLoginFailWrongPass();
                    return;
                }

                // For example, with the counter at 0, three failures raise it to 3, and the fourth
                // unsuccessful ack ends the booking.
                if (IsAbleToFailReLogin())
                {
                    ReLoginFail();
                    return;
                }

                ContinueToCheckFailReLogin();
                return;
            }

            // An empty or missing key leaves the current session key in place.
            if (ack.SessionKey is {Length: > 0})
            {
                Connect.Tcp.ConnectionManager.Instance.SessionKey = ack.SessionKey;
            }

            var reloginModel = ack.Parse();

            if (string.IsNullOrWhiteSpace(reloginModel.BookId))
            {
                ReLoginFail();
                return;
            }

            ResetCheckingFailReLogin();

            ActiveBooked.IsBooking = true;
            switch (reloginModel.TripStep.ToSealed<TripStep>())
            {
                // The server is still looking for a car, so the waiting ripple comes back; if an
                // operator dispatch is listed, the first one is applied.
                case TripStep.WaitCar:
                    StartAnimation();
                    BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.WaitCarVisibleButton);
                    if (!reloginModel.OdList.Empty())
                    {
                        DoOperatorDispatching(reloginModel.OdList[0]);
                    }

                    break;
                case TripStep.ViewCar:
                    StopAnimation();

                    // If the car has already been marked as meeting the user, the driver panel is
                    // switched to its finish state and nothing else is replayed.
                    if (IsMessage(BaMessageType.BOOK_CATCHED_CAR))
                    {
                        BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.DriverInfoToFinish);
                        return;
                    }

                    BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.WaitCarVisibleButton);

                    // nếu ko có trang thái di chuyển thì mới vẽ xe
                    // cho chạy xe lần đầu
                    if (reloginModel.CarInfo is {HasCar: true})
                    {
                        // IsRestartAppReLogin is cleared before the car info is replayed, so later
                        // cancel handling treats the booking as live, not restored.
                        IsRestartAppReLogin = false;
                        DoCarsInfoMessage(reloginModel.CarInfo);
                    }

                    // Sub-step 5 replays the invite and sub-step 6 replays the catch, both without
                    // a message body; other sub-steps replay nothing.
                    switch (reloginModel.SubStep)
                    {
                        case 5:
                            DoInviteMessage(null);
                            break;
                        case 6:
                            DoCatcherUserMessage(null);
                            break;
                    }

                    break;
                case TripStep.ChangeDriver:
                    DoChangeDriverMessage();

                    if (!reloginModel.OdList.Empty())
                    {
                        DoOperatorDispatching(reloginModel.OdList[0]);
                    }

                    break;
                // The server reports the trip as finished, so the done info and the driver are
                // settled from the ack.
                case TripStep.Done:
                    ReLoginDone(reloginModel);
                    break;
                case TripStep.Fail:
                    var currentDate = DateTimeOffset.Now;
                    // For example, with UpdatedDate 20 minutes ago, 1,200,000 ms is more than
                    // 900,000, so the booking is cancelled as timed out instead of replaying the
                    // cancel.
                    if (currentDate.CurrentMillis() - ActiveBooked.UpdatedDate.CurrentMillis() >
                        TimeOutReLogin)
                    {
                        CancelReLoginTimeOut();
                        return;
                    }

                    // điều kiện để thoát relogin khi xe ko còn hiển thị
                    // 3/4 sẽ fail khi restart app
                    if (!string.IsNullOrWhiteSpace(ActiveBooked.DriverInfo?.DriverCode) && !IsRestartAppReLogin)
                    {
                        // Marking car info as received routes the following cancel into the branch
                        // that shows the driver-cancel dialog, instead of the no-car branch.
                        MMessageStatus.Set(BaMessageType.BOOK_CARS_INFO, true);
                    }

                    ReLoginFailTripStep((Constant.SubStep) reloginModel.SubStep, reloginModel.CancelInfo);
                    break;
                case TripStep.Init:
                    break;
            }
        }

        /// <summary>
        /// The done flag is set before the waiting dialog and animation go, and the finishing path
        /// depends on whether the car-booking module is on.
        /// </summary>
        private void ReLoginDone(ReloginModel ack)
        {
            Log("ReLoginDone >>>>>>>>>>>>>>>>>>>>>>>>>", IsRestartAppReLogin);

            MMessageStatus.Set(BaMessageType.BOOK_DONE_INFO, true);
            DismissWaitingDialog();
            StopAnimation();

            if (_moduleBookingCar)
            {
                ReLoginDoneForCar(ack);
            }
            else
            {
                ReLoginDoneForTaxi(ack);
            }
        }

        /// <summary>
        /// Takes done info and the first car entry from the ack when present. After an app restart,
        /// the driver from the first history entry replaces the one in memory. With a named driver
        /// the rating flow opens; otherwise the user is told no driver info exists, except after a
        /// restart, and the booking ends as done.
        /// </summary>
        private void ReLoginDoneForCar(ReloginModel ack)
        {
            if (ack.DoneInfo != null)
            {
                ActiveBooked.DoneInfo = ack.DoneInfo;
            }

            if (ack.IsHasCarInfo())
            {
                var carInfoModel = ack.CarInfo.InfoMessages[0];
                UpdateVehicleInfo(ack.CarInfo);
                UpdateDriverInfo(carInfoModel);
            }

            if (IsRestartAppReLogin && ActiveBooked.DriverInfo != null)
            {
                List<BookedHistory> list = BookedHistoryDao.All();
                if (list.Count > 0)
                {
                    ActiveBooked.DriverInfo = list[0].DriverInfo;
                }
            }

            if (ActiveBooked.DriverInfo != null && !string.IsNullOrWhiteSpace(ActiveBooked.DriverInfo.Name))
            {
                DriverFeedBack();
                return;
            }

            if (!IsRestartAppReLogin)
            {
                ViewCarDialog.ShowUnitDialog(NextRouteConfig.BookAlertCaughtUserNotDriverInfo);
            }

            FinishSuccessBookingToHome();
        }

        /// <summary>
        /// After an app restart the taxi flow ends as done straight away, without reading the ack.
        /// </summary>
        private void ReLoginDoneForTaxi(ReloginModel ack)
        {
            if (IsRestartAppReLogin)
            {
                FinishSuccessBookingToHome();
                return;
            }

            if (ack.DoneInfo != null)
            {
                ActiveBooked.DoneInfo = ack.DoneInfo;
            }
            
            if (ack.IsHasCarInfo())
            {
                var carInfoModel = ack.CarInfo.InfoMessages[0];
                UpdateVehicleInfo(ack.CarInfo);
                UpdateDriverInfo(carInfoModel);
            }

            if (ActiveBooked.DriverInfo is {Name: { }} && !string.IsNullOrWhiteSpace(ActiveBooked.DriverInfo.Name))
            {
                DriverFeedBack();
                return;
            }

            ViewCarDialog.ShowUnitDialog(NextRouteConfig.BookAlertCaughtUserNotDriverInfo);
            FinishSuccessBookingToHome();
        }

        private void CancelReLoginTimeOut()
        {
            Log("cancelReloginTimeOut >>>>>>>>>>>>>>>>>>>>>>>>");

            UpdateCancelBook();
            ShowBookTaxiFragmentByCancel();
        }

        /// <summary>
        /// Only these four sub-steps are turned into an operator cancel, with the sub-step value as
        /// cancel type; cancelInfo is read only on that path.
        /// </summary>
        private void ReLoginFailTripStep(Constant.SubStep subStep, CancelInfo cancelInfo)
        {
            if (subStep is Constant.SubStep.SendToSubCta or Constant.SubStep.SendToSub 
                or Constant.SubStep.DriverConfirmMeet or Constant.SubStep.WaitCarCca)
            {
                DoOperatorCancelMessage(new OperatorCancelMessage2151
                {
                    CancelType = (byte) subStep,
                    Retryable = cancelInfo.Retryable,
                    Message = cancelInfo.Message
                });
            }
            else
            {
                Log("reloginFailTripStep subStep = ", subStep);
            }
        }

        /// <summary>
        /// Marks the booking cancelled and shows a login-failed dialog. Its confirm button clears
        /// the stored password, saves the user and restarts the app. The screen returns to the
        /// booking page with the error flag without waiting for the dialog.
        /// </summary>
        private void ReLoginFailWrongPass()
        {
            Log("reloginFailWrongPass >>>>>>>>>>>>>>>>>>>>>>>> numberOfFailRelogin = ");
            DriverCancel();

            void Action()
            {
                SessionStore.User.Password = string.Empty;
                UserDao.Update(SessionStore.User);
                UiUtils.RestartApp();
            }

            ViewCarDialog.ShowUnitDialog(Strings.BookedTaxiScheduleLoginFail,
                Action, Strings.BtnConfirm, PopupConfig.PopupLoginFail);
            ShowBookTaxiFragmentByError();
        }

        private void ReLoginFail()
        {
            Log("reloginFail >>>>>>>>>>>>>>>>>>>>>>>> numberOfFailRelogin = ", _numberOfFailReLogin);
            DriverCancel();

            ViewCarDialog.ShowUnitDialog(Strings.BookedTaxiReloginFail);
            ShowBookTaxiFragmentByError();
        }

        /// <summary>
        /// A driver-missed notice ends any pending wait and starts a new booking, with the history
        /// entry marked DriverMissed.
        /// </summary>
        private void DoDriverMissedMessage(BaMessage baMessage)
        {
            Log("doDriverMissedMessage >>>>>>>>>>>>>>>>>>>>>>>");

            ProcessWaitDriverMissed?.Cancel();
            RetryBooking(true);
        }

        /// <summary>
        /// When the car has already met the user, this only records that the driver is viewing the
        /// customer. Otherwise the alert plays once: it is skipped if the invite flag is already
        /// set, since DoInviteMessage already alerted. Then the invite flag is set, and either the
        /// caught-car flow runs (car-booking module with IsCatcherCar already set, as after a
        /// restart) or the invite dialog opens.
        /// </summary>
        private async void DoCatcherUserMessage(BaMessage baMessage)
        {
            Log("doCatcherUserMessage>>>>>>>>>>>>>>>>>>>>>>>>>>>>");

            MMessageStatus.Set(BaMessageType.CATCH_CAR_MESSAGE, true);
            if (IsMessage(BaMessageType.BOOK_CATCHED_CAR))
            {
                _isViewCustomer = true;
            }
            else
            {
                // Ban đầu sẽ là false. Khi chạy vào trong code rồi thì sẽ bỏ qua phần này.
                // Vẫn tiếp tục code hiển thị cho người dùng câu nhắc xe đến chỗ.
                // Vì lý do như trên nên khá khi chạy 1 message BOOK_CATCH_USER thì nó sẽ chạy vào không những chỗ này mà còn xử lý logic bên dưới của code.
                if (!IsMessage(BaMessageType.BOOK_CATCH_USER))
                {
                    var catchUserDescription = ActiveBooked.VehicleType.Type is Constant.CarTypeByRoute.XeHop
                        or Constant.CarTypeByRoute.XeHopKong
                        ? NextRouteConfig.BookCaughtUserDescriptionContract
                        : NextRouteConfig.BookCaughtUserDescription;
                    // When the vehicle info is missing, "0" is put in place of the vehicle number.
                    catchUserDescription = string.Format(catchUserDescription,
                        ActiveBooked.VehicleInfo?.VehicleNo ?? "0");

                    if (CoreStore.Current.IsStopped)
                    {
                        NotificationManager.AddNotification(Strings.BookInviteSubtitle, catchUserDescription);
                    }

                    MediaManager.PlayRingtone((int) AudioType.Vibrate);
                }

                MMessageStatus.Set(BaMessageType.BOOK_CATCH_USER, true);

                if (_moduleBookingCar && ActiveBooked.IsCatcherCar)
                    // xe thien đến điểm đón khách rồi
                    // bỏ qua phần lặp khi restart app và relogin thì vẫn nhận lệnh catch user
                {
                    ProcessCaughtCarMessage();
                }
                else
                {
                    ShowDialogBookInvite();
                }
            }
        }

        protected virtual async void ShowDialogBookInvite()
        {
            _viewCarTcpProcessByTripType.ShowDialogBookInvite();
        }

        /// <summary>
        /// Once the trip is reported done, a retry starts at once. Otherwise a waiting dialog shows
        /// while a driver-missed message is sent and awaited.
        /// </summary>
        protected async void SentRetryBooking()
        {
            Log("sentRetryBooking DONE_INFO = ", IsMessage(BaMessageType.BOOK_DONE_INFO));
            if (IsMessage(BaMessageType.BOOK_DONE_INFO))
            {
                RetryBooking();
                return;
            }

            await WaitDialog.Show(NextRouteConfig.MissDriver);
            SentDriverMissedMessage();
        }

        /// <summary>
        /// Sends the caught-car message with argument 0, then updates local state at once without
        /// waiting for a reply.
        /// </summary>
        protected void HasMeetCar()
        {
            Log("hasMeetCar: >>>>>>>>>>>>>>>>>>>>>>");

            CatchCarMessage1203 catchCarMessage = new CatchCarMessage1203(0);
            SendMessage(catchCarMessage);
            ProcessCaughtCarMessage();
        }

        private static async void ShowWaitingDialog(string s = null)
        {
            await WaitDialog.Show(s);
        }

        private static async void DismissWaitingDialog()
        {
            await WaitDialog.Dismiss();
        }

        /// <summary>
        /// Starts a new driver-missed process and replaces the reference; the old one is expected
        /// to be cancelled by the caller.
        /// </summary>
        private void SentDriverMissedMessage()
        {
            Log("ViewCarViewModel sentDriverMissedMessage >>>>>>>>>>>>>>>>>>>>>>>>>>>>>");

            ProcessWaitDriverMissed = new ProcessWaitDriverMissed(this);
            ProcessWaitDriverMissed.StartImmediate();
        }

        /// <summary>
        /// With the car-booking module, the trip stays in view-car with IsCatcherCar set. Otherwise
        /// catching the car finishes the trip. Either way the state is saved to history and the
        /// driver panel moves to its finish state.
        /// </summary>
        private void ProcessCaughtCarMessage()
        {
            MMessageStatus.Set(BaMessageType.BOOK_CATCHED_CAR, true);

            if (_moduleBookingCar)
            {
                ActiveBooked.State = BookedStep.CaughtCar;
                ActiveBooked.TripStep = TripStep.ViewCar;
                ActiveBooked.IsCatcherCar = true;
            }
            else
            {
                ActiveBooked.State = BookedStep.Done;
                ActiveBooked.TripStep = TripStep.Done;
            }

            BookedHistoryDao.UpdateState(ActiveBooked);
            BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.DriverInfoToFinish);

            // Xóa book code cũ, nếu xe đã đến điểm đón khách.
            // Trường hợp thành công, Xóa lần đầu và tiên đón khách.
            ActiveBooked.OldBookId = string.Empty;
        }

        /// <summary>
        /// Done info is copied only after the car has met the user. DriverFeedBack runs in every
        /// case.
        /// </summary>
        private async void DoDoneInfoMessage(BaMessage baMessage)
        {
            MMessageStatus.Set(BaMessageType.BOOK_DONE_INFO, true);
            if (IsMessage(BaMessageType.CATCH_CAR_MESSAGE) || IsMessage(BaMessageType.BOOK_CATCHED_CAR))
            {
                await LfPopupPage.DismissAll();

                var doneInfoMessage = baMessage.GetContentData<DoneInfoMessage2110>();

                if (doneInfoMessage.DoneInfo != null)
                {
                    ActiveBooked.DoneInfo = doneInfoMessage.DoneInfo;
                }
            }

            DriverFeedBack();
        }

        /// <summary>
        /// Disconnects, marks the booking done in history, and then opens the rating view only when
        /// a driver name is known.
        /// </summary>
        public void DriverFeedBack()
        {
            Log("ViewCarViewModel DriverFeedBack >>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            DisconnectAll();
            UpdateSuccessBooking();

            // Tài xế không phản hồi thông tin hoàn tất (của cuốc được thực hiện trên app)
            // Khi tài xế ko phản hồi thông tin thì ở trên có đang cho hiện dashboard, nhưng ở phần dưới này lại hiển thị box đánh giá lại
            if (string.IsNullOrWhiteSpace(ActiveBooked.DriverInfo?.Name))
            {
                GoToHomePage(BookingFragmentByTrip.BackWithDoneStateAndLoad);
                return;
            }

            MapManager.Clear();
            BookingPageViewModel.NextFragment.ShowBookingRating();
        }

        /// <summary>
        /// Clearing the car-info flag makes an operator cancel or a caught-user notice during the
        /// change behave as if no car were assigned, until the next car info arrives.
        /// </summary>
        private async void DoChangeDriverMessage()
        {
            MMessageStatus.Set(BaMessageType.BOOK_CARS_INFO, false);
            MMessageStatus.Set(BaMessageType.BOOK_CHANGE_DRIVER, true);
            await LfPopupPage.DismissAll();
        }

        /// <summary>
        /// Position updates are ignored without vehicle info, without a message, or at the origin
        /// point. The old position is kept as PreLocation before the new one is set and the marker
        /// redrawn.
        /// </summary>
        private void DoServerViewCarInfoMessage(BaMessage baMessage)
        {
            var serverViewCarMessage = baMessage.GetContentData<ServerViewCarMessage2115>();
            if (ActiveBooked.VehicleInfo == null || serverViewCarMessage == null ||
                Utils.IsOrigin(serverViewCarMessage.Lat, serverViewCarMessage.Lng))
            {
                return;
            }

            ActiveBooked.VehicleInfo.PreLocation = ActiveBooked.VehicleInfo.CurrentLocation;
            ActiveBooked.VehicleInfo.CurrentLocation =
                new Position(serverViewCarMessage.Lat, serverViewCarMessage.Lng);
            ActiveBooked.VehicleInfo.Status = serverViewCarMessage.Status;

            DrawVehicles();
        }

        /// <summary>
        /// Runs once per car: it returns while the driver is viewing the customer or when the
        /// invite flag is set, and DoCarsInfoMessage clears that flag for a new car. The alert goes
        /// to a notification when the app is stopped and to a toast otherwise, and it always
        /// vibrates.
        /// </summary>
        private void DoInviteMessage(BaMessage baMessage)
        {
            if (_isViewCustomer || IsMessage(BaMessageType.BOOK_CATCH_USER))
            {
                return;
            }

            ActiveBooked.State = BookedStep.Invite;

            string stringMsg;
            if (ActiveBooked.VehicleType.Type is Constant.CarTypeByRoute.XeHop or Constant.CarTypeByRoute.XeHopKong)
            {
                stringMsg = NextRouteConfig.BookCaughtUserDescriptionContract;
            }
            else
            {
                stringMsg = NextRouteConfig.BookCaughtUserDescription;
            }

            // Reads VehicleInfo without a null check, so callers run it only after car info has
            // filled VehicleInfo.
            stringMsg = string.Format(stringMsg, ActiveBooked.VehicleInfo.VehicleNo);
            if (CoreStore.Current.IsStopped)
            {
                NotificationManager.AddNotification(Strings.BookInviteSubtitle, stringMsg);
            }
            else
            {
                Toast.Show(stringMsg);
            }

            MediaManager.PlayRingtone((int)AudioType.Vibrate);
            
            MMessageStatus.Set(BaMessageType.BOOK_CATCH_USER, true);
        }

        /// <summary>
        /// Answers the cancel command. Code 0 shows a success toast, codes 1 and 2 show an error
        /// toast, and other codes show no toast; every code returns to the booking page with the
        /// cancel flag.
        /// </summary>
        private void DoCommandInfoMessage(BaMessage baMessage)
        {
            Log("doCommandInfoMessage >>>>>>>>>>>>>>>>>>>>>>>>retryable = ");
            ProcessCommandInfo?.Cancel();
            ProcessCommandInfo = null;
            StopAnimation();

            ActiveBooked.State = BookedStep.Start;
            var ackCommandInfoMessage = baMessage.GetContentData<AckCommandInfoMessage2155>();

            if (ackCommandInfoMessage.Code == 0)
            {
                Toast.Show(Strings.BookedTaxiCancelSuccess);
            }
            else if (ackCommandInfoMessage.Code is 1 or 2)
            {
                Toast.Show(Strings.BookedTaxiCancelError);
            }

            ShowBookTaxiFragmentByCancel();
        }

        /// <summary>
        /// Only the Interage login state continues: the session key is stored, the login flag set
        /// and the init-book process started. Any other state disconnects. WrongPass and
        /// FunctionLock show their own dialogs, and other states show nothing. An exception while
        /// handling the ack shows a retry message and returns home.
        /// </summary>
        private void DoAckLoginMessage(BaMessage baMessage)
        {
            ProcessLogin?.Cancel();
            var ackLoginMessage = baMessage.GetContentData<AckLoginMessage2101>();

            try
            {
                var loginState = (Constant.LoginState) ackLoginMessage.LoginStatus;
                if (loginState == Constant.LoginState.Interage)
                {
                    Connect.Tcp.ConnectionManager.Instance.SessionKey = ackLoginMessage.SessionKey;

                    ActiveBooked.TripStep = TripStep.Init;

                    MMessageStatus.Set(BaMessageType.BOOK_LOGIN_ACK, true);
                    ProcessInitBook = new ProcessInitBook(this);
                    ProcessInitBook.StartImmediate();
                }
                else
                {
                    DisconnectAll();

                    if (loginState == Constant.LoginState.WrongPass)
                    {
                        ViewCarDialog.ShowUnitDialog(Strings.BookedTaxiScheduleLoginFail, () =>
                        {
                            SessionStore.User.Password = string.Empty;
                            UserDao.Update(SessionStore.User);
                            UiUtils.RestartApp();
                        }, Strings.BtnConfirm, PopupConfig.PopupLoginFail);
                    }

                    // Trường hợp quản lý giam giữ - Không có quyền bookding
                    else if (loginState == Constant.LoginState.FunctionLock)
                    {
                        string s;
                        // A lift time of zero or less means no end time is known, so the plain
                        // lock message is used; otherwise the converted local time is put into the
                        // message.
                        if (ackLoginMessage.LiftBanTime <= 0)
                        {
                            s = Strings.BookedTaxiScheduleLook;
                        }
                        else
                        {
                            var machineTimeout = DateTimeExtender.ClientCurrentDate(ackLoginMessage.LiftBanTime);

                            s = string.Format(Strings.BookedTaxiScheduleLookTime,
                                machineTimeout.ToString("HH:mm-dd/MM/yyyy"));
                        }
                        
                        ViewCarDialog.ShowUnitDialog(s, () =>
                        {
                            GoToHomePage(BookingFragmentByTrip.BackFromViewCarWhenError);
                        });
                    }
                }
            }
            catch (Exception x)
            {
                Log("doAckLoginMessage", x);
                ViewCarDialog.ShowUnitDialog(Strings.NotConnectedServerRetryBook, () =>
                {
                    GoToHomePage(BookingFragmentByTrip.BackFromViewCarWhenError);
                });
            }
        }

        /// <summary>
        /// The init and car-info processes stop first. If an operator cancel has already arrived,
        /// the ack is ignored. A rejected booking shows the server's message, or a default one, and
        /// returns home with the error flag.
        /// </summary>
        private void DoAckInitBookMessage(BaMessage baMessage)
        {
            Log($"doAckInitBookMessage OperatorCancel = {IsMessage(BaMessageType.OPERATOR_CANCEL)}");
            ProcessInitBook?.Cancel();
            ProcessInitBook = null;
            ProcessWaitCarInfo?.Cancel();

            if (IsMessage(BaMessageType.OPERATOR_CANCEL))
            {
                return;
            }

            var ackInitBookMessage = baMessage.GetContentData<AckInitBookMessage2102>();
            try
            {
                if (ackInitBookMessage.InitBookStatus)
                {
                    DoAckInitBookMessageSuccess(ackInitBookMessage);

                    // Lấy time out gán vào biến timeOutWaitingCarInfo
                    var timeOutWaitingCarInfo = ackInitBookMessage.TimeOutSeconds != 0
                        ? ackInitBookMessage.TimeOutSeconds * 1000
                        : TimeOutWaitingCarInfo;

                    ProcessWaitCarInfo = new ProcessWaitCarInfo(this);
                    ProcessWaitCarInfo.Start(timeOutWaitingCarInfo);
                }
                else
                {
                    var msg = string.IsNullOrWhiteSpace(ackInitBookMessage.Msg)
                        ? Strings.NotConnectedServerRetryBook
                        : ackInitBookMessage.Msg;
                    ShowBookingErrorAlert(GetBookingErrorAlert(msg));
                }
            }
            catch (Exception x)
            {
                Log("doAckInitBookMessage", x);
                ShowBookingErrorAlert(GetBookingErrorAlert(Strings.NotConnectedServerRetryBook));
            }
        }

        /// <summary>
        /// Stores the book and bill codes before the history insert, which requires a book code.
        /// Keep-alive is switched on only here, once the server has accepted the booking.
        /// </summary>
        private void DoAckInitBookMessageSuccess(AckInitBookMessage2102 ackInitBookMessage)
        {
            ProcessInitBook?.Cancel();
            ProcessInitBook = null;

            ActiveBooked.TripStep = TripStep.WaitCar;
            ActiveBooked.State = BookedStep.Initbook;
            ActiveBooked.BookCode = ackInitBookMessage.BookId;
            ActiveBooked.UpdatedDate = DateTimeOffset.Now;
            ActiveBooked.BillCode = ackInitBookMessage.BillCode;
            _viewCarTcpProcessByTripType.AppendShippingMark(ackInitBookMessage.ShippingMark);

            BookedHistoryDao.InsertAfterHasBookCode(ActiveBooked);
            MMessageStatus.Set(BaMessageType.BOOK_ACK_INIT_BOOK, true);

            EnableKeepAlive = true;
        }

        private UnitDialog GetBookingErrorAlert(string msg)
        {
            return UnitDialog.Get().SetMessage(msg);
        }

        /// <summary>
        /// True only when the flag was recorded and set to true.
        /// </summary>
        public bool IsMessage(BaMessageType messageType)
        {
            return MMessageStatus.TryGetValue(messageType, out var isSet) && isSet;
        }

        /// <summary>
        /// Finishes a client cancel locally: popups and the cancel timer are cleared, the booking
        /// is marked not in progress, and the screen goes back with the cancel flag.
        /// </summary>
        public async void DoClientCancelMessage()
        {
            Log("doClientCancelMessage >>>>>>>>>>>>>>>>>>>>>>>");
            await LfPopupPage.DismissAll();

            ProcessClientCancel?.Cancel();
            ProcessClientCancel = null;

            ActiveBooked.State = BookedStep.Start;
            ActiveBooked.IsBooking = false;
            Toast.Show(Strings.BookedTaxiCancelSuccess);

            ShowBookTaxiFragmentByCancel();
        }

        /// <summary>
        /// The history entry is saved as operator-cancelled and failed first. Then the in-memory
        /// state goes back to Start, so a following retry begins clean, and the session is torn
        /// down.
        /// </summary>
        private void DriverCancel()
        {
            Log("ViewCarViewModel driverCancel >>>>>>>>>>>>>>>>>>>>>>>>>>>>>");

            ActiveBooked.State = BookedStep.OperatorCancel;
            ActiveBooked.TripStep = TripStep.Fail;

            BookedHistoryDao.UpdateState(ActiveBooked);

            ActiveBooked.State = BookedStep.Start;
            FinishBookingTaxiWhenCancel();
        }

        /// <summary>
        /// Disconnects and clears driver, booking and caught-car state, then removes the
        /// notification and stops media.
        /// </summary>
        private void FinishBookingTaxiWhenCancel()
        {
            Log("ViewCarViewModel FinishBookingTaxiWhenCancel >>>>>>>>>>>>>>>>>>>>>>>>>>>>>");

            DisconnectAll();

            ActiveBooked.DriverInfo = null;
            ActiveBooked.IsBooking = false;
            ActiveBooked.IsCatcherCar = false;
            RemoveNotification();
        }

        public void RemoveNotification()
        {
            NotificationManager.RemoveNotification();
            MediaManager.Current.Stop();
        }

        /// <summary>
        /// Ignored once the car has met the user or the user has already sent a cancel, unless
        /// WAIT_FINISH_BOOKING is on. With car info received, a restored session shows nothing;
        /// otherwise types 2 and 4 go to the retry or notice flow, and other types show a
        /// driver-cancel dialog whose text is the server message or a template. Without car info,
        /// type 1 is the no-car flow, types 2 and 4 the retry or notice flow, and type 7 only logs.
        /// </summary>
        private async void DoOperatorCancelMessage(OperatorCancelMessage2151 cancelMessage)
        {
            Log($"doOperatorCancelMessage >> >>>>>>>>>>>>>: CATCHED_CAR = {IsMessage(BaMessageType.BOOK_CATCHED_CAR)} , " +
                $"CLIENT_CANCEL = {IsMessage(BaMessageType.COMMAND_CLIENT_CANCEL)}");

            if (IsMessage(BaMessageType.BOOK_CATCHED_CAR) ||
                IsMessage(BaMessageType.COMMAND_CLIENT_CANCEL))
            {
                if (!ConfigParam.GetBoolean("WAIT_FINISH_BOOKING"))
                {
                    return;
                }
            }
            // The flag is set before the awaited popup dismissal, so a cancel the user starts
            // meanwhile is finished locally by CancelBookTaxi.
            MMessageStatus.Set(BaMessageType.OPERATOR_CANCEL, true);
            await LfPopupPage.DismissAsync();
            DriverCancel();

            string msg = string.IsNullOrWhiteSpace(cancelMessage.Message) ? null : cancelMessage.Message;
            var cancelType = cancelMessage.CancelType;

            Log("doOperatorCancelMessage CARS_INFO",
                IsMessage(BaMessageType.BOOK_CARS_INFO) + "; this.isRestartAppRelogin = " +
                IsRestartAppReLogin + "; cancelType = " + cancelType + "; msg =" + msg);
            if (IsMessage(BaMessageType.BOOK_CARS_INFO))
            {
                Log($"doOperatorCancelMessage IsRestartAppRelogin = {IsRestartAppReLogin} cancelType = {cancelType}");
                if (!IsRestartAppReLogin)
                {
                    if (cancelType is 4 or 2)
                    {
                        await IsProcessDriverCancelInSubApp(cancelMessage);
                    }
                    else
                    {
                        string result;
                        // type = 1 khi driver hủy và tự động nhập hoặc quét nhầm hoặc hủy bỏ cuốc xe
                        if (cancelType == 1)
                        {
                            result = msg ?? string.Format(NextRouteConfig.BookOperatorCancelWrong,
                                ActiveBooked.Company.Reputation);
                        }
                        else if (ActiveBooked.VehicleInfo != null && !string.IsNullOrEmpty(ActiveBooked.VehicleInfo.VehicleNo))
                        {
                            result = msg ?? string.Format(NextRouteConfig.BookDriverCancel,
                                ActiveBooked.VehicleInfo.VehicleNo);
                        }
                        else
                        {
                            result = msg ?? NextRouteConfig.BookDriverReLoginFail;
                        }

                        ShowDriverCancelDialog(result, cancelMessage.Retryable);
                        if (CoreStore.Current.IsStopped)
                        {
                            RemoveNotification();
                            NotificationManager.AddNotification(Strings.BookCarinfoSubtitle, result);
                        }
                    }
                }
            }
            else
            {
                Log("doOperatorCancelMessage: chưa nhận được carinfo: ", cancelType);
                if (cancelType == 1)
                {
                    CancelBookingWhenNoCar(cancelMessage);
                }
                else if (cancelType is 4 or 2)
                {
                    await IsProcessDriverCancelInSubApp(cancelMessage);
                }
                else if (cancelType == 7)
                {
                    OperatorDispatchingWaiting();
                }
            }
        }

        /// <summary>
        /// Replaces the current car with the first entry of the message. It updates vehicle and
        /// driver, sets the car type and state, shows the driver panel, announces the car, saves to
        /// history, draws the car when its position is known, and then runs actions queued while
        /// waiting. A message that arrives after the car has met the user is ignored.
        /// </summary>
        private void DoCarsInfoMessage(ICarsInfoMessage carsInfoMessage)
        {
            Log("doCarsInfoMessage >>>>>>>>>>>>>>>>>>>>>>>");

            StopAnimation();
            ProcessWaitCarInfo?.Cancel();
            ProcessWaitCarInfo = null;

            if (IsMessage(BaMessageType.BOOK_CATCHED_CAR))
            {
                return;
            }

            MMessageStatus.Set(BaMessageType.BOOK_CARS_INFO, false);
            // Clearing the invite flag lets the new car raise its own invite.
            MMessageStatus.Set(BaMessageType.BOOK_CATCH_USER, false);

            ActiveBooked.TripStep = TripStep.ViewCar;
            var carInfoModel = carsInfoMessage.InfoMessages[0];
            UpdateVehicleInfo(carsInfoMessage);
            ActiveBooked.VehicleType.Type = (Constant.CarTypeByRoute) carInfoModel.SCarType;
            ActiveBooked.State = BookedStep.CarsInfo;

            UpdateDriverInfo(carInfoModel);
            ShowCarInfo();

            if (!IsMessage(BaMessageType.BOOK_CARS_INFO))
            {
                var stringMsg = ActiveBooked.VehicleType.Type == Constant.CarTypeByRoute.XeHop
                    ? NextRouteConfig.BookCarInfoDescriptionContract
                    : NextRouteConfig.BookCarInfoDescription;
                stringMsg = string.Format(stringMsg, ActiveBooked.VehicleInfo.VehicleNo);
                if (CoreStore.Current.IsStopped)
                {
                    NotificationManager.AddNotification(Strings.BookCarinfoSubtitle, stringMsg);
                }
                else
                {
                    Toast.Show(stringMsg);
                }
                
                MediaManager.PlayRingtone((int)AudioType.Vibrate, Raws.RalririxDispatched);
            }

            BookedHistoryDao.UpdateState(ActiveBooked);

            Log("doCarsInfoMessage =>> ActiveBooked.VehicleInfo", ActiveBooked.VehicleInfo);
            Log("doCarsInfoMessage =>> ActiveBooked.DriverInfo", ActiveBooked.DriverInfo);
            // Set after the announcement and history save, so handlers queued in ActionQueues see
            // car info as received.
            MMessageStatus.Set(BaMessageType.BOOK_CARS_INFO, true);

            if (!ActiveBooked.VehicleInfo.CurrentLocation.IsOrigin())
            {
                RemoveVehicleMarker();
                DrawVehicles();
                ZoomBoundCameraByLatLngs();
            }

            if (ActionQueues is {Count: > 0})
            {
                foreach (var pair in ActionQueues)
                {
                    Log("doCarsInfoMessage thực hiện sau khi carinfo xử lý xong" + pair);
                    pair.Value?.Invoke();
                }

                ActionQueues.Clear();
            }
        }

        private void ZoomBoundCameraByLatLngs()
        {
            MapManager.ZoomBoundCameraByLatLngs(
                new List<Position>
                {
                    new Position(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng),
                    ActiveBooked.VehicleInfo.CurrentLocation
                });
        }

        /// <summary>
        /// Draws or reuses the car marker and moves it. The info window is hidden once the driver
        /// views the customer or the invite is shown. Otherwise the car's distance to pickup
        /// selects an invite or an arrival estimate; for example, 150 m with a limit of 200 invites
        /// the user.
        /// </summary>
        private void DrawVehicles()
        {
            bool isViewCustomer = IsMessage(BaMessageType.CATCH_CAR_MESSAGE);
            bool isWaitDriverViewCustomer = IsMessage(BaMessageType.BOOK_CATCHED_CAR);
            _isViewCustomer = isWaitDriverViewCustomer && isViewCustomer;

            Pin pin = DrawVehicleMarker();
            MoveCar(pin, _isViewCustomer);
            if (isWaitDriverViewCustomer)
            {
                HideInfoWindow();
                return;
            }

            if (ActiveBooked.State == BookedStep.Invite)
            {
                HideInfoWindow();
                return;
            }

            var distance = BookingUtils.DistanceFromVehicleToStartLocation(ActiveBooked);
            if (distance <= _maxDistanceForInvite)
            {
                ShowMarkerTitleCatcherUser(pin, distance);
                ActiveBooked.State = BookedStep.Invite;

                // State is already Invite here, and DoInviteMessage only checks the invite flag
                // and the view-customer flag.
                DoInviteMessage(null);
            }
            else
            {
                ShowMarkerEstimateTime(pin, distance);
            }
        }

        private void HideInfoWindow()
        {
            BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.DriverInfoUpdateEstimateTime);
        }

        protected virtual void ShowMarkerTitleCatcherUser(Pin pin, double distance)
        {
            ShowInfoWindow(pin, Strings.MarkerTitleCatcherUser);
        }

        protected virtual void ShowMarkerEstimateTime(Pin pin, double minDistance)
        {
            ShowInfoWindow(pin, string.Format(Strings.EstimateTimeTitle,
                FormatTimeForTitleMarker(minDistance), (minDistance / 1000).FormatDistanceV2()));
        }

        protected void ShowInfoWindow(Pin pin, string s)
        {
            BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.DriverInfoUpdateEstimateTime, s);
        }

        /// <summary>
        /// Converts the distance to moving minutes. For example, 0 or 1 minute shows as 1 minute,
        /// 45 shows as 45 minutes, and 150 becomes 2 hours because the integer division drops the
        /// remainder.
        /// </summary>
        public static string FormatTimeForTitleMarker(double minDistance)
        {
            int t = BookingUtils.CalcMovingTime(minDistance);
            if (t <= 1)
            {
                t = 1;
            }
            else if (t > 60)
            {
                int h = t / 60;
                return h.ToString("#,###.0", new NumberFormatInfo(){NumberDecimalSeparator = "."}) + " " + Strings.BookScheduleHour;
            }

            return $"{t} {Strings.BookComfirmMinuteLable}"; 
        }

        /// <summary>
        /// The customer's GPS position is used only when the config does not take location from the
        /// driver, a current location is known and the caller asked for GPS; in every other case
        /// the car follows the vehicle info position.
        /// </summary>
        private void MoveCar(Pin marker, bool isViewCarWithGps)
        {
            if (marker == null)
            {
                return;
            }

            if (CarInfoConfig.IsLocationByDriver)
            {
                MoveCarByVehicleInfo();
                return;
            }

            if (SessionStore.CurrentLocation.IsOrigin())
            {
                MoveCarByVehicleInfo();
                return;
            }

            if (!isViewCarWithGps)
            {
                MoveCarByVehicleInfo();
                return;
            }

            MoveCarByCustomer(marker);
        }

        private void MoveCarByCustomer(Pin marker)
        {
            // The car is moved to the user's position only when IsBetweenLatLng reports false; the
            // camera then centres on the user.
            if (!MapUtils.IsBetweenLatLng(marker.Position, SessionStore.CurrentLocation))
            {
                _markerAnimation.RotateAndMove(SessionStore.CurrentLocation.Latitude, SessionStore.CurrentLocation.Longitude, () =>
                {
                    MapManager.MoveCenterCamera(SessionStore.CurrentLocation);
                });
            }
        }

        private void MoveCarByVehicleInfo()
        {
            if (ActiveBooked.VehicleInfo != null && !ActiveBooked.VehicleInfo.CurrentLocation.IsOrigin())
            {
                _markerAnimation.RotateAndMove(ActiveBooked.VehicleInfo.CurrentLocation.Latitude,
                    ActiveBooked.VehicleInfo.CurrentLocation.Longitude, () =>
                    {
                        // Checked again inside the callback because vehicle info may be cleared or
                        // reset while the animation runs.
                        if (ActiveBooked.VehicleInfo != null && !ActiveBooked.VehicleInfo.CurrentLocation.IsOrigin())
                        {
                            MapManager.MoveCenterCamera(ActiveBooked.VehicleInfo.CurrentLocation);
                        }
                    });
            }
        }

        /// <summary>
        /// Returns null when the car has no usable position. One pin with the vehicle plate is
        /// reused. Several are all removed and a single new one drawn, and a new animation bound to
        /// that pin is turned toward pickup. A reused pin keeps its animation.
        /// </summary>
        private Pin DrawVehicleMarker()
        {
            if (ActiveBooked.VehicleInfo == null || ActiveBooked.VehicleInfo.IsOriginLocation())
            {
                return null;
            }

            var markers = GetVehicleMarker();
            if (markers != null)
            {
                if (markers.Count == 1)
                {
                    return markers[0];
                }
                
                if (markers.Count > 1)
                {
                    foreach (var marker in markers)
                    {
                        MapManager.RemoveMarker(marker);
                    }
                    
                    Log("DrawVehicleMarker xóa vì nhiều marker = ");
                }
            }

            VehicleInfo vehicleInfo = ActiveBooked.VehicleInfo;
            var pin = MapManager.DrawVehicleMarker(BookingUtils.IcOnMap(vehicleInfo.CarType),
                new Position(vehicleInfo.CurrentLat, vehicleInfo.CurrentLng),
                vehicleInfo.VehiclePlate);
            if (pin == null)
            {
                return null;
            }

            _markerAnimation = new MarkerAnimation(pin);
            _markerAnimation.Rotate(ActiveBooked.SrcAddress.Lat, ActiveBooked.SrcAddress.Lng);

            Log("DrawVehicleMarker Vehicle draw = " + pin.Label);
            return pin;
        }

        /// <summary>
        /// Uses only the first car entry. PreLocation is set equal to the new position, so the next
        /// server update moves from here. A negative price is stored as 0. The sale fields come
        /// only from a CarsInfoMessage2105, not from the relogin form.
        /// </summary>
        private void UpdateVehicleInfo(ICarsInfoMessage carInfo)
        {
            CarInfoModel carInfoModel = carInfo.InfoMessages[0];
            if (ActiveBooked.VehicleInfo.IsNull())
            {
                ActiveBooked.VehicleInfo = new VehicleInfo();
            }

            ActiveBooked.VehicleInfo.VehicleNo = carInfoModel.CarNo;
            ActiveBooked.VehicleInfo.VehiclePlate = carInfoModel.VehiclePlate;
            ActiveBooked.VehicleInfo.Status = carInfoModel.CarState;
            ActiveBooked.VehicleInfo.CurrentLocation = new Position(carInfoModel.Lat, carInfoModel.Lng);
            ActiveBooked.VehicleInfo.PreLocation = ActiveBooked.VehicleInfo.CurrentLocation;
            ActiveBooked.VehicleInfo.VehicleImage = carInfoModel.VehicleImage;
            ActiveBooked.VehicleInfo.VehicleColor = carInfoModel.VehicleColor;
            ActiveBooked.VehicleInfo.VehicleName = carInfoModel.VehicleName;
            ActiveBooked.VehicleInfo.VehicleTypeName = carInfoModel.VehicleTypeName;
            ActiveBooked.VehicleInfo.CarType = carInfoModel.SCarType;
            ActiveBooked.VehicleInfo.SeatNumber = carInfoModel.SeatNumber;
            ActiveBooked.VehicleInfo.Distance = carInfoModel.Distance;
            ActiveBooked.VehicleInfo.Price = carInfoModel.Price > 0 ? carInfoModel.Price : 0;
            ActiveBooked.VehicleInfo.LinkViewCar = carInfoModel.LinkViewCar;

            if (carInfo is CarsInfoMessage2105 carsInfoMessage)
            {
                ActiveBooked.VehicleInfo.MoneySale = carsInfoMessage.MoneySale;
                ActiveBooked.VehicleInfo.PercentSale = carsInfoMessage.PercentSale;
                ActiveBooked.VehicleInfo.TotalMoney = carsInfoMessage.TotalMoney;
            }

            // lưu lại plate phục vụ bắn điểm dia binh on map
            ActiveBooked.VehicleInfo.AddBookedVehicle(ActiveBooked.VehicleInfo.VehiclePlate);

            // Xe đã đến update info window.
            BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.DriverInfoUpdateVehicleInfo);
        }

        /// <summary>
        /// Replaces the whole driver object, so fields not in the car entry are lost.
        /// </summary>
        private void UpdateDriverInfo(CarInfoModel carInfoModel)
        {
            ActiveBooked.DriverInfo = new DriverInfo
            {
                DriverCode = carInfoModel.DriverCode,
                Name = carInfoModel.DriverName,
                Phone = carInfoModel.DriverPhone,
                Rating = carInfoModel.DriverRating,
                AvatarLink = carInfoModel.ImageLink,
                VehicleColor = carInfoModel.VehicleColor,
                VehicleName = carInfoModel.VehicleName,
                CompanyId = carInfoModel.CompanyId
            };
        }

        public void ShowCarInfo()
        {
            DrawMarkerBooking();
            StopAnimation();
            BookingPageViewModel.NextFragment.ShowViewCarDriverInfoFragment();
        }

        /// <summary>
        /// Uses the IcMarkerEnd1 icon for the first destination only when a second destination is
        /// valid; the second destination marker is drawn in every case.
        /// </summary>
        public void DrawMarkerBooking()
        {
            MapManager.Clear();
            MapManager.DrawStartMarker(ActiveBooked.SrcAddress);
            if (ActiveBooked.IsValidDstAddress2())
            {
                MapManager.DrawEndMarker(ActiveBooked.DstAddress, ActiveBooked.DstAddress.Name, Images.IcMarkerEnd1);
            }
            else
            {
                MapManager.DrawEndMarker(ActiveBooked.DstAddress, ActiveBooked.DstAddress.Name);
            }

            MapManager.DrawEndMarker2(ActiveBooked.DstAddress2, ActiveBooked.DstAddress2.Name);
        }

        public void OperatorDispatchingWaiting()
        {
            Log("operatorDispatchingWaiting >>>>>>>>>>>");
        }

        /// <summary>
        /// A retryable cancel in a live session retries at once. Otherwise the message is the
        /// server text or a template chosen by whether the session was restored. A stopped app gets
        /// a notification and vibration. A retryable cancel after a restore offers a retry dialog,
        /// and the rest close popups and return home.
        /// </summary>
        private async Task<bool> IsProcessDriverCancelInSubApp(OperatorCancelMessage2151 cancelMessage)
        {
            Log("isProccesDriverCancelInSubApp retryable = " +
                                cancelMessage.Retryable + " isRestartAppRelogin = " + IsRestartAppReLogin);

            if (cancelMessage.Retryable && !IsRestartAppReLogin)
            {
                RetryBooking();
                return true;
            }

            string message;
            if (!string.IsNullOrWhiteSpace(cancelMessage.Message))
            {
                message = cancelMessage.Message;
            }
            else
            {
                message = !IsRestartAppReLogin ? NextRouteConfig.BookDriverCancel : NextRouteConfig.BookDriverReLoginFail;
            }

            if (CoreStore.Current.IsStopped)
            {
                RemoveNotification();
                NotificationManager.AddNotification(Strings.DriverCancelBooking, message);
                MediaManager.PlayRingtone((int)AudioType.Vibrate);
            }

            if (cancelMessage.Retryable)
            {
                ShowDriverCancelDialogHasRetry(message);
            }
            else
            {
                // dismiss waiting dialog
                await LfPopupPage.DismissAll();
                ShowDriverCancelDialogNotRetry(message);
                ShowBookTaxiFragmentByCancel();
            }

            return true;
        }

        /// <summary>
        /// Uses the server message when present, otherwise a template with the company reputation,
        /// and lets the trip-type hook present it.
        /// </summary>
        protected virtual void CancelBookingWhenNoCar(OperatorCancelMessage2151 cancelMessage = null)
        {
            var str = !string.IsNullOrWhiteSpace(cancelMessage?.Message)
                ? cancelMessage.Message
                : string.Format(Strings.ReLoginFailOperatorCancelNotCarInfo,
                    ActiveBooked.Company.Reputation);

            _viewCarTcpProcessByTripType.ShowCancelBookingWhenNoCar(str);
        }

        private void ShowDriverCancelDialog(string str, bool retryable)
        {
            Log($"ShowDriverCancelDialog str = {str} retryable = {retryable}");
            if (retryable)
            {
                ShowDriverCancelDialogHasRetry(str);
                return;
            }

            ShowDriverCancelDialogNotRetry(str);
        }

        private async void ShowDriverCancelDialogNotRetry(string str)
        {
            ViewCarDialog.ShowUnitDialog(str);
        }

        /// <summary>
        /// Dismiss returns home with the cancel flag, and new booking retries; background taps do
        /// not close it.
        /// </summary>
        private async void ShowDriverCancelDialogHasRetry(string str)
        {
            await PairDialog.Get()
                .SetMessage(str)
                .SetCancelLabel(Strings.BtnDismiss).SetCancelAction(pop =>
                {
                    ShowBookTaxiFragmentByCancel();
                })
                .SetAcceptLabel(Strings.BookButtonNew).SetAcceptAction(p =>
                {
                    RetryBooking();
                })
                .SetCloseWhenBackgroundIsClicked(false)
                .Show();
        }

        /// <summary>
        /// Steps run in this order: close popups, clear flags and queued actions, cancel helper
        /// processes, disconnect and clear driver state, and save DriverMissed or OperatorCancel to
        /// history. Only then is the state set back to Start and the retry fragment opened with the
        /// view model.
        /// </summary>
        public async void RetryBooking(bool isAckDriverMissed = false, bool noCar = false)
        {
            Log("retryBooking >>>>>>>>>>>>>>> " + isAckDriverMissed);
            await LfPopupPage.DismissAll();

            Reset();
            CancelProcess();
            FinishBookingTaxiWhenCancel();

            ActiveBooked.State = isAckDriverMissed ? BookedStep.DriverMissed : BookedStep.OperatorCancel;
            BookedHistoryDao.UpdateState(ActiveBooked);

            RemoveVehicleMarker();
            MoveCameraToSrcPaddingBottom(new Thickness(0, 0, 0, BookingPageViewModel.ActiveFragmentViewModel.HeightView));

            ActiveBooked.State = BookedStep.Start;
            BookingPageViewModel.NextFragment.ShowViewCarFragmentByRetry(BookingPageViewModel);
        }

        private void MoveCameraToSrcPaddingBottom(Thickness thickness)
        {
        }

        private void DoOperatorDispatchingMessage(BaMessage baMessage)
        {
            CancelProcess();
            OperatorDispatchingMessage2116 message = baMessage.GetContentData<OperatorDispatchingMessage2116>();
            DoOperatorDispatching(message);
        }

        private void DoOperatorDispatching(OperatorDispatchingMessage2116 message)
        {
        }

        /// <summary>
        /// Stops the marker animation and empties the dialog cache at once. After a 500 ms delay it
        /// hides the disconnect alert, clears the map and shows the booking fragment on the main
        /// thread.
        /// </summary>
        private async void GoToHomePage(BookingFragmentByTrip type)
        {
            _markerAnimation?.StopMove();
            ViewCarDialog.Clear();
            // delay 500ms
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                BookingPageViewModel.HomeTopAlert.Hide(MainAlertPriority.DisconnectServer);
                MapManager.Clear();
                BookingPageViewModel.NextFragment.ShowBookingFragmentOfTrip(type);
            });
        }

        /// <summary>
        /// Also zeroes AppBookId, so log lines after this carry 0 until Start sets a new id.
        /// </summary>
        public void DisconnectAll()
        {
            Log("ViewCarViewModel disconnectAll >>>>>>>>>>>>>>>>>>>>>>>>>>>>>");

            ResetCheckingFailReLogin();
            AppBookId = 0;
            WorkerThreadTcp.Instance.KillConnection(true);
            CancelProcess();
        }

        private bool IsAbleToFailReLogin()
        {
            return _numberOfFailReLogin >= 3;
        }

        private void ContinueToCheckFailReLogin()
        {
            _numberOfFailReLogin++;
        }

        private void ResetCheckingFailReLogin()
        {
            _numberOfFailReLogin = 0;
        }

        /// <summary>
        /// Marks the booking client-cancelled, waits for the alert to close, and then returns home
        /// with the error flag.
        /// </summary>
        public async void ShowBookingErrorAlert(AbstractPopup alert)
        {
            Log("showBookingErrorAlert >>>>>>>>>>>>>>>>>>>>>>>");
            UpdateCancelBook();

            await alert.Show();
            ShowBookTaxiFragmentByError();
        }

        public void UpdateCancelBook()
        {
            ActiveBooked.State = BookedStep.ClientCancel;
            BookedHistoryDao.UpdateState(ActiveBooked);
        }

        public void FinishSuccessBookingToHome()
        {
            Log("finishSuccessBookingToHome >>>>>>>>>>>>>>>>>>>>>>>>");

            UpdateSuccessBooking();
            ShowBookTaxiFragmentByDone();
        }

        private void UpdateSuccessBooking()
        {
            ActiveBooked.State = BookedStep.Done;
            ActiveBooked.TripStep = TripStep.Done;
            ActiveBooked.IsBooking = false;
            BookedHistoryDao.UpdateState(ActiveBooked);
        }

        public virtual List<int> GetFavCompany()
        {
            return new List<int>(1);
        }
        
        /// <summary>
        /// BackWithDoneStateAndLoad may be combined with other flags, so IsFlag checks the bit
        /// instead of equality.
        /// </summary>
        private void ShowBookTaxiFragment(BookingFragmentByTrip type)
        {
            Log("ViewCarViewModel ShowBookTaxiFragment >>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            if (!type.IsFlag(BookingFragmentByTrip.BackWithDoneStateAndLoad))
            {
                // the booking ended without finishing: no trip is held any more (HasBook), and the next one is sent with the
                // favourite companies again (IsRetryOtherCompany), as after a finished one
                ActiveBooked.BookCode = string.Empty;
                ActiveBooked.IsRetryOtherCompany = false;
            }

            StopAnimation();
            DisconnectAll();
            GoToHomePage(type);
        }

        private void ShowBookTaxiFragmentByDone()
        {
            ShowBookTaxiFragment(BookingFragmentByTrip.BackWithDoneStateAndLoad);
        }

        public void ShowBookTaxiFragmentByCancel()
        {
            ShowBookTaxiFragment(BookingFragmentByTrip.BackFromViewCarWhenCancel);
        }

        public void ShowBookTaxiFragmentByError()
        {
            ShowBookTaxiFragment(BookingFragmentByTrip.BackFromViewCarWhenError);
        }

        public void ShowBookTaxiFragmentByNoCar(BookingFragmentByTrip bookingFragmentByTrip = BookingFragmentByTrip.BackFromViewCarWhenNoCar)
        {
            ShowBookTaxiFragment(bookingFragmentByTrip);
        }

        /// <summary>
        /// Stops the connection process and every timed step; the login process is cancelled but
        /// its reference is kept.
        /// </summary>
        private void CancelProcess()
        {
            CancelProcessConnect();
            
            ProcessLogin?.Cancel();
            ProcessInitBook?.Cancel();
            ProcessInitBook = null;
            ProcessWaitCarInfo?.Cancel();
            ProcessWaitCarInfo = null;
            ProcessClientCancel?.Cancel();
            ProcessClientCancel = null;
            ProcessWaitDriverMissed?.Cancel();
            ProcessWaitDriverMissed = null;
            ProcessCommandInfo?.Cancel();
            ProcessCommandInfo = null;
        }

        private void StartAnimation()
        {
            BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.WaitCarVisibleRipple, true);
        }

        protected void StopAnimation()
        {
            BookingPageViewModel.UpdateChangeData(UpdateChangeIndex.WaitCarVisibleRipple, false);
        }

        public void TcpConnectFail()
        {
            Log("TcpConnectFail >>>>>>>>");

            DisconnectAll();
            ShowBookTaxiFragmentByError();
            ViewCarDialog.ShowUnitDialog(Strings.NotConnectedServer);
        }

        /// <summary>
        /// The connect process is stopped before the worker thread starts reading with this
        /// instance as both arguments. Login then begins. A failure in either disconnects the
        /// manager and takes the connect-fail path.
        /// </summary>
        public void TcpConnectSuccess()
        {
            Log("TcpConnectSuccess >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");
            
            CancelProcessConnect();

            try
            {
                WorkerThreadTcp.Instance.Start(this, this);
                ProcessLogin = new ProcessLogin(this);
                ProcessLogin.Execute();
            }
            catch (Exception)
            {
                Connect.Tcp.ConnectionManager.Get().Disconnect();
                TcpConnectFail();
            }
        }

        private void CancelProcessConnect()
        {
            ProcessConnection?.Cancel();
            ProcessConnection = null;    
        }


        /// <summary>
        /// Measures the pickup-to-car distance in metres, scaled by Constants.RatioDistance. At or
        /// beyond the invite limit the user must confirm in a dialog; closer, the meet is reported
        /// at once. Nothing happens without a connection.
        /// </summary>
        public async void ConfirmMeetCar()
        {
            if (!UiUtils.CheckConnection())
            {
                return;
            }

            var minDistance = Location.CalculateDistance((double) ActiveBooked.SrcAddress.Lat,
                                  (double) ActiveBooked.SrcAddress.Lng,
                                  ActiveBooked.VehicleInfo.CurrentLat,
                                  ActiveBooked.VehicleInfo.CurrentLng, DistanceUnits.Kilometers) * 1000 *
                              Constants.RatioDistance;

            Log("confirmMeetCar minDistance = ", minDistance);

            if (minDistance >= _maxDistanceForInvite)
            {
                await ViewCarDialog.ShowBookMeetCarConfirm();
            }
            else
            {
                HasMeetCar();
            }
        }

        /// <summary>
        /// With a reason, the reason editor opens and the cancel is sent only while connected and
        /// with a non-blank reason. Without one, a state of None cancels directly, and another
        /// unconnected state shows a toast. After an invite a three-button dialog adds a
        /// call-driver option; otherwise a plain confirm is shown.
        /// </summary>
        public async void AskUserForCancel(bool isReasonCancel = false)
        {
            if (isReasonCancel)
            {
                await LfPopupPage.Show(new EditorPopupPage(new EditorPopupParam(
                    NextRouteConfig.EntryReasonCancel, (b =>
                    {
                        if (ConnectState != NetworkStatus.Connected)
                        {
                            Toast.Show(Strings.NotConnectedServer);
                            return;
                        }

                        if (string.IsNullOrWhiteSpace(b))
                        {
                            Toast.Show(Strings.EntryReasonCancelEmpty);
                            return;
                        }

                        CancelBookTaxi(b);
                    }))));
            }
            else
            {
                if (!UiUtils.CheckConnection())
                {
                    return;
                }

                if (ConnectState == NetworkStatus.None)
                {
                    CancelBookTaxi();
                    return;
                }

                if (ConnectState != NetworkStatus.Connected)
                {
                    Toast.Show(Strings.NotConnectedServer);
                    return;
                }

                if (IsMessage(BaMessageType.BOOK_CATCH_USER))
                {
                    await TripleDialog.Get().SetMessage(NextRouteConfig.BookInviteUserCancel)
                        .SetAskLabel(Strings.BtnDismiss).SetCancelLabel(NextRouteConfig.BookCancelBtn)
                        .SetCancelAction(popup => { CancelBookTaxi(); })
                        .SetAcceptLabel(Strings.BtnCallDriver).SetAcceptAction(p =>
                        {
                            CancelBookTaxi();
                            if (!string.IsNullOrWhiteSpace(ActiveBooked.DriverInfo?.Phone))
                                Utils.CallPhone(ActiveBooked.DriverInfo?.Phone);
                        })
                        .Show();
                }
                else
                {
                    await PairDialog.Get().SetMessage(Strings.BookCancelDes)
                        .SetCancelLabel(Strings.BtnDismiss)
                        .SetAcceptLabel(Shared.Core.Resources.Strings.BtnOk).SetAcceptAction(p =>
                        {
                            CancelBookTaxi();
                        })
                        .Show();
                }
            }
        }

        /// <summary>
        /// An earlier operator cancel is finished locally, and a repeated client cancel is ignored.
        /// With no network a toast is shown. The cancel flag and history state are set before
        /// sending. If login was never acknowledged there is no session, so the cancel is finished
        /// locally; otherwise ClientCancelMessage1251 is sent and the timer process waits for the
        /// reply.
        /// </summary>
        private void CancelBookTaxi(string msg = null)
        {
            Log("cancelBookTaxi: hủy đặt xe BookCode = " + ActiveBooked.BookCode + "; "
                + $"ClientCancel = {IsMessage(BaMessageType.COMMAND_CLIENT_CANCEL)}; " +
                $"OperatorCancel = {IsMessage(BaMessageType.OPERATOR_CANCEL)}");

            if (IsMessage(BaMessageType.OPERATOR_CANCEL))
            {
                DoClientCancelMessage();
                return;
            }

            if (IsMessage(BaMessageType.COMMAND_CLIENT_CANCEL))
            {
                return;
            }

            if (!Utils.IsNetConnected())
            {
                Toast.Show(Strings.BookedTaxiCancelFail);
                return;
            }

            MMessageStatus.Set(BaMessageType.COMMAND_CLIENT_CANCEL, true);
            CancelProcess();
            StopAnimation();
            ActiveBooked.State = (_isCancelBookOnDispatching ? BookedStep.DriverMissed : BookedStep.ClientCancel1);
            BookedHistoryDao.UpdateState(ActiveBooked);

            if (!IsMessage(BaMessageType.BOOK_LOGIN_ACK))
            {
                DoClientCancelMessage();
                return;
            }

            ClientCancelMessage1251 clientCancelMessage = new ClientCancelMessage1251(1) {Msg = msg};
            // StartImmediate returns the running process, which is kept so DoClientCancelMessage
            // and CancelProcess can stop it.
            ProcessClientCancel = new ProcessClientCancel(this, clientCancelMessage).StartImmediate();
        }

        private void RemoveVehicleMarker()
        {
        }

        /// <summary>
        /// Every line is tagged with AppBookId so the log lines of one booking attempt can be
        /// grouped.
        /// </summary>
        public void Log(string tag, object log = null)
        {
            Logger.Debug($"ViewCarTcpProcess Log {AppBookId}>>>>>", $"{tag} => {(log != null ? log.ToString() : null)}");
        }

        /// <summary>
        /// Messages that belong to a trip get the current book code just before sending; others go
        /// out as they are.
        /// </summary>
        public override void SendMessage(AbstractSentMessage message)
        {
            if (message is IMessageOfTrip messageOfTrip)
            {
                messageOfTrip.BookId = ActiveBooked.BookCode;
            }

            base.SendMessage(message);
        }
    }
}
