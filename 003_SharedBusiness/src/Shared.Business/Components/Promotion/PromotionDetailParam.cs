using System;

namespace Shared.Business.Components.Promotion
{
    /// <summary>
    /// The promotion shown by PromotionDetail, and what its two buttons do (use now / use later).
    /// </summary>
    public class PromotionDetailParam
    {
        public PromotionDetailParam(PromotionItemViewModel promotionItemViewModel)
        {
            PromotionItemViewModel = promotionItemViewModel;
        }

        public PromotionItemViewModel PromotionItemViewModel { get; }

        public Action Confirm { get; set; }

        public Action Cancel { get; set; }
    }
}
