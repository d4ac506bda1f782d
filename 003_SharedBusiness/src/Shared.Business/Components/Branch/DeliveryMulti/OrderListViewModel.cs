using System.Collections.Generic;
using System.Linq;
using Shared.Business.Components.Branch.Delivery;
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
        private OrderListTabProcess _process;
        private AlertOrdersPopup _alertPopup;

        public OrderListViewModel()
        {
            Property = new OrderListProperty
            {
                AcceptButton = new LabelViewModel<int, object>(() => _process?.AcceptButtonExecute()),
                DeleteButton = new ViewViewModel<object>(() => _process?.DeleteButtonExecute()),
                EmptyViewModel = new LabelViewModel<string, object>(PageMap.Back),
                TotalMoney = new LabelViewModel<double, object>(),
                AddCardButton = new ViewViewModel(PageMap.Back),
                SelectedAll = new CheckBoxViewModel()
            };
            Property.SelectedAll.CommandExecute = () => _process?.SelectedAllExecute(Property.SelectedAll.IsChecked);
            TabLocalViewModel = new LabelViewModel<int, object>(() => TappedTabExecute(OrderListTabEnum.Local));
            TabServerViewModel = new LabelViewModel<int, object>(() => TappedTabExecute(OrderListTabEnum.Server));
            TabCompleteViewModel = new LabelViewModel<int, object>(() => TappedTabExecute(OrderListTabEnum.Complete));
            SelectedOneCommand = new DelegateCommand<object>(o => _process?.SelectedOneExecute(o));
            CallDriverCommand = new DelegateCommand<object>(o =>
            {
                if (o is OrderListItem item && !string.IsNullOrWhiteSpace(item.ScheduleOrder.DriverInfo?.Phone))
                {
                    Utils.CallPhone(item.ScheduleOrder.DriverInfo.Phone);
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
            DataSource = ScheduleOrderDao.All(SessionStore.User.Phone);
            TappedTabExecute(OrderListTabEnum.Local);
        }

        public override void ItemTappedExecute(OrderListItem t)
        {
            _process?.ItemTappedExecute(t);
        }

        public void TappedTabExecute(OrderListTabEnum tab)
        {
            if (tab == OrderListTabEnum.Complete)
            {
                TabCompleteViewModel.Text = 0;
                PageMap.ShowHistoryPage();
                return;
            }

            TabLocalViewModel.TextColor = tab == OrderListTabEnum.Local ? Colors.OrderSelectAll : Colors.MenuIconInactive;
            TabServerViewModel.TextColor = tab == OrderListTabEnum.Server ? Colors.OrderSelectAll : Colors.MenuIconInactive;
            _process = tab == OrderListTabEnum.Local
                ? (OrderListTabProcess)new TabLocalProcess(this)
                : new TabServerProcess(this);
            _process.Show();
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
            var count = DataSource.Count(order => order.IsNewGroupStatus());
            TabLocalViewModel.Text = count;
            MessagingCenter.Send(SessionStore.Current, "AddToCard", count);
        }

        public void UpdateOrderStatus(OrderStatus state, ScheduleOrder order)
        {
            order.OrderTrip.Status = state;
            order.Update();
            _process?.Show();
        }

        public void IncreaseCompleteNotification()
        {
            TabCompleteViewModel.Text++;
        }

        public void ShowAlert(OrderNotifyItemViewModel model)
        {
            _alertPopup ??= new AlertOrdersPopup();
            _alertPopup.Show(model);
        }
    }
}
