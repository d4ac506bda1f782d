using System.Collections.ObjectModel;
using Shared.Core.MVVM;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>
    /// View model of AlertOrdersPopup: the order notices, newest first
    /// </summary>
    public class AlertCancelOrderViewModel : ViewModel
    {
        public ObservableCollection<OrderNotifyItemViewModel> DataSet { get; } = new ObservableCollection<OrderNotifyItemViewModel>();

        public void Add(OrderNotifyItemViewModel model)
        {
            DataSet.Insert(0, model);
        }
    }
}
