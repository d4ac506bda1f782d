using Shared.Business.Resources;
using Shared.Core.Extender;
using Shared.Core.Widget;

namespace Shared.Business.Components.Promotion
{
    /// <summary>
    /// The promotion tab (codes and news) as a page of its own.
    /// </summary>
    public class PromotionInfoPage : LfContentPage
    {
        public PromotionInfoPage()
        {
            Title = Strings.HomePromotionTitle;
            Content = new PromotionInfoTabView(false);
        }

        public override void OnCreateView()
        {
            base.OnCreateView();
            Content.BindingContext.CastObject<PromotionInfoTabViewModel>()?.OnTabReload();
        }
    }
}
