using System;
using Shared.Business.Storage.Bo;
using Shared.Connect.Controller.OrderTrip;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>
    /// What OrderDetailPage shows (an order) and whom it tells when the order's state changes
    /// </summary>
    public class OrderDetailPageParam
    {
        public string Title { get; set; }

        public ScheduleOrder ScheduleOrder { get; set; }

        /// <summary>
        /// Opened to accept (send) the order
        /// </summary>
        public bool IsAccept { get; set; }

        public Action<OrderStatus, ScheduleOrder> UpdateStateAction { get; set; }
    }
}
