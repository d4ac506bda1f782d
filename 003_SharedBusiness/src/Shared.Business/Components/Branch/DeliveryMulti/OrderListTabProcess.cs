using System.Collections.Generic;
using System.Collections.ObjectModel;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>
    /// What one tab of OrderListPage lists (from the orders of the user) and does with its buttons
    /// </summary>
    public abstract class OrderListTabProcess
    {
        protected OrderListViewModel ViewModel { get; }

        public OrderListTabEnum TabEnum { get; protected set; }

        protected OrderListTabProcess(OrderListViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        /// <summary>
        /// All the user's orders, shared by the tabs
        /// </summary>
        protected List<ScheduleOrder> DataSource
        {
            get => ViewModel.DataSource;
            set => ViewModel.DataSource = value;
        }

        /// <summary>
        /// The orders this tab lists; the empty view when none
        /// </summary>
        protected ObservableCollection<OrderListItem> DataSet
        {
            get => ViewModel.DataSet;
            set
            {
                ViewModel.Count = value?.Count ?? 0;
                if (value == null || value.Count == 0)
                {
                    ViewModel.DataSet = value;
                    SetNoResult();
                    return;
                }

                ViewModel.SetSuccess(value);
            }
        }

        protected OrderListProperty Property => ViewModel.Property;

        /// <summary>
        /// Shows this tab: its buttons and its orders
        /// </summary>
        public void Show()
        {
            Property.AcceptButton.IsVisible = TabEnum == OrderListTabEnum.Local;
            Property.DeleteButton.IsVisible = TabEnum == OrderListTabEnum.Local;
            Property.SelectedAll.IsVisible = TabEnum == OrderListTabEnum.Local;
            Property.TotalMoney.IsVisible = TabEnum == OrderListTabEnum.Server;
            DataSet = InitDataSet();
            UpdateTotalMoney();
        }

        public abstract ObservableCollection<OrderListItem> InitDataSet();

        public virtual void ItemTappedExecute(OrderListItem t)
        {
        }

        public virtual void AcceptButtonExecute()
        {
        }

        public virtual void DeleteButtonExecute()
        {
        }

        public virtual void SelectedAllExecute(bool isSelected)
        {
        }

        public virtual void SelectedOneExecute(object o)
        {
        }

        public virtual void UpdateTotalMoney()
        {
        }

        /// <summary>
        /// Orders the server gave back to the card (no driver took them)
        /// </summary>
        public virtual void AssignOrderToNew(List<ScheduleOrder> orders)
        {
        }

        public virtual void SetNoResult()
        {
            ViewModel.SetNoResult();
        }

        /// <summary>
        /// Takes an order off this tab
        /// </summary>
        protected void RemoveOrder(ScheduleOrder order)
        {
            DataSource.Remove(order);
            DataSet = InitDataSet();
            UpdateTotalMoney();
        }
    }
}
