/*
 * Shows one scheduled multi-delivery order and runs the actions allowed in its current status.
 * UpdateParam stores the order, then InitProcess picks a nested status process object from the
 * multi-order config flag and the order status. That process sets the accept and cancel button
 * labels and visibility, fills in driver details, and handles both button taps. OnCreateView
 * copies addresses, notes, goods and money fields from the order into Property for display. Status
 * changes go to the server through UpdateMultiTripStatusController, and outcomes reach the caller
 * through Param.UpdateStateAction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Shared.Business.Base;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.History;
using Shared.Business.Components.History.HistoryOrders;
using Shared.Business.Components.Home.Main;
using Shared.Business.Components.Home.ViewCar;
using Shared.Business.Config;
using Shared.Business.Models;
using Shared.Business.Popups;
using Shared.Business.Resources;
using Images = Shared.Business.Resources.Images;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Utilities;
using Shared.Connect.Controller.Core;
using Shared.Connect.Controller.OrderTrip;
using Shared.Connect.Http.Core;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;
using Shared.Core.Widget;
using Xamarin.Forms.Xaml;
using OrderStatus = Shared.Connect.Controller.OrderTrip.OrderStatus;
using Strings = Shared.Business.Resources.Strings;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>
    /// Page view model that delegates all status-specific behaviour to the current
    /// OrderDetailStatusProcess. UpdateParam must run before OnCreateView or any command, because
    /// those read _scheduleOrder without a null check.
    /// </summary>
    public class OrderDetailPageViewModel : BaseViewModel
    {
        /// <summary>
        /// The order being shown, taken from Param in UpdateParam; the status processes read it
        /// through their ScheduleOrder and OrderTrip properties.
        /// </summary>
        private ScheduleOrder _scheduleOrder;
        /// <summary>
        /// Current status strategy; it stays null if InitProcess meets a status it does not handle.
        /// It is replaced when the waiting-driver process moves the order to delivering.
        /// </summary>
        private OrderDetailStatusProcess _process;

        /// <summary>
        /// Carries the title, the order and the UpdateStateAction callback that every successful
        /// status change invokes.
        /// </summary>
        public OrderDetailPageParam Param { get; set; }

        public OrderDetailPageProperty Property { get; set; }

        public LabelViewModel CancelButton { get; set; }

        public LabelViewModel AcceptButton { get; set; }

        public DriverInfoProperty DriverInfo { get; set; }

        /// <summary>
        /// Shorthand for the order trip inside the scheduled order, used by the display and
        /// price-detail code.
        /// </summary>
        private OrderTrip OldOrderTrip => _scheduleOrder.OrderTrip;

        public ToolbarItemViewModel ToolbarItem { get; set; }

        public OrderDetailPageViewModel()
        {
            Property = new OrderDetailPageProperty();
            // Both buttons start hidden; only a status process's OnCreateView makes them visible
            // and sets their text.
            AcceptButton = new LabelViewModel(AcceptExecute, 500) { IsVisible = false };
            CancelButton = new LabelViewModel(CancelExecute, 500) { IsVisible = false };
            DriverInfo = new DriverInfoProperty
            {
                IsVisible = false,
                CallDriverCommand = new DelegateCommand(() => Utils.CallPhone(_scheduleOrder?.DriverInfo?.Phone)),
                DetailDriverInfoCommand = new DelegateCommand(DetailDriverInfoExecute)
            };
            // The toolbar action opens the driver history page; it is revealed only for the
            // driver-accepted and delivering statuses, through VisibleButtonTrackingDriver.
            ToolbarItem = new ToolbarItemViewModel(ViewDriverExecute) { IsVisible = false };
        }

        /// <summary>
        /// Entry point that binds the page to an order. The title, the stored order and the status
        /// process all come from the same param, so calling it again rebinds the page to the new
        /// order.
        /// </summary>
        public void UpdateParam(OrderDetailPageParam param)
        {
            Param = param;
            Title = Param.Title;
            _scheduleOrder = Param.ScheduleOrder;

            // The status is read from the order itself, so the process always matches the order
            // just stored.
            InitProcess(Param.ScheduleOrder.OrderTrip.Status);
        }

        /// <summary>
        /// Chooses the status process and lets it configure the buttons and driver card. The
        /// multi-order flag wins over status: with it off, every order gets the only-order process.
        /// With it on, for example, ORDER_STATE_RECEIVED maps to the system-received process. A
        /// status matching no branch leaves _process as it was (null on first use), and the
        /// null-conditional calls below then do nothing.
        /// </summary>
        private void InitProcess(OrderStatus status)
        {
            if (!ConfigParam.GetOrderTripConfig().IsMultiOrder)
            {
                _process = new OrderDetailOnlyOrderProcess(this);
            }
            else if (status == OrderStatus.ORDER_STATE_UNKNOWN)
            {
                _process = new OrderDetailOrderStatusNoneProcess(this);
            }
            else if (status == OrderStatus.ORDER_STATE_INIT ||
                     status == OrderStatus.ORDER_STATE_RECEIVED ||
                     status == OrderStatus.ORDER_STATE_CUSTOMER_BOOK_AGAIN)
            {
                _process = new OrderDetailSystemReceivedOrderProcess(this);
            }
            else if (status == OrderStatus.ORDER_STATE_DRIVER_ACCEPT)
            {
                _process = new OrderDetailWaitingDriverReceiveProcess(this);
                // Toolbar reveal is started without awaiting, so InitProcess continues at once and
                // the item appears about 500 ms later.
                VisibleButtonTrackingDriver();
            }
            else if (status == OrderStatus.ORDER_STATE_DELIVERING_PRODUCT || status == OrderStatus.ORDER_STATE_DRIVER_DELIVERED)
            {
                _process = new OrderDetailDeliveryOrderProcess(this);
                VisibleButtonTrackingDriver();
            }

            // The process's OnCreateView sets the button state; it is separate from the view
            // model's own OnCreateView, which fills the display fields.
            _process?.OnCreateView();
            _process?.UpdateDriverInfo();
        }

        /// <summary>
        /// Fire-and-forget helper: it waits 500 ms, then shows the driver-tracking toolbar item. It
        /// is called again each time InitProcess enters a driver status.
        /// </summary>
        private async void VisibleButtonTrackingDriver()
        {
            await Task.Delay(500);
            ToolbarItem.IsVisible = true;
        }

        public override void OnCreateView()
        {
            // Fills the read-only detail fields from the stored order. Addresses come from the
            // scheduled order, and recipient, goods and money values from its order trip.
            Property.ShippingMark = _scheduleOrder.OrderTrip.ShippingMark;
            Property.SrcAddress = new LabelViewModel { Text = _scheduleOrder.SrcAddress.FormattedAddress };
            Property.DstAddress = new LabelViewModel { Text = _scheduleOrder.DstAddress.FormattedAddress };
            Property.RecvFullName = new LabelViewModel { Text = OldOrderTrip.RecvFullName };
            Property.RecvPhone = new LabelViewModel { Text = OldOrderTrip.RecvPhone };
            Property.ApartmentNumber = new LabelVisibleViewModel(OldOrderTrip.ApartmentNumber);
            Property.DriverNote = new LabelVisibleViewModel(OldOrderTrip.DriverNote);
            Property.GoodsNote = new LabelVisibleViewModel(OldOrderTrip.GoodsNote);
            Property.GoodsType = new LabelViewModel(OldOrderTrip.GoodsTypeName);
            Property.GoodsWeight = new LabelViewModel<double>(OldOrderTrip.WeightValue);
            Property.DebtMoney = new LabelViewModel<double>(OldOrderTrip.DebtMoney);
            Property.GoodsPrice = new LabelViewModel<double>(OldOrderTrip.GoodsPrice);
            Property.ServiceType = new LabelLabelViewModel
            {
                Title = OldOrderTrip.ServiceName,
                Text = OldOrderTrip.ServiceFee.FormatMoney()
            };
            // Without a promotion store the null-conditional yields null text for the promotion
            // label.
            Property.OrderPromotionPrice = new LabelViewModel(_scheduleOrder.PromotionStore?.GetPromotionValueViewByOrder());
            Property.PaymentMethod = new LabelVisibleViewModel(OldOrderTrip.PaymentMethodName);

            // Tapping the total opens the price breakdown. Its text comes from
            // OrderUtils.GetTotalMoney using both the trip and the promotion store.
            Property.TotalAmount = new LabelViewModel<int>(ShowPriceDetail)
            {
                Text = OrderUtils.GetTotalMoney(OldOrderTrip, _scheduleOrder.PromotionStore)
            };
        }

        /// <summary>
        /// Builds four breakdown rows: service fee, collected debt money, debt money fee, and the
        /// promotion discount. The discount row is flagged IsMinus and coloured orange, and it uses
        /// 0 when there is no promotion store. The popup shows the total already computed in
        /// OnCreateView rather than summing these rows, so OnCreateView must have run first.
        /// </summary>
        private void ShowPriceDetail()
        {
            var priceDetails = new List<OrderPriceDetailItem>
            {
                new OrderPriceDetailItem
                {
                    Name = OldOrderTrip.ServiceName,
                    Value = OldOrderTrip.ServiceFee
                },
                new OrderPriceDetailItem
                {
                    Name = Strings.ConfirmOrderRecvTempMoney,
                    Value = OldOrderTrip.DebtMoney
                },
                new OrderPriceDetailItem
                {
                    Name = Strings.ConfirmOrderRecvTempMoneyFee,
                    Value = OldOrderTrip.DebtMoneyFee
                },
                new OrderPriceDetailItem
                {
                    Name = Strings.ConfirmOrderPromotion,
                    Value = _scheduleOrder.PromotionStore?.MoneySale ?? 0,
                    IsMinus = true,
                    TextColor = Xamarin.Forms.Color.Orange
                }
            };

            LfPopupPage.Show(new OrderConfirmPriceDetailPopup(new OrderPriceDetailParams
            {
                DataSource = priceDetails,
                FixPrice = Property.TotalAmount.Text
            }));
        }

        /// <summary>
        /// Opens the driver history page for this order, converted to a history item.
        /// </summary>
        private void ViewDriverExecute()
        {
            PageMap.Next(new HistoryDriverInfoPage(_scheduleOrder.ConvertScheduleOrderToHistory()));
        }

        /// <summary>
        /// The guard repeats the rule ShowDriverInfo used to set IsVisibleDetailDriverInfo, so taps
        /// on the driver card do nothing when there is no vehicle name or colour and no emergency,
        /// warning or share option.
        /// </summary>
        private async void DetailDriverInfoExecute()
        {
            if (!DriverInfo.IsVisibleDetailDriverInfo)
            {
                return;
            }

            await DriverInfoPopup.Show(_scheduleOrder);
        }

        /// <summary>
        /// Both button handlers forward to the current process. Which request is sent depends on
        /// the status chosen in InitProcess.
        /// </summary>
        private void AcceptExecute()
        {
            _process.AcceptExecute();
        }

        private void CancelExecute()
        {
            _process.CancelExecute();
        }

        /// <summary>
        /// Shared cancel request used by the status processes. It returns early if
        /// UiUtils.CheckConnection fails. Otherwise it sends a one-trip status update to
        /// ORDER_STATE_CUSTOMER_CANCEL with the user's stored phone and password and the optional
        /// reason as comment; reason is null when a plain confirm dialog triggered it.
        /// </summary>
        private async void RequestCancel(string reason = null)
        {
            if (!UiUtils.CheckConnection())
            {
                return;
            }

            var request = new UpdateMultiTripStatusRequest
            {
                Mobile = SessionStore.User.Phone,
                Password = SessionStore.User.Password,
                Trips = new List<UpdateMultiTripStatusItem>
                {
                    new UpdateMultiTripStatusItem
                    {
                        BookId = _scheduleOrder.BookId,
                        OrderState = OrderStatus.ORDER_STATE_CUSTOMER_CANCEL,
                        Comment = reason
                    }
                }
            };

            // On success it only shows a toast and reports the cancel through UpdateStateAction;
            // unlike the waiting-driver accept, it does not re-run InitProcess.
            await new UpdateMultiTripStatusController()
                .IsWaiting(true)
                .SetWaitingMessage(Strings.ViewCarWaitingCancelOrder)
                .OnSubscribe(request)
                .OnError((code, response) =>
                {
                    Toast.Show(Strings.BookedTaxiCancelFail, ToastDuration.Short);
                })
                .OnComplete(response =>
                {
                    Toast.Show(Strings.BookedTaxiCancelSuccess, ToastDuration.Short);

                    Param.UpdateStateAction?.Invoke(OrderStatus.ORDER_STATE_CUSTOMER_CANCEL, _scheduleOrder);
                });
        }

        public override bool IsDeveloper()
        {
            return false;
        }

        /// <summary>
        /// Base strategy for one order status. Its accept, cancel and create hooks do nothing by
        /// default, and UpdateDriverInfo shows the driver card. Subclasses override only what their
        /// status needs, and several inherit from one another to reuse hooks.
        /// </summary>
        private abstract class OrderDetailStatusProcess : IOnCreateView
        {
            protected OrderDetailPageViewModel ViewModel;

            /// <summary>
            /// These properties read through to the owning view model on every access, so the
            /// process always sees the view model's current order and param.
            /// </summary>
            protected ScheduleOrder ScheduleOrder => ViewModel._scheduleOrder;

            protected OrderDetailPageParam Param => ViewModel.Param;

            protected OrderTrip OrderTrip => ViewModel._scheduleOrder.OrderTrip;

            protected DriverInfoProperty DriverInfo => ViewModel.DriverInfo;

            protected OrderDetailStatusProcess(OrderDetailPageViewModel viewModel)
            {
                ViewModel = viewModel;
            }

            public virtual void AcceptExecute()
            {
            }

            public virtual void CancelExecute()
            {
            }

            public virtual void OnCreateView()
            {
            }

            public virtual void UpdateDriverInfo()
            {
                ShowDriverInfo();
            }

            /// <summary>
            /// Fills the driver card from the order's vehicle and driver. If either is null it
            /// returns before IsVisible is set, so the card keeps its earlier visibility (hidden
            /// from the constructor). The emergency config is read under the key ALERT_EMERGENCY,
            /// with null as default.
            /// </summary>
            protected void ShowDriverInfo()
            {
                var vehicle = ScheduleOrder.VehicleInfo;
                var driver = ScheduleOrder.DriverInfo;
                var alertEmergency = ConfigParam.GetMapJsonObj<AlertEmergencyConfig>("ALERT_EMERGENCY", null);
                if (vehicle == null || driver == null)
                {
                    return;
                }

                DriverInfo.IsVisible = true;
                // The detail popup is enabled when any one condition holds, for example an empty
                // vehicle name but a non-blank colour, or no vehicle text at all but Share set in
                // the emergency config.
                DriverInfo.IsVisibleDetailDriverInfo =
                    !string.IsNullOrWhiteSpace(ScheduleOrder.VehicleInfo.VehicleName) ||
                    !string.IsNullOrWhiteSpace(ScheduleOrder.VehicleInfo.VehicleColor) ||
                    alertEmergency?.Emergency == true ||
                    alertEmergency?.Warning == true ||
                    alertEmergency?.Share == true;

                UpdateDriverDetailV2(driver, vehicle);

                // Avatar fallback order: vehicle image, then driver avatar, then the app logo,
                // each image path checked with IsValidImagePath.
                if (vehicle.VehicleImage.IsValidImagePath())
                {
                    DriverInfo.LinkAvatar = vehicle.VehicleImage;
                }
                else if (driver.AvatarLink.IsValidImagePath())
                {
                    DriverInfo.LinkAvatar = driver.AvatarLink;
                }
                else
                {
                    DriverInfo.LinkAvatar = Images.IcAboutLogo;
                }

                DriverInfo.RatingNumber = BookingUtils.FormatRating(driver.Rating);
            }

            /// <summary>
            /// Formats the name line as driver name, " - ", and the trimmed vehicle number.
            /// VehicleKind uses the colour when it is not blank; otherwise it uses the seat count,
            /// for example type "Truck" with 4 seats gives "Truck - 4 " followed by the SeatsNumber
            /// text.
            /// </summary>
            private void UpdateDriverDetailV2(Models.DriverInfo d, Models.Vehicle v)
            {
                DriverInfo.DriverName = d.Name + " - " + v.VehicleNo.Trim();
                DriverInfo.VehicleKind = !string.IsNullOrWhiteSpace(v.VehicleColor)
                    ? v.VehicleTypeName + " - " + v.VehicleColor
                    : $"{v.VehicleTypeName} - {v.SeatNumber} {Strings.SeatsNumber}";
                DriverInfo.VehiclePlate = v.VehiclePlate + " - ";
            }
        }

        /// <summary>
        /// Used for every status when the multi-order config is off: a single confirm button that
        /// books the order through the regular single-booking flow. The driver card stays hidden.
        /// </summary>
        private class OrderDetailOnlyOrderProcess : OrderDetailStatusProcess
        {
            public OrderDetailOnlyOrderProcess(OrderDetailPageViewModel viewModel) : base(viewModel)
            {
            }

            public override void OnCreateView()
            {
                ViewModel.AcceptButton.IsVisible = true;
                ViewModel.AcceptButton.Text = Strings.BtnConfirm;
                ViewModel.CancelButton.IsVisible = false;
            }

            public override void UpdateDriverInfo()
            {
                // Do nothing
            }

            /// <summary>
            /// Copies the scheduled order's addresses, comment, prices, promotion, distance and
            /// child prices into the session's ActiveBooked. Then it shows the taxi on the map;
            /// when that flow calls back, the order is reported as ORDER_STATE_INIT.
            /// </summary>
            public override void AcceptExecute()
            {
                if (!Utils.IsNetConnected())
                {
                    Toast.Show(Strings.BookConfirmNetworkError, ToastDuration.Short);
                    return;
                }

                var activeBooked = SessionStore.ActiveBooked;

                activeBooked.SrcAddress = ScheduleOrder.SrcAddress;
                activeBooked.DstAddress = ScheduleOrder.DstAddress;
                activeBooked.Comment = ScheduleOrder.Comment;
                activeBooked.PriceMax = ScheduleOrder.PriceMax;
                activeBooked.PromotionStore = ScheduleOrder.PromotionStore;
                activeBooked.DistanceAb = ScheduleOrder.Distance;
                activeBooked.PriceMin = ScheduleOrder.PriceMin;
                activeBooked.ChildPrices = ScheduleOrder.ChildPrices;
                // The vehicle type is the session type whose VehicleId equals the trip's
                // ServiceId; FirstOrDefault yields null if none matches.
                activeBooked.VehicleType = SessionStore.Current.VehicleTypes.FirstOrDefault(type => type.VehicleId == ScheduleOrder.OrderTrip.ServiceId);
                activeBooked.OrderTrip = ScheduleOrder.OrderTrip;
                // Shipping mark and vehicle info are cleared on the booking being started.
                activeBooked.OrderTrip.ShippingMark = null;
                activeBooked.VehicleInfo = null;

                BookingUtils.ShowTaxiOnMap(() =>
                {
                    Param.UpdateStateAction?.Invoke(OrderStatus.ORDER_STATE_INIT, ScheduleOrder);
                });
            }
        }

        /// <summary>
        /// Hiện đơn init, chưa được call booking init trip
        /// </summary>
        private class OrderDetailOrderStatusNoneProcess : OrderDetailStatusProcess
        {
            /// <summary>
            /// Its UpdateDriverInfo override keeps the driver card hidden, and the subclass for
            /// received orders inherits that.
            /// </summary>
            public OrderDetailOrderStatusNoneProcess(OrderDetailPageViewModel viewModel) : base(viewModel)
            {
            }

            public override void OnCreateView()
            {
                ViewModel.AcceptButton.IsVisible = true;
                ViewModel.AcceptButton.Text = Strings.BtnConfirm;
                ViewModel.CancelButton.IsVisible = false;
            }

            public override void UpdateDriverInfo()
            {
                // Do nothing
            }

            /// <summary>
            /// Sends this single order with SendInitMultiTrip. Success shows a toast and reports
            /// ORDER_STATE_INIT; failure only shows a toast, and the status is left unchanged.
            /// </summary>
            public override async void AcceptExecute()
            {
                if (!Utils.IsNetConnected())
                {
                    Toast.Show(Strings.BookConfirmNetworkError, ToastDuration.Short);
                    return;
                }

                await OrderUtils.SendInitMultiTrip(new List<ScheduleOrder> { ScheduleOrder }, (code, response) =>
                {
                    Toast.Show(Strings.SentOrderFail, ToastDuration.Short);
                }, response =>
                {
                    Toast.Show(Strings.SentOrderSuccess, ToastDuration.Short);

                    Param.UpdateStateAction?.Invoke(OrderStatus.ORDER_STATE_INIT, ScheduleOrder);
                });
            }
        }

        /// <summary>
        /// Hiện đơn booking init trip, đơn đã đến server, chưa có tài xế nhận
        /// </summary>
        private class OrderDetailSystemReceivedOrderProcess : OrderDetailOrderStatusNoneProcess
        {
            /// <summary>
            /// Inherits the init-trip AcceptExecute from the parent, so the "book again" button
            /// resends the order. It also inherits the hidden driver card, and adds a confirmable
            /// cancel.
            /// </summary>
            public OrderDetailSystemReceivedOrderProcess(OrderDetailPageViewModel viewModel) : base(viewModel)
            {
            }

            public override void OnCreateView()
            {
                ViewModel.AcceptButton.IsVisible = true;
                ViewModel.AcceptButton.Text = Strings.BtnBookAgain;
                ViewModel.CancelButton.IsVisible = true;
            }

            /// <summary>
            /// The cancel request is sent only after the user confirms the dialog, and with no
            /// reason.
            /// </summary>
            public override async void CancelExecute()
            {
                await PairDialog.Get()
                    .SetMessage(Strings.BookCancelOrderDes)
                    .SetCancelLabel(Strings.BtnDismiss)
                    .SetAcceptLabel(Shared.Core.Resources.Strings.BtnOk)
                    .SetAcceptAction(p => ViewModel.RequestCancel())
                    .Show();
            }
        }

        /// <summary>
        /// Hiện đơn đang đợi tài xế nhận, có thể huỷ
        /// </summary>
        private class OrderDetailWaitingDriverReceiveProcess : OrderDetailStatusProcess
        {
            /// <summary>
            /// Read once when the process is created; it decides whether cancelling asks for a
            /// typed reason.
            /// </summary>
            private readonly CarInfoConfig _carInfoConfig;

            public OrderDetailWaitingDriverReceiveProcess(OrderDetailPageViewModel viewModel) : base(viewModel)
            {
                _carInfoConfig = ConfigParam.GetCarInfoConfig();
            }

            public override void OnCreateView()
            {
                ViewModel.AcceptButton.IsVisible = true;
                ViewModel.AcceptButton.Text = Strings.OrderDriverInfoBtn;
                ViewModel.CancelButton.IsVisible = true;
            }

            /// <summary>
            /// Moves the order to ORDER_STATE_DELIVERING_PRODUCT. On success it reports the new
            /// status and re-runs InitProcess. That swaps in the delivery process, which relabels
            /// the accept button to complete and refreshes the driver card. On error only a toast
            /// is shown.
            /// </summary>
            public override async void AcceptExecute()
            {
                if (!UiUtils.CheckConnection())
                {
                    return;
                }

                var request = new UpdateMultiTripStatusRequest
                {
                    Mobile = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    Trips = new List<UpdateMultiTripStatusItem>
                    {
                        new UpdateMultiTripStatusItem
                        {
                            BookId = ScheduleOrder.BookId,
                            OrderState = OrderStatus.ORDER_STATE_DELIVERING_PRODUCT
                        }
                    }
                };

                await new UpdateMultiTripStatusController()
                    .IsWaiting(true)
                    .OnSubscribe(request)
                    .OnError((code, response) =>
                    {
                        Toast.Show(Strings.SenderDeliveryFail, ToastDuration.Short);
                    })
                    .OnComplete(response =>
                    {
                        Toast.Show(Strings.SenderDeliverySuccess, ToastDuration.Short);

                        Param.UpdateStateAction?.Invoke(OrderStatus.ORDER_STATE_DELIVERING_PRODUCT, ScheduleOrder);
                        ViewModel.InitProcess(OrderStatus.ORDER_STATE_DELIVERING_PRODUCT);
                    });
            }

            /// <summary>
            /// With IsReasonCancel set, an editor popup asks for a reason and a blank or whitespace
            /// answer is refused with a toast and no request. Otherwise a confirm dialog cancels
            /// with no reason.
            /// </summary>
            public override async void CancelExecute()
            {
                if (_carInfoConfig.IsReasonCancel)
                {
                    await  LfPopupPage.Show(new EditorPopupPage(new EditorPopupParam(SessionStore.ActiveBooked.Resource.EntryReasonCancel, b =>
                    {
                        if (string.IsNullOrWhiteSpace(b))
                        {
                            Toast.Show(Strings.EntryReasonCancelEmpty, ToastDuration.Short);
                            return;
                        }

                        ViewModel.RequestCancel(b);
                    })));
                }
                else
                {
                    await PairDialog.Get()
                        .SetMessage(Strings.BookCancelOrderDes)
                        .SetCancelLabel(Strings.BtnDismiss)
                        .SetAcceptLabel(Shared.Core.Resources.Strings.BtnOk)
                        .SetAcceptAction(p => ViewModel.RequestCancel())
                        .Show();
                }
            }
        }

        /// <summary>
        /// Hiện đơn đang chờ giao hàng, có thể huỷ
        /// </summary>
        private class OrderDetailDeliveryOrderProcess : OrderDetailSystemReceivedOrderProcess
        {
            /// <summary>
            /// Inherits the confirm-dialog cancel from the received-order process, but shows the
            /// driver card again and replaces accept with a completion request.
            /// </summary>
            public OrderDetailDeliveryOrderProcess(OrderDetailPageViewModel viewModel) : base(viewModel)
            {
            }

            public override void OnCreateView()
            {
                ViewModel.CancelButton.IsVisible = true;
                ViewModel.AcceptButton.IsVisible = true;
                ViewModel.AcceptButton.Text = Strings.BtnComplete;
            }

            public override void UpdateDriverInfo()
            {
                ShowDriverInfo();
            }

            /// <summary>
            /// Sends ORDER_STATE_RECV_PRODUCT for this order. Success only reports the new status
            /// through UpdateStateAction, with no toast and no process change; an error shows a
            /// server-instability toast.
            /// </summary>
            public override async void AcceptExecute()
            {
                if (!UiUtils.CheckConnection())
                {
                    return;
                }

                var request = new UpdateMultiTripStatusRequest
                {
                    Mobile = SessionStore.User.Phone,
                    Password = SessionStore.User.Password,
                    Trips = new List<UpdateMultiTripStatusItem>
                    {
                        new UpdateMultiTripStatusItem
                        {
                            BookId = ScheduleOrder.BookId,
                            OrderState = OrderStatus.ORDER_STATE_RECV_PRODUCT
                        }
                    }
                };

                await new UpdateMultiTripStatusController()
                    .IsWaiting(true)
                    .OnSubscribe(request)
                    .OnError((code, response) =>
                    {
                        Toast.Show(Strings.BookConnectToServerInstability, ToastDuration.Short);
                    })
                    .OnComplete(response =>
                    {
                        Param.UpdateStateAction?.Invoke(OrderStatus.ORDER_STATE_RECV_PRODUCT, ScheduleOrder);
                    });
            }
        }
    }
}
