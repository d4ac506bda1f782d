/*
 * Drives the tab of orders waiting for a driver. DataSet is rebuilt from DataSource filtered by
 * IsWaitingDriver, and the total sums those orders' money. Tapping an order opens its detail page.
 * A completed order, or one canceled after acceptance, is removed from the list; any other status
 * is forwarded to the parent view model. AssignOrderToNew rebuilds the tab for a batch of orders,
 * alerting once per order with its shipping mark and then clearing that mark in storage.
 */
using System.Linq;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Syncfusion.DataSource.Extensions;
using System.Collections.Generic;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public class TabServerProcess : OrderListTabProcess
    {
        public TabServerProcess(OrderListViewModel viewModel) : base(viewModel)
        {
            TabEnum = OrderListTabEnum.Server;
        }

        public override System.Collections.ObjectModel.ObservableCollection<OrderListItem> InitDataSet()
        {
            // Only orders waiting for a driver are shown, as freshly built rows.
            return DataSource.Where(item => item.IsWaitingDriver()).Select(order => new OrderListItem(order)).ToObservableCollection();
        }

        public override void ItemTappedExecute(OrderListItem t)
        {
            PageMap.Next(new OrderDetailPage(new OrderDetailPageParam()
            {
                Title = Strings.OrderDetailTitle,
                ScheduleOrder = t.ScheduleOrder,
                UpdateStateAction = (state, order) =>
                {
                    // Both final states set the order's status, remove it and bump the completed
                    // counter; the cancel case also shows the thank-you popup with the active
                    // booking's resource.
                    if (state == OrderStatus.COMPLETED)
                    {
                        order.OrderTrip.Status = OrderStatus.COMPLETED;
                        RemoveOrder(order);
                        PageMap.Back();
                        ViewModel.IncreaseCompleteNotification();

                    }
                    else if (state == OrderStatus.CANCELED_AFTER_ACCEPT)
                    {
                        order.OrderTrip.Status = OrderStatus.CANCELED_AFTER_ACCEPT;
                        RemoveOrder(order);
                        PageMap.Back();
                        ViewModel.IncreaseCompleteNotification();
                        PageMap.NavigationNextPage.ShowThankPopup(SessionStore.ActiveBooked.Resource);
                    }
                    else
                    {
                        // Any other status is passed to the parent view model before leaving the
                        // detail page.
                        ViewModel.UpdateOrderStatus(state, order);
                        PageMap.Back();
                    }
                },
            }));
        }

        /// <summary>
        /// The total is the sum of GetTotalMoney for each order with its promotion store, so orders
        /// of 30000 and 45000 give 75000; Count mirrors the number of rows.
        /// </summary>
        public override void UpdateTotalMoney()
        {
            ((LabelViewModel<double, object>)Property.TotalMoney).Text = DataSet.Sum(item => item.ScheduleOrder.OrderTrip.GetTotalMoney(item.ScheduleOrder.PromotionStore));
            ViewModel.Count = DataSet.Count;
        }

        public override void AssignOrderToNew(List<ScheduleOrder> orders)
        {
            Logger.Debug("TabServerProcess AssignOrderToNew order.Id === ", orders.Count);
            DataSet = InitDataSet();
            ViewModel.UpdateTotalMoney();

            // An empty tab sends the user to the Local tab; otherwise the Local tab label is set
            // to the batch size.
            if (DataSet.Empty())
            {
                ViewModel.TappedTabExecute(OrderListTabEnum.Local);
            }
            else
            {
                ViewModel.TabLocalViewModel.Text = orders.Count;
            }

            orders.ForEach(p =>
            {
                ViewModel.ShowAlert(new OrderNotifyItemViewModel(null, 500L)
                {
                    Title = Strings.OrderNotCarInfoTitle,
                    DisplayString = Strings.OrderNotCarInfo.Formats(p.OrderTrip.ShippingMark),
                });
                // The mark is read into the alert text first, then blanked and persisted.
                p.OrderTrip.ShippingMark = string.Empty;
                ScheduleOrderDao.Update(p);
            });
        }

        public override void SetNoResult()
        {
            base.SetNoResult();
            ((LabelViewModel<string, object>)Property.EmptyViewModel).Text = Strings.OrderProcessingEmpty;
        }
    }
}
