/*
 * Drives the tab of locally held orders whose group status is new. From this tab the user can
 * check rows, edit one order, delete the checked orders or confirm them. DataSource holds the
 * orders, and DataSet is rebuilt from it as OrderListItem rows after every change. For this tab,
 * the accept button label carries the checked count. Edits and bookings arrive through callbacks
 * given to the confirm page. Those callbacks patch DataSource and switch the parent view model
 * between the Local and Server tabs. Deleted orders are also removed through ScheduleOrderDao.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Shared.Business.Components.Branch.Delivery;
using Shared.Business.Components.Home.Confirm;
using Shared.Business.Resources;
using Shared.Business.Storage.Bo;
using Shared.Business.Storage.Dao;
using Shared.Business.Utilities;
using Shared.Connect.Controller.Core;
using Shared.Connect.Controller.OrderTrip;
using Shared.Core.Constant;
using Shared.Core.Dialog;
using Shared.Core.Extender;
using Shared.Core.Log;
using Shared.Core.MVVM;
using Shared.Data.Constant;
using Syncfusion.DataSource.Extensions;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    public class TabLocalProcess : OrderListTabProcess
    {
        public TabLocalProcess(OrderListViewModel viewModel) : base(viewModel)
        {
            TabEnum = OrderListTabEnum.Local;
        }

        /// <summary>
        /// Each rebuild creates fresh rows, so all checkbox states are lost; the overload below
        /// carries one row's state over.
        /// </summary>
        public override ObservableCollection<OrderListItem> InitDataSet()
        {
            return DataSource.Where(item => item.IsNewGroupStatus()).Select(order => new OrderListItem(order)).ToObservableCollection();
        }

        /// <summary>
        /// Copies the checked state only to the row whose order id matches the old row's order;
        /// every other row comes back unchecked.
        /// </summary>
        public ObservableCollection<OrderListItem> InitDataSet(OrderListItem old)
        {
            return DataSource.Where(item => item.IsNewGroupStatus()).Select(order =>
            {
                var item = new OrderListItem(order);
                if (order.Id == old.ScheduleOrder.Id)
                {
                    item.CheckBox.IsChecked = old.CheckBox.IsChecked;
                }
                return item;
            }).ToObservableCollection();
        }

        /// <summary>
        /// Opens the confirm page in update mode for the tapped order; its two callbacks decide
        /// where the resulting order ends up.
        /// </summary>
        public override void ItemTappedExecute(OrderListItem t)
        {
            PageMap.Next(new OrderConfirmPage(new ConfirmFragmentParam()
            {
                DataActionType = DataActionType.UPDATE,
                OldScheduleOrder = t.ScheduleOrder,
                AddToCard = async (dataActionType, order) =>
                {
                    // Only updates are applied here; any other action type leaves the list as it
                    // is.
                    if (dataActionType != DataActionType.UPDATE)
                    {
                        return;
                    }
                    // The edited order replaces the old one at the top of DataSource, so editing
                    // the third order makes it first; its check survives the rebuild when it keeps
                    // the old id.
                    await PageMap.GoBack();
                    DataSource.Remove(t.ScheduleOrder);
                    DataSource.Insert(0, order);
                    DataSet = InitDataSet(t);
                    // Totals need refreshing only when the edited row was counted.
                    if (t.CheckBox.IsChecked)
                    {
                        ViewModel.UpdateTotalMoney();
                    }
                },
                BookNow = item =>
                {
                    // A booked order moves to the top of DataSource and the view switches to the
                    // Server tab; any other outcome returns to the Local tab.
                    if (item.OrderTrip.GroupStatus == OrderGroupStatus.GROUP_BOOK)
                    {
                        DataSource.Remove(t.ScheduleOrder);
                        DataSource.Insert(0, item);
                        ViewModel.TappedTabExecute(OrderListTabEnum.Server);
                    }
                    else
                    {
                        ViewModel.TappedTabExecute(OrderListTabEnum.Local);
                    }
                    PageUtils.GoToPage(ViewModel.Id);
                },
            }));
        }

        public override void DeleteButtonExecute()
        {
            // With nothing checked, a toast is shown and nothing is deleted.
            if (!DataSet.Any(item => item.CheckBox.IsChecked))
            {
                Toast.Show(Strings.MyShoppingCardDeleteNoOrderAlert, ToastDuration.LONG);
                return;
            }
            // The prompt shows the checked count read back from the accept button label, which
            // UpdateTotalMoney keeps in step with the checkboxes.
            PairDialog.Get().SetMessage(Strings.MyShoppingCardDeleteOrderAlert.Formats((double)((LabelViewModel<int, object>)Property.AcceptButton).Text)).SetAcceptAction(popup =>
            {
                // Orders are matched by Id, so every DataSource entry that shares an id with a
                // checked row is removed; then the rows, totals and cart count are refreshed
                // before the orders are removed from storage.
                List<ScheduleOrder> deletedOrders = DataSet.Where(item => item.CheckBox.IsChecked).Select(item => item.ScheduleOrder).ToList();
                DataSource = DataSource.Where(item => deletedOrders.FirstOrDefault(order => order.Id == item.Id) == null).ToList();
                DataSet = InitDataSet();
                ViewModel.UpdateTotalMoney();
                ViewModel.UpdateOrderNumberInCard();
                ScheduleOrderDao.RemoveArrange(deletedOrders);
            }).ShowAsync();
        }

        public override void AcceptButtonExecute()
        {
            // The number of checked rows picks the next step: none shows a toast, one opens the
            // detail page in accept mode, and several open the list confirmation page.
            List<OrderListItem> selectedTrip = DataSet.Where(item => item.CheckBox.IsChecked).ToList();
            if (selectedTrip.Count == 0)
            {
                Toast.Show(Strings.MyShoppingCardDeleteNoOrderAlert, ToastDuration.LONG);
            }
            else if (selectedTrip.Count == 1)
            {
                PageMap.Next(new OrderDetailPage(new OrderDetailPageParam()
                {
                    Title = Strings.MyShoppingCardConfirmTitle,
                    ScheduleOrder = selectedTrip[0].ScheduleOrder,
                    IsAccept = true,
                    UpdateStateAction = (status, order) =>
                    {
                        // Only an accepted order switches to the Server tab and leaves the page;
                        // other statuses do nothing here.
                        if (status == OrderStatus.ACCEPT)
                        {
                            ViewModel.TappedTabExecute(OrderListTabEnum.Server);
                            PageMap.Back();
                        }
                    }
                }));
            }
            else
            {
                PageMap.Next(new OrderListConfirmPage(new OrderListConfirmPageParam()
                {
                    ScheduleOrders = selectedTrip.Select(item => item.ScheduleOrder).ToList(),
                    AcceptAction = scheduleOrder =>
                    {
                        ViewModel.TappedTabExecute(OrderListTabEnum.Server);
                        PageMap.Back();
                    }
                }));
            }
        }

        /// <summary>
        /// Here the accept label holds the number of checked rows, not money; SelectedAll is set
        /// only when every row is checked, and All is also true for an empty list.
        /// </summary>
        public override void UpdateTotalMoney()
        {
            ((LabelViewModel<int, object>)Property.AcceptButton).Text = DataSet.Count(item => item.CheckBox.IsChecked);
            ((ViewViewModel<object>)Property.DeleteButton).IsVisible = true;
            Property.SelectedAll.IsChecked = DataSet.All(listItem => listItem.CheckBox.IsChecked);
        }

        public override void SelectedAllExecute(bool isSelected)
        {
            // Every row gets the opposite of isSelected, so passing true unchecks them all.
            var nextSelected = !isSelected;
            foreach (var p in DataSet)
            {
                p.CheckBox.IsChecked = nextSelected;
            }
            UpdateTotalMoney();
        }

        public override void SelectedOneExecute(object o)
        {
            // Arguments that are not rows are ignored.
            if (o is OrderListItem item)
            {
                item.CheckBox.IsChecked = !item.CheckBox.IsChecked;
                ViewModel.UpdateTotalMoney();
            }
        }

        /// <summary>
        /// After the base handling, sets this tab's own empty-view text.
        /// </summary>
        public override void SetNoResult()
        {
            base.SetNoResult();
            ((LabelViewModel<string, object>)Property.EmptyViewModel).Text = Strings.OrderEmpty;
        }
    }
}
