using Shared.Business.Components.Branch.Delivery;

namespace Shared.Business.Components.History.HistoryOrders
{
    /// <summary>
    /// View model of the order detail popup of the history: the same driver and time line as the order's
    /// driver detail.
    /// </summary>
    public class HistoryOrderDetailViewModel : OrderDriverInfoDetailViewModel
    {
    }
}
