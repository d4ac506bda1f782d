/*
 * Defines the first price-and-promotion check call, with a controller bound to its request and
 * response types. The request carries the company, code, credentials, vehicle type, route, both
 * endpoints, distance and promotion action. The response carries the code result, route geometry,
 * prices and fees. Both classes number every property with PropertyIndex from zero without gaps,
 * and the response nests a list of VehicleWithPrice, which is numbered the same way.
 */
using System.Collections.Generic;
using Shared.Connect.Constant;
using Shared.Connect.Http.Core;
using Shared.Connect.Model;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http.OrderTrip
{
    /// <summary>
    /// Tính giá và kiểm tra mã khuyến mại (bản đầu)
    /// </summary>
    public class CheckPriceAndSaleOffCodeController : HttpAction<CheckPriceAndSaleOffCodeRequest, CheckPriceAndSaleOffCodeResponse>
    {
        /// <summary>
        /// Returns the MethodName constant for this action, just as the other HttpAction
        /// controllers here each return their own MethodName entry.
        /// </summary>
        public override string GetMethodName()
        {
            return MethodName.CheckPriceAndSaleOffCode;
        }
    }

    /// <summary>
    /// Chuyến cần tính giá và mã khuyến mại
    /// </summary>
    public class CheckPriceAndSaleOffCodeRequest
    {
        /// <summary>
        /// Request indices run 0 to 12 with no gaps or repeats, so a new field would take 13.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public int CompanyId { get; set; }

        [PropertyIndex(Index = 1)]
        public string SaleCode { get; set; }

        [PropertyIndex(Index = 2)]
        public string UserName { get; set; }

        [PropertyIndex(Index = 3)]
        public string Password { get; set; }

        [PropertyIndex(Index = 4)]
        public int CarTypeId { get; set; }

        [PropertyIndex(Index = 5)]
        public int RouterId { get; set; }

        [PropertyIndex(Index = 6)]
        public float FromCoordinateLat { get; set; }

        [PropertyIndex(Index = 7)]
        public float FromCoordinateLng { get; set; }

        [PropertyIndex(Index = 8)]
        public float ToCoordinateLat { get; set; }

        [PropertyIndex(Index = 9)]
        public float ToCoordinateLng { get; set; }

        [PropertyIndex(Index = 10)]
        public int Distance { get; set; }

        /// <summary>
        /// Typed as the PromotionActionType enum rather than as a raw number, unlike SortType in
        /// PromotionRequest, which is a byte.
        /// </summary>
        [PropertyIndex(Index = 11)]
        public PromotionActionType PromotionActionType { get; set; }

        [PropertyIndex(Index = 12)]
        public int FeaturedId { get; set; }
    }

    /// <summary>
    /// Giá và kết quả mã khuyến mại, cùng các trường với các bản sau (khai báo tại lớp này: trang thử API liệt kê
    /// các thuộc tính của chính lớp trả về)
    /// </summary>
    public class CheckPriceAndSaleOffCodeResponse
    {
        /// <summary>
        /// Response indices run 0 to 16 with no gaps or repeats, so a new field would take 17.
        /// </summary>
        [PropertyIndex(Index = 0)]
        public PromotionStatus SaleCodeStatus { get; set; }

        [PropertyIndex(Index = 1)]
        public string SaleOffValue { get; set; }

        [PropertyIndex(Index = 2)]
        public int ValueSaleOffCode { get; set; }

        [PropertyIndex(Index = 3)]
        public string PromoteCompanyIds { get; set; }

        [PropertyIndex(Index = 4)]
        public string Message { get; set; }

        [PropertyIndex(Index = 5)]
        public int Distance { get; set; }

        [PropertyIndex(Index = 6)]
        public int Duration { get; set; }

        [PropertyIndex(Index = 7)]
        public string Polyline { get; set; }

        [PropertyIndex(Index = 8)]
        public int Price { get; set; }

        [PropertyIndex(Index = 9)]
        public int MaxPrice { get; set; }

        /// <summary>
        /// Per-vehicle prices, each a VehicleWithPrice that numbers its own fields 0 to 3.
        /// </summary>
        [PropertyIndex(Index = 10)]
        public List<VehicleWithPrice> ChildPrices { get; set; }

        [PropertyIndex(Index = 11)]
        public byte SummaryTypePrice { get; set; }

        [PropertyIndex(Index = 12)]
        public bool IsOverDistance { get; set; }

        [PropertyIndex(Index = 13)]
        public string OtherPolyline { get; set; }

        [PropertyIndex(Index = 14)]
        public int TimeFee { get; set; }

        [PropertyIndex(Index = 15)]
        public int DebtFee { get; set; }

        [PropertyIndex(Index = 16)]
        public int WeightFee { get; set; }
    }
}
