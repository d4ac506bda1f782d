/*
 * Wraps a PromotionNews item for display by copying its thumbnail, TitleVi and formatted creation
 * time into string properties once, at construction.
 */
using Shared.Connect.Http;
using Shared.Core.MVVM;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.PartnerComponents.GalteTix.Notify
{
    public class PromotionNewViewModelV2 : ViewViewModel<PromotionNews>
    {
        #region Properties
        public string ThumbStr { get; set; }
        public string DateTimeStr { get; set; }
        public string Title { get; set; }
        #endregion

        public PromotionNewViewModelV2(PromotionNews model) : base(null, 500L)
        {
            Model = model;
            // A null or empty Thumb falls back to Images.IcAboutLogo.
            ThumbStr = !string.IsNullOrEmpty(model.Thumb) ? model.Thumb : Images.IcAboutLogo;
            Title = model.TitleVi;
            // Later changes to Model do not refresh these strings.
            DateTimeStr =  Utils.ConvertLongToFullDate(model.CreatedTime);
        }
    }
}
