/*
 * Runs the order list screen. It loads the user's stored orders, shows them through one tab
 * process at a time, and keeps sent orders in step with the server's answers. The Local and Server
 * tabs each get a fresh OrderListTabProcess that reads and writes this view model's DataSource,
 * DataSet and Count, while Complete opens the history page instead. The shared Property buttons
 * forward to whichever process is current. A RequestOrderStateProcess, started on create and
 * appear and stopped on disappear, is given the orders waiting for a driver and passes their
 * states to UpdateOrderStates.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Models;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.MVVM;
using Shared.Core.Utilities;
using Xamarin.Forms;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>
    /// View model of OrderListPage: the user's orders in three tabs (card, being delivered, completed)
    /// </summary>
    public class OrderListViewModel : WaitListViewViewModel<OrderListItem>
    {
        private int _count;
        /// <summary>
        /// The current tab's handler; it stays null until TappedTabExecute first runs for Local or
        /// Server.
        /// </summary>
        private OrderListTabProcess _process;
        private AlertOrdersPopup _alertPopup;
        private RequestOrderStateProcess _stateProcess;

        public OrderListViewModel()
        {
            // The null-conditional calls make these buttons do nothing before a tab process
            // exists. EmptyViewModel and AddCardButton both just go back.
            Property = new OrderListProperty
            {
                AcceptButton = new LabelViewModel<int, object>(() => _process?.AcceptButtonExecute()),
                DeleteButton = new ViewViewModel<object>(() => _process?.DeleteButtonExecute()),
                EmptyViewModel = new LabelViewModel<string, object>(PageMap.Back),
                TotalMoney = new LabelViewModel<double, object>(),
                AddCardButton = new ViewViewModel(PageMap.Back),
                SelectedAll = new CheckBoxViewModel()
            };
            // IsChecked is read when the command runs, so the process gets the checkbox's state at
            // that moment.
            Property.SelectedAll.CommandExecute = () => _process?.SelectedAllExecute(Property.SelectedAll.IsChecked);
            TabLocalViewModel = new LabelViewModel<int, object>(() => TappedTabExecute(OrderListTabEnum.Local));
            TabServerViewModel = new LabelViewModel<int, object>(() => TappedTabExecute(OrderListTabEnum.Server));
            TabCompleteViewModel = new LabelViewModel<int, object>(() => TappedTabExecute(OrderListTabEnum.Complete));
            SelectedOneCommand = new DelegateCommand<object>(o => _process?.SelectedOneExecute(o));
            // Only a non-blank string parameter is dialled; anything else is ignored.
            CallDriverCommand = new DelegateCommand<object>(o =>
            {
                if (o is string phone && !string.IsNullOrWhiteSpace(phone))
                {
                    Utils.CallPhone(phone);
                }
            });
        }

        public OrderListProperty Property { get; }

        public LabelViewModel<int, object> TabLocalViewModel { get; }

        public LabelViewModel<int, object> TabServerViewModel { get; }

        public LabelViewModel<int, object> TabCompleteViewModel { get; }

        public DelegateCommand<object> SelectedOneCommand { get; }

        public DelegateCommand<object> CallDriverCommand { get; }

        /// <summary>
        /// All the user's orders
        /// </summary>
        public List<ScheduleOrder> DataSource { get; set; } = new List<ScheduleOrder>();

        /// <summary>
        /// Number of orders in the tab shown
        /// </summary>
        public int Count
        {
            get => _count;
            set => SetProperty(ref _count, value);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            // Loads the orders stored under the signed-in user's phone, replacing the empty
            // initial list before the first tab is built.
            DataSource = ScheduleOrderDao.All(SessionStore.User.Phone);
            TappedTabExecute(OrderListTabEnum.Local);
            // The lambda rebuilds the waiting-driver list each time it is called, so orders added
            // or removed later are included.
            _stateProcess = new RequestOrderStateProcess(() => DataSource.Where(order => order.IsWaitingDriver()).ToList(), UpdateOrderStates);
            _stateProcess.StartImmediately();
        }

        public override void OnAppearView()
        {
            _stateProcess?.StartImmediately();
        }

        public override void OnDisappearView()
        {
            // The state process is stopped while the page is hidden and restarted in OnAppearView.
            _stateProcess?.DestroyTimer();
        }

        /// <summary>
        /// The sent orders as the server has them: state, group, driver and vehicle; those it gave back go to the card.
        /// The orders being delivered are shown again when one of them changed.
        /// </summary>
        private void UpdateOrderStates(List<GetMultiTripResponseItem> items)
        {
            var backToCard = new List<ScheduleOrder>();
            var changed = false;
            foreach (var item in items ?? new List<GetMultiTripResponseItem>())
            {
                var order = DataSource.FirstOrDefault(o => o.BookId == item.BookId);
                // Skipped when the order is unknown, or when both states match and nothing is new
                // about the driver. An order that already has a driver, or an answer without one,
                // counts as unchanged. For example, with the same states, no local driver and an
                // answer carrying a driver, the order is processed.
                if (order == null || order.OrderTrip.Status == item.OrderStatus && order.OrderTrip.GroupStatus == item.OrderGroupStatus
                    && (order.DriverInfo != null || item.DriverInfo == null))
                {
                    continue;
                }

                changed = true;

                order.OrderTrip.Status = item.OrderStatus;
                order.OrderTrip.GroupStatus = item.OrderGroupStatus;
                // Driver and vehicle are replaced only when the answer carries them; a missing one
                // keeps the old value.
                if (item.DriverInfo != null)
                {
                    order.DriverInfo = new DriverInfo
                    {
                        DriverCode = item.DriverInfo.DriverCode, Name = item.DriverInfo.DriverName, Phone = item.DriverInfo.DriverMobile,
                        Rating = item.DriverInfo.Rating, AvatarLink = item.DriverInfo.ImageLink
                    };
                }

                if (item.VehicleInfo != null)
                {
                    // A null PrivateCode becomes an empty VehicleNo.
                    order.VehicleInfo = new VehicleInfo
                    {
                        VehiclePlate = item.VehicleInfo.VehiclePlate, VehicleNo = item.VehicleInfo.PrivateCode ?? string.Empty,
                        VehicleImage = item.VehicleInfo.ImageLink, CarType = item.VehicleInfo.SCarType, VehicleColor = item.VehicleInfo.Color,
                        VehicleName = item.VehicleInfo.VehicleTypeName, VehicleTypeName = item.VehicleInfo.VehicleType, SeatNumber = item.VehicleInfo.Seat
                    };
                }

                order.Update();
                // An order the server put back into the new group state is collected for the card.
                if (order.IsNewGroupStatus())
                {
                    backToCard.Add(order);
                }
            }

            // Returned orders take precedence: they go to AssignOrderToNew, and the Server tab is
            // not reshown here even if other orders changed. A process that does not override
            // AssignOrderToNew ignores them.
            if (backToCard.Count > 0)
            {
                _process?.AssignOrderToNew(backToCard);
            }
            else if (changed && _process?.TabEnum == OrderListTabEnum.Server)
            {
                // Redraws only when the Server tab is the one shown.
                _process.Show();
            }
        }

        public override void ItemTappedExecute(OrderListItem t)
        {
            _process?.ItemTappedExecute(t);
        }

        public void TappedTabExecute(OrderListTabEnum tab)
        {
            // Complete never becomes the current process. It clears its notification count and
            // opens the history page, leaving the current tab and colours as they were.
            if (tab == OrderListTabEnum.Complete)
            {
                TabCompleteViewModel.Text = 0;
                PageMap.ShowHistoryPage();
                return;
            }

            TabLocalViewModel.TextColor = tab == OrderListTabEnum.Local ? Colors.OrderSelectAll : Colors.MenuIconInactive;
            TabServerViewModel.TextColor = tab == OrderListTabEnum.Server ? Colors.OrderSelectAll : Colors.MenuIconInactive;
            // A new process is built on every tap, even for the tab already shown, and Show
            // rebuilds its list from DataSource.
            _process = tab == OrderListTabEnum.Local
                ? (OrderListTabProcess)new TabLocalProcess(this)
                : new TabServerProcess(this);
            _process.Show();
            UpdateOrderNumberInCard();
        }

        public void UpdateTotalMoney()
        {
            _process?.UpdateTotalMoney();
        }

        /// <summary>
        /// Tells the booking page how many orders are in the card
        /// </summary>
        public void UpdateOrderNumberInCard()
        {
            // Counts new-group orders across all orders, not just those in the tab shown. The same
            // count is sent under "AddToCard" with the session's current store as sender.
            var count = DataSource.Count(order => order.IsNewGroupStatus());
            TabLocalViewModel.Text = count;
            MessagingCenter.Send(SessionStore.Current, "AddToCard", count);
        }

        public void UpdateOrderStatus(OrderStatus state, ScheduleOrder order)
        {
            // Sets the state locally and redraws the current tab; the card count is not refreshed
            // here.
            order.OrderTrip.Status = state;
            order.Update();
            _process?.Show();
        }

        public void IncreaseCompleteNotification()
        {
            // Keeps counting up until the Complete tab is tapped, which resets it to 0.
            TabCompleteViewModel.Text++;
        }

        public void ShowAlert(OrderNotifyItemViewModel model)
        {
            // A single popup is created on the first alert and reused for every later model.
            _alertPopup ??= new AlertOrdersPopup();
            _alertPopup.Show(model);
        }
    }
}
