using System;
using System.Collections.Generic;
using Shared.Business.Storage.Bo;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    /// <summary>
    /// The orders OrderListConfirmPage sends, and what to do once they are sent
    /// </summary>
    public class OrderListConfirmPageParam
    {
        public List<ScheduleOrder> ScheduleOrders { get; set; }

        public Action<List<ScheduleOrder>> AcceptAction { get; set; }
    }
}
