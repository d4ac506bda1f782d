using System.Collections.Generic;
using System.Linq;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Connect.Controller.OrderTrip;

namespace Shared.Business.Storage.Constant
{
    /// <summary>
    /// Mã khuyến mãi áp dụng cho cuốc (kept as JSON in BookedHistoryRealm.PromotionStore)
    /// </summary>
    public class PromotionStore
    {
        public string Code { get; set; }
        public int MoneySale { get; set; }
        public int PercentSale { get; set; }
        public PromoteType PromoteFormat { get; set; }
        public List<int> CompanyIds { get; set; }

        /// <summary>
        /// Whether the code applies to the trip as priced
        /// </summary>
        public bool IsApplicable { get; set; } = true;

        public PromotionStore()
        {
        }

        /// <summary>
        /// The code the server checked with the price, with the sale of the active booking's vehicle type.
        /// </summary>
        public PromotionStore(CheckPriceAndSaleOffCodeResponseV5 response)
        {
            Code = response.SaleOffValue;
            MoneySale = response.ValueSaleOffCode;
            IsApplicable = response.SaleCodeStatus == PromotionStatus.Valid;
            CompanyIds = response.PromoteCompanyIds?.Split(',')
                .Select(s => int.TryParse(s.Trim(), out var id) ? id : -1)
                .Where(id => id >= 0)
                .ToList();

            var vehicleId = SessionStore.ActiveBooked?.VehicleType?.VehicleId;
            var price = response.ChildPrices?.FirstOrDefault(p => p.CarType == vehicleId);
            if (price != null)
            {
                SetSale(price);
            }
        }

        /// <summary>
        /// The code the server suggests for one vehicle type.
        /// </summary>
        public PromotionStore(VehicleWithPriceV3 price)
        {
            Code = price.SuggestSaleCode;
            SetSale(price);
        }

        /// <summary>
        /// After the vehicle type changed: the sale of the active booking's price for that type.
        /// </summary>
        public void Update()
        {
            var booked = SessionStore.ActiveBooked;
            var price = booked?.ChildPrices?.FirstOrDefault(p => p.CarType == booked.VehicleType?.VehicleId);
            if (price == null)
            {
                return;
            }

            SetSale(price);
            IsApplicable = price.MoneySale > 0 || price.PercentSale > 0;
        }

        private void SetSale(VehicleWithPriceV3 price)
        {
            MoneySale = price.MoneySale;
            PercentSale = price.PercentSale;
            PromoteFormat = price.PromoteFormat;
        }

        public string GetPromotionValueViewByOrder()
        {
            return UiUtils.FormatMoneyByType(MoneySale, PromoteFormat, PercentSale);
        }
    }
}
