/*
 * Builds the compiled XAML page, then reads its binding context as
 * PaymentHistoryGalteTixPageViewModel.
 */
using Shared.Core.Extender;
using Shared.Core.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Wallet
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentHistoryGalteTixPage : LfContentPage
    {
        public PaymentHistoryGalteTixPage()
        {
            InitializeComponent();

            // This cast follows InitializeComponent, so it sees whatever binding context the XAML
            // applies.
            var vm = BindingContext.CastObject<PaymentHistoryGalteTixPageViewModel>();
        }
    }
}
