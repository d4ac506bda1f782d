/*
 * Hosts a PromotionTabView as the page content and passes the page's create-view step on to that
 * view's PromotionTabViewModel.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Shared.Business.Resources;
using Shared.Business.Storage;
using Shared.Business.Utilities;
using Shared.Connect.Constant;
using Shared.Core.Resources;
using Shared.Core.Utilities;

namespace Shared.Business.Components.Promotion
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionPage : LfContentPage
    {
        public PromotionPage()
        {
            InitializeComponent();
            Content = new PromotionTabView();
        }
        public override void OnCreateView()
        {
            _isStart = true;
            // Sets _isStart before forwarding, and requires the content's BindingContext to cast
            // to PromotionTabViewModel.
            Content.BindingContext.CastObject<PromotionTabViewModel>().OnCreateView();
        }
    }
}
