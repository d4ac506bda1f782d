/*
 * Builds the compiled XAML view, then passes the caller's header-tab visibility flag into its view
 * model.
 */
using Shared.Core.Converter;
using Shared.Core.Extender;

using Xamarin.Forms.Xaml;

namespace Shared.Business.PartnerComponents.GalteTix.Notify
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotifyTabViewGalteTix
    {
        public NotifyTabViewGalteTix(bool isVisibleHeaderTab)
        {
            InitializeComponent();

            // Must follow InitializeComponent, which loads the XAML that can set the
            // BindingContext cast here.
            BindingContext.CastObject<NotifyTabViewGalteTixViewModel>().IsVisibleHeaderTab = isVisibleHeaderTab;
        }
    }
}
