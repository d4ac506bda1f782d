using System.Collections.Generic;
using Shared.Business.Components.Home.Main;

namespace Shared.Business.Components.Branch.Delivery
{
    /// <summary>
    /// The lines of a price detail and the total (FixPrice) shown under them
    /// </summary>
    public class OrderPriceDetailParams
    {
        public List<OrderPriceDetailItem> DataSource { get; set; }

        public double FixPrice { get; set; }
    }
}
