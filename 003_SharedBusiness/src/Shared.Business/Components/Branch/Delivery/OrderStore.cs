/*
 * Holds the shipping weight, payment and goods type lists in a single process-wide instance
 * reached through Current. Clear sets all three lists to null until they are assigned again.
 */
using System.Collections.Generic;
using Shared.Connect.Controller.OrderTrip;

namespace Shared.Business.Components.Branch.Delivery
{
    public class OrderStore
    {
        public List<ShipWeightConfigItemV2> WeightTypes { get; set; }
        public List<ShipPaymentTypeItemV2> PaymentTypes { get; set; }
        public List<ShipGoodsTypeItemV2> GoodsTypes { get; set; }

        /// <summary>
        /// The private constructor leaves Current as the only instance, so every caller shares the
        /// same lists.
        /// </summary>
        private OrderStore()
        {
        }

        public static void Clear()
        {
            Current.WeightTypes = null;
            Current.PaymentTypes = null;
            Current.GoodsTypes = null;
        }

        #region Instance

        public static OrderStore Current { get; } = new OrderStore();

        #endregion
    }
}
