/*
 * Builds the page from its XAML and passes the constructor's parameter to the view model held in
 * its binding context.
 */
using Shared.Business.Resources;
using Shared.Core.Converter;
using Shared.Core.Extender;
using Shared.Core.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.Components.Branch.DeliveryMulti
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderListConfirmPage : Shared.Core.Widget.LfContentPage
    {
        public OrderListConfirmPage(OrderListConfirmPageParam param)
        {
            InitializeComponent();

            // This runs after InitializeComponent, which loads the page's XAML before its binding
            // context is read here.
            BindingContext.CastObject<OrderListConfirmViewModel>()
                .UpdateParam(param);
        }
    }
}
