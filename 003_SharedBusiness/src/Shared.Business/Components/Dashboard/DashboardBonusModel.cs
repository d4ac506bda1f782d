/*
 * Builds one dashboard bonus entry from a V4 or V5 promotion record or from either advertise
 * record, so promotions and adverts can sit in one dashboard list. The two promotion constructors
 * set the type to Promotion and fill PromotionItemViewModel, which promotion screens can also use.
 * The two advertise constructors set the type to Advertise and fill LinkAdvertise instead, leaving
 * PromotionItemViewModel null.
 */
using Shared.Business.Components.Promotion;
using Shared.Connect.Constant;
using Shared.Connect.Controller;
using Shared.Connect.Http;
using Shared.Connect.Model;

namespace Shared.Business.Components.Dashboard
{
    public class DashboardBonusModel
    {
        #region Util
        /// <summary>
        /// Tên khuyến mãi
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Link hình khuyến mãi
        /// </summary>
        public string Image { get; set; }
        /// <summary>
        /// Returns Image exactly as stored; no conversion to or from base64 happens here.
        /// </summary>
        public string DisplayBase64 => Image;

        /// <summary>
        /// Loại khuyến mãi
        /// </summary>
        public DashboardBonusType DashboardBonusType { get; set; }

        /// <summary>
        /// Model xài chung với Promotion để nhận được linh hoạt đổi qua lại giữa khuyến mãi và dashboard
        /// Chỉ dùng trong trường hợp DashboardBonusType = DashboardBonusType.Promotion
        /// </summary>
        public PromotionItemViewModel PromotionItemViewModel { get; set; }

        /// <summary>
        /// URL link quang cáo
        /// </summary>
        public string LinkAdvertise { get; set; }
        #endregion

        public DashboardBonusModel(PromotionCodeV4 model)
        {
            Name = model.Name;
            Image = model.Image;
            DashboardBonusType = DashboardBonusType.Promotion;

            // The null-conditional reads below allow a null result from ConvertJsonCode; in that
            // case PromoteType falls back to Promotion, Code to an empty string and Banner to
            // null.
            var promotionCodeV4 = model.ConvertJsonCode();

            PromotionItemViewModel = new PromotionItemViewModel
            {
                Name = model.Name,
                TimeEnd = model.TimeEnd,
                PromoteType = promotionCodeV4?.PromoteType ?? PromoteType.Promotion,
                Code = promotionCodeV4?.Code ?? string.Empty,
                Banner = promotionCodeV4?.Banner,
                Money = model.Money
            };
        }
        
        public DashboardBonusModel(PromotionCodeV5 model)
        {
            Name = model.Name;
            Image = model.Image;
            DashboardBonusType = DashboardBonusType.Promotion;

            // A null PromotionModel is swapped for an empty PromotionCodeModel so the reads below
            // need no null checks; Code and Banner then take that object's defaults. Only this V5
            // path copies PromoteForCompanyIds.
            var promotionCodeV4 = model.PromotionModel ?? new PromotionCodeModel();

            PromotionItemViewModel = new PromotionItemViewModel
            {
                Name = model.Name,
                TimeEnd = model.TimeEnd,
                PromoteType = promotionCodeV4.PromoteType,
                Code = promotionCodeV4.Code,
                Banner = promotionCodeV4.Banner,
                Money = model.Money,
                PromoteForCompanyIds = model.PromoteForCompanyIds 
            };
        }

        public DashboardBonusModel(AdvertiseModel model)
        {
            Name = model.Title;
            Image = model.Image;
            DashboardBonusType = DashboardBonusType.Advertise;
            // LinkAdvertise is set only by the two advertise constructors, and they never touch
            // PromotionItemViewModel.
            LinkAdvertise = model.LinkWeb;
        }

        public DashboardBonusModel(AdvertiseModelV2 model)
        {
            Name = model.Title;
            Image = model.Image;
            DashboardBonusType = DashboardBonusType.Advertise;
            LinkAdvertise = model.LinkWeb;
        }

        /// <summary>
        /// Leaves every property at its default, including a null PromotionItemViewModel.
        /// </summary>
        public DashboardBonusModel()
        {
            
        }
    }
}
