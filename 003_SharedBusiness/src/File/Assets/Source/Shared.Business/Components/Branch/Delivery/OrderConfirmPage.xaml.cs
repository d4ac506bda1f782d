/*
 * Page whose constructor loads its compiled XAML layout and then hands an optional confirmation
 * parameter to the view model held in its binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.GoogleMaps;
using Shared.Business.Components.Home.Confirm;
using Shared.Core.Extender;
using Shared.Core.Widget;
using Shared.Connect;
using Shared.Core;

namespace Shared.Business.Components.Branch.Delivery
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderConfirmPage : NoSwipeBackPage
    {
        public OrderConfirmPage(ConfirmFragmentParam param = null)
        {
            InitializeComponent();

            // A null param, the default, is passed on unchanged.
            this.BindingContext.CastObject<OrderConfirmPageViewModel>().UpdateParam(param);
        }
    }
}
