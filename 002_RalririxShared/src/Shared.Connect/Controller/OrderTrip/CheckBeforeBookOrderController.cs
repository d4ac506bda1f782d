/*
 * Defines the body sent before booking an order and the quote returned for it, joined as the type
 * arguments of Core.HttpJsonAction. The request carries the company, credentials, sale code,
 * vehicle type, route coordinates, goods and weight choices, debt, wallet use and selected utility
 * ids. The response returns the sale-code check, distance, duration, polylines, overall and
 * per-vehicle prices, fees, card balance and working-time data. Every key except VehicleId's is
 * written with nameof, so each JSON name follows its C# property name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Core.Model;

namespace Shared.Connect.Controller.OrderTrip
{
    /// <summary>
    /// Adds no members, so everything it does comes from Core.HttpJsonAction; only its two type
    /// arguments set it apart.
    /// </summary>
    public class CheckBeforeBookOrderController:Core.HttpJsonAction<CheckBeforeBookOrderRequest,CheckBeforeBookOrderResponse>
    {
    }

    public class CheckBeforeBookOrderRequest
    {
        /// <summary>
        /// Keys come from nameof, so renaming any property here also renames its JSON key, and both
        /// sides of the exchange must change together.
        /// </summary>
        [JsonProperty(nameof(CompanyId))]
        public int CompanyId { get; set; }
        [JsonProperty(nameof(SaleCode))]
        public string SaleCode { get; set; }
        [JsonProperty(nameof(UserName))]
        public string UserName { get; set; }
        [JsonProperty(nameof(Password))]
        public string Password { get; set; }
        [JsonProperty(nameof(CarTypeId))]
        public int CarTypeId { get; set; }
        [JsonProperty(nameof(RouterId))]
        public int RouterId { get; set; }
        [JsonProperty(nameof(FromCoordinate))]
        public LatLng FromCoordinate { get; set; }
        [JsonProperty(nameof(ToCoordinate))]
        public LatLng ToCoordinate { get; set; }
        [JsonProperty(nameof(DistanceBefore))]
        public int DistanceBefore { get; set; }
        [JsonProperty(nameof(HighlightAddressId))]
        public int HighlightAddressId { get; set; }

        [JsonProperty(nameof(PromoteUseType))]
        public PromotionActionType PromoteUseType { get; set; }

        [JsonProperty(nameof(OtherCoordinate))]
        public LatLng OtherCoordinate { get; set; }

        [JsonProperty(nameof(GoodsId))]
        public int GoodsId { get; set; }

        [JsonProperty(nameof(WeightId))]
        public int WeightId { get; set; }

        /// <summary>
        /// Declared as double, unlike the int ids around it, so fractional amounts keep their
        /// decimals in the JSON.
        /// </summary>
        [JsonProperty(nameof(DebtMoney))]
        public double DebtMoney { get; set; }
        
        [JsonProperty(nameof(Weight))]
        public double Weight { get; set; }
        
        /// <summary>
        /// Stays false when the key is absent or never set.
        /// </summary>
        [JsonProperty(nameof(IsWallet))]
        public bool IsWallet { get; set; }
        
        /// <summary>
        /// Null when never assigned, so a null list and an empty list reach the JSON differently,
        /// as null versus []; readers should handle both.
        /// </summary>
        [JsonProperty(nameof(Utilities))]
        public List<int> Utilities { get; set; }
    }

    public class CheckBeforeBookOrderResponse
    {
        /// <summary>
        /// Gives the result of checking SaleCode. The sale-off value arrives both as text in
        /// SaleOffValue and as a number in ValueSaleOffCode, and neither is derived from the other
        /// here.
        /// </summary>
        [JsonProperty(nameof(SaleCodeStatus))]
        public PromotionStatus SaleCodeStatus { get; set; }
        [JsonProperty(nameof(SaleOffValue))]
        public string SaleOffValue { get; set; }
        [JsonProperty(nameof(ValueSaleOffCode))]
        public int ValueSaleOffCode { get; set; }
        /// <summary>
        /// One string, not a list, so any separator between the ids is set by the sender and must
        /// be split by the reader.
        /// </summary>
        [JsonProperty(nameof(PromoteCompanyIds))]
        public string PromoteCompanyIds { get; set; }
        [JsonProperty(nameof(Message))]
        public string Message { get; set; }
        [JsonProperty(nameof(Distance))]
        public int Distance { get; set; }
        [JsonProperty(nameof(Duration))]
        public int Duration { get; set; }
        [JsonProperty(nameof(Polyline))]
        public string Polyline { get; set; }
        [JsonProperty(nameof(Price))]
        public int Price { get; set; }
        [JsonProperty(nameof(MaxPrice))]
        public int MaxPrice { get; set; }
        /// <summary>
        /// One CheckBeforeBookOrderItem per price entry; null when the key is missing, so check for
        /// null before looping.
        /// </summary>
        [JsonProperty(nameof(Prices))]
        public List<CheckBeforeBookOrderItem> Prices { get; set; }
        /// <summary>
        /// A byte, so the JSON number must fall between 0 and 255 or deserialization fails.
        /// </summary>
        [JsonProperty(nameof(SummaryTypePrice))]
        public byte SummaryTypePrice { get; set; }
        [JsonProperty(nameof(IsOverDistance))]
        public bool IsOverDistance { get; set; }
        [JsonProperty(nameof(OtherPolyline))]
        public string OtherPolyline { get; set; }
        [JsonProperty(nameof(TimeFee))]
        public int TimeFee { get; set; }
        [JsonProperty(nameof(DebtFee))]
        public int DebtFee { get; set; }

        [JsonProperty(nameof(WeightFee))]
        public int WeightFee { get; set; }
        
        [JsonProperty(nameof(CardBalance))]
        public int CardBalance { get; set; }
        
        /// <summary>
        /// The same WorkTimeData class that the popup-news response uses, so both replies share one
        /// shape for off-time data.
        /// </summary>
        [JsonProperty(nameof(WorkTimeData))]
        public WorkTimeData WorkTimeData { get; set; }
    }
    public class CheckBeforeBookOrderItem
    {
        /// <summary>
        /// The only key here not taken from nameof: the JSON calls it CarType while C# calls it
        /// VehicleId, so renaming the property leaves the wire name as it is.
        /// </summary>
        [JsonProperty("CarType")]
        public int VehicleId { get; set; }
        [JsonProperty(nameof(Price))]
        public int Price { get; set; }
        [JsonProperty(nameof(DriverPrice))]
        public int DriverPrice { get; set; }
        [JsonProperty(nameof(MoneySale))]
        public int MoneySale { get; set; }
        [JsonProperty(nameof(PercentSale))]
        public int PercentSale { get; set; }
        [JsonProperty(nameof(ValueSale))]
        public int ValueSale { get; set; }
        [JsonProperty(nameof(SuggestSaleCode))]
        public string SuggestSaleCode { get; set; }
        [JsonProperty(nameof(PercentAddition))]
        public int PercentAddition { get; set; }
        [JsonProperty(nameof(ValueAddition))]
        public int ValueAddition { get; set; }
        [JsonProperty(nameof(PromoteFormat))]
        public int PromoteFormat { get; set; }
        /// <summary>
        /// Like SummaryTypePrice, limited to 0 to 255 by its byte type.
        /// </summary>
        [JsonProperty(nameof(PriceType))]
        public byte PriceType { get; set; }
        [JsonProperty(nameof(Description))]
        public string Description { get; set; }
        [JsonProperty(nameof(DebtFee))]
        public int DebtFee { get; set; }
        [JsonProperty(nameof(IncreaseStatus))]
        public int IncreaseStatus { get; set; }

        [JsonProperty(nameof(LowBalance))] public bool LowBalance { get; set; }
    }
}
