using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Http.Core;
using Shared.Connect.SerializeByte;

namespace Shared.Connect.Http
{
    /// <summary>
    /// Danh sách mã khuyến mại và quảng cáo (V4)
    /// </summary>
    public class GetSaleOffCodeV4Controller : HttpAction<PromotionRequest, PromotionResponseV4>
    {
        public override string GetMethodName()
        {
            return MethodName.GetSaleOffCodeV4;
        }
    }

    /// <summary>
    /// Khách hàng và chuyến dự định để lọc mã khuyến mại; SortType là PromoteSortType
    /// </summary>
    public class PromotionRequest
    {
        [PropertyIndex(Index = 0)]
        public string PhoneNumber { get; set; }

        [PropertyIndex(Index = 1)]
        public string Password { get; set; }

        [PropertyIndex(Index = 2)]
        public float CoordinateLat { get; set; }

        [PropertyIndex(Index = 3)]
        public float CoordinateLong { get; set; }

        [PropertyIndex(Index = 4)]
        public float ToCoordinateLat { get; set; }

        [PropertyIndex(Index = 5)]
        public float ToCoordinateLong { get; set; }

        [PropertyIndex(Index = 6)]
        public byte SortType { get; set; }
    }

    /// <summary>
    /// Mã khuyến mại và quảng cáo
    /// </summary>
    public class PromotionResponseV4
    {
        [PropertyIndex(Index = 0)]
        public List<PromotionCodeV4> PromotionList { get; set; }

        [PropertyIndex(Index = 1)]
        public List<AdvertiseModel> Advertises { get; set; }
    }

    /// <summary>
    /// Một mã khuyến mại; PromoteModel là PromotionCodeModel dạng Json
    /// </summary>
    public class PromotionCodeV4
    {
        [PropertyIndex(Index = 0)]
        public string Name { get; set; }

        [PropertyIndex(Index = 1)]
        public string PromoteModel { get; set; }

        [PropertyIndex(Index = 2)]
        public int Money { get; set; }

        [PropertyIndex(Index = 3)]
        public long TimeEnd { get; set; }

        [PropertyIndex(Index = 4)]
        public bool IsUsed { get; set; }

        [PropertyIndex(Index = 5)]
        public int TimeLimited { get; set; }

        [PropertyIndex(Index = 6)]
        public string PromoteForCompanyIds { get; set; }

        [PropertyIndex(Index = 7)]
        public int TimeUsed { get; set; }

        [PropertyIndex(Index = 8)]
        public string Image { get; set; }

        [PropertyIndex(Index = 9)]
        public bool Highlight { get; set; }

        [PropertyIndex(Index = 10)]
        public string LinkWebView { get; set; }

        [PropertyIndex(Index = 11)]
        public bool IsDisplay { get; set; }

        [PropertyIndex(Index = 12)]
        public int MaxMoney { get; set; }

        /// <summary>
        /// Mã, cách giảm và ảnh của khuyến mại; PromoteModel không phải Json thì chính nó là mã, giảm theo tiền
        /// </summary>
        public PromotionCodeModel ConvertJsonCode()
        {
            try
            {
                return JsonConvert.DeserializeObject<PromotionCodeModel>(PromoteModel) ?? new PromotionCodeModel();
            }
            catch (Exception)
            {
                return new PromotionCodeModel { Code = PromoteModel, PromoteType = PromoteType.ByMoney };
            }
        }

        /// <summary>
        /// Đã dùng, hết lượt dùng hay còn dùng được
        /// </summary>
        public StateDiscount GetStateItem()
        {
            if (IsUsed)
            {
                return StateDiscount.Used;
            }

            return TimeLimited > 0 && TimeUsed >= TimeLimited ? StateDiscount.Disable : StateDiscount.Enable;
        }
    }

    /// <summary>
    /// Một quảng cáo: tiêu đề, ảnh và đường dẫn
    /// </summary>
    public class AdvertiseModel
    {
        [PropertyIndex(Index = 0)]
        public string Title { get; set; }

        [PropertyIndex(Index = 1)]
        public string Image { get; set; }

        [PropertyIndex(Index = 2)]
        public string LinkWeb { get; set; }
    }
}
