/*
 * Shows a PromotionCodeTabView as the page content and passes the page's view-creation call on to
 * that view's PromotionCodeTabViewModel.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Resources;

namespace Shared.Business.Components.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionCodePage : LfContentPage
    {
        public PromotionCodePage()
        {
            InitializeComponent();
            Content = new PromotionCodeTabView();
        }

        public override void OnCreateView()
        {
            _isStart = true;
            // Relies on the tab view set in the constructor having a PromotionCodeTabViewModel as
            // its binding context.
            Content.BindingContext.CastObject<PromotionCodeTabViewModel>().OnCreateView();
        }
    }
}
