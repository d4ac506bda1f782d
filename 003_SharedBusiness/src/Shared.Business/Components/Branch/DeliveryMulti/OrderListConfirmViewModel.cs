/*
 * Lists the orders chosen for sending, shows their count on the accept button and sums their
 * totals. UpdateParam must run before accept is pressed, because AcceptExecute sends the orders
 * kept from the param. When offline, sending is skipped with a toast. Otherwise
 * OrderUtils.SendInitMultiTrip sends them, showing a toast on failure, and on success a toast
 * followed by the param's AcceptAction.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Resources;
using Shared.Core.Dialog;
using Shared.Core.MVVM;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>
    /// View model of OrderListConfirmPage: the selected orders, their total, and sending them
    /// </summary>
    public class OrderListConfirmViewModel : WaitListViewViewModel<OrderListItem>
    {
        private double _totalMoney;
        private OrderListConfirmPageParam _param;

        public OrderListConfirmViewModel()
        {
            AcceptButton = new LabelViewModel<int, object>(AcceptExecute);
        }

        public LabelViewModel<int, object> AcceptButton { get; }

        public double TotalMoney
        {
            get => _totalMoney;
            set => SetProperty(ref _totalMoney, value);
        }

        public void UpdateParam(OrderListConfirmPageParam param)
        {
            _param = param;
            var items = param.ScheduleOrders.Select(order =>
            {
                var item = new OrderListItem(order);
                // Checkboxes are hidden here, overriding what IsNewGroupStatus set in the item's
                // constructor.
                item.CheckBox.IsVisible = false;
                return item;
            });
            SetSuccess(new ObservableCollection<OrderListItem>(items));
            AcceptButton.Text = param.ScheduleOrders.Count;
            // Each order's total goes through GetTotalMoney with its own PromotionStore. For
            // example, orders of 30000 and 45000 give 75000.
            TotalMoney = param.ScheduleOrders.Sum(order => order.OrderTrip.GetTotalMoney(order.PromotionStore));
        }

        private async void AcceptExecute()
        {
            if (!Utils.IsNetConnected())
            {
                Toast.Show(Strings.BookConfirmNetworkError);
                return;
            }

            // The error callback ignores the code and response and shows the same failure toast in
            // every case.
            await OrderUtils.SendInitMultiTrip(_param.ScheduleOrders, (code, response) =>
            {
                Toast.Show(Strings.SentOrderFail);
            }, response =>
            {
                Toast.Show(Strings.SentOrderSuccess);
                _param.AcceptAction?.Invoke(_param.ScheduleOrders);
            });
        }
    }
}
