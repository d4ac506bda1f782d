/*
 * Page code-behind whose constructor loads the compiled XAML, then passes the optional parameter,
 * even when null, to the OrderDetailPageViewModel cast from its BindingContext.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDetailPage : NoSwipeBackPage
    {
        public OrderDetailPage(OrderDetailPageParam param = null)
        {
            InitializeComponent();

            ObjectExtender.CastObject<OrderDetailPageViewModel>(BindingContext).UpdateParam(param);
        }
    }
}
